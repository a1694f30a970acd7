/*
 * Page that edits an existing user through a DetalheViewModel. It gives the view model its error
 * dialog, its cancel confirmation and the navigation back to the search page. Once the "detalhe"
 * control is initialized, it wires the form's validation callbacks. On arrival it loads the user
 * in context when the Edicao permission is held. On leaving, the view model decides whether to
 * stay or to discard the changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    /// <summary>
    /// Editar um utilizador
    /// </summary>
    public partial class Editar : UserControl, IContent
    {
        internal DetalheViewModel ViewModel { get; private set; }

        public Editar()
        {
            // The callbacks are set before InitializeComponent, so they exist before any binding
            // can trigger a command.
            this.ViewModel = new DetalheViewModel
            {
                ApresentarErroFormulario = this.MostrarDialogoErro,
                ConfirmaCancelamento = this.MostraConfirmacaoCancelamento,
                NavegarPosGravacao = this.NavegarProcura,
            };

            // DataContext is assigned before InitializeComponent, so the XAML bindings resolve
            // against this view model from the start.
            this.DataContext = this.ViewModel;

            // "detalhe" exists only once Initialized fires, inside InitializeComponent.
            this.Initialized += Editar_Initialized;
            this.InitializeComponent();
        }

        private void Editar_Initialized(object sender, EventArgs e)
        {
            // After this point, Gravar also checks the form's binding validity and includes its
            // errors in the message.
            this.ViewModel.BindingIsValid = this.detalhe.IsValid;
            this.ViewModel.BindingErros = this.detalhe.Erros;
        }

        private void MostrarDialogoErro(string erros)
        {
            new ModernDialog
            {
                // The joined error lines are placed into the translated template through
                // String.Format.
                Content = String.Format(TranslationResourceManager.Instance.GetString("View_Formulario_ErroConteudo"), erros),
                Title = TranslationResourceManager.Instance.GetString("View_Formulario_ErroTitulo"),
            }.ShowDialog();
        }

        private bool MostraConfirmacaoCancelamento()
        {
            MessageBoxResult resultado = ModernDialog.ShowMessage(
                TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"),
                TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"),
                MessageBoxButton.YesNo);

            // Only Yes allows the cancel; any other result keeps the page.
            return resultado == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Volta à procura de utilizadores.
        /// </summary>
        public void NavegarProcura()
        {
            ModernFrame parent = this.TryFindParent<ModernFrame>();
            // Used as NavegarPosGravacao, so it runs after each successful save.
            parent.Source = new Uri("/View/Administracao/Utilizadores/Procura.xaml", UriKind.Relative);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without the Edicao permission, the frame goes to the no-permission page and no user
            // is loaded.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Edicao))
            {
                ModernFrame parent = this.TryFindParent<ModernFrame>();
                parent.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            // This throws when no user is in context, which is the case when the page is not
            // reached through Procura's detail command.
            this.ViewModel.CarregarUtilizador();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // CanExecute may ask the user, so it is called once; on consent the changes are discarded.
            if (!this.ViewModel.CancelarCommand.CanExecute(null))
                e.Cancel = true;
            else
                this.ViewModel.CancelarCommand.Execute(null);
        }
    }
}

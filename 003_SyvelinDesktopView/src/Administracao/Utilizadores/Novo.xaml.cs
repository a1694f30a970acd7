/*
 * Hosts the form for creating a user inside a ModernUI frame. The constructor builds a
 * DetalheViewModel and gives it three callbacks: one for error dialogs, one for cancel
 * confirmation and one for navigation after saving. It then sets the view model as DataContext
 * before the XAML loads. Once the control is initialized, the validity and error values of the
 * `detalhe` element are copied into the view model. Navigation hooks allow entry only with edit
 * permission and can stop the user from leaving the page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    public partial class Novo : UserControl, IContent
    {
        internal DetalheViewModel ViewModel { get; private set; }

        public Novo()
        {
            this.ViewModel = new DetalheViewModel
            {
                ApresentarErroFormulario = MostrarDialogoErro,
                ConfirmaCancelamento = MostraConfirmacaoCancelamento,
                NavegarPosGravacao = NavegarProcura,
            };


            // Set before InitializeComponent so the XAML bindings resolve against this view model
            // as soon as they are created.
            DataContext = this.ViewModel;
            this.Initialized += Novo_Initialized;
            InitializeComponent();
        }

        void Novo_Initialized(object sender, System.EventArgs e)
        {
            // `detalhe` is created by InitializeComponent, so this copy has to wait for
            // Initialized rather than run in the constructor.
            ViewModel.BindingIsValid = detalhe.IsValid;
            ViewModel.BindingErros = detalhe.Erros;
        }

        private void MostrarDialogoErro(string erros)
        {
            var md = new ModernDialog
            {
                Content = string.Format(TranslationResourceManager.Instance.GetString("View_Formulario_ErroConteudo"), erros),
                Title = TranslationResourceManager.Instance.GetString("View_Formulario_ErroTitulo"),
            };
            md.ShowDialog();
        }

        private bool MostraConfirmacaoCancelamento()
        {
            var res = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"),
                                                       TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"),
                                                       MessageBoxButton.YesNo);
            // Only Yes confirms; any other result of the dialog returns false.
            return res == MessageBoxResult.Yes;
        }

        public void NavegarProcura()
        {
            var frame = this.TryFindParent<ModernFrame>();
            // Executes BrowseBack with the enclosing ModernFrame as the command target.
            NavigationCommands.BrowseBack.Execute("/View/Administracao/Utilizadores/Procura.xaml", frame);
        }


        #region IContent members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without edit permission the frame is sent to the no-permission page and the new user
            // is never loaded.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Edicao))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
                return;
            }
            this.ViewModel.CarregarNovoUtilizador();

        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Leaving the page is cancelled whenever the view model's cancel command reports that
            // it cannot run.
            if (!this.ViewModel.CancelarCommand.CanExecute(null))
            {
                e.Cancel = true;
            }

        }
        #endregion

    }
}

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model.Resources;
using Syvelin.Model;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    /// <summary>
    /// Editar uma entidade credora
    /// </summary>
    public partial class Editar : UserControl, IContent
    {
        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        /// <value>
        /// The ViewModel.
        /// </value>
        internal DetalheViewModel ViewModel { get; private set; }

        /// <summary>
        /// Inicializa uma instância de <see cref="Editar"/>.
        /// </summary>
        public Editar()
        {
            // The view model and its callbacks exist before InitializeComponent, so the
            // DataContext is in place when the XAML loads.
            this.ViewModel = new DetalheViewModel
            {
                ApresentarErroFormulario = this.MostrarDialogoErro,
                ConfirmaEliminacao = this.MostrarConfirmacaoEliminacao,
                ConfirmaCancelamento = this.MostraConfirmacaoCancelamento,
                NavegarPosEliminacao = this.NavegarProcura,
                NavegarPosGravacao = this.NavegarProcura,
            };

            this.DataContext = this.ViewModel;

            // Subscribed before InitializeComponent because Initialized fires during it; "detalhe"
            // exists only from then on, so the binding checks are wired in the handler.
            Initialized += Editar_Initialized;
            this.InitializeComponent();
        }

        private void Editar_Initialized(object sender, EventArgs e)
        {
            // Gravar reads these delegates; until they are set it skips the view's own validation.
            this.ViewModel.BindingIsValid = this.detalhe.IsValid;
            this.ViewModel.BindingErros = this.detalhe.Erros;
        }

        /// <summary>
        /// Mostra o erro no diálogo de erro genérico.
        /// </summary>
        /// <param name="erros">Erros de validação.</param>
        private void MostrarDialogoErro(string erros)
        {
            // The errors, joined by new lines, are placed into the localized error text.
            new ModernDialog
            {
                Content = String.Format(TranslationResourceManager.Instance.GetString("View_Formulario_ErroConteudo"), erros),
                Title = TranslationResourceManager.Instance.GetString("View_Formulario_ErroTitulo"),
            }.ShowDialog();
        }

        private bool MostrarConfirmacaoEliminacao()
        {
            MessageBoxResult resultado = ModernDialog.ShowMessage(
                TranslationResourceManager.Instance.GetString("View_DD_EntCredora_ConfirmacaoEliminacao"),
                TranslationResourceManager.Instance.GetString("View_DD_EntCredora_ConfirmacaoTitulo"),
                MessageBoxButton.YesNo);

            return resultado == MessageBoxResult.Yes;
        }

        private bool MostraConfirmacaoCancelamento()
        {
            MessageBoxResult resultado = ModernDialog.ShowMessage(
                TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"),
                TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"),
                MessageBoxButton.YesNo);

            return resultado == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Navega para a página de procura.
        /// </summary>
        public void NavegarProcura()
        {
            // Used after both saving and deleting; changing the frame Source starts the navigation
            // that runs OnNavigatingFrom.
            ModernFrame parent = this.TryFindParent<ModernFrame>();
            parent.Source = new Uri("/View/DebitosDirectos/EntidadesCredoras/Procura.xaml", UriKind.Relative);
        }

        /// <summary>
        /// Called when [fragment navigation].
        /// </summary>
        /// <param name="e">The <see cref="FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs"/> instance containing the event data.</param>
        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="e">The <see cref="FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs"/> instance containing the event data.</param>
        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="e">The <see cref="FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs"/> instance containing the event data.</param>
        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
            // Without the permission the page redirects and the entity is never loaded.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.AdcDDEntidadeCredora))
            {
                ModernFrame parent = this.TryFindParent<ModernFrame>();
                parent.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            // Throws when no creditor entity is in the bag.
            this.ViewModel.CarregarEntidadeCredora();
        }

        /// <summary>
        /// Called when [navigating from].
        /// </summary>
        /// <param name="e">The <see cref="FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs"/> instance containing the event data.</param>
        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // Leaving the page asks to discard altered data; "No" cancels the navigation,
            // otherwise pending changes are discarded. CanExecute may open that dialog, so it is
            // called once and Execute follows only when it allows.
            if (!this.ViewModel.CancelarCommand.CanExecute(null))
            {
                e.Cancel = true;
            }
            else
            {
                this.ViewModel.CancelarCommand.Execute(null);
            }
        }
    }
}

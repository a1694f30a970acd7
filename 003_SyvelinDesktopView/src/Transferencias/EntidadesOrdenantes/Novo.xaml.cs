/*
 * Runs the page for creating a new ordering entity. The constructor builds a DetalheViewModel,
 * gives it the page's dialog and navigation callbacks, and makes it the data context. Once the
 * control is initialized, the view model is linked to the detalhe element's validity and error
 * checks. On navigation in, the page either redirects to a no-permissions page or asks the view
 * model to load a blank entity. Navigation away is blocked while the view model's cancel command
 * cannot execute.
 */
using System;
using System.Windows;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model.Resources;
using System.Windows.Input;
using Syvelin.Model;

namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes
{
    public partial class Novo : BaseUserControl, IContent
    {
        internal DetalheViewModel ViewModel { get; private set; }


        public Novo()
        {
            ViewModel = new DetalheViewModel
            {
                ApresentarErroFormulario = MostrarDialogoErro,
                ConfirmaCancelamento = MostraConfirmacaoCancelamento,
                NavegarPosGravacao = NavegarProcura
            };
            DataContext = ViewModel;

            // The handler is attached before InitializeComponent, which builds the detalhe element
            // that the handler's lambdas refer to.
            Initialized += Novo_Initialized;
            InitializeComponent();
        }

        void Novo_Initialized(object sender, EventArgs e)
        {
            // These are lambdas, so each call asks the detalhe control for its current state
            // instead of storing a result computed once.
            ViewModel.BindingIsValid = () => this.detalhe.IsValid();
            ViewModel.BindingErros = () => this.detalhe.Erros();
        }


        private Boolean MostraConfirmacaoCancelamento()
        {
            var dr = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"), TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), MessageBoxButton.YesNo);
            return dr == MessageBoxResult.Yes;
        }

        public void NavegarProcura()
        {
            // Walks up the visual tree to the hosting frame and passes it as the target of
            // BrowseBack, so the back navigation runs in that frame.
            ModernFrame frame = this.TryFindParent<ModernFrame>();
            NavigationCommands.BrowseBack.Execute("/View/Transferencias/EntidadesOrdenantes/Lista.xaml", frame);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e) { }
        public void OnNavigatedFrom(NavigationEventArgs e) { }
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // The user needs only one of the two permissions to stay on the page; with neither,
            // the page redirects.
            if ((!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.OpPermitirConsultaEntidades)) &&
                (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.OpPermitirCriacaoEntidades)))
            {
                ModernFrame frame = this.TryFindParent<ModernFrame>();
                // Replacing the frame source leaves the page, and the return skips loading a new
                // entity.
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }


            ViewModel.CarregarNovoOrdenante();
        }
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // While CanExecute is false, the navigation is cancelled and the user stays on the
            // page.
            if (!ViewModel.CancelarCommand.CanExecute(null))
            {
                e.Cancel = true;
            }
        }
    }
}

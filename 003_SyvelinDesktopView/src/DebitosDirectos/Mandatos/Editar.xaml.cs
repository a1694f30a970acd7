/*
 * Mandate edit page that connects a DetalheViewModel to dialogs and navigation implemented here.
 * The constructor hands the view model callbacks for error display, for delete and cancel
 * confirmation, and for post-delete, print and resend navigation. Once the XAML is initialised, it
 * also passes validation and error-list delegates taken from the detalhe element. On arrival the
 * page checks a permission and then loads the mandate. When leaving, it runs the view model's
 * cancel command, or blocks navigation if that command cannot run.
 */
namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos {
    public partial class Editar : System.Windows.Controls.UserControl, FirstFloor.ModernUI.Windows.IContent {
        private DetalheViewModel viewModel;
        internal DetalheViewModel ViewModel {
            get => viewModel;
            private set => viewModel = value;
        }
        public Editar() {
            // NavegarPosGravacao is set to null, so no post-save navigation callback is supplied.
            // Every other callback points at a method below.
            ViewModel = new DetalheViewModel(){ApresentarErroFormulario = new System.Action<string>(MostrarDialogoErro), ConfirmaEliminacao = new System.Func<bool>(MostrarConfirmacaoEliminacao), ConfirmaCancelamento = new System.Func<bool>(MostraConfirmacaoCancelamento), NavegarPosEliminacao = new System.Action(NavegarProcura), NavegarPosGravacao = null, NavegarImpressao = new System.Action(NavegaImpressao), NavegarReenvio = new System.Action(NavegaReenvio)};
            // DataContext is set before InitializeComponent, so XAML bindings resolve against this
            // view model from the start.
            this.DataContext = (object)ViewModel;
            this.Initialized += new System.EventHandler(Editar_Initialized);
            InitializeComponent();
        }
        private void Editar_Initialized(object sender, System.EventArgs e) {
            // detalhe is an element named in the XAML and exists only after InitializeComponent.
            // That is why these delegates are assigned in the Initialized handler and not in the
            // constructor.
            ViewModel.BindingIsValid = new System.Func<bool>(detalhe.IsValid);
            ViewModel.BindingErros = new System.Func<System.Collections.Generic.List<string>>(detalhe.Erros);
        }
        private void NavegaImpressao() {
            // Navigates by executing the GoToPage routed command with a relative path instead of
            // setting a frame's Source.
            System.Windows.Input.NavigationCommands.GoToPage.Execute((object)"/view/DebitosDirectos/Mandatos/Impressao.xaml", (System.Windows.IInputElement)null);
        }
        /// <summary>
        /// Inserts the joined error text into the translated template with string.Format and shows
        /// the dialog modally.
        /// </summary>
        private void MostrarDialogoErro(string erros) {
            ((System.Windows.Window)new FirstFloor.ModernUI.Windows.Controls.ModernDialog(){Content = (object)string.Format(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Formulario_ErroConteudo"), (object)erros), Title = Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Formulario_ErroTitulo")}).ShowDialog();
        }
        private bool MostrarConfirmacaoEliminacao() {
            System.Windows.MessageBoxResult resultado = FirstFloor.ModernUI.Windows.Controls.ModernDialog.ShowMessage(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_DD_Mandato_ConfirmacaoEliminacao"), Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_DD_Mandato_ConfirmacaoTitulo"), System.Windows.MessageBoxButton.YesNo);
            // Only Yes confirms; No or closing the dialog returns false.
            return resultado == System.Windows.MessageBoxResult.Yes;
        }
        private bool MostraConfirmacaoCancelamento() {
            System.Windows.MessageBoxResult resultado = FirstFloor.ModernUI.Windows.Controls.ModernDialog.ShowMessage(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"), Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), System.Windows.MessageBoxButton.YesNo);
            return resultado == System.Windows.MessageBoxResult.Yes;
        }
        public void NavegarProcura() {
            // Searches for a ModernFrame from this page, then searches again starting from the
            // frame found. The Source of the second result is replaced with the search page.
            FirstFloor.ModernUI.Windows.Controls.ModernFrame frame = Syvelin.Desktop.View.Helpers.DependencyObjectExtensions.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>(this);
            frame = Syvelin.Desktop.View.Helpers.DependencyObjectExtensions.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>(frame);
            frame.Source = new System.Uri("/View/DebitosDirectos/Mandatos/Procura.xaml", System.UriKind.Relative);
        }
        private void NavegaReenvio() {
            System.Windows.Input.NavigationCommands.GoToPage.Execute((object)"/view/DebitosDirectos/Movimentos/MovimentosCriacao.xaml", (System.Windows.IInputElement)null);
        }
        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e) {
        }
        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e) {
        }
        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e) {
            // Without permission 2 the nearest frame is redirected. The return keeps
            // CarregarMandato from running.
            if (!ContextoAplicacao.Instance.TemPermissao((Syvelin.Model.PermissaoEnum)2)) {
                FirstFloor.ModernUI.Windows.Controls.ModernFrame frame = Syvelin.Desktop.View.Helpers.DependencyObjectExtensions.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>(this);
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
                return;
            }
            ViewModel.CarregarMandato();
        }
        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e) {
            // CancelarCommand decides whether leaving is allowed. If it cannot execute, navigation
            // is cancelled; otherwise it runs as part of leaving.
            if (!ViewModel.CancelarCommand.CanExecute((object)null)) {
                e.Cancel = true;
            } else ViewModel.CancelarCommand.Execute((object)null);
        }
    }
}

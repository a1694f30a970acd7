/*
 * Page hosting the ordering-entity edit form. It wires DetalheViewModel's delegates to dialogs and
 * navigation. The view model becomes the DataContext before InitializeComponent, so bindings find
 * it. The validation delegates are attached on Initialized, once the named detalhe control exists.
 * Arriving checks a permission and loads the entity from the bag; leaving runs the cancel command
 * unless the user refuses.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes
{
    /// <summary>
    /// Edits the ordering entity left in the bag under "TROrdenante".
    /// </summary>
    public partial class Editar : BaseUserControl, IContent
    {
        internal DetalheViewModel ViewModel { get; private set; }

        public Editar()
        {
            ViewModel = new DetalheViewModel
            {
                ApresentarErroFormulario = MostrarDialogoErro,
                ConfirmaCancelamento = MostraConfirmacaoCancelamento,
                NavegarPosGravacao = NavegarProcura
            };
            DataContext = ViewModel;

            // Subscribed before InitializeComponent, which assigns the detalhe field, so the
            // handler runs once that field can be used.
            Initialized += Editar_Initialized;
            InitializeComponent();
        }

        void Editar_Initialized(object sender, EventArgs e)
        {
            ViewModel.BindingIsValid = () => this.detalhe.IsValid();
            ViewModel.BindingErros = () => this.detalhe.Erros();
        }

        private bool MostraConfirmacaoCancelamento()
        {
            var dr = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"), TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), MessageBoxButton.YesNo);
            // Only Yes counts as consent; No or closing the dialog refuses the cancel.
            return dr == MessageBoxResult.Yes;
        }

        public void NavegarProcura()
        {
            ModernFrame frame = this.TryFindParent<ModernFrame>();
            // Returns through the frame's back history rather than opening the list as a new
            // navigation.
            NavigationCommands.BrowseBack.Execute("/View/Transferencias/EntidadesOrdenantes/Lista.xaml", frame);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e) { }
        public void OnNavigatedFrom(NavigationEventArgs e) { }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without this permission the page redirects before CarregarOrdenante, so no entity is
            // read from the bag.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.OpPermitirCriacaoEntidades))
            {
                ModernFrame frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            ViewModel.CarregarOrdenante();
        }

        /// <summary>
        /// Leaving asks before discarding altered data; a "No" keeps the page.
        /// </summary>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // CanExecute may ask for confirmation when data was altered; refusing keeps the page,
            // otherwise Execute discards the pending changes.
            if (!ViewModel.CancelarCommand.CanExecute(null))
                e.Cancel = true;
            else
                ViewModel.CancelarCommand.Execute(null);
        }
    }
}

/*
 * Backs the Swifts administration page: it builds a SwiftsViewModel, binds it as DataContext,
 * checks the user's permission on arrival and only then loads the view model's data. Leaving the
 * page is cancelled when the view model's Cancelar returns false, and grid selections are copied
 * into the view model's ObjetoSelecionado. The view model is only created in the Initialized
 * handler, so OnNavigatedTo, OnNavigatingFrom and DataGrid_SelectionChanged all depend on that
 * handler having run first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// Página dos Swifts
    /// </summary>
    public partial class Swifts : BaseUserControl, IContent
    {
        /// <summary>
        /// ViewModel desta página.
        /// </summary>
        private SwiftsViewModel viewModel;

        /// <summary>
        /// Inicializa uma instância de Gestao Swifts. 
        /// </summary>
        public Swifts()
        {
            // Subscribed before InitializeComponent because the Initialized event is raised while
            // InitializeComponent loads the XAML; a handler added afterwards would never run and
            // viewModel would stay null.
            this.Initialized += Swifts_Initialized;
            this.InitializeComponent();
        }

        private void Swifts_Initialized(object sender, EventArgs e)
        {
            // The two navigation callbacks are null, so this page stays where it is after a save
            // or a cancel. Validation state, binding errors and the error dialog come from
            // inherited members of the base control.
            this.viewModel = new SwiftsViewModel
            {
                ConfirmarCancelamento = this.ConfirmaCancelamento,
                NavegarPosCancelamento = null,
                NavegarPosGravacao = null,
                BindingIsValid = this.IsValid,
                BindingErros = this.Erros,
                ApresentarErroFormulario = this.MostrarDialogoErro,
            };

            this.DataContext = this.viewModel;
        }

        private bool ConfirmaCancelamento()
        {
            MessageBoxResult resultado = ModernDialog.ShowMessage(
               TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"),
               TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"),
               MessageBoxButton.YesNo);

            // Only an explicit Yes confirms the discard; closing the dialog any other way keeps
            // the changes.
            return resultado == MessageBoxResult.Yes;
        }

        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
            // Without the GestaoDBTiposInfo permission the frame is sent to the no-permissions
            // page, and returning early means Inicializar never loads any data.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.GestaoDBTiposInfo))
            {
                ModernFrame parent = this.TryFindParent<ModernFrame>();
                parent.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            this.viewModel.Inicializar();
        }

        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // Navigation is cancelled when Cancelar reports false, which keeps the user on the
            // page with the unsaved edits.
            e.Cancel = !this.viewModel.Cancelar();
        }
        
        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty AddedItems means the selection was cleared, so the selected object becomes
            // null. Otherwise only the first added item is used, and the "as" cast turns any row
            // that is not a SwiftDataModel into null.
            if (e.AddedItems.Count == 0)
                this.viewModel.ObjetoSelecionado = null;
            else
                this.viewModel.ObjetoSelecionado = e.AddedItems[0] as SwiftDataModel;
        }
    }
}

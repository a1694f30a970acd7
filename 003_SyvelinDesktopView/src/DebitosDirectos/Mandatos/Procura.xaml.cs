/*
 * Code-behind for the mandate search page. When the XAML raises Initialized it builds a
 * ProcuraViewModel, hands it the page's navigation and long-task confirmation callbacks, and makes
 * it the DataContext. The IContent hooks check the DD_002 permission, reset export mode and
 * initialise the view model on arrival, and dispose it on leaving. The grid handlers keep the row
 * selection and a tri-state select-all checkbox in step with the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos {
    public partial class Procura : UserControl, IContent {
        internal ProcuraViewModel ViewModel { get; private set; }

        public Procura() {
            // Subscribing before InitializeComponent lets the handler run when XAML loading raises
            // Initialized, so ViewModel exists before any binding or navigation hook uses it.
            Initialized += Procura_Initialized;
            InitializeComponent();
        }

        private void Procura_Initialized(object sender, EventArgs e) {
            // The view model decides when to navigate or ask for confirmation and calls back into
            // these page methods, which own the actual page transitions and dialogs.
            ViewModel = new ProcuraViewModel {
                NavegarDetalhe = NavegaDetalhe,
                NavegarExportacao = NavegaExportacao,
                NavegarReenvio = NavegaReenvio,
                NavegarImpressao = NavegaImpressao,
                AvisarTarefaDemorada = ConfirmaAccaoDemorada,
                NavegarEscolhaContexto = NavegarEscolhaContexto
            };

            DataContext = ViewModel;
        }

        #region Navegação

        private void NavegaDetalhe() {
            NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Mandatos/IndiceEditar.xaml", null);
        }

        private void NavegaReenvio() {
            NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Movimentos/MovimentosCriacao.xaml", null);
        }

        private void NavegaExportacao() {
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        private void NavegaImpressao() {
            NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Mandatos/Impressao.xaml", null);
        }

        /// <summary>
        /// Unlike the other targets, this replaces the whole ModernWindow's content instead of
        /// navigating inside the current frame.
        /// </summary>
        public void NavegarEscolhaContexto() {
            var window = this.TryFindParent<ModernWindow>();
            window.ContentSource = new Uri("/View/DebitosDirectos/EntidadesCredoras/AlterarContexto.xaml", UriKind.Relative);
        }
        #endregion

        #region Aviso de demora

        /// <summary>
        /// Yes/No dialog shown before slow operations; returns true only when the user answers Yes.
        /// </summary>
        private bool ConfirmaAccaoDemorada() {
            var resultado = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Grelha_AccaoDemoradaConteudo"),
            TranslationResourceManager.Instance.GetString("View_Grelha_AccaoDemoradaConfirmacao"),
            MessageBoxButton.YesNo);

            return resultado == MessageBoxResult.Yes;
        }

        #endregion

        #region IContent

        public void OnFragmentNavigation(FragmentNavigationEventArgs e) {
            // Only the exact fragment "ModoExportacao" turns export mode on; any other fragment
            // turns it off.
            ViewModel.ModoExportacao = e.Fragment == "ModoExportacao";
        }

        public void OnNavigatedFrom(NavigationEventArgs e) {
            // Releases the view model whenever the page is left.
            ViewModel.Dispose();
        }

        public void OnNavigatedTo(NavigationEventArgs e) {
            // Without DD_002 the enclosing frame is redirected to the no-permissions page, and the
            // view model is never initialised.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DD_002)) {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }
            ViewModel.ModoExportacao = false;
            ViewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e) {
        }
        #endregion

        #region Selecção de registos
        /// <summary>
        /// A left press anywhere in a row toggles that row alone. Marking the event handled stops
        /// the grid's default click from replacing the selection, so clicking rows 1 and then 3
        /// leaves both selected.
        /// </summary>
        private void CheckBoxSinglePreviewMouseDownHandler(object sender, MouseButtonEventArgs e) {
            if (e.LeftButton != MouseButtonState.Pressed) return;
            var row = ((FrameworkElement)e.OriginalSource).TryFindParent<DataGridRow>();
            if (row != null) {
                row.IsSelected = !row.IsSelected;
                e.Handled = true;
            }
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            var dg = (DataGrid)e.OriginalSource;
            var lista = dg.SelectedItems;

            ViewModel.SeleccionaRegistos(lista);
            var cb = ((DataGrid)sender).FindChild<CheckBox>("selectAllCheckbox");
            // Syncs the header checkbox: with 5 rows, 0 selected gives unchecked, 5 gives checked,
            // and 2 gives indeterminate (null).
            if (lista.Count == 0)
                cb.IsChecked = false;
            else if (dg.Items.Count == lista.Count)
                cb.IsChecked = true;
            else
                cb.IsChecked = null;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e) {
            var dg = ((CheckBox)sender).TryFindParent<DataGrid>();

            // With fewer than 1000 mandates everything is selected at once. At 1000 or more the
            // user must confirm. Answering No sets the box back to false, which raises Unchecked
            // and clears the selection.
            if (ViewModel.Mandatos.Count < 1000 || ConfirmaAccaoDemorada()) {
                BusyManager.SetBusyState();
                dg.SelectAll();
            } else {
                ((CheckBox)sender).IsChecked = false;
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e) {
            var dg = ((CheckBox)sender).TryFindParent<DataGrid>();
            dg.UnselectAll();
        }

        private void selectAllCheckbox_Click(object sender, RoutedEventArgs e) {
            var cb = e.Source as CheckBox;
            // A click that leaves the box indeterminate is resolved to unchecked, which clears the
            // selection through CheckBox_Unchecked.
            if (!cb.IsChecked.HasValue)
                cb.IsChecked = false;
        }

        #endregion

        private void grelha_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // In export mode double-click does nothing; otherwise the detail opens only if
            // DetalheCommand allows it.
            if (ViewModel.ModoExportacao) return;

            if (ViewModel.DetalheCommand.CanExecute(null))
                ViewModel.DetalheCommand.Execute(null);
        }
    }
}

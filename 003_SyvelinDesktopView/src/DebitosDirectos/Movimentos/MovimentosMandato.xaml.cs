/*
 * Code-behind for the page listing direct-debit movements of a mandate. The view model is built on
 * Initialized with export and resend navigation callbacks and becomes the DataContext. On arrival
 * the page checks the DD_002 permission before loading data. Grid handlers toggle rows on click
 * and keep a tri-state select-all checkbox in step with the selection passed to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos {
    /// <summary>
    /// Página que permite visualizar movimentos debitos directos
    /// </summary>
    public partial class MovimentosMandato : UserControl, IContent {
        internal MovimentosMandatoViewModel ViewModel { get; private set; }

        public MovimentosMandato() {
            // Hooked before InitializeComponent so the handler is attached when XAML loading
            // raises Initialized.
            Initialized += MovimentosMandato_Initialized;
            InitializeComponent();
        }

        /// <summary>
        /// Both callbacks let the view model trigger page navigation without knowing the page URIs.
        /// </summary>
        private void MovimentosMandato_Initialized(object sender, EventArgs e) {
            ViewModel = new MovimentosMandatoViewModel {
                NavegarExportacao = NavegarExportacao,
                NavegarReenviarMovimentos = NavegarReenviarMovimentos
            };

            DataContext = ViewModel;
        }

        #region Navegação

        private void NavegarReenviarMovimentos() {
            NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Movimentos/MovimentosCriacao.xaml", null);
        }

        private void NavegarExportacao() {
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        #endregion

        #region Selecção de registos

        /// <summary>
        /// A left press toggles the clicked row's selection. Handling the event keeps the grid from
        /// replacing the whole selection, so several rows can be picked one click at a time.
        /// </summary>
        private void DataGridRowPreviewMouseDownHandler(object sender, MouseButtonEventArgs e) {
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
            var cb = grelha.FindChild<CheckBox>("selectAllCheckbox");
            // Header checkbox mirrors the selection: none selected gives false, all rows give
            // true, and any other count gives null (indeterminate).
            if (lista.Count == 0)
                cb.IsChecked = false;
            else if (dg.Items.Count == lista.Count)
                cb.IsChecked = true;
            else
                cb.IsChecked = null;
        }

        /// <summary>
        /// No size check or confirmation here; the whole grid is selected straight away.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e) {
            grelha.SelectAll();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e) {
            grelha.UnselectAll();
        }

        private void selectAllCheckbox_Click(object sender, RoutedEventArgs e) {
            var cb = e.Source as CheckBox;
            // An indeterminate state after a click is forced to unchecked, which in turn clears
            // the selection.
            if (!cb.IsChecked.HasValue)
                cb.IsChecked = false;
        }
        #endregion

        #region IContent

        public void OnFragmentNavigation(FragmentNavigationEventArgs e) {

        }

        public void OnNavigatedFrom(NavigationEventArgs e) {
        }

        public void OnNavigatedTo(NavigationEventArgs e) {
            // A missing DD_002 permission sends the enclosing frame to the no-permissions page
            // before any data is fetched.
            if (!ContextoAplicacao.Instance.TemPermissao(Model.PermissaoEnum.DD_002)) {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }
            // Reloads the data on every arrival at the page.
            ViewModel.ObtemDados();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e) {
        }
        #endregion
    }
}

/*
 * Code-behind for the movement history page, shared by transfers and salaries. A view model is
 * created on Initialized and becomes the DataContext. Its export and resend callbacks navigate to
 * other pages. The URI fragment picks the mode: "salarios" needs ET_010, any other fragment needs
 * ET_008, and each branch initialises the view model for its mode. Grid handlers toggle rows on
 * click and keep the select-all checkbox's three states matching the selection passed to the view
 * model.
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

namespace Syvelin.Desktop.View.Transferencias.Movimentos {
    /// <summary>
    /// Ecrã de consulta do histórico de movimentos de transferências e salários
    /// </summary>
    public partial class MovimentosHistorico : UserControl, IContent {
        private bool modoSalarios;

        /// <summary>
        /// Set by the fragment handler. The resend navigation reads the view model's ModoSalarios,
        /// not this property.
        /// </summary>
        public bool ModoSalarios {
            get { return modoSalarios; }
            set {
                if (modoSalarios == value) return;
                modoSalarios = value;
            }
        }

        internal MovimentosConsultaViewModel ViewModel { get; private set; }

        public MovimentosHistorico() {
            Initialized += Movimentos_Initialized;
            InitializeComponent();
        }

        private void Movimentos_Initialized(object sender, EventArgs e) {
            // Salary and transfer resends share one handler, which picks the target page from the
            // view model's current mode.
            ViewModel = new MovimentosConsultaViewModel {
                NavegarExportacao = NavegarExportacao,
                NavegarReenviarMovimentosSalarios = NavegarReenviarMovimentos,
                NavegarReenviarMovimentosTransferencias = NavegarReenviarMovimentos
            };
            DataContext = ViewModel;
        }

        #region Navegação

        private void NavegarReenviarMovimentos() {

            // Both branches open the same creation page. The "#salarios" or "#trans" fragment
            // tells it which mode to start in.
            if (ViewModel.ModoSalarios)
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/MovimentosCriacao.xaml#salarios", null);
            else 
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/MovimentosCriacao.xaml#trans", null);
        }

        private void NavegarExportacao() {
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        #endregion

        #region Selecção de registos


        /// <summary>
        /// A left press toggles only the clicked row. The event is marked handled so the grid's own
        /// click does not reset the other selected rows.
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
            // Header checkbox state follows the counts: 0 selected is false, all rows is true, and
            // a partial selection such as 3 of 10 is null.
            var cb = grelha.FindChild<CheckBox>("selectAllCheckbox");
            if (lista.Count == 0)
                cb.IsChecked = false;
            else if (dg.Items.Count == lista.Count)
                cb.IsChecked = true;
            else
                cb.IsChecked = null;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e) {
            // Selects every row with no confirmation, regardless of row count.
            grelha.SelectAll();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e) {
            grelha.UnselectAll();
        }

        private void selectAllCheckbox_Click(object sender, RoutedEventArgs e) {
            var cb = e.Source as CheckBox;
            // An indeterminate result after a click becomes unchecked, which raises Unchecked and
            // clears the selection.
            if (!cb.IsChecked.HasValue)
                cb.IsChecked = false;
        }

        #endregion

        #region IContent

        /// <summary>
        /// Permission checks and initialisation happen here, not in OnNavigatedTo, because the mode
        /// depends on the fragment.
        /// </summary>
        public void OnFragmentNavigation(FragmentNavigationEventArgs e) {
            // Only the exact fragment "salarios" selects salary mode. Every other value, including
            // an empty fragment, falls through to transfer mode.
            if (e.Fragment == "salarios") {
                if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.ET_010)) {
                    var frame = this.TryFindParent<ModernFrame>();
                    frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                    return;
                }
                // The beneficiary filter is switched on before initialisation in both modes.
                ViewModel.IncluirFiltroBeneficiarios = true;
                ViewModel.InicializarSalarios();
                ModoSalarios = true;
            } else {
                if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.ET_008)) {
                    var frame = this.TryFindParent<ModernFrame>();
                    frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                    return;
                }
                ViewModel.IncluirFiltroBeneficiarios = true;
                ViewModel.InicializarTransferencias();
                ModoSalarios = false;
            }
        }

        /// <summary>
        /// Nothing is disposed or reset when leaving; the next fragment navigation re-initialises
        /// the view model.
        /// </summary>
        public void OnNavigatedFrom(NavigationEventArgs e) {
        }

        public void OnNavigatedTo(NavigationEventArgs e) {
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e) {
        }

        #endregion
    }
}

/*
 * Shows the movement history in a multi-select grid whose rows toggle on each left click. A
 * select-all checkbox is kept in step with the grid's selection. The view model is created on
 * Initialized, with callbacks that navigate to the export page or to resending movements. Every
 * selection change is pushed to the view model and reflected in the checkbox. Checking the box
 * selects the whole grid, and unchecking it clears the grid.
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

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    public partial class MovimentosHistorico : UserControl, IContent
    {
        #region Propriedades
        internal MovimentosConsultaViewModel ViewModel { get; private set; }
        #endregion

        #region Construtor

        public MovimentosHistorico()
        {
            // Subscribed before InitializeComponent. OnNavigatedTo uses ViewModel, which exists
            // only after this handler has run.
            this.Initialized += new EventHandler(MovimentosMandato_Initialized);
            InitializeComponent();
        }
        #endregion

        #region Eventos do Controlo

        private void MovimentosMandato_Initialized(object sender, EventArgs e)
        {
            this.ViewModel = new MovimentosConsultaViewModel
            {
                NavegarExportacao = NavegarExportacao,
                NavegarReenviarMovimentos = NavegarReenviarMovimentos
            };
            DataContext = this.ViewModel;
        }


        private void NavegarReenviarMovimentos()
        {
            NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Movimentos/MovimentosCriacao.xaml", null);
        }

        private void NavegarExportacao()
        {
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        private void DataGridRowPreviewMouseDownHandler(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Walks up from the clicked element to find its row. Clicks outside any row are
                // left for the grid to handle.
                var clickedRow = ((FrameworkElement)e.OriginalSource).TryFindParent<DataGridRow>();
                if (clickedRow != null)
                {
                    clickedRow.IsSelected = !clickedRow.IsSelected;
                    // Marked handled so the grid's own click handling cannot replace the
                    // selection, which lets each click add or remove exactly one row.
                    e.Handled = true;
                }
            }
        }
        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dataGrid = (DataGrid)e.OriginalSource;
            var selecionados = dataGrid.SelectedItems;
            this.ViewModel.SeleccionaRegistos(selecionados);

            // Update the select-all checkbox.
            var cb = grelha.FindChild<CheckBox>("selectAllCheckbox");
            // With 5 rows, 0 selected gives false, 5 gives true, and 2 gives null (indeterminate).
            // Setting false or true raises Unchecked or Checked. Their UnselectAll or SelectAll
            // call then matches the current selection and changes nothing.
            if (selecionados.Count == 0)
                cb.IsChecked = false;
            else if (dataGrid.Items.Count == selecionados.Count)
                cb.IsChecked = true;
            else
                cb.IsChecked = null;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            grelha.SelectAll();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            grelha.UnselectAll();
        }

        private void selectAllCheckbox_Click(object sender, RoutedEventArgs e)
        {
            var cb = e.Source as CheckBox;
            // A click that leaves the box indeterminate is turned into false. That raises
            // Unchecked and clears the grid.
            if (!cb.IsChecked.HasValue)
                cb.IsChecked = false;
        }

        #endregion

        #region IContent members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(Model.PermissaoEnum.Consulta))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
                return;
            }

            // Set ahead of Inicializar so the value is already in place when the view model
            // initializes.
            this.ViewModel.IncluirFiltroMandatos = true;
            this.ViewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion

    }
}

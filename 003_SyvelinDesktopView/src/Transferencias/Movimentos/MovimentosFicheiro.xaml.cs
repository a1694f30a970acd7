/*
 * Code-behind for a screen that lists files and batches of movements and lets the user select
 * rows, serving both transfers and salaries depending on the URL fragment. Grid events push the
 * chosen file, batch and rows into MovimentosFicheiroViewModel. The view model calls back into the
 * navigation methods here to export, print or resend, and each picks the salaries or transfers
 * page from ModoSalarios. A header checkbox both mirrors and drives the row selection.
 */
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using System;
using System.Windows.Controls;
using System.Windows.Input;


namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    public partial class MovimentosFicheiro : UserControl, FirstFloor.ModernUI.Windows.IContent
    {
        internal MovimentosFicheiroViewModel ViewModel { get; private set; }

        public MovimentosFicheiro()
        {
            // The view model is created only when Initialized is raised, so handlers that use
            // ViewModel depend on that event having fired first.
            this.Initialized += new EventHandler(Movimentos_Initialized);
            InitializeComponent();
        }

        private void Movimentos_Initialized(object sender, EventArgs e)
        {
            this.ViewModel = new MovimentosFicheiroViewModel
            {
                NavegarExportacao = NavegarExportacao,
                NavegarImpressaoRelatorio = NavegarImpressaoRelatorio,
                NavegarImpressaoMovimentos = NavegarImpressaoMovimentos,
                NavegarReenviarMovimentosTransferencias = NavegarReenviarMovimentos,
                NavegarReenviarMovimentosSalarios = NavegarReenviarMovimentos
            };
            this.DataContext = ViewModel;
        }

        /// <summary>
        /// Both resend callbacks share this method, which chooses the page fragment from
        /// ModoSalarios rather than from which callback was used.
        /// </summary>
        private void NavegarReenviarMovimentos()
        {
            if (ViewModel.ModoSalarios)
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/MovimentosCriacao.xaml#salarios", null);
            else
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/MovimentosCriacao.xaml#transf", null);
        }

        private void NavegarExportacao()
        {
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        private void NavegarImpressaoRelatorio()
        {
            if (ViewModel.ModoSalarios)
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/RelatorioFicheiro.xaml#salarios", null);
            else
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/RelatorioFicheiro.xaml#transf", null);
        }

        private void NavegarImpressaoMovimentos()
        {
            if (ViewModel.ModoSalarios)
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/RelatorioMovimentos.xaml#salarios", null);
            else
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/RelatorioMovimentos.xaml#transf", null);
        }

        #region Handlers para preenchimento das grids a partir do click na linha
        private void DataGridRowPreviewMouseDownHandler(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var row = ((System.Windows.FrameworkElement)e.OriginalSource).TryFindParent<DataGridRow>();
                if (row != null)
                {
                    // Toggling the row and marking the event handled lets a plain left click add
                    // or remove one row without clearing the others, because the grid's own click
                    // selection does not run.
                    row.IsSelected = !row.IsSelected;
                    e.Handled = true;
                }
            }
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var grelha = (DataGrid)e.OriginalSource;
            var registosSelecionados = grelha.SelectedItems;
            // Every selection change sends the whole current selection to the view model, not just
            // the rows added or removed.
            this.ViewModel.SeleccionaRegistos(registosSelecionados);

            // Atualiza o estado do cabeçalho de seleção
            var headerCheckBox = grelha.FindChild<CheckBox>("selectAllCheckbox");
            // The header shows all, none or some: with 5 rows and 2 selected it becomes
            // indeterminate (null). Null is used for a partial selection because setting false
            // would raise Unchecked and clear the selection through UnselectAll.
            if (registosSelecionados.Count == 0)
                headerCheckBox.IsChecked = false;
            else if (grelha.Items.Count == registosSelecionados.Count)
                headerCheckBox.IsChecked = true;
            else
                headerCheckBox.IsChecked = null;
        }
        #endregion

        #region Seleção de todas as linhas

        private void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Checking the header selects every row, which raises SelectionChanged and so reaches
            // the view model.
            this.grelha.SelectAll();
        }

        private void CheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.grelha.UnselectAll();
        }

        private void selectAllCheckbox_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var checkbox = e.Source as CheckBox;
            // A click that leaves the box indeterminate is turned into unchecked, so a click only
            // checks or clears. Clearing raises Unchecked, which deselects all rows.
            if (!checkbox.IsChecked.HasValue)
                checkbox.IsChecked = false;
        }
        #endregion

        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e)
        {
            // Only the fragment "salarios" opens salaries mode. Any other fragment, including
            // none, is treated as transfers and needs the transfers permission.
            if (e.Fragment == "salarios")
            {
                if (!ContextoAplicacao.Instance.TemPermissao(Syvelin.Model.PermissaoEnum.Salarios))
                {
                    // Without permission, the enclosing frame is sent to the no-permissions page
                    // and the view model is not initialized.
                    var frame = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>();
                    frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                    return;
                }
                ViewModel.IncluirFiltroBeneficiarios = false;
                ViewModel.InicializarSalarios();
            }
            else
            {
                if (!ContextoAplicacao.Instance.TemPermissao(Syvelin.Model.PermissaoEnum.Transferencias))
                {
                    var frame = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>();
                    frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                    return;
                }
                ViewModel.IncluirFiltroBeneficiarios = false;
                ViewModel.InicializarTransferencias();
            }
        }

        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
        }

        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e)
        {
        }

        #region Navegação anterior - posicionamento dos registos selecionados
        /// <summary>
        /// Only the first selected batch is passed on. The as cast gives null when the item is not
        /// a LoteTCDataModel.
        /// </summary>
        private void listaLotesGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.listaLotesGrid.SelectedItems.Count == 0)
                this.ViewModel.LoteSelecionado = null;
            else
                this.ViewModel.LoteSelecionado = this.listaLotesGrid.SelectedItems[0] as LoteTCDataModel;
        }

        /// <summary>
        /// Files follow the same rule, but are driven by SelectedCellsChanged rather than
        /// SelectionChanged.
        /// </summary>
        private void listaFicheirosGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (this.listaFicheirosGrid.SelectedItems.Count == 0)
                this.ViewModel.FicheiroSelecionado = null;
            else
                this.ViewModel.FicheiroSelecionado = this.listaFicheirosGrid.SelectedItems[0] as FicheiroTCDataModel;
        }
        #endregion
    }
}

using System.Windows.Input;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using FirstFloor.ModernUI.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using Syvelin.Business.DebitosDirectos.DataModel;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    /// <summary>
    ///     Interaction logic for MovimentosFicheiro.xaml
    /// </summary>
    public partial class MovimentosFicheiro : UserControl, IContent
    {
        /// <summary>
        /// View Model dos Movimentos
        /// </summary>
        internal MovimentosFicheiroViewModel ViewModel { get; private set; }

        /// <summary>
        ///     Construtor dos Movimentos do Ficheiro
        /// </summary>
        /// <remarks></remarks>
        public MovimentosFicheiro() {
            // Subscribed before InitializeComponent because Initialized is raised during it.
            Initialized += MovimentosMandato_Initialized;
            InitializeComponent();
        }

        /// <summary>
        ///     Evento Inicializado que se encarrega de inicializar o contexto no viewmodel principal
        /// </summary>
        /// <param name="sender">Instancia do objeto que provocou o evento</param>
        /// <param name="e">Argumentos do evento</param>.
        /// <remarks></remarks>
        private void MovimentosMandato_Initialized(object sender, System.EventArgs e) {
            // The view model calls back into these methods to navigate, so page URIs stay in the
            // view.
            ViewModel = new MovimentosFicheiroViewModel { 
                NavegarExportacao = NavegarExportacao,      
                NavegarReenviarMovimentos = NavegarReenviarMovimentos,
                NavegarImpressaoRelatorio = NavegarImpressaoRelatorio,
                NavegarImpressaoMovimentos = NavegarImpressaoMovimentos
            };
            DataContext = ViewModel;
        }

        private void NavegarReenviarMovimentos() {
            NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Movimentos/MovimentosCriacao.xaml", null);
        }

        private void NavegarExportacao() {
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        private void NavegarImpressaoRelatorio() {
            NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Movimentos/RelatorioFicheiro.xaml", null);
        }

        private void NavegarImpressaoMovimentos() {
            NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Movimentos/RelatorioMovimentos.xaml", null);
        }

        /// <summary>
        /// A left click toggles a row's selection instead of replacing it, giving multi-select
        /// without Ctrl. Marking the event handled stops the grid's own click selection.
        /// </summary>
        private void DataGridRowPreviewMouseDownHandler(object sender, MouseButtonEventArgs e) {
            if (e.LeftButton == MouseButtonState.Pressed) {
                var parent = ((FrameworkElement)e.OriginalSource).TryFindParent<DataGridRow>();
                if (parent != null) {
                    parent.IsSelected = !parent.IsSelected;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// DataGrid_SelectionChanged
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            DataGrid grid = (DataGrid)e.OriginalSource;
            var selectedItems = grid.SelectedItems;

            ViewModel.SeleccionaRegistos(selectedItems);

            // The header checkbox mirrors the selection. None selected gives unchecked, all gives
            // checked, and some give indeterminate (null). E.g. 3 of 5 rows gives null.
            var checkbox = grid.FindChild<CheckBox>("selectAllCheckbox");
            if (selectedItems.Count == 0) checkbox.IsChecked = false;
            else if (grid.Items.Count == selectedItems.Count) checkbox.IsChecked = true;
            else checkbox.IsChecked = null;
        }

        /// <summary>
        /// Setting IsChecked from DataGrid_SelectionChanged also raises Checked/Unchecked, but only
        /// when the selection is already all or none. SelectAll/UnselectAll then change nothing.
        /// </summary>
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
            CheckBox ch = e.Source as CheckBox;
            // If a click leaves the box indeterminate, it is forced to unchecked, so a user click
            // always ends in all or none.
            if (!ch.IsChecked.HasValue)
                ch.IsChecked = false;
        }
        
        #region IContent Members

        /// <summary>
        ///     The content fragment navigation.
        /// </summary>
        /// <param name="e">
        ///     The event arguments.
        /// </param>
        /// <remarks>
        /// </remarks>
        public void OnFragmentNavigation(FragmentNavigationEventArgs e) {
        }

        /// <summary>
        ///     The content navigating away from event.
        /// </summary>
        /// <param name="e">
        ///     The navigation event arguments.
        /// </param>
        /// <remarks>
        /// </remarks>
        public void OnNavigatedFrom(NavigationEventArgs e) {
        }

        /// <summary>
        ///     Quando se navega para esta página é chamado o metodo de inicialização do viewmodel
        /// </summary>
        /// <param name="e">Argumentos do evento de navegação</param>
        /// <remarks></remarks>
        public void OnNavigatedTo(NavigationEventArgs e) {
            // Without Consulta permission the hosting frame is sent to the no-permission page.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Consulta))
            {
                ModernFrame frame = this.TryFindParent<ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
                return;
            }
            // The mandate filter is turned off on every arrival, before the data is loaded.
            ViewModel.IncluirFiltroMandatos = false;
            ViewModel.Inicializar();
        }

        /// <summary>
        ///     The content navigating away from event.
        /// </summary>
        /// <param name="e">
        ///     The navigation event arguments.
        /// </param>
        /// <remarks>
        /// </remarks>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e) {
        }

        #endregion

        private void listaLotesGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first selected batch is used. An empty selection, or an item of another
            // type, leaves null.
            if (listaLotesGrid.SelectedItems.Count == 0)
                ViewModel.LoteSelecionado = null;
            else ViewModel.LoteSelecionado = listaLotesGrid.SelectedItems[0] as LoteDDDataModel;
        }

        private void listaFicheirosGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Only the first selected file is used. An empty selection, or an item of another
            // type, leaves null.
            if (listaFicheirosGrid.SelectedItems.Count == 0)
                ViewModel.FicheiroSelecionado = null;
            else ViewModel.FicheiroSelecionado = listaFicheirosGrid.SelectedItems[0] as FicheiroDDDataModel;
        }
    }
}

using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    /// <summary>
    /// Relatório dos movimentos do lote ("DDFicheiro", "DDLote"), printed as shown.
    /// </summary>
    public partial class RelatorioMovimentos : UserControl, IContent
    {
        internal RelatorioMovimentosViewModel ViewModel { get; private set; }

        public RelatorioMovimentos()
        {
            ViewModel = new RelatorioMovimentosViewModel { ImprimirRelatorio = ImprimeRelatorio };
            InitializeComponent();
        }

        private void ImprimeRelatorio()
        {
            var dialogo = new PrintDialog();
            if (dialogo.ShowDialog() == true)
                dialogo.PrintVisual(relatorio, TranslationResourceManager.Instance.GetString("View_DD_Movimentos_RelatorioTitulo"));
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Inicializar fills the data without change notifications, so the DataContext is set
        /// again afterwards for the bindings to read it.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            ViewModel.Inicializar();
            DataContext = null;
            DataContext = ViewModel;
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

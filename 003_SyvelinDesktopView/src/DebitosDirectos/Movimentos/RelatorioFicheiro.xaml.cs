/*
 * Shows the collection file's summary report and prints it. The view model receives
 * ImprimeRelatorio as its print action, so its ImprimirCommand opens the print dialog here. Its
 * Inicializar rebuilds the report data each time the page is reached.
 */
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    /// <summary>
    /// Relatório do ficheiro de cobranças ("DDFicheiro"), printed as shown.
    /// </summary>
    public partial class RelatorioFicheiro : UserControl, IContent
    {
        internal RelatorioFicheiroViewModel ViewModel { get; private set; }

        public RelatorioFicheiro()
        {
            // Wiring the action at construction means the print command works as soon as the page
            // is bound.
            ViewModel = new RelatorioFicheiroViewModel { ImprimirRelatorio = ImprimeRelatorio };
            DataContext = ViewModel;
            InitializeComponent();
        }

        private void ImprimeRelatorio()
        {
            var dialogo = new PrintDialog();
            // ShowDialog returns a nullable bool, so only an explicit true (the user confirmed)
            // prints the element named relatorio, using the translated title as the job
            // description.
            if (dialogo.ShowDialog() == true)
                dialogo.PrintVisual(relatorio, TranslationResourceManager.Instance.GetString("View_DD_Movimentos_RelatorioTitulo"));
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            ViewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

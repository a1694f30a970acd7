using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Versões do mandato em contexto ("DDMandato"), filtradas por data de alteração.
    /// </summary>
    public partial class Historico : UserControl, IContent
    {
        internal HistoricoViewModel ViewModel { get; private set; }

        public Historico()
        {
            ViewModel = new HistoricoViewModel();
            DataContext = ViewModel;
            InitializeComponent();
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Reads the mandate again on every arrival: another one may have been opened since.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            ViewModel.CarregarDados();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

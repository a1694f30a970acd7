/*
 * Hosts a XAML-defined page in a ModernUI frame. Its IContent navigation callbacks are empty, so
 * arriving at or leaving this page runs no checks and navigation away is never cancelled here.
 */
namespace Syvelin.Desktop.View.Administracao.Importacao {
    public partial class Indice : System.Windows.Controls.UserControl, FirstFloor.ModernUI.Windows.IContent {
        public Indice() {
            InitializeComponent();
        }
        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e) {
        }
        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e) {
        }
        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e) {
        }
        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e) {
        }
    }
}

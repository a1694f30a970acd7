/*
 * Login page that connects its view model to the window. It supplies navigation to the home page,
 * navigation to the account page's "expirada" fragment for an expired password, and a yes/no
 * dialog asking whether to force another session out. The view model is created in the Initialized
 * handler, and OnNavigatedTo starts it with Inicializar on every arrival.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Comum;
using Syvelin.Desktop.View.Helpers;

namespace Syvelin.Desktop.View
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : UserControl, IContent
    {
        private LoginViewModel viewModel;

        public Login()
        {
            // Subscribed before InitializeComponent, which completes initialisation and raises
            // Initialized. The view model therefore exists before OnNavigatedTo uses it.
            Initialized += Login_Initialized;
            InitializeComponent();
        }

        private void Login_Initialized(object sender, EventArgs e)
        {
            viewModel = new LoginViewModel
            {
                NavegarPaginaInicial = () => Navegar("/View/PaginaInicial.xaml"),
                NavegarPasswordExpirada = () => Navegar("/View/Administracao/Utilizadores/Conta.xaml#expirada"),
                ConfirmarForcarLogout = texto => ModernDialog.ShowMessage(texto, TranslationManager.Instance.Translate("View_Login_ErroAutenticacaoTitulo"), MessageBoxButton.YesNo) == MessageBoxResult.Yes
            };
            // The view model becomes the DataContext only after the XAML has loaded, from the
            // handler rather than the constructor.
            DataContext = viewModel;
        }

        private void Navegar(string pagina)
        {
            // Sets the window's ContentSource, so the login page itself is replaced, not a frame
            // inside it.
            this.TryFindParent<ModernWindow>().ContentSource = new Uri(pagina, UriKind.Relative);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Called on every arrival at the page, so coming back to login ends the running
            // session (see LoginViewModel.Inicializar).
            viewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

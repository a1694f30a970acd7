/*
 * The account page's code-behind creates its ContaViewModel when the control raises Initialized
 * and binds it as DataContext. Each ModernUI arrival reloads the view model and clears expiry
 * mode, and the "expirada" fragment sets expiry mode. After a save, expiry mode sends the user to
 * the start page, and otherwise the page goes back one step in history.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    /// <summary>
    /// Interaction logic for Conta.xaml
    /// </summary>
    public partial class Conta : System.Windows.Controls.UserControl, IContent
    {
        ContaViewModel viewModel;

        public Conta()
        {
            this.Initialized += new EventHandler(Conta_Initialized);
            InitializeComponent();
        }

        void Conta_Initialized(object sender, EventArgs e)
        {
            // The view model only knows what to do after saving through this callback.
            viewModel = new ContaViewModel
            {
                NavegarPosGravacao = NavegaPosGravacao,
            };
            this.DataContext = viewModel;
        }

        void NavegaPosGravacao()
        {
            // Expiry mode is read at save time, so it decides where the saved form leads.
            if (viewModel.ModoExpiracao)
            {
                NavigationCommands.GoToPage.Execute(new Uri("/View/PaginaInicial.xaml", UriKind.Relative), null);
            }
            else
            {
                NavigationCommands.BrowseBack.Execute(null, null);
            }
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
            // Any other fragment leaves ModoExpiracao as it is.
            if (e.Fragment == "expirada")
            {
                viewModel.ModoExpiracao = true;
            }
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Every visit reloads the current user, and expiry mode is reset to false here.
            viewModel.Inicializar();
            viewModel.ModoExpiracao = false;
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

/*
 * Code-behind that gives the bank-selection page its view model and guards it on navigation.
 * Without a logged-in user it redirects to the no-permission page; otherwise it has the view model
 * load its data.
 */
using System;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;

namespace Syvelin.Desktop.View.Administracao
{
    /// <summary>
    /// Interaction logic for SeleccaoBanco.xaml
    /// </summary>
    public partial class SeleccaoBanco : UserControl, IContent
    {
        private SeleccaoBancoViewModel viewModel;

        public SeleccaoBanco()
        {
            // Subscribed before InitializeComponent, which raises Initialized, so the view model
            // and DataContext exist before any navigation callback runs.
            Initialized += SeleccaoBanco_Initialized;
            InitializeComponent();
        }

        private void SeleccaoBanco_Initialized(object sender, EventArgs e)
        {
            viewModel = new SeleccaoBancoViewModel();
            DataContext = viewModel;
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (ContextoAplicacao.Instance.Utilizador == null)
            {
                // Redirects the enclosing ModernFrame and returns before Inicializar, so no banks
                // are requested when there is no user.
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }
            viewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

/*
 * This page reuses ProcuraViewModel and replaces its NavegarDetalhe callback with a back
 * navigation, so choosing an entry returns to the previous page. Each time the page is navigated
 * to, it checks the AlterarContexto permission and then loads the data.
 */
using System.Windows.Input;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    public partial class AlterarContexto : System.Windows.Controls.UserControl, FirstFloor.ModernUI.Windows.IContent
    {
        ProcuraViewModel viewModel;

        internal ProcuraViewModel ViewModel
        {
            get { return viewModel; }
            private set { viewModel = value; }
        }


        public AlterarContexto()
        {
            // The view model and DataContext are set before InitializeComponent, so the XAML
            // bindings find them in place.
            this.ViewModel = new ProcuraViewModel
            {
                NavegarDetalhe = () => NavigationCommands.BrowseBack.Execute(null, null)
            };
            this.DataContext = ViewModel;
            this.InitializeComponent();
        }

        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Without the AlterarContexto permission, the enclosing ModernFrame is redirected to the
        /// no-permission page and the data is not loaded.
        /// </summary>
        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.AlterarContexto))
            {
                // Assumes the page sits inside a ModernFrame. Setting that frame's Source replaces
                // this page with the no-permission page.
                var frame = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
                return;
            }

            // The data is reloaded on every arrival rather than once at construction.
            ViewModel.ObtemDados();
        }

        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e)
        {
        }
    }
}

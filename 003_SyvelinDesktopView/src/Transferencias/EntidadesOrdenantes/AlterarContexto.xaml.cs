/*
 * Hosts the list screen for choosing the working context, backed by ListaViewModel. On arrival it
 * checks permissions and loads the list, and the view model's NavegarDetalhe callback sends the
 * user back to the previous page.
 */
using Syvelin.Desktop.View.Helpers;
using System;
using System.Windows.Controls;
using System.Windows.Input;


namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes
{
    public partial class AlterarContexto : UserControl, FirstFloor.ModernUI.Windows.IContent
    {
        internal ListaViewModel ViewModel { get; private set; }

        public AlterarContexto()
        {
            // The view model is built and set as DataContext before InitializeComponent, so XAML
            // bindings find it when the markup loads.
            this.ViewModel = new ListaViewModel
            {
                NavegarDetalhe = NavegarDetalhe
            };
            this.DataContext = ViewModel;
            InitializeComponent();
        }

        private void NavegarDetalhe()
        {
            NavigationCommands.BrowseBack.Execute(null, null);
        }

        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
            // Either the transfers or the salaries permission is enough. With neither, the
            // enclosing frame is sent to the no-permissions page and no data is loaded.
            if (!ContextoAplicacao.Instance.TemPermissao(Syvelin.Model.PermissaoEnum.Transferencias) &&
                !ContextoAplicacao.Instance.TemPermissao(Syvelin.Model.PermissaoEnum.Salarios))
            {
                var frame = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            ViewModel.ObtemDados();
        }

        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e)
        {
        }

    }
}

/*
 * Page for the user search. It gives ProcuraViewModel the navigation to the edit page and opens
 * the selected user on a double-click. On each arrival it checks the Consultar permission and
 * reloads the lists; leaving is never blocked.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;

namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    public partial class Procura : UserControl, IContent
    {
        internal ProcuraViewModel ViewModel { get; private set; }

        public Procura()
        {
            this.ViewModel = new ProcuraViewModel
            {
                NavegarDetalhe = NavegarDetalhe,
            };

            DataContext = this.ViewModel;
            InitializeComponent();
        }

        private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // CanExecute is false with no selection, so a double-click on empty space does
            // nothing.
            if (ViewModel.DetalheCommand.CanExecute(null))
                ViewModel.DetalheCommand.Execute(null);
        }

        /// <summary>
        /// The view model calls this after it has put the selected user in context, which the edit
        /// page reads on arrival.
        /// </summary>
        private void NavegarDetalhe()
        {
            var frame = this.TryFindParent<ModernFrame>();
            frame.Source = new Uri("/View/Administracao/Utilizadores/Editar.xaml", UriKind.Relative);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Consultar))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            // This runs on every navigation to the page, so returning from the edit page shows the
            // full list again, not the last search.
            ViewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

/*
 * Lists creditor entities in a ModernUI frame and sends the user either to an entity's detail page
 * or to the file export page. The view model receives two navigation callbacks, and each issues a
 * GoToPage command. A `ModoExportacao` fragment switches the list into export mode. In export
 * mode, double-clicking a row no longer opens the detail page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    public partial class Procura : UserControl, IContent
    {
        internal ProcuraViewModel ViewModel { get; private set; }

        public Procura()
        {
            this.ViewModel = new ProcuraViewModel
            {
                NavegarDetalhe = NavegarDetalhe,
                NavegarExportacao = NavegarExportacao,
            };

            DataContext = this.ViewModel;

            InitializeComponent();
        }

        private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // In export mode a double-click does nothing, so it never navigates to the detail
            // page.
            if (ViewModel.ModoExportacao) return;

            // The command is run only when its CanExecute allows it, so a double-click with no
            // valid selection is ignored.
            if (ViewModel.DetalheCommand.CanExecute(null))
                ViewModel.DetalheCommand.Execute(null);
        }

        private void NavegarDetalhe()
        {
            NavigationCommands.GoToPage.Execute("/View/DebitosDirectos/EntidadesCredoras/Editar.xaml", null);
        }

        private void NavegarExportacao()
        {
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        #region IContent members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
            // Any other fragment value turns export mode off.
            ViewModel.ModoExportacao = e.Fragment == "ModoExportacao";
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without query permission the frame shows the no-permission page and no data is
            // fetched.
            if (!ContextoAplicacao.Instance.TemPermissao(Model.PermissaoEnum.Consulta))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
                return;
            }

            // Reset first so a plain navigation starts outside export mode before the data is
            // loaded.
            ViewModel.ModoExportacao = false;
            ViewModel.ObtemDados();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion
    }
}

/*
 * Page listing the ordering entities, wiring ListaViewModel's navigation actions to ModernUI page
 * commands. Arriving checks two permissions, where either one is enough, resets export mode and
 * reloads the list. The fragment "ModoExportacao" switches the list into export mode. In that mode
 * a double-click opens nothing.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;

namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes
{
    /// <summary>
    /// Interaction logic for Lista.xaml
    /// </summary>
    public partial class Lista : UserControl, IContent
    {
        internal ListaViewModel ViewModel { get; private set; }

        public Lista()
        {
            this.ViewModel = new ListaViewModel
            {
                NavegarDetalhe = NavegarDetalhe,
                NavegarExportacao = NavegarExportacao
            };
            this.DataContext = this.ViewModel;
            InitializeComponent();
        }

        private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // In export mode a double-click does not open the detail page.
            if (ViewModel.ModoExportacao) return;

            // The detail command runs only when a row is selected.
            if (ViewModel.DetalheCommand.CanExecute(null))
                ViewModel.DetalheCommand.Execute(null);
        }

        private void NavegarDetalhe()
        {
            NavigationCommands.GoToPage.Execute("/View/Transferencias/EntidadesOrdenantes/Editar.xaml", null);
        }

        private void NavegarExportacao()
        {
            // Leads to the shared save-file page after ExportarOrdenantes has put the list and its
            // callbacks in the bag.
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
            // Any other fragment, or none, turns export mode off.
            ViewModel.ModoExportacao = e.Fragment == "ModoExportacao";
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.TR_Ordenante_Procura) &&
                !ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.TR_PosicaoSalarios))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            // A plain navigation always leaves export mode off and reloads the list for the
            // current bank.
            ViewModel.ModoExportacao = false;
            ViewModel.ObtemDados();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

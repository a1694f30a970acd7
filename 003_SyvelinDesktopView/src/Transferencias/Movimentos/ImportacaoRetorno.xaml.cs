using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Microsoft.Win32;
using Syvelin.Business.Ficheiros.Transferencias;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Imports a return file (pain.002) of the transfers and salaries of the working ordering
    /// entity.
    /// </summary>
    public partial class ImportacaoRetorno : UserControl, IContent
    {
        private ImportacaoViewModel<RetornoTransferencias, Ordenante> viewModel;

        public ImportacaoRetorno()
        {
            viewModel = new ImportacaoViewModel<RetornoTransferencias, Ordenante>
            {
                PrefixoTraducao = "View_TR_ImpRetorno_",
                NavegarFinalizar = () => NavigationCommands.BrowseBack.Execute(null, null)
            };
            DataContext = viewModel;
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.DefaultExt = ".xml";
            dlg.Filter = Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Filtro_FicheirosXml");

            string atual = viewModel.Localizacao;
            if (Directory.Exists(Path.GetDirectoryName(atual)))
            {
                dlg.InitialDirectory = Path.GetDirectoryName(atual);
                dlg.FileName = Path.GetFileName(atual);
            }

            if (dlg.ShowDialog() == true)
                viewModel.Localizacao = dlg.FileName;
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            viewModel.CancelarCommand.Execute(null);
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Transferencias) &&
                !ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Salarios))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            viewModel.ObjectoContexto = ContextoAplicacao.Instance.Ordenante;
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

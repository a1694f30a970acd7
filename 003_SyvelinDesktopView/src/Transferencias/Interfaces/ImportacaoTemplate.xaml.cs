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
using Syvelin.Model.Resources;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Desktop.View.Transferencias.Interfaces
{
    /// <summary>
    /// Imports a filled beneficiaries template (the file ExportarTemplate writes) into the working
    /// ordering entity.
    /// </summary>
    public partial class ImportacaoTemplate : UserControl, IContent
    {
        private ImportacaoViewModel<FicheiroBeneficiarios, Ordenante> viewModel;

        public ImportacaoTemplate()
        {
            viewModel = new ImportacaoViewModel<FicheiroBeneficiarios, Ordenante>
            {
                NavegarFinalizar = () => NavigationCommands.BrowseBack.Execute(null, null)
            };
            DataContext = viewModel;
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.DefaultExt = ".csv";
            dlg.Filter = TranslationResourceManager.Instance.GetString("View_Filtro_FicheirosBeneficiarios");

            string atual = viewModel.Localizacao;
            if (Directory.Exists(Path.GetDirectoryName(atual)))
            {
                dlg.InitialDirectory = Path.GetDirectoryName(atual);
                dlg.FileName = Path.GetFileName(atual);
            }

            if (dlg.ShowDialog() == true)
                viewModel.Localizacao = dlg.FileName;
        }

        private void NavegarEscolhaContexto()
        {
            var janela = this.TryFindParent<ModernWindow>();
            janela.ContentSource = new Uri("/View/Transferencias/EntidadesOrdenantes/AlterarContexto.xaml", UriKind.Relative);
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
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Gestor))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            // Without a working ordering entity the bank's default is taken, else one is asked for.
            var indice = new Movimentos.IndiceViewModel { NavegarEscolhaContexto = NavegarEscolhaContexto };
            indice.IniciarNavegacao();
            viewModel.ObjectoContexto = ContextoAplicacao.Instance.Ordenante;
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

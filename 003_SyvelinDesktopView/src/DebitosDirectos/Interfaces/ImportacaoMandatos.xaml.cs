using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.Ficheiros.DebitosDirectos;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Interfaces
{
    /// <summary>
    /// Importação de mandatos (ficheiro no modelo exportado) para a entidade credora em contexto.
    /// </summary>
    public partial class ImportacaoMandatos : UserControl, IContent
    {
        private ImportacaoViewModel<FicheiroMandatos, EntidadeCredora> viewModel;

        public ImportacaoMandatos()
        {
            this.Initialized += ImportacaoMandatos_Initialized;
            InitializeComponent();
        }

        void ImportacaoMandatos_Initialized(object sender, EventArgs e)
        {
            viewModel = new ImportacaoViewModel<FicheiroMandatos, EntidadeCredora>
            {
                NavegarFinalizar = NavegaFinalizar,
                ObjectoContexto = ContextoAplicacao.Instance.EntidadeCredora
            };
            DataContext = viewModel;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = TranslationResourceManager.Instance.GetString("View_Filtro_FicheirosMandatos");

            string currentFileName = this.viewModel.Localizacao;
            if (Directory.Exists(Path.GetDirectoryName(currentFileName)))
            {
                dlg.InitialDirectory = Path.GetDirectoryName(currentFileName);
                dlg.FileName = Path.GetFileName(currentFileName);
            }

            if (dlg.ShowDialog() == true)
                this.viewModel.Localizacao = dlg.FileName;
        }

        private void NavegaFinalizar()
        {
            NavigationCommands.BrowseBack.Execute(null, null);
        }

        #region IContent members
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            viewModel.CancelarCommand.Execute(null);
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Consulta))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
            }

            // The creditor entity may have changed since the page was built.
            viewModel.ObjectoContexto = ContextoAplicacao.Instance.EntidadeCredora;
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
        #endregion
    }
}

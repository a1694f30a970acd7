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

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Importação de um ficheiro RAD de mandatos para a entidade credora em contexto.
    /// </summary>
    public partial class ImportacaoRAD : UserControl, IContent
    {
        private ImportacaoViewModel<FicheiroRAD, EntidadeCredora> viewModel;

        public ImportacaoRAD()
        {
            this.Initialized += ImportacaoRAD_Initialized;
            InitializeComponent();
        }

        void ImportacaoRAD_Initialized(object sender, EventArgs e)
        {
            viewModel = new ImportacaoViewModel<FicheiroRAD, EntidadeCredora>
            {
                NavegarFinalizar = NavegaFinalizar,
                ObjectoContexto = ContextoAplicacao.Instance.EntidadeCredora
            };
            DataContext = viewModel;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = TranslationResourceManager.Instance.GetString("View_Filtro_ImpRAD");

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

        /// <summary>
        /// The creditor entity may have changed since the page was built. A bank that does not
        /// take RAD files gets the page disabled, with the reason.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Consulta))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
            }

            viewModel.ObjectoContexto = ContextoAplicacao.Instance.EntidadeCredora;

            var banco = ContextoAplicacao.Instance.Banco;
            IsEnabled = banco == null || banco.FicheiroRAD;
            if (!IsEnabled)
                ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_DD_ImpRAD_IndisponivelDetalhe"),
                    TranslationResourceManager.Instance.GetString("View_DD_ImpRAD_IndisponivelTitulo"), MessageBoxButton.OK);
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
        #endregion
    }
}

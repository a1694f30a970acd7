/*
 * Lets the user choose an IAD file and import it through a generic ImportacaoViewModel. That view
 * model is tied to the current creditor entity taken from the application context. It is built in
 * the Initialized handler, together with a finish callback that browses back. The browse button
 * fills the view model's Localizacao, and leaving the page runs its cancel command.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using Syvelin.Business.Ficheiros.DebitosDirectos;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;
using FirstFloor.ModernUI.Windows.Navigation;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    public partial class ImportacaoIAD : UserControl, IContent
    {
        #region Membros privados

        private ImportacaoViewModel<FicheiroIAD, EntidadeCredora> viewModel;
        #endregion

        #region Construtores

        public ImportacaoIAD()
        {
            // Attached before InitializeComponent so the handler is in place when initialization
            // completes and the DataContext gets set.
            this.Initialized += ImportacaoIAD_Initialized;
            InitializeComponent();
        }

        #endregion

        #region Eventos do Controlo

        void ImportacaoIAD_Initialized(object sender, EventArgs e)
        {
            viewModel = new ImportacaoViewModel<FicheiroIAD, EntidadeCredora>()
                            {
                                NavegarFinalizar = NavegaFinalizar,
                                ObjectoContexto = ContextoAplicacao.Instance.EntidadeCredora
                            };
            DataContext = viewModel;

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog(); 
            dlg.DefaultExt = ".txt";
            dlg.Filter = TranslationResourceManager.Instance.GetString("View_Filtro_FicheirosIAD");

            // Just to help in the selection of the correct file
            string currentFileName = this.viewModel.Localizacao;
            if (Directory.Exists(System.IO.Path.GetDirectoryName(currentFileName)))
            {
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(currentFileName);
                dlg.FileName = System.IO.Path.GetFileName(currentFileName);
            }

            bool? result = dlg.ShowDialog();
            // ShowDialog gives false or null when the user cancels, and in that case the current
            // path stays unchanged.
            if (result == true)
            {
                this.viewModel.Localizacao = dlg.FileName;
            }
        }
        #endregion

        #region Métodos Privados

        private void NavegaFinalizar()
        {
            NavigationCommands.BrowseBack.Execute(null, null);
        }

        #endregion

        #region IContent members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            // Runs on every navigation away from this page.
            viewModel.CancelarCommand.Execute(null);
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(Model.PermissaoEnum.Consulta))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
            }
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
        #endregion
    }
}

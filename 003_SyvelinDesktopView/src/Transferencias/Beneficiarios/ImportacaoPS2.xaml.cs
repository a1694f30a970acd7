/*
 * Page that lets a user pick a file and hands its path to ImportacaoPS2ViewModel. The view model
 * is created when the control is initialized and is given a callback that navigates back. The
 * browse button reads and writes its Localizacao. Navigation hooks require Gestor permission on
 * arrival, initialize the view model, and run its cancel command when leaving.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;

using Syvelin.Desktop.View.Helpers;
using FirstFloor.ModernUI.Windows.Navigation;


namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    /// <summary>
    /// Interaction logic for ImportacaoPS2.xaml
    /// </summary>
    public partial class ImportacaoPS2 : UserControl, IContent
    {
        private ImportacaoPS2ViewModel viewModel;
        
        public ImportacaoPS2()
        {
            // The handler is attached before InitializeComponent, so it is registered before the
            // control can raise Initialized.
            this.Initialized+=new EventHandler(ImportacaoIAD_Initialized);
            InitializeComponent();
        }

        private void ImportacaoIAD_Initialized(object sender, EventArgs e)
        {
            viewModel = new ImportacaoPS2ViewModel
            {
                NavegarFinalizar = NavegaFinalizar
            };

            this.DataContext = viewModel;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
          var  openFileDialog = new Microsoft.Win32.OpenFileDialog();
          openFileDialog.DefaultExt = ".txt";
            //For selecting a type of file, check that does not alter the first extension
            openFileDialog.Filter = Model.Resources.TranslationResourceManager.Instance.GetString("View_Filtro_FicheirosPS2");
            
            string path = viewModel.Localizacao;
            // The dialog is preset to the current folder and file name only when the folder of the
            // current Localizacao exists. Otherwise it opens with its defaults.
            if (Directory.Exists(Path.GetDirectoryName(path)))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(path);
                openFileDialog.FileName = Path.GetFileName(path);
            }

            bool? result = openFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true replaces Localizacao,
            // so cancelling keeps the previous path.
            if (result == true)
            {
                viewModel.Localizacao = openFileDialog.FileName;
            }
        }

        private void NavegaFinalizar()
        {
            //Navagegar de volta para a página anterior.
            NavigationCommands.BrowseBack.Execute(null, null);
        }

        #region IContent Members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            // Leaving the page executes the view model's cancel command unconditionally, without
            // checking CanExecute.
            viewModel.CancelarCommand.Execute(null);
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Users without Gestor permission are sent to the no-permissions page. Inicializar
            // runs only for the others.
            if (!ContextoAplicacao.Instance.TemPermissao(Model.PermissaoEnum.Gestor))
            {
                var frame = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }
            viewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion IContent Members
    }
}

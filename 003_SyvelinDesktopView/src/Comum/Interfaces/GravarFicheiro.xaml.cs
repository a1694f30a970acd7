/*
 * Lets the user pick a destination path for a CSV file through a save dialog and stores the chosen
 * path in the view model's NomeFicheiro. The view model is created and bound before the XAML
 * loads. Navigating to the page calls Inicializar. Navigating away is cancelled whenever the view
 * model's PodeSair returns false.
 */
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Model;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model.Resources;
using System.IO;
using Microsoft.Win32;

namespace Syvelin.Desktop.View.Comum.Interfaces
{
    /// <summary>
    /// Interaction logic for GravarFicheiro.xaml
    /// </summary>
    public partial class GravarFicheiro : UserControl, IContent
    {
        internal GravarFicheiroViewModel ViewModel { get; private set; }

        public GravarFicheiro() {
            // inicialização da view model
            this.ViewModel = new GravarFicheiroViewModel();
            // The DataContext is set before InitializeComponent, so bindings declared in the XAML
            // resolve against the view model as they are created.
            this.DataContext = this.ViewModel;

            InitializeComponent();
        }

        private void Procurar_Click(object sender, RoutedEventArgs e) {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = TranslationResourceManager.Instance.GetString("View_Filtro_FicheirosCsv");
            string nomeFicheiro = TranslationResourceManager.Instance.GetString("View_Ficheiro_DialogoGravacao_NomeFicheiro");
            
            // The translated resource string is treated as a full default path. The directory and
            // file name are preset only when that directory exists on disk; otherwise the dialog
            // opens with its own defaults.
            if (Directory.Exists(Path.GetDirectoryName(nomeFicheiro))) {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(nomeFicheiro);
                saveFileDialog.FileName = Path.GetFileName(nomeFicheiro);
            }

            // ShowDialog returns a nullable bool, so only an explicit true counts as confirmation.
            // If the dialog is cancelled, NomeFicheiro keeps its previous value.
            if (saveFileDialog.ShowDialog() == true) {
                ViewModel.NomeFicheiro = saveFileDialog.FileName;
            }

        }

        #region IContent Members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e) {
        }

        public void OnNavigatedFrom(NavigationEventArgs e) {
        }

        public void OnNavigatedTo(NavigationEventArgs e) {

            ViewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e) {
            // Cancel is the negation of PodeSair, so the page stays put unless the view model
            // allows leaving.
            e.Cancel = !ViewModel.PodeSair();
        }

        #endregion
    }
}

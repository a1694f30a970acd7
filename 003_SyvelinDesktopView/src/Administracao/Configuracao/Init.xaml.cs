/*
 * Hosts the startup screen, whose view model calls back into this control for two window swaps.
 * When the culture changes, an InitShell window replaces the main window so the current culture's
 * language takes effect. When initialisation finishes, a Shell window takes over the enclosing
 * ModernWindow's position, size and state. A folder picker sets the database location on the view
 * model.
 */
using System;
using System.Windows.Controls;
using Syvelin.Desktop.View.Helpers;

namespace Syvelin.Desktop.View.Administracao.Configuracao
{
    /// <summary>
    /// Interaction logic for Init.xaml
    /// </summary>
    public partial class Init : UserControl
    {
        private InitViewModel viewModel;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Init"/> class.
        /// </summary>
        public Init()
        {
            // The handler is attached before InitializeComponent, so it is in place when the
            // loaded markup raises Initialized and sets the DataContext.
            Initialized += Init_Initialized;
            InitializeComponent();
        }

        private void ActualizaCultura()
        {
            // The old main window is kept in novaMain before MainWindow is reassigned, so it can
            // still be closed. Closing it only after the new shell is shown means a window stays
            // open throughout the swap.
            System.Windows.Application.Current.MainWindow.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag);
            System.Windows.Window novaMain = App.Current.MainWindow;
            InitShell shell = new InitShell();
            shell.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag);
            System.Windows.Application.Current.MainWindow = shell;
            shell.Show();
            novaMain.Close();
        }

        private void Init_Initialized(object sender, EventArgs e)
        {
            viewModel = new InitViewModel();
            viewModel.TerminarInicializacao = TerminaInicializacao;
            viewModel.ActualizarCultura = ActualizaCultura;
            this.DataContext = viewModel;
        }

        private void TerminaInicializacao()
        {
            // The hosting ModernWindow is found by walking up the visual tree. Its bounds and
            // WindowState are copied, so the Shell opens exactly where the user left the startup
            // window.
            FirstFloor.ModernUI.Windows.Controls.ModernWindow window = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernWindow>();
            Shell newValue = new Shell();
            newValue.Left = window.Left;
            newValue.Top = window.Top;
            newValue.Width = window.Width;
            newValue.Height = window.Height;
            newValue.WindowState = window.WindowState;
            // MainWindow is repointed before the old window closes, so the application keeps a
            // live main window.
            System.Windows.Application.Current.MainWindow = newValue;
            newValue.Show();
            window.Close();
        }

        private void Procurar_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            // The dialog opens at the current location. Only OK writes back, so cancelling leaves
            // LocalizacaoBaseDados unchanged.
            folderBrowserDialog.SelectedPath = viewModel.LocalizacaoBaseDados;
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                viewModel.LocalizacaoBaseDados = folderBrowserDialog.SelectedPath;
            }
        }
    }
}

using System.Windows.Input;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using FirstFloor.ModernUI.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using Syvelin.Business.DebitosDirectos.DataModel;

namespace Syvelin.Desktop.View.DebitosDirectos.Interfaces
{
    /// <summary>
    ///     Interaction logic for ExportarTemplate.xaml
    /// </summary>
    public partial class ExportarTemplate : UserControl
    {
        /// <summary>
        /// View Model da exportação
        /// </summary>
        internal ExportarTemplateViewModel ViewModel { get; private set; }

        /// <summary>
        ///     Construtor da exportação
        /// </summary>
        /// <remarks></remarks>
        public ExportarTemplate() {
            // Subscribed before InitializeComponent because Initialized is raised during it.
            Initialized += ExportarTemplate_Initialized;
            InitializeComponent();
        }

        /// <summary>
        ///     Evento Inicializado que se encarrega de inicializar o contexto no viewmodel principal
        /// </summary>
        /// <param name="sender">Instancia do objeto que provocou o evento</param>
        /// <param name="e">Argumentos do evento</param>.
        /// <remarks></remarks>
        private void ExportarTemplate_Initialized(object sender, System.EventArgs e) {
            // Export navigation is handed to the view model as a delegate. It leads to the shared
            // GravarFicheiro page, the same target MovimentosFicheiro uses for export.
            ViewModel = new ExportarTemplateViewModel { NavegarExportacao = NavegaExportacao};
            DataContext = ViewModel;
        }

        private void NavegaExportacao() {
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }
    }
}

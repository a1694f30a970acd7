using System.Windows.Controls;

namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes {
    public partial class Detalhe : BaseUserControl {
        /// <summary>
        /// Fields are declared in the XAML, and shared behaviour comes from BaseUserControl.
        /// </summary>
        public Detalhe() {
            InitializeComponent();
        }
    }
}

/*
 * Help control that only loads its XAML-defined content.
 */
namespace Syvelin.Desktop.View.DebitosDirectos.Ajuda {
    public partial class MandatosDetalhe : System.Windows.Controls.UserControl {
        public MandatosDetalhe() {
            InitializeComponent();
        }
    }
}

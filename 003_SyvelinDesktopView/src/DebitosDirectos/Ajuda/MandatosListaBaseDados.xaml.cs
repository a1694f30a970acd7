/*
 * Code-behind whose constructor only loads the control's XAML-defined content.
 */
using System.Windows.Controls;

namespace Syvelin.Desktop.View.DebitosDirectos.Ajuda
{
    public partial class MandatosListaBaseDados : UserControl
    {
        public MandatosListaBaseDados()
        {
            InitializeComponent();
        }
    }
}

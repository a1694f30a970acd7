/*
 * Code-behind for a user control with no logic of its own. The constructor only loads the markup
 * defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Syvelin.Desktop.View.DebitosDirectos.Ajuda
{
    /// <summary>
    /// Interaction logic for MandatosLista.xaml
    /// </summary>
    public partial class MandatosLista : UserControl
    {
        public MandatosLista()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the ErrorReporting window; its constructor only loads the XAML.
 */
using FirstFloor.ModernUI.Windows.Controls;

namespace Syvelin.Desktop
{
    public partial class ErrorReporting
    {
        public ErrorReporting()
        {
            InitializeComponent();
        }
    }
}

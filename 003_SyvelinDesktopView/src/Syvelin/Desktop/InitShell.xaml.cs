using FirstFloor.ModernUI.Windows.Controls;

namespace Syvelin.Desktop
{
    /// <summary>
    /// Interaction logic for InitShell.xaml
    /// </summary>
    public partial class InitShell
    {
        /// <summary>
        /// Only loads the markup defined in InitShell.xaml for this window.
        /// </summary>
        public InitShell()
        {
            InitializeComponent();
        }
    }
}

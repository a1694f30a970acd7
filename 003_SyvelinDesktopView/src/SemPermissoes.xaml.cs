using System.Windows.Controls;

namespace Syvelin.Desktop.View
{
    /// <summary>
    /// Shown in place of a page the user has no permission for.
    /// </summary>
    public partial class SemPermissoes : UserControl
    {
        public SemPermissoes()
        {
            InitializeComponent();
        }
    }
}

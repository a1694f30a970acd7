// Plain stand-in for the ModernUI for WPF library (no registry here serves it).
namespace FirstFloor.ModernUI.Windows.Controls
{
    public enum TabLayout
    {
        /// <summary>Links in a row above the content.</summary>
        Tab,
        /// <summary>Links in a column left of the content.</summary>
        List
    }
}

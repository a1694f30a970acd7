// Plain stand-in for the ModernUI for WPF library (no registry here serves it).
namespace FirstFloor.ModernUI.Windows.Navigation
{
    public enum NavigationType
    {
        New,
        Back,
        Refresh
    }
}

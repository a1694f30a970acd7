// Plain stand-in for the ModernUI for WPF library (no registry here serves it): an observable list of link groups.
using System.Collections.ObjectModel;

namespace FirstFloor.ModernUI.Presentation
{
    public class LinkGroupCollection : ObservableCollection<LinkGroup>
    {
    }
}

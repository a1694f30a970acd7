// Plain stand-in for the ModernUI for WPF library (no registry here serves it): an observable list of links.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FirstFloor.ModernUI.Presentation
{
    public class LinkCollection : ObservableCollection<Link>
    {
        public LinkCollection()
        {
        }

        public LinkCollection(IEnumerable<Link> links)
            : base(links)
        {
        }
    }
}

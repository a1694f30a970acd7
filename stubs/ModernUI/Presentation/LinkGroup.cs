// Plain stand-in for the ModernUI for WPF library (no registry here serves it): a named group of links (a menu entry).
namespace FirstFloor.ModernUI.Presentation
{
    public class LinkGroup : Displayable
    {
        private string groupKey;
        private readonly LinkCollection links = new LinkCollection();

        public string GroupKey
        {
            get { return groupKey; }
            set
            {
                if (groupKey == value) return;
                groupKey = value;
                OnPropertyChanged("GroupKey");
            }
        }

        public LinkCollection Links
        {
            get { return links; }
        }
    }
}

// Plain stand-in for the ModernUI for WPF library (no registry here serves it): an object with a display name.
namespace FirstFloor.ModernUI.Presentation
{
    public abstract class Displayable : NotifyPropertyChanged
    {
        private string displayName;

        public string DisplayName
        {
            get { return displayName; }
            set
            {
                if (displayName == value) return;
                displayName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        public override string ToString()
        {
            return displayName ?? base.ToString();
        }
    }
}

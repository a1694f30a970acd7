// Plain stand-in for the ModernUI for WPF library (no registry here serves it): a named link to a page Uri.
using System;

namespace FirstFloor.ModernUI.Presentation
{
    public class Link : Displayable
    {
        private Uri source;

        public Uri Source
        {
            get { return source; }
            set
            {
                if (source == value) return;
                source = value;
                OnPropertyChanged("Source");
            }
        }
    }
}

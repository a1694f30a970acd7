// Plain stand-in for the ModernUI for WPF library (no registry here serves it): base class of the presentation objects.
using System.ComponentModel;

namespace FirstFloor.ModernUI.Presentation
{
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

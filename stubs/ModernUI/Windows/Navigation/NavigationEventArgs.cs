// Plain stand-in for the ModernUI for WPF library (no registry here serves it): navigation event arguments.
using System;
using FirstFloor.ModernUI.Windows.Controls;

namespace FirstFloor.ModernUI.Windows.Navigation
{
    public abstract class NavigationBaseEventArgs : EventArgs
    {
        public ModernFrame Frame { get; set; }

        public Uri Source { get; set; }
    }

    public class NavigationEventArgs : NavigationBaseEventArgs
    {
        public object Content { get; set; }

        public NavigationType NavigationType { get; set; }
    }

    public class NavigatingCancelEventArgs : NavigationBaseEventArgs
    {
        public bool Cancel { get; set; }

        public bool IsParentFrameNavigating { get; set; }

        public NavigationType NavigationType { get; set; }
    }

    public class FragmentNavigationEventArgs : EventArgs
    {
        public ModernFrame Frame { get; set; }

        public string Fragment { get; set; }
    }
}

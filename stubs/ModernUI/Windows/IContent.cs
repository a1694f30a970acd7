// Plain stand-in for the ModernUI for WPF library (no registry here serves it): a page told about its navigation.
using FirstFloor.ModernUI.Windows.Navigation;

namespace FirstFloor.ModernUI.Windows
{
    public interface IContent
    {
        void OnFragmentNavigation(FragmentNavigationEventArgs e);

        void OnNavigatedFrom(NavigationEventArgs e);

        void OnNavigatedTo(NavigationEventArgs e);

        void OnNavigatingFrom(NavigatingCancelEventArgs e);
    }
}

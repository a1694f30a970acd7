using System;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;

namespace Syvelin.Desktop.View
{
    /// <summary>
    /// Interaction logic for Kaboom.xaml
    /// </summary>
    public partial class Kaboom : System.Windows.Controls.UserControl, IContent
    {
        private KaboomViewModel viewModel;

        public Kaboom()
        {
            // Subscribed before InitializeComponent because Initialized is raised while that call
            // finishes. Subscribing afterwards would leave DataContext unset.
            this.Initialized += Kaboom_Initialized;
            InitializeComponent();
        }

        private void Kaboom_Initialized(object sender, EventArgs e)
        {
            // The view model is created only once the XAML has been initialized, and then becomes
            // the DataContext for all bindings.
            viewModel = new KaboomViewModel();
            this.DataContext = viewModel;
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when the content is no longer the active content 
        /// of the modern frame.
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when the content becomes the active content 
        /// of the modern frame.
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when then the content is about to lose content
        /// of the modern frame. Allows for cancellation.
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

/*
 * Keeps the tab texts of derived index pages in step with the application language: the
 * constructor only hooks Initialized, whose handler subscribes to the shared ContextoAplicacao
 * instance and fills the texts once, and later language changes refill them. Subclasses supply
 * DefinirTextoMenus and OnNavigatedTo; the remaining navigation callbacks do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View
{
    /// <summary>
    /// Base of the index pages with tabs: the tab texts are set once the page is built and again on
    /// every change of language.
    /// </summary>
    public abstract class PaginaIndice : UserControl, IContent
    {
        protected PaginaIndice()
        {
            Initialized += PaginaIndice_Initialized;
        }

        private void PaginaIndice_Initialized(object sender, EventArgs e)
        {
            ContextoAplicacao.Instance.PropertyChanged += Instance_PropertyChanged;
            DefinirTextoMenus();
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Member.NameOf yields "Lingua", so a change to any other context property, such as
            // the user, leaves the texts as they are.
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
                DefinirTextoMenus();
        }

        public abstract void DefinirTextoMenus();

        #region IContent Members
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public abstract void OnNavigatedTo(NavigationEventArgs e);

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
        #endregion
    }
}

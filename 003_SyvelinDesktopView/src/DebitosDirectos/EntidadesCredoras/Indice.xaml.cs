/*
 * Index page shown inside a ModernUI frame. After initialization it subscribes to the shared
 * application context and rewrites the captions of its two menu options from translated resources
 * whenever the language changes. On navigation into the page it checks one permission; if it is
 * missing, the enclosing frame is redirected to the no-permissions page.
 */
using System;
using System.Text;
using System.Windows;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Utilities;
using System.Windows.Controls;
using System.ComponentModel;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    /// <summary>
    /// Interaction logic for Indice.xaml
    /// </summary>
    public partial class Indice : UserControl, IContent
    {
        public Indice()
        {
            Initialized += Indice_Initialized;
            // InitializeComponent raises Initialized after the named elements are assigned, so the
            // handler can set their captions safely.
            InitializeComponent();
        }

        void Indice_Initialized(object sender, EventArgs e)
        {
            ContextoAplicacao.Instance.PropertyChanged += new PropertyChangedEventHandler(Instance_PropertyChanged);
            DefinirTextoMenus();
        }

        void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the Lingua property triggers a refresh; every other notification
            // from the context is ignored.
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
            {
                DefinirTextoMenus();
            }
        }

        public void DefinirTextoMenus()
        {
            // Captions are re-read from the resource manager on each call, so they follow the
            // current language.
            OpcaoProcura.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_EntCredora_OpcaoProcura");
            OpcaoNovo.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_EntCredora_OpcaoNovo");   
        }

        #region IContent Members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DD_EntCredoraTratamento))
            {
                ModernFrame frame = this.TryFindParent<ModernFrame>();
                // Setting Source replaces this page within the same frame rather than cancelling
                // the navigation.
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
            }
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion

    }
}

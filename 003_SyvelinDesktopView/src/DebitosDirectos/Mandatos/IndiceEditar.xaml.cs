/*
 * Code-behind for a ModernUI content page with three menu options whose display names come from
 * translation resources. The names are set at initialization and again whenever the shared
 * context's Lingua changes. On each navigation to the page, a user without the DD_DebitosDirectos
 * permission is redirected: the parent ModernFrame is pointed at the no-permissions page.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Utilities;
using Syvelin.Desktop.View.Helpers;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Interaction logic for IndiceEditar.xaml
    /// </summary>
    public partial class IndiceEditar : System.Windows.Controls.UserControl, FirstFloor.ModernUI.Windows.IContent
    {
        public IndiceEditar()
        {
            // Attached before InitializeComponent, so it runs once the named menu options created
            // by the markup exist.
            this.Initialized += Indice_Initialized;
            this.InitializeComponent();
        }

        void Indice_Initialized(object sender, System.EventArgs e)
        {
            // Subscribes to the application-wide singleton; the handler acts only on Lingua
            // changes.
            ContextoAplicacao.Instance.PropertyChanged += Instance_PropertyChanged;
            DefinirTextoMenus();
        }

        void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
            {
                DefinirTextoMenus();
            }
        }

        public void DefinirTextoMenus()
        {
            OpcaoEditar.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MandatosIndice_OpcaoEditar");
            OpcaoHistorico.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MandatosIndice_OpcaoHistorico");
            OpcaoMovimentos.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MandatosIndice_OpcaoMovimentos");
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
            // Checked on every navigation to this page, not only the first.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DD_DebitosDirectos))
            {
                // Redirects through the enclosing ModernFrame instead of this control.
                var frame = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
            }
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion
    }
}

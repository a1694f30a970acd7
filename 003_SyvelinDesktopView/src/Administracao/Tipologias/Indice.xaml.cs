using System.ComponentModel;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Ap = Syvelin.Desktop;
using Res = Syvelin.Model.Resources;
using System.Linq.Expressions;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// Interaction logic for Indice.xaml
    /// </summary>
    public partial class Indice : IContent
    {
        public Indice()
        {
            // Initialized is raised while InitializeComponent runs, so the handler has to be
            // attached first or it never fires.
            Initialized += Indice_Initialized;
            InitializeComponent();
        }

        void Indice_Initialized(object sender, System.EventArgs e)
        {
            // Keeps the menu text in step with language changes for as long as this page lives.
            Ap.ContextoAplicacao.Instance.PropertyChanged += this.Instance_PropertyChanged;

            // The named links exist here because InitializeComponent has already run.
            DefinirTextoMenus();
        }

        void Instance_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The property name comes from an expression, so renaming Lingua keeps this check in
            // step; changes to other properties are ignored.
            if (e.PropertyName == Utilities.Member.NameOf((Expression<System.Func<object>>)(() => Ap.ContextoAplicacao.Instance.Lingua)))
            {
                this.DefinirTextoMenus();
            }
        }

        /// <summary>
        /// Each key must match one of the five links declared in the XAML.
        /// </summary>
        public void DefinirTextoMenus()
        {
            OpcaoDDCat1.DisplayName = Res.TranslationResourceManager.Instance.GetString("View_Tipologias_Indice_OpcaoDDCat1");
            OpcaoDDCat2.DisplayName = Res.TranslationResourceManager.Instance.GetString("View_Tipologias_Indice_OpcaoDDCat2");
            OpcaoTCCat1.DisplayName = Res.TranslationResourceManager.Instance.GetString("View_Tipologias_Indice_OpcaoTCCat1");
            OpcaoTCCat2.DisplayName = Res.TranslationResourceManager.Instance.GetString("View_Tipologias_Indice_OpcaoTCCat2");
            OpcaoBics.DisplayName = Res.TranslationResourceManager.Instance.GetString("View_Tipologias_Indice_OpcaoBICs");
        }

        #region Content Lifetime

        /// <summary>
        /// Gets called when navigating within the current content.
        /// </summary>
        /// <param name="e">The event args.</param>
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        /// <summary>
        /// Gets called after the current content has been replaced.
        /// </summary>
        /// <param name="e">The event args.</param>
        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Gets called after the content has been loaded and is visible within the frame. This is also repeatedly gets called after back/forward navigation.
        /// </summary>
        /// <param name="e">The event args.</param>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Runs again on every back/forward arrival, so the permission check repeats each time.
            if (!Ap.ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Consultar))
            {
                // Navegar para página Sem autorização
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
            }
        }

        /// <summary>
        /// Gets called before the current content is being replaced.
        /// </summary>
        /// <param name="e">The event args.</param>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion
    }
}

using System;
using System.Linq.Expressions;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes
{
    using System.ComponentModel;

    /// <summary>
    /// Interaction logic for Indice.xaml
    /// </summary>
    public partial class Indice : System.Windows.Controls.UserControl, IContent
    {
        public Indice()
        {
            this.Initialized += Indice_Initialized;

            InitializeComponent();
        }

        /// <summary>
        /// The captions are set once here, because no language-change event comes before the first
        /// display.
        /// </summary>
        private void Indice_Initialized(object sender, EventArgs e)
        {
            ContextoAplicacao.Instance.PropertyChanged += Instance_PropertyChanged;

            DefinirTextoMenus();
        }

        /// <summary>
        /// ContextoAplicacao.Instance is shared, so this handler runs for every property change. It
        /// only acts on a language change.
        /// </summary>
        void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
            {
                DefinirTextoMenus();
            }
        }

        /// <summary>
        /// Reads the captions again from the resource manager, so the menus follow the current
        /// language.
        /// </summary>
        public void DefinirTextoMenus()
        {
            OpcaoProcura.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Ordenante_OpcaoProcura");
            OpcaoNovo.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Ordenante_OpcaoNovo");
        }

        #region IContent Members

        /// <summary>
        /// Called when a fragment is recieved, ussually when the source uri contains 
        /// a fragment.
        /// <example>/View/SomeView.xaml#/SomeContent.xaml#somefragment</example>
        /// </summary>
        /// <param name="e"></param>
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
            // Either permission alone is enough to stay on this page. Without both, the enclosing
            // ModernFrame is redirected to the no-permissions page.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.TR_Ordenante_Procura) && 
                !ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.TR_PosicaoSalarios))
            {
                var parent = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>();
                parent.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
            }
        }

        /// <summary>
        /// Called when then the content is about to lose content
        /// of the modern frame. Allows for cancellation.
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e)
        {
        }

        #endregion
    }
}

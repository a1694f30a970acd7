/*
 * Index page of the Mandatos area under DebitosDirectos. The view model receives
 * NavegarEscolhaContexto as a callback, so it can ask the page to move to the context-choice
 * screen. Once the XAML has loaded, the menu option texts are filled from translated resources,
 * and they are filled again whenever ContextoAplicacao reports a change of Lingua. Arrival on the
 * page is gated by the DebitoDirecto permission before the view model starts navigation.
 */
using System;
using Syvelin.Desktop.View.Helpers;
using System.ComponentModel;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Model;
using Syvelin.Utilities;
using System.Windows.Controls;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Interaction logic for Indice.xaml
    /// </summary>
    public partial class Indice : UserControl, IContent
    {
        internal IndiceViewModel ViewModel { get; private set; }

        public Indice() {
            // inicialização da view model
            this.ViewModel = new IndiceViewModel {
                NavegarEscolhaContexto = this.NavegarEscolhaContexto,
            };
            this.DataContext = this.ViewModel;
            
            // The handler is attached before InitializeComponent so it is already in place when
            // loading raises Initialized. The named menu options only exist after the XAML loads.
            this.Initialized += Indice_Initialized;

            InitializeComponent();
        }

        private void Indice_Initialized(object sender, EventArgs e) {

            // Subscribes to the application context so that a language switch at runtime relabels
            // the menu without reloading the page.
            ContextoAplicacao.Instance.PropertyChanged += Instance_PropertyChanged;
            DefinirTextoMenus();
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only a change of the Lingua property triggers the refresh; all other property
            // notifications from the context are ignored.
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua)) {
                DefinirTextoMenus();
            }
        }

        /// <summary>
        /// Each menu option's DisplayName is read from its own resource key, so the labels always
        /// follow the current translation.
        /// </summary>
        public void DefinirTextoMenus() {

            OpcaoProcura.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MandatosIndice_OpcaoProcura");
            OpcaoNovo.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MandatosIndice_OpcaoNovo");
            OpcaoImpIAD.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MandatosIndice_OpcaoImpIAD");
            OpcaoImpRad.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MandatosIndice_OpcaoImpRad");
            OpcaoImpC19.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MandatosIndice_OpcaoImpC19");
        }

        /// <summary>
        /// Implementa o método para navegar para a página de escolha do contexto
        /// </summary>
        public void NavegarEscolhaContexto() {

            // This sets the ContentSource of the enclosing ModernWindow, not the inner frame. The
            // whole window content is replaced by the context-choice page.
            this.TryFindParent<ModernWindow>().ContentSource = new Uri("/View/DebitosDirectos/EntidadesCredoras/AlterarContexto.xaml", UriKind.Relative);
        }

        #region IContent Members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e) {
        }

        public void OnNavigatedFrom(NavigationEventArgs e) {
        }

        public void OnNavigatedTo(NavigationEventArgs e) {

            // Without the DebitoDirecto permission the frame is redirected to the no-permissions
            // page. The return skips IniciarNavegacao, so the view model never starts for an
            // unauthorised user.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DebitoDirecto)) {

                // Sem permissão, redirecciona imediatamente para a raiz e mensagem
                this.TryFindParent<ModernFrame>().Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            ViewModel.IniciarNavegacao();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e) {

        }

        #endregion
    }
}

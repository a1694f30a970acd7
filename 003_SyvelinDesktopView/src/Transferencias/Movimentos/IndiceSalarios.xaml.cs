using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Utilities;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Interaction logic for IndiceSalarios.xaml
    /// </summary>
    public partial class IndiceSalarios : UserControl, IContent
    {
        /// <summary>
        /// View model bound as DataContext; its NavegarEscolhaContexto callback is wired back to
        /// this control's method so navigation stays in the view.
        /// </summary>
        internal IndiceViewModel ViewModel { get; private set; }

        public IndiceSalarios()
        {
            ViewModel = new IndiceViewModel()
            {
                NavegarEscolhaContexto = NavegarEscolhaContexto
            };

            this.DataContext = ViewModel;
            // Subscribed before InitializeComponent so the handler runs once the named menu
            // options exist; DefinirTextoMenus needs them non-null.
            this.Initialized += new EventHandler(Indice_Initialized);
            this.InitializeComponent();
        }

        void Indice_Initialized(object sender, EventArgs e)
        {
            // Subscribes to a long-lived singleton and never unsubscribes, so this control is kept
            // alive and keeps relabelling menus for as long as the application context lives.
            ContextoAplicacao.Instance.PropertyChanged += new PropertyChangedEventHandler(Instance_PropertyChanged);
            this.DefinirTextoMenus();
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Lingua relabels the menu; every other context property change is
            // ignored.
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
            {
                DefinirTextoMenus();
            }
        }

        /// <summary>
        /// Reads each option label from the translation resources so the menu follows the current
        /// language; called at initialisation and on every language change.
        /// </summary>
        public void DefinirTextoMenus()
        {
            OpcaoCriacao.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoCriacao");
            OpcaoHistMov.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoHistMov");
            OpcaoHistFich.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoHistFich");
            OpcaoImpor.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoImpor");
        }

        public void NavegarEscolhaContexto()
        {
            // Assumes the control is hosted inside a ModernWindow; without one, window is null and
            // setting ContentSource throws.
            var window = this.TryFindParent<ModernWindow>();
            window.ContentSource = new Uri("/View/Transferencias/EntidadesOrdenantes/AlterarContexto.xaml", UriKind.Relative);
        }

        #region IContent

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when this content is no longer the content being displayed.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when this content is the new content being displayed.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Users without transfer rights are sent to the no-permission page. Execution returns
            // here, so IniciarNavegacao does not run after the redirect is requested.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Transferencias))
            {
                // Needs an enclosing ModernFrame; a null frame throws on the next line.
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            ViewModel.IniciarNavegacao();
        }

        /// <summary>
        /// Called before content navigation confirmation.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion
    }
}

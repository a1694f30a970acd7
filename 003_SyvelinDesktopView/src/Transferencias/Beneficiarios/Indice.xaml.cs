/*
 * Transfers index page backed by an IndiceViewModel that a using alias takes from the Movimentos
 * namespace. The view model is given a callback that swaps the whole window's content for the
 * context-change page. After initialization the page subscribes to the shared application context
 * and rewrites its three menu captions on each language change. On navigation in, it requires at
 * least one of two permissions, redirecting the frame to the no-permissions page otherwise, and
 * then starts the view model's navigation.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Utilities;
using System.ComponentModel;
using Syvelin.Model.Resources;
using IndiceViewModel = Syvelin.Desktop.View.Transferencias.Movimentos.IndiceViewModel;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    /// <summary>
    /// Interaction logic for Indice.xaml
    /// </summary>
    public partial class Indice : UserControl, IContent
    {
        public Indice()
        {
            // The view model is created and made the DataContext before InitializeComponent, so
            // the markup binds to it from the start.
            this.ViewModel = new IndiceViewModel
            {
                NavegarEscolhaContexto = NavegarEscolhaContexto
            };

            DataContext = ViewModel;

            this.Initialized += Indice_Initialized;

            InitializeComponent();
        }


        void Indice_Initialized(object sender, EventArgs e)
        {
            ContextoAplicacao.Instance.PropertyChanged += new PropertyChangedEventHandler(Instance_PropertyChanged);
            DefinirTextoMenus();
        }

        void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Lingua causes the captions to be rewritten.
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
            {
                // Mudança de lingua
                DefinirTextoMenus();
            }
        }

        public void DefinirTextoMenus()
        {
            OpcaoProcura.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Beneficiario_OpcaoProcura"); 
            OpcaoNovo.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Beneficiario_OpcaoNovo");
            // This caption's key uses a different prefix from the other two options' keys.
            OpcaoImpPS2.DisplayName = TranslationResourceManager.Instance.GetString("View_TC_BeneficiariosIndice_OpcaoImpPS2");
        }

        public void NavegarEscolhaContexto()
        {
            ModernWindow janela = this.TryFindParent<ModernWindow>();
            // Setting ContentSource on the enclosing ModernWindow replaces the window's main
            // content, rather than navigating within this page's frame.
            janela.ContentSource = new Uri("/View/Transferencias/EntidadesOrdenantes/AlterarContexto.xaml", UriKind.Relative);
        }

        internal IndiceViewModel ViewModel { get; private set; }

        #region IContent Members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Access is granted when either permission is held; only when both are missing is the
            // user redirected.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Cri_TransResumoPagamentoConsulta) && !ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Cri_TransResumoPagamentoExclusao))
            {
                ModernFrame frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                // Returning here keeps IniciarNavegacao from running for a user without access.
                return;
            }

            // IniciarNavegacao runs on every permitted arrival, not only the first.
            this.ViewModel.IniciarNavegacao();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion

    }
}

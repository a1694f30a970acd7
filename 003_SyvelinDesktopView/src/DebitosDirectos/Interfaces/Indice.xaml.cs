using System;
using System.ComponentModel;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.DebitosDirectos.Mandatos;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View.DebitosDirectos.Interfaces
{
    /// <summary>
    /// Interfaces de débitos directos: exportar entidades credoras e mandatos, importar mandatos,
    /// exportar o modelo de importação.
    /// </summary>
    public partial class Indice : UserControl, IContent
    {
        internal IndiceViewModel ViewModel { get; private set; }

        public Indice()
        {
            ViewModel = new IndiceViewModel { NavegarEscolhaContexto = NavegarEscolhaContexto };
            DataContext = ViewModel;
            Initialized += Indice_Initialized;
            InitializeComponent();
        }

        private void Indice_Initialized(object sender, EventArgs e)
        {
            ContextoAplicacao.Instance.PropertyChanged += Instance_PropertyChanged;
            DefinirTextoMenus();
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
                DefinirTextoMenus();
        }

        public void DefinirTextoMenus()
        {
            OpcaoEntCredora.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_Interface_OpcaoEntCredora");
            OpcaoMandatos.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_Interface_OpcaoMandatos");
            OpcaoImpTemplate.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_Interface_OpcaoImpTemplate");
            OpcaoExpTemplate.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_Interface_OpcaoExpTemplate");
        }

        /// <summary>
        /// Mandates are exported and imported for the creditor entity in context.
        /// </summary>
        public void NavegarEscolhaContexto()
        {
            this.TryFindParent<ModernWindow>().ContentSource = new Uri("/View/DebitosDirectos/EntidadesCredoras/AlterarContexto.xaml", UriKind.Relative);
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
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DebitoDirecto))
            {
                this.TryFindParent<ModernFrame>().Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
            }

            ViewModel.IniciarNavegacao();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
        #endregion
    }
}

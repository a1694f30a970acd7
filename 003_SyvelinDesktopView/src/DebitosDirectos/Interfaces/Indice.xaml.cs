/*
 * Index page of the direct debit interfaces. It builds its view model and gives it the navigation
 * to the creditor choice page, and it sets the menu names from the translation resources. On
 * arrival it either redirects to the no-permissions page or starts the view model.
 */
using System;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.DebitosDirectos.Mandatos;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Interfaces
{
    /// <summary>
    /// Interfaces de débitos directos: exportar entidades credoras e mandatos, importar mandatos,
    /// exportar o modelo de importação.
    /// </summary>
    public partial class Indice : PaginaIndice
    {
        internal IndiceViewModel ViewModel { get; private set; }

        public Indice()
        {
            // DataContext is set before InitializeComponent, so the bindings created there find
            // the view model.
            ViewModel = new IndiceViewModel { NavegarEscolhaContexto = NavegarEscolhaContexto };
            DataContext = ViewModel;
            InitializeComponent();
        }

        public override void DefinirTextoMenus()
        {
            // These names come straight from TranslationResourceManager, so a provider installed
            // in TranslationManager is not asked for them.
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
            // Replaces the ContentSource of the whole ModernWindow, not only this page's frame.
            this.TryFindParent<ModernWindow>().ContentSource = new Uri("/View/DebitosDirectos/EntidadesCredoras/AlterarContexto.xaml", UriKind.Relative);
        }

        public override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without DebitoDirecto the frame shows the no-permissions page and IniciarNavegacao
            // is not called.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DebitoDirecto))
            {
                this.TryFindParent<ModernFrame>().Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            ViewModel.IniciarNavegacao();
        }
    }
}

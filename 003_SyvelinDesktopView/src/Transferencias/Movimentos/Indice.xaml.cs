/*
 * Transfers index page. It sets the translated labels of four menu options and checks the
 * transfers permission. It then starts the view model's navigation, which can ask the window,
 * through NavegarEscolhaContexto, to open the page for choosing an ordering entity.
 */
using System;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Index of the transfers (the salaries have IndiceSalarios).
    /// </summary>
    public partial class Indice : PaginaIndice
    {
        internal IndiceViewModel ViewModel { get; private set; }

        public Indice()
        {
            ViewModel = new IndiceViewModel()
            {
                NavegarEscolhaContexto = NavegarEscolhaContexto
            };

            this.DataContext = ViewModel;
            this.InitializeComponent();
        }

        /// <summary>
        /// Labels are set in code from the View_TR_Movimentos_ keys instead of in markup.
        /// </summary>
        public override void DefinirTextoMenus()
        {
            OpcaoCriacao.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoCriacao");
            OpcaoHistMov.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoHistMov");
            OpcaoHistFich.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoHistFich");
            OpcaoImpor.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoImpor");
        }

        public void NavegarEscolhaContexto()
        {
            // Changes the whole window's content, not the inner frame, so the choice page replaces
            // the page at window level.
            var window = this.TryFindParent<ModernWindow>();
            window.ContentSource = new Uri("/View/Transferencias/EntidadesOrdenantes/AlterarContexto.xaml", UriKind.Relative);
        }

        public override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without the permission the page redirects and IniciarNavegacao is not called.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Transferencias))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            ViewModel.IniciarNavegacao();
        }
    }
}

/*
 * Hosts the direct-debit collections menu, whose four options get translated captions from
 * DefinirTextoMenus. The page hands its own NavegarEscolhaContexto to the view model, so the view
 * model can send the window to the page where the creditor entity is chosen. On each arrival the
 * direct-debit permission is checked first. Without it, the enclosing frame shows the
 * no-permission page and the view model is never started.
 */
using System;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.DebitosDirectos.Mandatos;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    /// <summary>
    /// Índice das cobranças: criação, histórico de ficheiros e de movimentos, importação de
    /// retornos; all of them work on the creditor entity in context.
    /// </summary>
    public partial class Indice : PaginaIndice
    {
        internal IndiceViewModel ViewModel { get; private set; }

        public Indice()
        {
            // The callback is set before DataContext and InitializeComponent, so the view model
            // can already navigate when any binding first reaches it.
            ViewModel = new IndiceViewModel { NavegarEscolhaContexto = NavegarEscolhaContexto };
            DataContext = ViewModel;
            InitializeComponent();
        }

        public override void DefinirTextoMenus()
        {
            OpcaoCriacao.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MovimentosIndice_OpcaoCriacao");
            OpcaoHistoricoFich.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MovimentosIndice_OpcaoHistoricoFich");
            OpcaoHistoricoMov.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MovimentosIndice_OpcaoHistoricoMov");
            OpcaoImpRetorno.DisplayName = TranslationResourceManager.Instance.GetString("View_DD_MovimentosIndice_OpcaoImpRetorno");
        }

        public void NavegarEscolhaContexto()
        {
            // Replaces the whole window content, not only the frame holding this page.
            // TryFindParent gives null when the page is not inside a ModernWindow.
            this.TryFindParent<ModernWindow>().ContentSource = new Uri("/View/DebitosDirectos/EntidadesCredoras/AlterarContexto.xaml", UriKind.Relative);
        }

        public override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The check runs on every navigation to the page, not only once at construction.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DebitoDirecto))
            {
                this.TryFindParent<ModernFrame>().Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            // Reached only with the permission, because the return above skips it.
            ViewModel.IniciarNavegacao();
        }
    }
}

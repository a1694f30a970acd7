/*
 * Edits a transfer or salary file for the working ordering entity through
 * MovimentosCriacaoViewModel. The view model gets the view actions it needs as delegates: error
 * display, binding validity and errors, yes/no confirmations for deletion, bulk loading and
 * dropping edits, and navigation to the save-file and report pages. Each time the frame's fragment
 * changes, it picks the mode, after the user's permission for that mode is checked. Without that
 * permission, the enclosing frame is sent to the no-permissions page. Leaving the page asks the
 * view model first and is cancelled when it refuses.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Builds the transfer (#trans, #transf) or salary (#salarios) file under construction of the
    /// working ordering entity.
    /// </summary>
    public partial class MovimentosCriacao : BaseUserControl, IContent
    {
        internal MovimentosCriacaoViewModel ViewModel { get; private set; }

        public MovimentosCriacao()
        {
            ViewModel = new MovimentosCriacaoViewModel
            {
                ApresentarErroFormulario = MostrarDialogoErro,
                BindingIsValid = IsValid,
                BindingErros = Erros,
                ConfirmarEliminacao = () => Confirmar("View_TC_Movimentos_EliminacaoAviso", "View_TC_Movimentos_EliminacaoTitulo"),
                ConfirmarCarregamentoMassivo = () => Confirmar("View_TC_Movimentos_MassivaAviso", "View_TC_Movimentos_MassivaTitulo"),
                ConfirmarCancelamentoEdicao = () => Confirmar("View_Mensagem_AlteracaoDadosConteudo", "View_Mensagem_AlteracaoDadosTitulo"),
                NavegarGravacaoFicheiro = NavegarGravacaoFicheiro,
                NavegarRelatorio = NavegarRelatorio
            };
            // DataContext is set before InitializeComponent so that the XAML bindings resolve
            // against this view model as they are created.
            DataContext = ViewModel;
            InitializeComponent();
        }

        private static bool Confirmar(string conteudo, string titulo)
        {
            // Both arguments are resource keys. Only Yes confirms, so No, or a dialog closed
            // without a button (None), returns false.
            var resultado = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString(conteudo), TranslationResourceManager.Instance.GetString(titulo), MessageBoxButton.YesNo);
            return resultado == MessageBoxResult.Yes;
        }

        private void NavegarGravacaoFicheiro()
        {
            // With no target, the routed command starts at the focused element and bubbles up to
            // the enclosing frame that handles GoToPage.
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        private void NavegarRelatorio()
        {
            // The mode reaches the report page as its fragment, read from ModoSalarios at the
            // moment of the call.
            if (ViewModel.ModoSalarios)
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/RelatorioFicheiro.xaml#salarios", null);
            else
                NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/RelatorioFicheiro.xaml#transf", null);
        }

        private void SemPermissoes()
        {
            var frame = this.TryFindParent<ModernFrame>();
            frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
            // "salarios" selects salary mode; any other fragment, such as "trans" or "transf",
            // selects transfers.
            if (e.Fragment == "salarios")
            {
                if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Salarios))
                {
                    // The return leaves the view model uninitialised for a mode the user may not
                    // use.
                    SemPermissoes();
                    return;
                }
                ViewModel.InicializarSalarios();
            }
            else
            {
                if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Transferencias))
                {
                    SemPermissoes();
                    return;
                }
                ViewModel.InicializarTransferencias();
            }
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Unsaved lines are given up only when the user agrees.
        /// </summary>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Cancelar returning false means the user kept the edits; Cancel then stops the frame,
            // which stays on this page.
            if (!ViewModel.Cancelar())
                e.Cancel = true;
        }
    }
}

/*
 * Editor page for one Beneficiario. The view model gets callbacks from this page for error
 * dialogs, delete and cancel confirmations, and navigation after deletion or resend. After the
 * XAML loads, the detalhe control's IsValid and Erros are handed to the view model. Arrival
 * requires either of two permissions before the record is loaded. Leaving always runs
 * CancelarCommand, or blocks navigation when that command cannot execute.
 */
using System;
using System.Windows.Controls;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model.Resources;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Model;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    /// <summary>
    /// Interaction logic for Editar.xaml
    /// </summary>
    public partial class Editar : BaseUserControl, IContent
    {
        internal DetalheViewModel ViewModel { get; private set; }

        /// <summary>
        /// The callbacks let the view model trigger dialogs and page changes without any reference
        /// to WPF controls.
        /// </summary>
        public Editar()
        {
            // inicialização da view model
            this.ViewModel = new DetalheViewModel {
                ApresentarErroFormulario = this.MostrarDialogoErro,
                ConfirmaEliminacao = this.MostrarConfirmacaoEliminacao,
                ConfirmaCancelamento = this.MostraConfirmacaoCancelamento,
                NavegarPosEliminacao = this.NavegarProcura,
                NavegarPosGravacao = null,
                NavegarReenvioSalario = this.NavegaReenvioSalarios,
                NavegarReenvioTransferencia = this.NavegaReenvioTransferencias
            };
            this.DataContext = this.ViewModel;

            this.Initialized += this.Editar_Initialized;

            InitializeComponent();
        }

        /// <summary>
        /// The detalhe element is created by InitializeComponent, so its validation state can only
        /// be handed over once Initialized fires.
        /// </summary>
        private void Editar_Initialized(object sender, EventArgs e)
        {
            this.ViewModel.BindingIsValid = this.detalhe.IsValid;
            this.ViewModel.BindingErros = this.detalhe.Erros;
        }

        private void NavegaReenvioTransferencias()
        {
            // Both resend targets open the same MovimentosCriacao page. Only the URI fragment,
            // #trans here and #salarios below, tells them apart.
            this.TryFindParent<ModernFrame>().Source = new Uri(@"/view/Transferencias/Movimentos/MovimentosCriacao.xaml#trans", UriKind.Relative);
        }

        private void NavegaReenvioSalarios()
        {
            this.TryFindParent<ModernFrame>().Source = new Uri(@"/view/Transferencias/Movimentos/MovimentosCriacao.xaml#salarios", UriKind.Relative);
        }

        /// <summary>
        /// Returns true only when the user answers Yes; any other result counts as a refusal.
        /// </summary>
        private bool MostrarConfirmacaoEliminacao()
        {
            var resultado = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_TR_Beneficiario_ConfirmacaoEliminacao"), TranslationResourceManager.Instance.GetString("View_TR_Beneficiario_ConfirmacaoTitulo"), System.Windows.MessageBoxButton.YesNo);
            return resultado == System.Windows.MessageBoxResult.Yes;
        }

        /// <summary>
        /// Same Yes/No pattern as the delete confirmation, but it uses the generic data-change
        /// message and title.
        /// </summary>
        private bool MostraConfirmacaoCancelamento()
        {
            var resultado = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"), TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), System.Windows.MessageBoxButton.YesNo);
            return resultado == System.Windows.MessageBoxResult.Yes;
        }

        /// <summary>
        /// Deletion ends on the beneficiary list page through the enclosing ModernFrame.
        /// </summary>
        public void NavegarProcura()
        {
            this.TryFindParent<ModernFrame>().Source = new Uri("/View/Transferencias/Beneficiarios/Lista.xaml", UriKind.Relative);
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
            // Permissões: Só Administradores e Técnicos podem aceder
            var permissoesCorrectas = ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Transferencias_Beneficiarios_Administracao)
                                      || ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Transferencias_Beneficiarios_Tecnico);

            // Either the administration or the technician permission is enough. With neither, the
            // page redirects and returns before CarregarBeneficiario, so no data is loaded.
            if (!permissoesCorrectas)
            {
                // Sem permissão, redirecciona imediatamente para a raiz e mensagem
                this.TryFindParent<ModernFrame>().Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            // Runs on every arrival, so the beneficiary is reloaded each time the page is
            // navigated to.
            ViewModel.CarregarBeneficiario();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // When CancelarCommand cannot execute, the navigation is cancelled and the user stays
            // on the editor.
            if (!ViewModel.CancelarCommand.CanExecute(null))
            {
                e.Cancel = true;
            }
            else
            {
                // Otherwise the cancel command runs as part of leaving, for every kind of
                // navigation away from the page.
                ViewModel.CancelarCommand.Execute(null);
            }
        }

        #endregion
    }
}

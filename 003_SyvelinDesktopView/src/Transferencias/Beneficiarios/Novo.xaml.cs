using System;
using System.Windows;

using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model.Resources;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    /// <summary>
    /// Interaction logic for Novo.xaml
    /// </summary>
    public partial class Novo : BaseUserControl, IContent
    {
        internal DetalheViewModel ViewModel { get; private set; }

        public Novo()
        {
            //Construtor que faz a ligação entre a view e o viewModel
            ViewModel = new DetalheViewModel
            {
                ApresentarErroFormulario = this.MostrarDialogoErro,
                ConfirmaCancelamento = MostraConfirmacaoCancelamento,
                NavegarPosGravacao = NavegarNovoBeneficiario
            };
            // DataContext is set before InitializeComponent, so XAML bindings resolve against the
            // view model from the start.
            this.DataContext = this.ViewModel;
            this.Initialized += new EventHandler(Novo_Initialized);
            InitializeComponent();
        }

        /// <summary>
        /// Neste evento é possível inicializar a binding aos detalhes das beneficiários para validação
        /// do Windows Presentation Foundation (WPF)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Novo_Initialized(object sender, EventArgs e)
        {
            // detalhe is assigned during InitializeComponent, so the validation delegates are
            // wired here rather than earlier in the constructor.
            ViewModel.BindingIsValid = detalhe.IsValid;
            ViewModel.BindingErros = detalhe.Erros;
        }

        private bool MostraConfirmacaoCancelamento()
        {
            MessageBoxResult coiso = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"), TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), MessageBoxButton.YesNo);
            // Only Yes confirms discarding the changes. Closing the dialog counts as No.
            return coiso == MessageBoxResult.Yes;
        }

        #region NavegarPosGravacao

        public void NavegarNovoBeneficiario()
        {
            // After a save, a blank payee is loaded so another can be captured straight away.
            ViewModel.CarregarNovoBeneficiario();
        }

        #endregion NavegarPosGravacao

        #region IContent Members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }


        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Either Administrador or Operador permission is enough. Other users are redirected,
            // and no new payee is loaded.
            if (!ContextoAplicacao.Instance.TemPermissao(Model.PermissaoEnum.Administrador) && !ContextoAplicacao.Instance.TemPermissao(Model.PermissaoEnum.Operador))
            {
                var frame = this.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }
            // Every arrival starts from a fresh payee, never from the one left on the last visit.
            ViewModel.CarregarNovoBeneficiario();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            //Neste ponto é necessário verificar se o objecto novo é válido.
            //Se uma entidade houver alteração então é necessário perguntar ao utilizador se quer gravar ou sair sem gravar. 
            if (!ViewModel.CancelarCommand.CanExecute(null))
            {
                // Blocks navigation and keeps the user on the page while cancelling is not
                // allowed.
                e.Cancel = true;
            }
            else
                // Descartar alterações caso sair da página
                ViewModel.CancelarCommand.Execute(null);
        }

        #endregion IContent Members
    }
}

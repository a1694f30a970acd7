/*
 * Page for creating a new record, driven by a DetalheViewModel through delegates. The view model
 * calls back into the page to show a form-error dialog, to ask before discarding changes, and to
 * go back after saving. Once initialized, the page hands the view model the validity and error
 * sources of the detalhe control. Each arrival checks permission and then loads a blank record.
 * Leaving either cancels the navigation or runs the cancel command.
 */
using System;
using System.Text;
using System.Windows;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using System.Windows.Controls;
using Syvelin.Model;
using System.Windows.Input;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    /// <summary>
    /// Interaction logic for Novo.xaml
    /// </summary>
    public partial class Novo : UserControl, IContent
    {
        public Novo()
        {
            // The view model is built and made the DataContext before InitializeComponent, so
            // bindings in the markup resolve against it immediately.
            this.ViewModel = new DetalheViewModel
            {
                ApresentarErroFormulario = MostrarDialogoErro,
                ConfirmaCancelamento = MostraConfirmacaoCancelamento,
                NavegarPosGravacao = NavegarProcura
            };

            DataContext = ViewModel;

            Initialized += Novo_Initialized;
            InitializeComponent();
        }


        void Novo_Initialized(object sender, EventArgs e)
        {
            // detalhe is a named element of the markup that exists only once InitializeComponent
            // has run, which is why this wiring lives in the Initialized handler rather than the
            // constructor.
            ViewModel.BindingIsValid = detalhe.IsValid;
            ViewModel.BindingErros = detalhe.Erros;
        }


        void MostrarDialogoErro(string erros)
        {
            new ModernDialog
            {
                // The error text is placed into the translated content with String.Format; it
                // appears only where that resource contains a {0} placeholder.
                Title = TranslationResourceManager.Instance.GetString("View_Formulario_ErroTitulo"),
                Content = String.Format(TranslationResourceManager.Instance.GetString("View_Formulario_ErroConteudo"), erros)
            }.ShowDialog();
        }

        bool MostraConfirmacaoCancelamento()
        {
            MessageBoxResult dlg = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"), TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), MessageBoxButton.YesNo);
            // Only Yes counts as confirmation; No or closing the dialog returns false.
            return dlg == MessageBoxResult.Yes;
        }

        public void NavegarProcura()
        {
            // Runs BrowseBack against the enclosing frame, returning to the previous page in its
            // history.
            ModernFrame parent = this.TryFindParent<ModernFrame>();
            NavigationCommands.BrowseBack.Execute("/View/DebitosDirectos/EntidadesCredoras/Procura.xaml", parent);
        }

        internal DetalheViewModel ViewModel { get; private set; }
        #region IContent Members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DD_EntCredoraTratamento))
            {
                ModernFrame frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                // Returning here keeps CarregarNovaEntidadeCredora from running for a user without
                // the permission.
                return;
            }

            // This runs on every arrival, so each visit starts from a freshly loaded new record.
            ViewModel.CarregarNovaEntidadeCredora();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // When the cancel command refuses to execute, leaving is blocked. Otherwise its
            // Execute runs the cancellation steps before the page is left.
            if (!ViewModel.CancelarCommand.CanExecute(null))
            {
                // Cancelar a navegação
                e.Cancel = true;
            }
            else
            {
                ViewModel.CancelarCommand.Execute(null);
            }
        }
        #endregion
    }
}

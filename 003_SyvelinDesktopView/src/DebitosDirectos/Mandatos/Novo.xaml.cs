/*
 * Code-behind for a WPF page that creates a new record through DetalheViewModel. The constructor
 * builds the view model, gives it callbacks for error dialogs, cancel confirmation and post-save
 * navigation, and sets it as the DataContext before the XAML loads. On arrival the page checks
 * write permission before loading an empty record. On departure it consults the view model's
 * cancel command and can veto the navigation.
 */
using System;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    public partial class Novo : UserControl, IContent
    {
        internal DetalheViewModel ViewModel
        {
            get;
            private set;
        }

        public Novo()
        {

            // The view model must exist before the Initialized handler runs, because that handler
            // writes into it.
            InicializarViewModel();

            // Subscribed before InitializeComponent because loading the XAML raises Initialized;
            // subscribing afterwards would miss it.
            this.Initialized += Novo_Initialized;

            InitializeComponent();
        }

        private void Novo_Initialized(object sender, EventArgs e)
        {
            // detalhe is a named element from the XAML, so its validation state exists only once
            // the component has loaded.
            ViewModel.BindingIsValid = detalhe.IsValid;
            ViewModel.BindingErros = detalhe.Erros;
        }

        private void InicializarViewModel()
        {
            ViewModel = new DetalheViewModel()
                            {
                                ApresentarErroFormulario = MostrarDialogoErro,
                                ConfirmaCancelamento = MostraConfirmacaoCancelamento,
                                NavegarPosGravacao = NavegarNovoMandato
                            };

            DataContext = ViewModel;
        }

        private void MostrarDialogoErro(string erros)
        {
            var dialogoErro = new ModernDialog
                                  {
                                      Content = string.Format(TranslationResourceManager.Instance.GetString("View_Formulario_ErroConteudo"), erros),
                                      Title = TranslationResourceManager.Instance.GetString("View_Formulario_ErroTitulo")
                                  };

            dialogoErro.ShowDialog();
        }

        private bool MostraConfirmacaoCancelamento()
        {
            var message = ModernDialog.ShowMessage(
                TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo")
                , TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"),
                System.Windows.MessageBoxButton.YesNo);
            // Only an explicit Yes confirms; answering No gives false.
            return message == System.Windows.MessageBoxResult.Yes;
        }

        public void NavegarNovoMandato()
        {
            // Used as the post-save callback, so a fresh empty record is loaded for the next
            // entry.
            ViewModel.CarregarNovoMandato();
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Escrever))
            {
                // Without write permission the enclosing frame is redirected and no record is
                // loaded.
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            ViewModel.CarregarNovoMandato();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Blocks leaving the page while the cancel command cannot run; otherwise the command
            // runs as the page is left.
            if (!ViewModel.CancelarCommand.CanExecute(null))
            {
                e.Cancel = true;
            }
            else
                ViewModel.CancelarCommand.Execute(null);
        }
    }
}

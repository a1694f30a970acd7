/*
 * Edits a grid of Categoria1TC records and leaves loading, saving and cancelling to its view
 * model. The page supplies that view model with UI callbacks: a Yes/No discard prompt, validation
 * sources, an error dialog and a grid edit rollback. As ModernUI content, it checks a permission
 * on arrival and either redirects or initialises the view model. Leaving the page is blocked
 * whenever the view model's Cancelar refuses. Grid selection is copied into the view model's
 * selected object.
 */
using DockOfTheBay;
using System;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using Syvelin.Desktop.View.Helpers;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// Interaction logic for Categorias1TC.xaml
    /// </summary>
    public partial class Categorias1TC : BaseUserControl, IContent
    {
        private Categorias1TCViewModel viewModel;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Categorias1TC"/> class.
        /// </summary>
        public Categorias1TC()
        {
            // The handler is attached before InitializeComponent so the view model exists once the
            // XAML finishes loading.
            this.Initialized += new EventHandler(Categorias1_Initialized);
            InitializeComponent();
        }

        private void Categorias1_Initialized(object sender, EventArgs e)
        {
            viewModel = new Categorias1TCViewModel();
            viewModel.ConfirmarCancelamento = ConfirmaCancelamento;
            viewModel.NavegarPosCancelamento = null; // fica para o prompt no OnNavigatingFrom
            viewModel.NavegarPosGravacao = null; // fica por defeito na mesma página
            viewModel.BindingIsValid = IsValid;
            viewModel.BindingErros = Erros;
            viewModel.ApresentarErroFormulario = MostrarDialogoErro;
            viewModel.CancelarEdicaoActual = CancelaEdicaoActual;
            DataContext = viewModel;
        }

        private Boolean ConfirmaCancelamento()
        {
            // Only an explicit Yes returns true. Any other result, including No, counts as
            // refusing to discard.
            var result = ModernDialog.ShowMessage(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"), Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), System.Windows.MessageBoxButton.YesNo);
            return result == MessageBoxResult.Yes;
        }

        /// <summary>
        /// OnFragmentNavigation
        /// </summary>
        /// <param name="e"></param>
        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e)
        {
        }

        /// <summary>
        /// OnNavigatedFrom
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
        }

        /// <summary>
        /// OnNavigatedTo
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
            // Without the permission, the hosting frame is sent to the no-permission page and
            // Inicializar is skipped, so no data is loaded.
            if (!ContextoAplicacao.Instance.TemPermissao(Syvelin.Model.PermissaoEnum.TransferenciasDocumentos))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            viewModel.Inicializar();
        }

        /// <summary>
        /// OnNavigatingFrom
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // Navigation goes ahead only when Cancelar returns true. Returning false keeps the
            // user on this page.
            e.Cancel = !viewModel.Cancelar();
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An emptied selection clears ObjetoSelecionado. With several added items, only the
            // first is used. An item of another type becomes null through the as cast.
            if (e.AddedItems.Count == 0)
                viewModel.ObjetoSelecionado = null;
            else
                viewModel.ObjetoSelecionado = e.AddedItems[0] as Syvelin.Business.Transferencias.DataModel.Categoria1TCDataModel;
        }

        private void CancelaEdicaoActual()
        {
            // CancelEdit discards the pending cell or row edit. Items.Refresh then redraws the
            // rows so they show the bound data again.
            dg.CancelEdit();
            dg.Items.Refresh();
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Ap = Syvelin.Desktop;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// Interaction logic for Categorias1DD.xaml
    /// </summary>
    public partial class Categorias1DD : BaseUserControl, IContent
    {
        public Categorias1DD()
        {
            // Initialized is raised inside InitializeComponent, so the handler must be attached
            // before it.
            Initialized += Categorias1_Initialized;
            InitializeComponent();
        }

        Categorias1DDViewModel viewModel;

        void Categorias1_Initialized(object sender, System.EventArgs e)
        {
            // One view model per control; these callbacks let it reach the view's dialogs,
            // validation and grid. Null navigation callbacks leave the user on this page after
            // cancelling or saving.
            viewModel = new Categorias1DDViewModel()
            {
                // Confirmação mostrada pela janela antes de cancelar as alterações
                ConfirmarCancelamento = ConfirmaCancelamento,

                // Navegação após o cancelamento
                NavegarPosCancelamento = null,

                // Navegar após gravar com successo
                NavegarPosGravacao = null,

                // Validações à data do binding dos campos
                BindingIsValid = IsValid,

                // Lista de erros resultante do binding dos campos
                BindingErros = Erros,

                // Function para apresentar o erro de campos de entrada
                ApresentarErroFormulario = MostrarDialogoErro,

                // Function para reposição do estado da lista em caso de cancelamento
                CancelarEdicaoActual = this.CancelaEdicaoActual
            };

            this.DataContext = viewModel;
        }

        bool ConfirmaCancelamento()
        {
            var dr = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"),
                TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), MessageBoxButton.YesNo);

            // Only an explicit Yes discards the changes; any other answer keeps them.
            return (dr == MessageBoxResult.Yes);
        }


        #region Content Lifetime

        /// <summary>
        /// Gets called when navigating within the current content.
        /// </summary>
        /// <param name="e">The event args.</param>
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        /// <summary>
        /// Gets called after the current content has been replaced.
        /// </summary>
        /// <param name="e">The event args.</param>
        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Gets called after the content has been loaded and is visible within the frame. This is also repeatedly gets called after back/forward navigation.
        /// </summary>
        /// <param name="e">The event args.</param>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!Ap.ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Consultar))
            {
                // Navegar para página Sem autorização
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
                return;
            }

            // Runs on every arrival at the page, back/forward included.
            this.viewModel.Inicializar();
        }

        /// <summary>
        /// Gets called before the current content is being replaced.
        /// </summary>
        /// <param name="e">The event args.</param>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Navigation away is blocked whenever Cancelar returns false, so the page stays open
            // with its edits.
            e.Cancel = !this.viewModel.Cancelar();
        }

        #endregion

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection clears the view model's selection. Only the first added row is
            // used, and a row that is not a Categoria1DDDataModel also gives null.
            if (e.AddedItems.Count == 0)
                viewModel.ObjetoSelecionado = null;
            else
                viewModel.ObjetoSelecionado = (e.AddedItems[0] as Categoria1DDDataModel);
        }

        private void CancelaEdicaoActual()
        {
            // The edit must be cancelled first, because refreshing the items during an edit
            // transaction throws InvalidOperationException.
            this.dg.CancelEdit();
            // Redraws the rows so the cells show the reverted values.
            this.dg.Items.Refresh();
        }
    }
}

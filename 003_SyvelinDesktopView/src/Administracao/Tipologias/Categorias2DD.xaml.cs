using System;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// Interaction logic for Categorias2DD.xaml
    /// </summary>
    public partial class Categorias2DD : BaseUserControl, IContent
    {
        private Categorias2DDViewModel viewModel;

        public Categorias2DD()
        {
            // Initialized is raised inside InitializeComponent, so the handler is attached first.
            this.Initialized += Categorias2DD_Initialized;
            InitializeComponent();
        }

        private void Categorias2DD_Initialized(object sender, EventArgs e)
        {
            viewModel = new Categorias2DDViewModel
            {
                ConfirmarCancelamento = ConfirmaCancelamento,
                NavegarPosCancelamento = null,
                NavegarPosGravacao = null,
                BindingIsValid = IsValid,
                BindingErros = Erros,
                ApresentarErroFormulario = MostrarDialogoErro,
                CancelarEdicaoActual = CancelaEdicaoActual
            };
            DataContext = viewModel;
        }

        private bool ConfirmaCancelamento()
        {
            var resultado = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"),
                TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), MessageBoxButton.YesNo);
            return resultado == MessageBoxResult.Yes;
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Consultar))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            viewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Leaving is blocked whenever Cancelar returns false.
            e.Cancel = !viewModel.Cancelar();
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                viewModel.ObjetoSelecionado = null;
            else
                viewModel.ObjetoSelecionado = e.AddedItems[0] as Categoria2DDDataModel;
        }

        private void CancelaEdicaoActual()
        {
            // The edit is cancelled before refreshing, which would throw during an edit.
            dg.CancelEdit();
            dg.Items.Refresh();
        }
    }
}

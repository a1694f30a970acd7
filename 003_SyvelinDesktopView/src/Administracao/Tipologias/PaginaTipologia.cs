using System;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// Base of the lookup-table pages whose grid edits a TipologiaViewModel: the permission opens
    /// the page, and leaving it asks before unsaved changes are dropped.
    /// </summary>
    public class PaginaTipologia : BaseUserControl, IContent
    {
        private readonly PermissaoEnum permissao;
        private Action inicializar;
        private Func<bool> cancelar;
        private Action<object> seleccionar;

        protected PaginaTipologia(PermissaoEnum permissao)
        {
            this.permissao = permissao;
        }

        /// <summary>
        /// Connects the view model to the page and its grid; called once the grid exists.
        /// </summary>
        protected void Ligar<T, Y>(TipologiaViewModel<T, Y> viewModel, DataGrid grelha)
            where T : DataModelBaseValidator<Y>
            where Y : AbstractModel
        {
            viewModel.ConfirmarCancelamento = ConfirmaCancelamento;
            viewModel.BindingIsValid = IsValid;
            viewModel.BindingErros = Erros;
            viewModel.ApresentarErroFormulario = MostrarDialogoErro;
            // The edit is cancelled before refreshing, which would throw during an edit.
            viewModel.CancelarEdicaoActual = () =>
            {
                grelha.CancelEdit();
                grelha.Items.Refresh();
            };
            inicializar = viewModel.Inicializar;
            cancelar = viewModel.Cancelar;
            seleccionar = objecto => viewModel.ObjetoSelecionado = objecto as T;
            DataContext = viewModel;
        }

        private bool ConfirmaCancelamento()
        {
            var resultado = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosConteudo"),
                TranslationResourceManager.Instance.GetString("View_Mensagem_AlteracaoDadosTitulo"), MessageBoxButton.YesNo);
            return resultado == MessageBoxResult.Yes;
        }

        protected void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            seleccionar(e.AddedItems.Count == 0 ? null : e.AddedItems[0]);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(permissao))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Leaving is blocked whenever Cancelar returns false.
            e.Cancel = !cancelar();
        }
    }
}

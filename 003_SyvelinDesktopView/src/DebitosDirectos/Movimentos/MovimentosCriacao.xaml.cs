using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    /// <summary>
    /// Construção do ficheiro de cobranças: linhas, gravação e geração do ficheiro.
    /// </summary>
    public partial class MovimentosCriacao : BaseUserControl, IContent
    {
        internal MovimentosCriacaoViewModel ViewModel { get; private set; }

        public MovimentosCriacao()
        {
            ViewModel = new MovimentosCriacaoViewModel
            {
                ConfirmarEliminacao = () => Pergunta("View_DD_Movimentos_EliminacaoAviso", "View_DD_Movimentos_EliminacaoTitulo"),
                ConfirmarCarregamentoMassivo = () => Pergunta("View_DD_Movimentos_MassivaAviso", "View_DD_Movimentos_MassivaTitulo"),
                ConfirmarCancelamentoEdicao = () => Pergunta("View_Mensagem_AlteracaoDadosConteudo", "View_Mensagem_AlteracaoDadosTitulo"),
                NavegarGravacaoFicheiro = () => NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null),
                NavegarRelatorio = () => NavigationCommands.GoToPage.Execute("/view/DebitosDirectos/Movimentos/RelatorioFicheiro.xaml", null),
                ApresentarErroFormulario = MostrarDialogoErro
            };
            ViewModel.BindingIsValid = IsValid;
            ViewModel.BindingErros = Erros;
            DataContext = ViewModel;
            InitializeComponent();
        }

        private static bool Pergunta(string conteudo, string titulo)
        {
            return ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString(conteudo),
                TranslationResourceManager.Instance.GetString(titulo), MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Adding every active mandate of the filter can be long, so it is confirmed first.
        /// </summary>
        private void Popular_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.Ficheiro == null || !ViewModel.ConfirmarCarregamentoMassivo()) return;
            BusyManager.SetBusyState();
            ViewModel.PopularCommand.Execute(null);
        }

        /// <summary>
        /// The list offers search rows; the line takes the mandate itself.
        /// </summary>
        private void Mandato_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combo = (ComboBox)sender;
            var movimento = combo.DataContext as MovimentoDDDataModel;
            var escolhido = combo.SelectedItem as MandatoPesquisaDataModel;
            if (movimento == null || escolhido == null) return;
            if (movimento.Mandato == null || movimento.Mandato.Id != escolhido.Id)
                movimento.MandatoEdicao = MandatoDataAccess.Obter(escolhido.Id);
        }

        #region IContent
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// The file under construction is read again on every arrival (lines may have been added
        /// from the mandates or the movement history).
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.DD_002))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }
            ViewModel.Inicializar();
        }

        /// <summary>
        /// Unsaved lines are discarded only if the user agrees; otherwise the page stays.
        /// </summary>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            if (!ViewModel.Cancelar())
                e.Cancel = true;
        }
        #endregion
    }
}

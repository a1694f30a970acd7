/*
 * List page with a multi-select data grid. Its ListaViewModel is created in the Initialized
 * handler and given callbacks to open the detail, export, resend, print and context-change pages,
 * and to confirm slow actions. Navigation in checks permissions, resets export mode and
 * initializes the view model, and a ModoExportacao fragment switches export mode on. Navigating
 * away disposes the view model. Grid handlers keep the view model's selection and a header
 * select-all checkbox in step: a row checkbox toggles its row, selection changes push the selected
 * items and set the header's three-state value, and the header selects or clears all rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.Comum;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Utilities;
using System.Windows.Input;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    public partial class Lista : UserControl, IContent
    {
        public Lista()
        {
            Initialized += Procura_Initialized;
            InitializeComponent();
        }

        internal ListaViewModel ViewModel { get; private set; }
        
        /// <summary>
        /// Unlike the index pages, the view model and DataContext are set from the Initialized
        /// handler rather than before InitializeComponent.
        /// </summary>
        void Procura_Initialized(object sender, EventArgs e)
        {
            // Inicializar dados
            ViewModel = new ListaViewModel
            {
                NavegarDetalhe = NavegaDetalhe,
                NavegarExportacao = NavegaExportacao,
                NavegarReenvioTransferencias = NavegaReenvioTransferencias,
                NavegarReenvioSalarios = NavegaReenvioSalarios,
                NavegarImpressao = NavegaImpressao,
                AvisarTarefaDemorada = ConfirmaAccaoDemorada,
                NavegarEscolhaContexto = NavegarEscolhaContexto
            };
            
            DataContext = ViewModel;
        }

        /// <summary>
        /// These methods pass the page path as the parameter with a null target. GoToPage is
        /// therefore routed from the element with keyboard focus up to whichever ancestor handles
        /// it.
        /// </summary>
        void NavegaDetalhe()
        {
            // Navegar para vista
            NavigationCommands.GoToPage.Execute("/view/Transferencias/Beneficiarios/Editar.xaml", null);
        }

        void NavegaReenvioTransferencias()
        {
            // Navegar para vista
            NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/MovimentosCriacao.xaml#trans", null);
        }

        void NavegaReenvioSalarios()
        {
            // Navegar para vista
            NavigationCommands.GoToPage.Execute("/view/Transferencias/Movimentos/MovimentosCriacao.xaml#salarios", null);
        }

        void NavegaExportacao()
        {
            // Navegar para vista
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }

        void NavegaImpressao()
        {
            // Navegar para vista
            NavigationCommands.GoToPage.Execute("/view/Transferencias/Beneficiarios/Impressao.xaml", null);
        }
        
        public void NavegarEscolhaContexto()
        {
            ModernWindow janela = this.TryFindParent<ModernWindow>();
            // Setting ContentSource on the enclosing window replaces the whole window content,
            // leaving this frame's navigation.
            janela.ContentSource = new Uri("/View/Transferencias/EntidadesOrdenantes/AlterarContexto.xaml", UriKind.Relative);
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
            // Any fragment other than exactly "ModoExportacao", including an empty one, turns
            // export mode off.
            ViewModel.ModoExportacao = e.Fragment == "ModoExportacao";
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {            
            // The view model is disposed on every navigation away from this page.
            ViewModel.Dispose();
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // The user is redirected only when both permissions are missing; holding either one is
            // enough.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Cri_TransResumoPagamentoConsulta) && !ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Cri_TransResumoPagamentoExclusao))
            {
                ModernFrame frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }
            
            // Resetting export mode means a plain arrival never carries over export mode from an
            // earlier fragment navigation.
            ViewModel.ModoExportacao = false;
            ViewModel.Inicializar();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        bool ConfirmaAccaoDemorada()
        {
            // Only Yes lets the action go ahead. Both the view model, through
            // AvisarTarefaDemorada, and the header checkbox use this check.
            MessageBoxResult dlg = ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_Grelha_AccaoDemoradaConteudo"), TranslationResourceManager.Instance.GetString("View_Grelha_AccaoDemoradaConfirmacao"), MessageBoxButton.YesNo);
            return dlg == MessageBoxResult.Yes;
        }

        #region Eventos relacionados com a selecção de registos na grid

        private void CheckBoxSinglePreviewMouseDownHandler(object sender, MouseButtonEventArgs e)
        {
            // The toggle below is not limited to the left button; it runs for any button press
            // that reaches this handler.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
            }

            // since the checkbox is in a template column in a row, we need to invert the IsSelected if the checkbox receives a click
            // find the parent row of the checkbox first
            var row = ((FrameworkElement)e.OriginalSource).TryFindParent<DataGridRow>();
            // If the press did not come from inside a row, the event is left unhandled and the
            // checkbox keeps its normal behaviour.
            if (row != null)
            {
                row.IsSelected = !row.IsSelected;
                e.Handled = true; // stop the click from extending the selection to other rows
            }
        }
        
        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid dataGrid = (DataGrid)e.OriginalSource;

            // recuperar as linhas seleccionadas
            IList selectedRows = (dataGrid).SelectedItems;
            
            // The view model receives the grid's live SelectedItems list itself, not a copy.
            ViewModel.SeleccionaRegistos(selectedRows);

            // Check the global checkbutton
            CheckBox selectAllCheckbox = ((DataGrid)sender).FindChild<CheckBox>("selectAllCheckbox");
            
            // No rows selected gives false and all rows gives true; anything in between gives
            // null, the indeterminate state. For example, 3 of 10 selected shows indeterminate.
            if (selectedRows.Count == 0)
                selectAllCheckbox.IsChecked = false;
            else if (dataGrid.Items.Count == selectedRows.Count)
                selectAllCheckbox.IsChecked = true;
            else
                selectAllCheckbox.IsChecked = null;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The confirmation is asked at 1000 items or more, so 1000 asks and 999 does not.
            // Declining sets the header back to false, which raises Unchecked and clears the
            // selection.
            DataGrid parent = ((CheckBox)sender).TryFindParent<DataGrid>();

            // Avisar quando o numero de itens for igual ou superior a 1000
            if (((VirtualizingCollection<BeneficiarioPesquisaDataModel>)ViewModel.Beneficiarios).Count >= 1000 && !ConfirmaAccaoDemorada())
            {
                ((CheckBox)sender).IsChecked = false;
                return;
            }

            // The busy state is set before SelectAll, which selects every row and raises
            // SelectionChanged for the whole set.
            BusyManager.SetBusyState();
            parent.SelectAll();
        }
        
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            DataGrid parent = ((CheckBox)sender).TryFindParent<DataGrid>();

            // Clearing the selection raises SelectionChanged, which sends an empty list to the
            // view model and sets the header to false.
            parent.UnselectAll();
        }
        
        private void selectAllCheckbox_Click(object sender, RoutedEventArgs e)
        {
            // This runs after the click has toggled the box. An indeterminate result is forced to
            // false, which raises Unchecked and clears every row.
            CheckBox chk = e.Source as CheckBox;
            
            // Se for nulo modificar o CHK para não premarcado
            if (chk.IsChecked == null)
                chk.IsChecked = false;
        }
        #endregion

        /// <summary>
        /// Quando o rato é premido duas vezes sobre a grid este evento é invocado já que avança para o próximo ecran com detalhes sobre o registo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grelha_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // não permitir duplo clique caso estejamos no modo exportar
            if (ViewModel.ModoExportacao)
                return;
            
            // The command runs only if CanExecute allows it, so a double click does nothing when
            // no detail action is available.
            if (ViewModel.DetalheCommand.CanExecute(null))
                ViewModel.DetalheCommand.Execute(null);
        }
    }
}

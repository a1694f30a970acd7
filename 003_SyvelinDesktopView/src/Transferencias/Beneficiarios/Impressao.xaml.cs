/*
 * Builds a printable flow document with one section per beneficiary and prints it through the WPF
 * print dialog. Navigating to the page first checks two permissions, where either one is enough,
 * and otherwise redirects to the no-permission page. It then fills the document from the list
 * found in the application bag. The Print button sizes the document to the printer's printable
 * area only for the print call, then returns it to automatic sizing so the on-screen view lays it
 * out again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    /// <summary>
    /// Prints one form per beneficiary of the selection the list left in the bag under
    /// "TRListaBeneficiarios".
    /// </summary>
    public partial class Impressao : UserControl, IContent
    {
        public Impressao()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears earlier content so each navigation rebuilds from the current list; an empty list
        /// leaves the document empty.
        /// </summary>
        private void Preencher(IList<BeneficiarioPesquisaDataModel> lista)
        {
            documento.Blocks.Clear();
            foreach (var b in lista)
            {
                // The block count is zero only for the first section, so page breaks start from
                // the second: three beneficiaries give three pages and no blank first page.
                var seccao = new Section { BreakPageBefore = documento.Blocks.Count > 0 };
                seccao.Blocks.Add(new Paragraph(new Bold(new Run(Texto("View_TR_Beneficiario_Titulo")))) { FontSize = 16 });
                var tabela = new Table();
                // A fixed label column of 200 device-independent units; the second column takes
                // the remaining width.
                tabela.Columns.Add(new TableColumn { Width = new GridLength(200) });
                tabela.Columns.Add(new TableColumn());
                var grupo = new TableRowGroup();
                Linha(grupo, "View_TR_Beneficiario_CampoReferencia", b.Referencia);
                Linha(grupo, "View_TR_Beneficiario_CampoNome", b.Nome);
                Linha(grupo, "View_TR_Beneficiario_CampoIban", b.IBANCliente);
                Linha(grupo, "View_TR_Beneficiario_CampoBIC", b.BICBanco);
                Linha(grupo, "View_TR_Beneficiario_CampoPais", b.Pais);
                Linha(grupo, "View_TR_Beneficiario_CampoMoeda", b.Moeda);
                Linha(grupo, "View_TR_Beneficiario_CampoCategoria1", b.Categoria1);
                Linha(grupo, "View_TR_Beneficiario_CampoCategoria2", b.Categoria2);
                // The amount is the only field not already text; Convert.ToString formats it with
                // the current culture.
                Linha(grupo, "View_TR_Beneficiario_CampoEditMontanteTransf", Convert.ToString(b.MontanteTransferencia));
                tabela.RowGroups.Add(grupo);
                seccao.Blocks.Add(tabela);
                documento.Blocks.Add(seccao);
            }
        }

        /// <summary>
        /// Adds a two-cell row with the translated label and the value; a null value prints as an
        /// empty cell, not an error.
        /// </summary>
        private static void Linha(TableRowGroup grupo, string chave, string valor)
        {
            var linha = new TableRow();
            linha.Cells.Add(new TableCell(new Paragraph(new Run(Texto(chave)))));
            linha.Cells.Add(new TableCell(new Paragraph(new Run(valor ?? string.Empty))));
            grupo.Rows.Add(linha);
        }

        /// <summary>
        /// When the resource manager has no text for the key, the key itself is shown instead of a
        /// blank label.
        /// </summary>
        private static string Texto(string chave)
        {
            return TranslationResourceManager.Instance.GetString(chave) ?? chave;
        }

        private void Imprimir_Click(object sender, RoutedEventArgs e)
        {
            var dialogo = new PrintDialog();
            // Cancelling or closing the dialog (false or null) prints nothing and leaves the
            // document unchanged.
            if (dialogo.ShowDialog() != true) return;

            // The document is printed at the page size of the chosen printer.
            documento.PageWidth = dialogo.PrintableAreaWidth;
            documento.PageHeight = dialogo.PrintableAreaHeight;
            // Setting the column width to the page width keeps FlowDocument from splitting each
            // printed page into several columns.
            documento.ColumnWidth = dialogo.PrintableAreaWidth;
            dialogo.PrintDocument(((IDocumentPaginatorSource)documento).DocumentPaginator, Texto("View_TR_Beneficiario_ListaTitulo"));
            // NaN restores automatic sizing, so the viewer on screen no longer uses the printer's
            // page size.
            documento.PageWidth = double.NaN;
            documento.PageHeight = double.NaN;
            documento.ColumnWidth = double.NaN;
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without either permission the page redirects and returns before the document is
            // filled.
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Cri_TransResumoPagamentoConsulta) && !ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Cri_TransResumoPagamentoExclusao))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            List<BeneficiarioPesquisaDataModel> lista;
            // If the bag holds no list under that key, Preencher is not called and the document
            // keeps whatever it had.
            if (ApplicationBag.Instance.TryGetBag(TransferenciasChaves.ListaBeneficiarios, out lista))
                Preencher(lista);
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

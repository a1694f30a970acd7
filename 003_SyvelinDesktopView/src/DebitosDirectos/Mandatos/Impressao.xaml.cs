/*
 * Builds a printable set of direct-debit authorisation forms for a list of mandates, shows it in
 * the viewer and prints it on request. On each arrival, OnNavigatedTo takes the list that the
 * search or edit page stored in the ApplicationBag. CriarDocumento then reads each mandate in full
 * and lays out one section per mandate, with Linha formatting every label and value line.
 * Imprimir_Click later resizes the pages to the chosen printer before printing. All labels go
 * through Texto, so they follow the current translation resources.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Impressão das autorizações de débito directo dos mandatos seleccionados.
    /// </summary>
    public partial class Impressao : UserControl, IContent
    {
        public Impressao()
        {
            InitializeComponent();
        }

        private void Imprimir_Click(object sender, RoutedEventArgs e)
        {
            var documento = visualizador.Document;
            // Until OnNavigatedTo has assigned a document, the button does nothing.
            if (documento == null) return;

            var dialogo = new PrintDialog();
            // ShowDialog returns false or null when the dialog is cancelled or closed, and either
            // stops the print.
            if (dialogo.ShowDialog() != true) return;

            // The page size of the printer is used, so each form starts on its own sheet.
            documento.PageWidth = dialogo.PrintableAreaWidth;
            documento.PageHeight = dialogo.PrintableAreaHeight;
            // An infinite column width keeps the FlowDocument in a single column, so a wide
            // printable area does not split a form into side-by-side columns.
            documento.ColumnWidth = double.PositiveInfinity;
            // The same resource text used as each form's heading is passed as the print job
            // description.
            dialogo.PrintDocument(((IDocumentPaginatorSource)documento).DocumentPaginator, Texto("View_DD_Autorizacoes_ImpressaoTitulo"));
        }

        private static string Texto(string chave)
        {
            // Besides fixed keys, this is also called with the mandate's movement-type
            // description, which is then itself looked up as a translation key.
            return TranslationResourceManager.Instance.GetString(chave);
        }

        /// <summary>
        /// One section per mandate with the creditor entity in context, the debtor's data and the
        /// place for the signature.
        /// </summary>
        private static FlowDocument CriarDocumento(IEnumerable<MandatoPesquisaDataModel> mandatos)
        {
            // The padding is in WPF device-independent units of 1/96 inch, so 48 gives half an
            // inch on every side.
            var documento = new FlowDocument { FontFamily = new FontFamily("Segoe UI"), FontSize = 12, PagePadding = new Thickness(48) };
            // The creditor entity is read once and shared by all sections; when it is null, every
            // form omits the creditor block.
            EntidadeCredora entidade = ContextoAplicacao.Instance.EntidadeCredora;
            bool primeiro = true;

            foreach (var pesquisa in mandatos)
            {
                Mandato m = MandatoDataAccess.Obter(pesquisa.Id);
                // Only sections after the first break the page, so three mandates give three pages
                // with breaks before the second and third and no blank first page.
                var seccao = new Section { BreakPageBefore = !primeiro };
                primeiro = false;

                seccao.Blocks.Add(new Paragraph(new Bold(new Run(Texto("View_DD_Autorizacoes_ImpressaoTitulo")))) { FontSize = 18 });
                if (entidade != null)
                {
                    seccao.Blocks.Add(new Paragraph(new Bold(new Run(Texto("View_DD_RptCobrancas_EntidadeCredora")))));
                    seccao.Blocks.Add(Linha(Texto("View_DD_EntCredora_ColunaNrEntidade"), entidade.NumeroEntidadeCredora));
                    seccao.Blocks.Add(Linha(Texto("View_DD_RptCobrancas_NomeCredor"), entidade.NomeEntidade));
                    // string.Join writes a null part as empty, so a missing postal code leaves two
                    // spaces between address and city rather than failing.
                    seccao.Blocks.Add(Linha(Texto("View_DD_RptCobrancas_Morada"), string.Join(" ", entidade.Morada, entidade.CodigoPostal, entidade.Cidade, entidade.Pais)));
                }

                seccao.Blocks.Add(new Paragraph(new Bold(new Run(Texto("View_DD_Mandato_DetalheTitulo")))));
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoNrMandato"), m.NumeroMandato));
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoNome"), m.NomeCliente));
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoEditMorada"), m.Morada));
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoNif"), m.NIF));
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoIban"), m.IBANDevedor));
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoBic"), m.BICBancoDevedor));
                // When the full mandate has no movement type object, the value from the search row
                // is used instead.
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoTipoMovimento"), Texto(m.TipoMovimentoMandato != null ? m.TipoMovimentoMandato.Descricao : pesquisa.TipoMovimentoMandato)));
                // N2 uses the current culture, so 1234.5 prints as "1,234.50" under en-US; without
                // a limit the line shows only the label.
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoMntLimite"), m.MontanteLimite.HasValue ? m.MontanteLimite.Value.ToString("N2") : ""));
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoDtLimite"), m.DataLimiteUtilizacao.HasValue ? m.DataLimiteUtilizacao.Value.ToShortDateString() : ""));
                seccao.Blocks.Add(Linha(Texto("View_DD_Mandato_CampoEditDtAssin"), m.DataAssinatura.ToShortDateString()));
                // The blank lines and the 36-unit top margin leave room above the underline where
                // the debtor signs.
                seccao.Blocks.Add(new Paragraph(new Run("\n\n______________________________________")) { Margin = new Thickness(0, 36, 0, 0) });
                documento.Blocks.Add(seccao);
            }

            return documento;
        }

        private static Paragraph Linha(string rotulo, string valor)
        {
            var p = new Paragraph { Margin = new Thickness(0, 2, 0, 2) };
            p.Inlines.Add(new Bold(new Run(rotulo + ": ")));
            // A null value prints as an empty string, so the label still appears alone, for
            // example "NIF: ".
            p.Inlines.Add(new Run(valor ?? ""));
            return p;
        }

        #region IContent
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// The list comes from Procura (the selected rows) or Editar (the mandate in edition).
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            List<MandatoPesquisaDataModel> mandatos;
            // If nothing was stored under the key, an empty list yields a document with no
            // sections rather than keeping the previous one.
            if (!ApplicationBag.Instance.TryGetBag(DebitosDirectosChaves.ListaMandatos, out mandatos))
                mandatos = new List<MandatoPesquisaDataModel>();

            // The document is rebuilt on every arrival, so a new selection made in the search page
            // replaces the forms shown.
            visualizador.Document = CriarDocumento(mandatos);
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
        #endregion
    }
}

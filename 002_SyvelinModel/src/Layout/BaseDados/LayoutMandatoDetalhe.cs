namespace Syvelin.Model.Layout.BaseDados {
    using System;
    using FileHelpers;

    /// <summary>
    /// One mandate a line of a mandate import file. The first line holds the column titles and is
    /// skipped. Text fields may be quoted when they hold the separator.
    /// </summary>
    [IgnoreFirst(1)]
    [DelimitedRecord(";")]
    [Joiner(";")]
    public class LayoutMandatoDetalhe {

        [FieldOrder(1), FieldTitle("Numero Mandato")]
        public string NumeroMandato;

        [FieldOrder(2), FieldTitle("IBAN Devedor")]
        public string IBANDevedor;

        [FieldOrder(3), FieldTitle("BIC Banco Devedor")]
        public string BICBancoDevedor;

        [FieldOrder(4), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Nome Cliente")]
        public string NomeCliente;

        [FieldOrder(5), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Morada")]
        public string Morada;

        /// <summary>
        /// Date as dd-MM-yyyy, e.g. 31-01-2014.
        /// </summary>
        [FieldOrder(6), FieldConverter(ConverterKind.Date, "dd-MM-yyyy"), FieldTitle("Data Assinatura")]
        public DateTime DataAssinatura;

        /// <summary>
        /// Mandate type code (RCUR, OOFF); read only for new mandates.
        /// </summary>
        [FieldOrder(7), FieldTitle("Tipo Movimento Mandato")]
        public string TipoMovimentoMandato;

        /// <summary>
        /// Category purpose code, or empty.
        /// </summary>
        [FieldOrder(8), FieldTitle("Categoria Motivo Cobranca")]
        public string CategoriaMotivoCobranca;

        /// <summary>
        /// Amount with a decimal comma, e.g. 123,45; empty when unknown.
        /// </summary>
        [FieldOrder(9), FieldConverter(ConverterKind.Decimal, ","), FieldTitle("Montante Proxima Cobranca")]
        public decimal? MontProxCobranca;

        [FieldOrder(10), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Categoria 1")]
        public string Categoria1;

        [FieldOrder(11), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Categoria 2")]
        public string Categoria2;

        [FieldOrder(12), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Observacoes")]
        public string Observacoes;
    }
}

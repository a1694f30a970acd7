namespace Syvelin.Model.Layout.BaseDados {
    using FileHelpers;

    /// <summary>
    /// One beneficiary a line of the beneficiaries file, exported and imported with the same
    /// layout. The first line holds the column titles and is skipped on import. An empty Id makes
    /// a new beneficiary; Ordenante is the ordering party's name.
    /// </summary>
    [IgnoreFirst(1)]
    [DelimitedRecord(";")]
    [Joiner(";")]
    public class LayoutBeneficiarioBaseDetalhe {

        [FieldOrder(1), FieldTitle("Id")]
        public int? Id;

        [FieldOrder(2), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Ordenante")]
        public string Ordenante;

        [FieldOrder(3), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Referencia")]
        public string Referencia;

        [FieldOrder(4), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Nome")]
        public string Nome;

        [FieldOrder(5), FieldTitle("NIF")]
        public string NIF;

        [FieldOrder(6), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Morada 1")]
        public string Morada1;

        [FieldOrder(7), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Morada 2")]
        public string Morada2;

        [FieldOrder(8), FieldTitle("Pais")]
        public string Pais;

        [FieldOrder(9), FieldTitle("Telefone")]
        public string Telefone;

        [FieldOrder(10), FieldTitle("Fax")]
        public string Fax;

        [FieldOrder(11), FieldTitle("eMail")]
        public string eMail;

        [FieldOrder(12), FieldTitle("IBAN")]
        public string IBAN;

        [FieldOrder(13), FieldTitle("BIC Banco")]
        public string BICBanco;

        [FieldOrder(14), FieldTitle("Conta")]
        public string Conta;

        [FieldOrder(15), FieldTitle("Moeda")]
        public string Moeda;

        [FieldOrder(16), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Categoria 1")]
        public string Categoria1;

        [FieldOrder(17), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Categoria 2")]
        public string Categoria2;

        [FieldOrder(18), FieldQuoted('"', QuoteMode.OptionalForBoth), FieldTitle("Notas")]
        public string Notas;
    }

    /// <summary>
    /// Beneficiary line of the salaries file: the base columns followed by the salary columns.
    /// Amounts are kept as text; aLaCard is "X" when set.
    /// </summary>
    [IgnoreFirst(1)]
    [DelimitedRecord(";")]
    [Joiner(";")]
    public class LayoutBeneficiarioSalariosDetalhe : LayoutBeneficiarioBaseDetalhe {

        [FieldOrder(19), FieldTitle("aLaCard")]
        public string aLaCard;

        [FieldOrder(20), FieldTitle("IBAN aLaCard")]
        public string IBANaLaCard;

        [FieldOrder(21), FieldTitle("Montante aLaCard")]
        public string MontanteaLaCard;

        [FieldOrder(22), FieldTitle("Montante Transferencia")]
        public string MontanteTransferencia;

        [FieldOrder(23), FieldTitle("Montante Vencimento")]
        public string MontanteVencimento;
    }
}

/*
 * Describes one line of a ';'-delimited file read and written with FileHelpers: fields follow
 * FieldOrder, and the first line is skipped on read. GetCsvHeader builds that header line by
 * joining the FieldTitle texts with the Joiner ';'.
 */
namespace Syvelin.Model.Layout.BaseDados {
    using FileHelpers;

    /// <summary>
    /// One ordering party a line of the ordering parties export. PorOmissao is "X" for the
    /// default one.
    /// </summary>
    [IgnoreFirst(1)]
    [DelimitedRecord(";")]
    [Joiner(";")]
    public class LayoutOrdenanteDetalhe {

        [FieldOrder(1), FieldTitle("Banco")]
        public string Banco;

        /// <summary>
        /// FieldQuoted with no arguments takes the FileHelpers default quote character and mode,
        /// unlike the OptionalForBoth used in the beneficiaries layout.
        /// </summary>
        [FieldOrder(2), FieldQuoted(), FieldTitle("Nome")]
        public string Nome;

        [FieldOrder(3), FieldTitle("NIF")]
        public string NIF;

        [FieldOrder(4), FieldQuoted(), FieldTitle("Morada 1")]
        public string Morada1;

        [FieldOrder(5), FieldQuoted(), FieldTitle("Morada 2")]
        public string Morada2;

        [FieldOrder(6), FieldTitle("Pais")]
        public string Pais;

        [FieldOrder(7), FieldTitle("Telefone")]
        public string Telefone;

        [FieldOrder(8), FieldTitle("Fax")]
        public string Fax;

        [FieldOrder(9), FieldTitle("Email")]
        public string Email;

        [FieldOrder(10), FieldTitle("IBAN Cliente")]
        public string IBANCliente;

        [FieldOrder(11), FieldTitle("BIC Banco")]
        public string BICBanco;

        [FieldOrder(12), FieldTitle("Conta Despesa")]
        public string ContaDespesa;

        [FieldOrder(13), FieldTitle("Moeda")]
        public string Moeda;

        /// <summary>
        /// Plain text column, read as written; nothing here turns it into a flag.
        /// </summary>
        [FieldOrder(14), FieldTitle("Por Omissao")]
        public string PorOmissao;

        [FieldOrder(15), FieldQuoted(), FieldTitle("Notas")]
        public string Notas;
    }
}

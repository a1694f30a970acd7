/*
 * Describes, for the FileHelpers library, one line of a semicolon-delimited creditor entity file,
 * read into or written from a LayoutEntidadeCredoraDetalhe instance. Columns map to fields in
 * FieldOrder sequence.
 */
namespace Syvelin.Model.Layout.BaseDados {
    using FileHelpers;

    internal class TemplateMandato {
    }

    /// <summary>
    /// When reading, the first line of the file is skipped, so a header row is never parsed as
    /// data.
    /// </summary>
    [IgnoreFirst(1)]
    [DelimitedRecord(";")]
    [Joiner(";")]
    public class LayoutEntidadeCredoraDetalhe {

        [FieldOrder(1), FieldTitle("Banco")]
        public string Banco;

        [FieldOrder(2), FieldTitle("Numero Entidade Credora")]
        public string NumeroEntidadeCredora;

        [FieldOrder(3), FieldTitle("IBAN Credor")]
        public string IBANCredor;

        [FieldOrder(4), FieldTitle("BIC Credor")]
        public string BICCredor;

        [FieldOrder(5), FieldTitle("Tipo Servico")]
        public string TipoServico;

        /// <summary>
        /// Quoted free-text fields may contain semicolons without splitting the record into extra
        /// columns.
        /// </summary>
        [FieldOrder(6), FieldQuoted(), FieldTitle("Nome Entidade")]
        public string NomeEntidade;

        [FieldOrder(7), FieldQuoted(), FieldTitle("Nome Empresa")]
        public string NomeEmpresa;

        [FieldOrder(8), FieldQuoted(), FieldTitle("Morada")]
        public string Morada;

        [FieldOrder(9), FieldTitle("Codigo Postal")]
        public string CodigoPostal;

        [FieldOrder(10), FieldQuoted(), FieldTitle("Cidade")]
        public string Cidade;

        [FieldOrder(11), FieldQuoted(), FieldTitle("Pais")]
        public string Pais;

        [FieldOrder(12), FieldTitle("Codigo Ativacao Servico")]
        public string CodigoAtivacaoServico;

        [FieldOrder(13), FieldTitle("Credor Por Defeito")]
        public string CredorPorDefeito;

        /// <summary>
        /// Kept as plain text, so no flag conversion happens here.
        /// </summary>
        [FieldOrder(14), FieldTitle("Anulado")]
        public string Anulado;

        [FieldOrder(15), FieldQuoted(), FieldTitle("Notas")]
        public string Notas;
    }

}

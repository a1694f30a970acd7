namespace Syvelin.Model.Layout.C19
{
    using FileHelpers;

    /// <summary>
    /// Detail record of a C19 file, one debit a line: type "56" with subtype "80". Total length
    /// is 2+2+9+3+12+40+20+10+6+10+40+8 = 162, as for the header and the batch.
    /// </summary>
    [FixedLengthRecord]
    public class FicheiroC19Detalhe
    {
        public const string IdentificadorRegisto = "56";
        public const string IdentificadorSubRegisto = "80";
        #region Campos FileHelpers

        [FieldFixedLength(2)]
        public string TipoRegisto; //Num 2.

        [FieldFixedLength(2)]
        public string SubTipoRegisto; //Num 2.

        [FieldTrim(TrimMode.Right)]
        [FieldFixedLength(9)]
        public string NumeroEntidadeCredora; //Num 9.

        [FieldFixedLength(3)]
        public string Sufixo; //Num 3.

        /// <summary>
        /// Referencia do devedor, used as the mandate number.
        /// </summary>
        [FieldTrim(TrimMode.Both)]
        [FieldFixedLength(12)]
        public string ReferenciaMandato; //Alf 12.

        [FieldTrim(TrimMode.Both)]
        [FieldFixedLength(40)]
        public string NomeMandato; //Alf 40.

        /// <summary>
        /// CCC: bank (4), branch (4), check digits (2) and account (10).
        /// </summary>
        [FieldTrim(TrimMode.Both)]
        [FieldFixedLength(20)]
        public string Conta; //Num 20.

        [FieldFixedLength(10)]
        public string Importancia; //Num 10, centimos.

        [FieldFixedLength(6)]
        public string CodigoDevolucoes; //Num 6.

        [FieldFixedLength(10)]
        public string ReferenciaInterna; //Alf 10.

        [FieldTrim(TrimMode.Right)]
        [FieldFixedLength(40)]
        public string Conceito; //Alf 40.

        [FieldFixedLength(8)]
        public string Filler; //Alf 8.
        #endregion

        /// <summary>
        /// Line of the file the record was read from; set by the importer, not read from the line.
        /// </summary>
        [FieldHidden]
        public int LinhaFicheiro;
    }
}

namespace Syvelin.Model.Layout.C19
{
    using FileHelpers;

    /// <summary>
    /// Batch (ordenante) record of a C19 file: type "53" with subtype "80". Total length is
    /// 2+2+9+3+6+6+40+20+8+2+10+54 = 162, as for the header.
    /// </summary>
    [FixedLengthRecord]
    public class FicheiroC19Lote
    {
        /// <summary>
        /// These two values identify a batch record: TipoRegisto holds "53" and SubTipoRegisto
        /// holds "80".
        /// </summary>
        public const string IdentificadorRegisto = "53";
        public const string IdentificadorSubRegisto = "80";
        #region Campos FileHelpers

        /// <summary>
        /// FileHelpers reads fields in declaration order, so the order sets each offset:
        /// TipoRegisto starts at 0, SubTipoRegisto at 2, NumeroEntidadeCredora at 4.
        /// </summary>
        [FieldFixedLength(2)]
        public string TipoRegisto; //Num 2.

        [FieldFixedLength(2)]
        public string SubTipoRegisto; //Num 2.

        /// <summary>
        /// Only this field and NomeOrdenante lose trailing padding on read; the other fields keep
        /// their spaces.
        /// </summary>
        [FieldTrim(TrimMode.Right)]
        [FieldFixedLength(9)]
        public string NumeroEntidadeCredora; //Num 9.

        [FieldFixedLength(3)]
        public string Sufixo; //Num 3.

        [FieldFixedLength(6)]
        public string DataConfeccao; //Num 6 DDMMAA.

        [FieldFixedLength(6)]
        public string DataCobranca; //Num 6 DDMMAA.

        [FieldTrim(TrimMode.Right)]
        [FieldFixedLength(40)]
        public string NomeOrdenante; //Alf 40.

        [FieldFixedLength(20)]
        public string ContaOrdenante; //Num 20.

        /// <summary>
        /// This field only holds its place. Removing it would move Procedimento away from offset 96
        /// (2+2+9+3+6+6+40+20+8).
        /// </summary>
        [FieldFixedLength(8)]
        public string Ignorar1; //Alf 8.

        [FieldFixedLength(2)]
        public string Procedimento; //Num 2.

        [FieldFixedLength(10)]
        public string Ignorar2; //Alf 10.

        [FieldFixedLength(54)]
        public string Filler; //Alf 54.
        #endregion
    }
}

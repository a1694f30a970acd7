namespace Syvelin.Model.Layout.RAD
{
    using FileHelpers;

    /// <summary>
    /// Detail record of a RAD file, one authorisation a line, marked by '1'. The fields add up to
    /// 1+1+8+4+35+21+13+6+1+13 = 103 characters, the width of the header and trailer.
    /// </summary>
    [FixedLengthRecord]
    public class FicheiroRADDetails
    {
        public const char IdentificadorRegisto = '1';

        #region Campos FileHelpers

        [FieldFixedLength(1)]
        public string TipoRegisto; //Pic X.

        /// <summary>
        /// Tipo de actualizacao; only "B" (carga inicial) is imported.
        /// </summary>
        [FieldFixedLength(1)]
        public string TipoAtualizacao; //Pic X.

        /// <summary>
        /// Trailing digits of the creditor number, without padding.
        /// </summary>
        [FieldTrim(TrimMode.Both)]
        [FieldFixedLength(8)]
        public string IdCred; //Pic X(8).

        [FieldFixedLength(4)]
        public string BancoCredor; //Pic 9(4).

        [FieldTrim(TrimMode.Both)]
        [FieldFixedLength(35)]
        public string AutorizacaoDD; //Pic X(35).

        [FieldFixedLength(21)]
        public string NIBDevedor; //Pic 9(21).

        [FieldFixedLength(13)]
        public long MontanteMaximoAutorizado; //Pic 9(11)V99.

        /// <summary>
        /// Last month of use, AAAAMM.
        /// </summary>
        [FieldFixedLength(6)]
        public string DataLimite; //Pic 9(6).

        [FieldFixedLength(1)]
        public int OrigemActualizacao; //Pic 9.

        [FieldOptional]
        [FieldFixedLength(13)]
        public string Filler; //Pic X(13).

        #endregion
    }
}

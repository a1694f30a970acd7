/*
 * FileHelpers fixed-length trailer layout holding a record type, a movement count and two
 * 15-character amount totals, all kept as text.
 */
namespace Syvelin.Model.Layout.RAD
{
    using FileHelpers;

    [FixedLengthRecord]
    public class FicheiroRADTrailer
    {
        public const char IdentificadorRegisto = '9';

        #region Campos FileHelpers

        [FieldFixedLength(1)]
        public string TipoRegisto; //Pic X 

        [FieldFixedLength(6)]
        public string TotalMovimentos; //Pic Z(6).

        /// <summary>
        /// Per the Pic 9(13)V99 note, the last two digits are decimals: 000000000012345 reads as
        /// 123.45.
        /// </summary>
        [FieldFixedLength(15)]
        public string TotalCredito; //Pic 9(13)V99.

        [FieldFixedLength(15)]
        public string Totaldebito; //Pic 9(13)V99. 

        /// <summary>
        /// FieldOptional lets a line that ends before the filler still parse.
        /// </summary>
        [FieldOptional]
        [FieldFixedLength(66)]
        public string Filler; //Pic x(66).

        #endregion
    }
}

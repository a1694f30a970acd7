/*
 * FileHelpers fixed-length layout for a header record. Fields are read in declaration order, and
 * their widths sum to 2+2+9+3+12+60+8+66 = 162 characters.
 */
namespace Syvelin.Model.Layout.C19
{
    using FileHelpers;

    [FixedLengthRecord]
    public class FicheiroC19Header
    {
        public const string IdentificadorRegisto = "51";
        public const string IdentificadorSubRegisto = "80";
        #region Campos FileHelpers

        [FieldFixedLength(2)]
        public string TipoRegisto; //Num 2.

        [FieldFixedLength(2)]
        public string SubTipoRegisto; //Num 2.

        /// <summary>
        /// The right trim strips trailing padding from this 9-character field. Fields without
        /// FieldTrim keep their padding as read.
        /// </summary>
        [FieldTrim(TrimMode.Right)]
        [FieldFixedLength(9)]
        public string NumeroEntidadeCredora; //Num 9.

        [FieldFixedLength(3)]
        public string Ignorar1; //Num 3. 

        [FieldFixedLength(12)]
        public string Ignorar2; //Num 12. 

        [FieldTrim(TrimMode.Right)]
        [FieldFixedLength(60)]
        public string NomeEntidadeCredora; //Num 60. 

        [FieldFixedLength(8)]
        public string Ignorar3; //Num 8. 

        [FieldFixedLength(66)]
        public string Filler; //Num 66. 
        #endregion
    }
}

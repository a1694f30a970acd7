/*
 * Maps the fixed-width trailer record of an IAD file for FileHelpers: a one-character record code,
 * a nine-digit record count, two eighteen-character totals and an optional 404-character filler.
 */
using FileHelpers;

namespace Syvelin.Model.Layout.IAD
{               
    /// <summary>
    /// AllowMoreChars lets lines longer than the declared field widths be read without raising an
    /// error.
    /// </summary>
    [FixedLengthRecord(FixedMode.AllowMoreChars)]
    public class FicheiroIADTrailer
    {
        public const char IdentificadorRegisto = '9';

        [FieldFixedLength(1)]
        public string FIC_REGCODA02;

        [FieldFixedLength(9)]
        public int FIC_REGQNTN03; //Soma do numero de Registo

        [FieldFixedLength(18)]
        public string FIC_TOTDEBN02; //Soma de Débitos

        [FieldFixedLength(18)]
        public string FIC_TOTCREN02; //Soma de Créditos

        [FieldOptional]
        [FieldFixedLength(404)]
        public string Filler;
    }
}

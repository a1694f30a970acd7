namespace Syvelin.Model.Layout.IAD
{
    using FileHelpers;

    /// <summary>
    /// Header record of an IAD file, marked by '0'. Layout totals 450 characters
    /// (1+1+11+32+9+9+8+379), the width of the detail and trailer records.
    /// </summary>
    [FixedLengthRecord(FixedMode.AllowMoreChars)]
    public class FicheiroIADHeader
    {
        public const char IdentificadorRegisto = '0';

        #region Campos FileHelpers

        [FieldFixedLength(1)]
        public string FIC_REGCODA02; // An 1 '0'

        [FieldFixedLength(1)]
        public string FIC_APL_ID1; // An 1 Identificacao da aplicacao (tipo de servico)

        [FieldFixedLength(11)]
        [FieldTrim(TrimMode.Both)]
        public string SDD_IDEEMI; // An 11 BIC do banco emissor

        [FieldFixedLength(32)]
        [FieldTrim(TrimMode.Both)]
        public string SDD_IDEDST; // An 32 Identificador do credor destinatario

        [FieldFixedLength(9)]
        public string FIC_SEQN02; // N 9 Numero de sequencia do ficheiro

        [FieldFixedLength(9)]
        public long FIC_SEQN02_ULT; // N 9 Numero de sequencia do ultimo ficheiro enviado

        [FieldFixedLength(8)]
        public int FIC_VALDAT; // N 8 Data Valor AAAAMMDD

        [FieldOptional]
        [FieldFixedLength(379)]
        public string Filler;

        #endregion
    }
}

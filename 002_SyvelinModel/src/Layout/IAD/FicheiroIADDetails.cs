namespace Syvelin.Model.Layout.IAD
{
    using System;
    using FileHelpers;

    /// <summary>
    /// Detail record of an IAD mandate file, marked by '2'. AllowMoreChars lets lines longer than
    /// the layout be read.
    /// </summary>
    [FixedLengthRecord(FileHelpers.FixedMode.AllowMoreChars)]
    public class FicheiroIADDetails
    {
        public const char IdentificadorRegisto = '2';

        #region Campos FileHelpers

        [FieldFixedLength(1)]
        public string FIC_REGCODA02; // An 1 '2'

        [FieldFixedLength(1)]
        public string SDD_ACTTIP; // An 1 Tipo de Autorizacao A(Autorizacao) R(Revogacao) 

        /// <summary>
        /// Numeric fields are parsed to int or long, so a non-digit character there makes the read
        /// fail.
        /// </summary>
        [FieldFixedLength(1)]
        public int SDD_DSTINF; // N 1 Destino da Informacao 0-Nao 1-Sim 

        [FieldFixedLength(1)]
        public int SDD_ORIACT; // N 1 Origem de Informacao 0-Syvelin 1-Bancoempresa *Usar Syvelin no programa

        [FieldFixedLength(35)]
        [FieldTrim(TrimMode.Both)]
        public string SDD_NUMAUT; // A 35 Numero da autorizacao do Originador

        [FieldFixedLength(32)]
        public string SDD_CREA01; // A 32 Identificador do credor

        /// <summary>
        /// Date and time in one number, e.g. 20240131143000 is 31 January 2024, 14:30:00.
        /// </summary>
        [FieldFixedLength(14)]
        public long SIS_ACTDTH; // N 14 Data e Hora Data Formato YYYYMMDDHHMMSS

        [FieldTrim(TrimMode.Both)]
        [FieldFixedLength(34)]
        public string SDD_IBADEV; // A 34 IBAN Devedor

        [FieldFixedLength(11)]
        [FieldTrim(TrimMode.Both)]
        public string SDD_BIC_DEV; // A 11 BIC Devedor

        [FieldFixedLength(4)]
        public string SDD_MOVTIP; // N 4 Tipo de movimento 0080

        /// <summary>
        /// Maximum amount with two implied decimals: 12345 means 123.45.
        /// </summary>
        [FieldFixedLength(13)]
        public long SDD_MAXMNT; // N 13 Montante Maximo 11d2

        [FieldFixedLength(3)]
        public string EXT_MOEABR; // A 3 Moeda 

        [FieldFixedLength(6)]
        public int SDD_LIMDAT; // N 6 Limite da Data AAAAMM 

        [FieldFixedLength(1)]
        public int SDD_SITAUT_AOS; // N 1 1-Activo;2-Nao Aceite;3-Bloqueado

        [FieldTrim(TrimMode.Both)]
        [FieldFixedLength(70)]
        public string SDD_CRENOM; // A 70 Nome Credor

        [FieldFixedLength(35)]
        public string SDD_NUMAUT_ORI; // An 35 Numero da Autorizacao da Revogacao

        [FieldFixedLength(32)]
        public string SDD_CREA01_ORI; // An 32 Identificador do Credor da Revogacao

        [FieldFixedLength(11)]
        public string SDD_BIC; // An 11 BIC do revogante

        [FieldFixedLength(8)]
        public int SDD_IPUDAT; // N 8 Data de Incio do Uso da Autorizacao AAAAMMDD

        /// <summary>
        /// Has a default of 99991231, meaning no end date.
        /// </summary>
        [FieldFixedLength(8)]
        public int SDD_FPUDAT; // N 8 Data de Fim do Uso da Autorizacao (Por defeito 99991231)

        /// <summary>
        /// Nullable, so an approval date can be missing.
        /// </summary>
        [FieldFixedLength(8)]
        public Nullable<int> SDD_APRDAT; // N 8 Data de Aprovacao da Autorizacao

        [FieldFixedLength(8)]
        public int SDD_ASADAT; // N 8 Data de Assinatura da Autorizacao

        [FieldFixedLength(35)]
        public string SDD_CRE; // An 35

        /// <summary>
        /// Optional trailing filler, so a line may end before it.
        /// </summary>
        [FieldOptional]
        [FieldFixedLength(78)]
        public string Filler;
        #endregion
    }
}

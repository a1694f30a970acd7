namespace Syvelin.Model.Layout.PS2 {
    using FileHelpers;

    /// <summary>
    /// Header record of a PS2 file. The widths add up to an 80-character record, as for the
    /// details and the trailer.
    /// </summary>
    [FixedLengthRecord]
    public class FicheiroPS2Header {
        public const string IdentificadorRegisto = "PS21";

        /// <summary>
        /// Comprimento: 4 (1-4)
        /// </summary>
        [FieldFixedLength(4)]
        public string TipoRegisto;

        /// <summary>
        /// Comprimento: 2 (5-6); "08" ordenados, "06" amortizações.
        /// </summary>
        [FieldFixedLength(2)]
        public string TipoOperacao;

        /// <summary>
        /// Comprimento: 2 (7-8)
        /// </summary>
        [FieldFixedLength(2)]
        public string SituacaoConta;

        /// <summary>
        /// Comprimento: 1 (9)
        /// </summary>
        [FieldFixedLength(1)]
        public string SituacaoRegisto;

        /// <summary>
        /// Comprimento: 21 (10-30)
        /// </summary>
        [FieldFixedLength(21)]
        public string NIBOrdenante;

        /// <summary>
        /// Comprimento: 3 (31-33)
        /// </summary>
        [FieldFixedLength(3)]
        public string Moeda;

        /// <summary>
        /// Comprimento: 8 (34-41), AAAAMMDD
        /// </summary>
        [FieldFixedLength(8)]
        public string DataProcessamento;

        /// <summary>
        /// Comprimento: 20 (42-61)
        /// </summary>
        [FieldFixedLength(20)]
        public string ReferenciaOrdenante;

        /// <summary>
        /// Comprimento: 19 (62-80)
        /// </summary>
        [FieldFixedLength(19)]
        public string Filler;
    }
}

namespace Syvelin.Model.Layout.PS2 {
    using FileHelpers;

    /// <summary>
    /// Trailer record of a PS2 file. The widths add up to an 80-character record, as for the
    /// header and the details.
    /// </summary>
    [FixedLengthRecord]
    public class FicheiroPS2Trailer {
        public const string IdentificadorRegisto = "PS29";

        /// <summary>
        /// Comprimento: 4 (1-4)
        /// </summary>
        [FieldFixedLength(4)]
        public string TipoRegisto;

        /// <summary>
        /// Comprimento: 2 (5-6)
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
        /// Comprimento: 14 (10-23)
        /// </summary>
        [FieldFixedLength(14)]
        public string Filler1;

        /// <summary>
        /// Comprimento: 14 (24-37)
        /// </summary>
        [FieldFixedLength(14)]
        public string NumeroRegistos;

        /// <summary>
        /// Comprimento: 13 (38-50), cêntimos
        /// </summary>
        [FieldFixedLength(13)]
        public string ImportanciaTotal;

        /// <summary>
        /// Comprimento: 30 (51-80)
        /// </summary>
        [FieldFixedLength(30)]
        public string Filler2;
    }
}

namespace Syvelin.Model.Layout.PS2 {
    using FileHelpers;
    
    /// <summary>
    /// Fields are read in declaration order with the stated widths, which add up to an 80-character
    /// record; resizing or reordering any field moves every position after it.
    /// </summary>
    [FixedLengthRecord]
    public class FicheiroPS2Details {
        /// <summary>
        /// Expected value of TipoRegisto for this detail record; both are four characters wide.
        /// </summary>
        public const string IdentificadorRegisto = "PS22";
        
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
        public string SitucaoConta;

        /// <summary>
        /// Comprimento: 1 (9)
        /// </summary>
        [FieldFixedLength(1)]
        public string SituacaoRegisto;

        /// <summary>
        /// Comprimento: 21 (10-30)
        /// </summary>
        [FieldFixedLength(21)]
        public string NIB;

        /// <summary>
        /// Comprimento: 13 (31-43)
        /// </summary>
        [FieldFixedLength(13)]
        public string Importancia;

        /// <summary>
        /// Comprimento: 20 (44-63)
        /// </summary>
        [FieldFixedLength(20)]
        public string ReferenciaEmpresa;

        /// <summary>
        /// Comprimento: 15 (64-78)
        /// </summary>
        [FieldFixedLength(15)]
        public string ReferenciaTransferencia;

        /// <summary>
        /// Comprimento: 2 (79-80)
        /// </summary>
        [FieldFixedLength(2)] 
        public string Filler; // filler
    }
}

using System;

namespace Syvelin.Business.Relatorios.DataModel {
    /// <summary>
    /// Plain report row with no change notification, so edits after binding do not reach the view.
    /// DataLancamento is nullable, so a batch may have no posting date.
    /// </summary>
    public class RelatorioFicheiroLotesDataModel {
        /// <summary>
        /// Número do lote
        /// </summary>
        public int NumeroLote { get; set; }

        /// <summary>
        /// Número de registos no lote
        /// </summary>
        public int NumeroRegistos { get; set; }

        /// <summary>
        /// Montante total de registos no lote 
        /// </summary>
        public decimal MontanteTotal { get; set; }

        /// <summary>
        /// Data de lançamento
        /// </summary>
        public DateTime? DataLancamento { get; set; }

        /// <summary>
        /// Código do motivo da cobrança
        /// </summary>
        public string MotivoCobrancaCodigo { get; set; }

        /// <summary>
        /// Descrição do motivo da cobrança
        /// </summary>
        public string MotivoCobrancaDescricao { get; set; }

        public string Moeda { get; set; }
    }
}

using System;
using Syvelin.Utilities.Validacao;

namespace Syvelin.Business.Relatorios.DataModel
{
    /// <summary>
    /// Projecção para listar os lotes com os campos necessários da base de dados.
    /// </summary>
    public class RelatoriosMovimentosLotesDataModel
    {
        /// <summary>
        /// Número de Lote
        /// </summary>
        public int NumeroLote { get; set; }

        /// <summary>
        /// Total de registos existentes no Lote
        /// </summary>
        public int TotalRegistos { get; set; }

        /// <summary>
        /// Montante Total
        /// </summary>
        public decimal MontanteTotal { get; set; }

        /// <summary>
        /// Recorrência
        /// </summary>
        public bool Recorrencia { get; set; }

        /// <summary>
        /// Urgência
        /// </summary>
        public bool Urgencia { get; set; }

        /// <summary>
        /// Tipo de Movimento de Cobrança
        /// </summary>
        public string TipoMovimentoCobranca { get; set; }

        /// <summary>
        /// Moeda
        /// </summary>
        public string Moeda { get; set; }

        /// <summary>
        /// Código da Categoria do Motivo de Cobrança
        /// </summary>
        public string CodCategMotCbr { get; set; }

        /// <summary>
        /// Data de Liquidação
        /// </summary>
        public DateTime? DtLiquidacao { get; set; }

        /// <summary>
        /// Situação do Lote
        /// </summary>
        public string SituacaoLote { get; set; }

        /// <summary>
        /// Data dos últimos resultados obtidos
        /// </summary>
        public DateTime? DtUltRetorno { get; set; }
    }
}

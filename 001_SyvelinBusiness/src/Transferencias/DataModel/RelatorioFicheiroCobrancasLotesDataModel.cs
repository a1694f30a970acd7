/*
 * Holds one row of a batch report for a collections file: batch number, record count, total
 * amount, settlement date and the collection reason's code and description. Its properties are
 * plain get/set over private fields, with no checks and no change notification, so any value is
 * accepted.
 */
using System;

namespace Syvelin.Business.Transferencias.DataModel {
    public class RelatorioFicheiroCobrancasLotesDataModel
    {
		#region Membros privados

        private int _numeroLote;
        private int _NumeroRegistos;
        private decimal _MontanteTotal;

        /// <summary>
        /// An unset settlement date stays DateTime.MinValue and unset reason strings stay null, so
        /// these defaults are not real data.
        /// </summary>
        private DateTime _DataLiquidacao;
        private string _MotivoCobrancaCodigo;
        private string _MotivoCobrancaDescricao;

		#endregion

		#region Propriedades Públicas
        
        public int NumeroLote
		{
            get { return this._numeroLote; }
            set { this._numeroLote = value; }
        }

        public int NumeroRegistos
		{
            get { return this._NumeroRegistos; }
            set { this._NumeroRegistos = value; }
        }
        
        public decimal MontanteTotal
		{
            get { return this._MontanteTotal; }
            set { this._MontanteTotal = value; }
        }

        public DateTime DataLiquidacao
        {
            get { return this._DataLiquidacao; }
            set { this._DataLiquidacao = value; }
        }

        public string MotivoCobrancaCodigo
        {
            get { return this._MotivoCobrancaCodigo; }
            set { this._MotivoCobrancaCodigo = value; }
        }

        public string MotivoCobrancaDescricao
        {
            get { return this._MotivoCobrancaDescricao; }
            set { this._MotivoCobrancaDescricao = value; }
        }

		#endregion

    }
}

using System;

namespace Syvelin.Business.Relatorios.DataModel {
    /// <summary>
    /// Plain report row with no change notification. DataFicheiro is not nullable, so an unset
    /// value reads as DateTime.MinValue rather than empty. Totals use decimal, so summing amounts
    /// such as 0.10 and 0.20 gives exactly 0.30; unset counts read as 0.
    /// </summary>
    public class RelatorioFicheiroResumoDataModel {
        /// <summary>
        /// Nome do banco
        /// </summary>
        public string NomeBanco { get; set; }

        /// <summary>
        /// Data de lançamento do ficheiro
        /// </summary>
        public DateTime DataFicheiro { get; set; }

        /// <summary>
        /// Nome da empresa
        /// </summary>
        public string NomeEmpresa { get; set; }

        /// <summary>
        /// Morada da empresa
        /// </summary>
        public string MoradaEmpresa { get; set; }

        /// <summary>
        /// Segunda parte da morada da empresa
        /// </summary>
        public string Morada2Empresa { get; set; }

        /// <summary>
        /// Telefone da empresa
        /// </summary>
        public string TelefoneEmpresa { get; set; }

        /// <summary>
        /// Referência do ficheiro
        /// </summary>
        public string ReferenciaFicheiro { get; set; }

        /// <summary>
        /// IBAN do Cliente
        /// </summary>
        public string Iban { get; set; }

        /// <summary>
        /// Nome da entidade
        /// </summary>
        public string NomeEntidade { get; set; }

        /// <summary>
        /// Nome do cliente
        /// </summary>
        public string NomeCliente { get; set; }

        /// <summary>
        /// Número total de registos no ficheiro
        /// </summary>
        public int NumeroRegistos { get; set; }

        /// <summary>
        /// Montante total dos registos do ficheiro
        /// </summary>
        public decimal MontanteTotal { get; set; }

        /// <summary>
        /// Número total de lotes no ficheiro
        /// </summary>
        public int NumeroLotes { get; set; }
    }
}

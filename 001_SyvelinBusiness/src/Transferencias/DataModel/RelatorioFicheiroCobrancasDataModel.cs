/*
 * Holds a report's header fields and totals as plain settable values, with no change notification
 * or validation. NumeroRegistos, MontanteTotal and NumeroLotes are stored as given rather than
 * derived from each other. Unset values keep their defaults, such as DateTime.MinValue for
 * DataFicheiro and 0 for the counts.
 */
using System;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Business.Transferencias.DataModel
{
    public class RelatorioFicheiroCobrancasDataModel
    {
        public string NomeBanco { get; set; }

        public DateTime DataFicheiro { get; set; }
        public string NomeEmpresa { get; set; }
        public string MoradaEmpresa { get; set; }
        public string TelefoneEmpresa { get; set; }
        public string ReferenciaFicheiro { get; set; }
        public string IbanCredor { get; set; }
        public string EntidadeCredora { get; set; }
        public string NomeCredor { get; set; }

        public int NumeroRegistos { get; set; }

        public decimal MontanteTotal { get; set; }

        public int NumeroLotes { get; set; }

    }
}

/*
 * Queries for credit transfer movements: ObterQuery builds one filtered IQueryable over the shared
 * context, and ObterPorBeneficiario and ObterPorOrdenante each add one more condition and run it
 * with ToList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Business.Transferencias.DataAccess
{
    public partial class MovimentoTCDataAccess
    {
        private static IList<MovimentoTC> ObterPorBeneficiario(Beneficiario benef, string filtroReferenciaCredor, EstadoMovimento estadoMovimento, decimal? filtroMontante, bool? filtroInfoSalarios, bool? gerado, DateTime? filtroDataDe, DateTime? filtroDataAte)
        {
            // This narrows the result by the movement's own beneficiary id.
            int idBeneficiario = benef.Id;
            return ObterQuery(filtroReferenciaCredor, estadoMovimento, filtroMontante, filtroInfoSalarios, gerado, filtroDataDe, filtroDataAte)
                .Where(m => m.BeneficiarioId == idBeneficiario)
                .ToList();
        }

        private static IList<MovimentoTC> ObterPorOrdenante(Ordenante ord, string filtroReferenciaCredor, EstadoMovimento estadoMovimento, decimal? filtroMontante, bool? filtroInfoSalarios, bool? gerado, DateTime? filtroDataDe, DateTime? filtroDataAte)
        {
            // Here the ordering party is read through the movement's lot and file, not from the
            // movement itself.
            int idOrdenante = ord.Id;
            return ObterQuery(filtroReferenciaCredor, estadoMovimento, filtroMontante, filtroInfoSalarios, gerado, filtroDataDe, filtroDataAte)
                .Where(m => m.LoteTC.Ficheiro.OrdenanteID == idOrdenante)
                .ToList();
        }

        /// <summary>
        /// Movements of files (by the file's ReferenciaCredor, InfoSalarios and Gerado) filtered by
        /// state, amount and launch date; a null filter is not applied and the end date counts as
        /// a whole day.
        /// </summary>
        private static IQueryable<MovimentoTC> ObterQuery(string filtroReferenciaCredor, EstadoMovimento estadoMovimento, decimal? filtroMontante, bool? filtroInfoSalarios, bool? gerado, DateTime? filtroDataDe, DateTime? filtroDataAte)
        {
            // An empty reference counts as no filter, the same as null.
            bool filtrarReferencia = !string.IsNullOrEmpty(filtroReferenciaCredor);
            bool filtrarEstado = estadoMovimento != null;
            // With no state filter the 0 has no effect, because !filtrarEstado already makes that
            // condition true.
            int idEstadoMovimento = filtrarEstado ? estadoMovimento.Id : 0;

            DateTime? filtroDataAtePlusOne = filtroDataAte;
            // This is the same whole-day end bound as in the direct debit query: midnight after
            // the given day, compared with <.
            if (filtroDataAtePlusOne != null)
                filtroDataAtePlusOne = filtroDataAte.Value.Date.AddDays(1);

            // Nothing is sent to the database here; each null filter turns its condition into
            // true, and callers add their own Where before ToList runs the combined query.
            return from m in SyvelinDb.Instance.MovimentosTC
                   where (!filtrarReferencia || m.LoteTC.Ficheiro.ReferenciaCredor == filtroReferenciaCredor)
                       && (!filtrarEstado || m.EstadoMovimentoId == idEstadoMovimento)
                       && (!filtroMontante.HasValue || m.Montante == filtroMontante.Value)
                       && (!filtroInfoSalarios.HasValue || m.LoteTC.Ficheiro.InfoSalarios == filtroInfoSalarios.Value)
                       && (!gerado.HasValue || m.LoteTC.Ficheiro.Gerado == gerado.Value)
                       && (!filtroDataDe.HasValue || m.DataLancamento >= filtroDataDe)
                       && (!filtroDataAtePlusOne.HasValue || m.DataLancamento < filtroDataAtePlusOne)
                   select m;
        }
    }
}

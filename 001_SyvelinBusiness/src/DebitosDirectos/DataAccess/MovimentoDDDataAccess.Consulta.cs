/*
 * Query for a creditor's movements in generated files, filtered by movement state and launch date
 * range, and run at once with ToList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public partial class MovimentoDDDataAccess
    {
        /// <summary>
        /// Movements of the creditor's generated files, with the same state and date filters as
        /// ObterPorMandato (the end date counts as a whole day).
        /// </summary>
        private static IList<MovimentoDD> ObterPorEntidadeCredora(EntidadeCredora ec, EstadoMovimento filtroEstadoMovimento, DateTime? filtroDataDe, DateTime? filtroDataAte)
        {
            // -1 means no state filter; it is the value the query tests for.
            int idEstadoMovimento = -1;
            if (filtroEstadoMovimento != null)
            {
                idEstadoMovimento = filtroEstadoMovimento.Id;
            }

            DateTime? filtroDataAtePlusOne = filtroDataAte;
            if (filtroDataAtePlusOne != null)
            {
                // The end bound becomes midnight after the given day and is compared with <, so a
                // launch at any time that day is included. For example, an end of day D at 17:30
                // becomes D+1 at 00:00.
                filtroDataAtePlusOne = filtroDataAte.Value.Date.AddDays(1);
            }

            int idEntidadeCredora = ec.Id;

            return (from m in SyvelinDb.Instance.MovimentosDD
                    where m.Lote.Ficheiro.EntidadeCredoraId == idEntidadeCredora
                        && m.Lote.Ficheiro.Gerado
                        && (!filtroDataDe.HasValue || m.DataLancamento >= filtroDataDe)
                        && (!filtroDataAtePlusOne.HasValue || m.DataLancamento < filtroDataAtePlusOne)
                        && (idEstadoMovimento == -1 || m.EstadoMovimentoId == idEstadoMovimento)
                    select m).ToList();
        }
    }
}

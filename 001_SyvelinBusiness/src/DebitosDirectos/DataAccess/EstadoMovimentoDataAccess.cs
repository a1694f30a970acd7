/*
 * Reads EstadoMovimento rows from the shared context, unordered: all of them, a transfer subset of
 * codes 999, 204 and 301, or for direct debits every code except 999.
 */
using Syvelin.Model;
using System.Linq;
using System.Collections.Generic;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public class EstadoMovimentoDataAccess
    {
        public static IList<EstadoMovimento> ObterTodos()
        {
            return SyvelinDb.Instance.EstadosMovimento.ToList();
        }

        public static IList<EstadoMovimento> ObterTodosTransferencias()
        {
            return SyvelinDb.Instance.EstadosMovimento
                .Where(e => e.Codigo == "999" || e.Codigo == "204" || e.Codigo == "301").ToList();
        }

        public static IList<EstadoMovimento> ObterTodosDebitosDiretos()
        {
            // So 204 and 301 appear in both the transfer and the direct-debit lists.
            return SyvelinDb.Instance.EstadosMovimento
                .Where(e => e.Codigo != "999").ToList();
        }
    }
}

/*
 * Loads every TipoMovimentoMandato from the shared SyvelinDb instance into a new list.
 */
using Syvelin.Model;
using System.Collections.Generic;
using System.Linq;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public class TipoMovimentoMandatoDataAccess
    {
        public static List<TipoMovimentoMandato> ObterTodas()
        {
            return SyvelinDb.Instance.TiposMovimentoMandato.ToList();
        }
    }
}

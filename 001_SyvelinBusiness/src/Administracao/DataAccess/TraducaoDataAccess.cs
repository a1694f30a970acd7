/*
 * Loads every Traducao whose CultureIso equals the given code, using a SyvelinDb context that is
 * disposed once the query has returned a list.
 */
using Syvelin.Model;
using System.Collections.Generic;
using System.Linq;

namespace Syvelin.Business.Administracao.DataAccess
{
    public class TraducaoDataAccess
    {
        public static List<Traducao> Obter(string codigoIsoCultura)
        {
            using (var dbContext = new SyvelinDb())
            {
                return dbContext.Traducoes.Where(t => t.CultureIso == codigoIsoCultura).ToList();
            }
        }
    }
}

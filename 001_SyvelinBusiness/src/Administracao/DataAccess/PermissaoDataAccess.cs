/*
 * Loads every permission from the shared SyvelinDb context into a new list, with no filtering or
 * ordering.
 */
using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;

namespace Syvelin.Business.Administracao.DataAccess
{
    public class PermissaoDataAccess
    {
        public static List<Permissao> Obter()
        {
            return SyvelinDb.Instance.Permissoes.ToList();
        }
    }
}

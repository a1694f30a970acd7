using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    /// <summary>
    /// Read-only access to the service types.
    /// </summary>
    public class TipoServicoDataAccess
    {
        /// <summary>
        /// Método de leitura para um carregamento rápido por parte da UI
        /// </summary>
        public static List<TipoServico> ObtemTodos()
        {
            // Materialises the whole table at once; the list is a snapshot and does not track
            // later changes.
            return SyvelinDb.Instance.TiposServico.ToList();
        }
    }
}

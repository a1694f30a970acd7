/*
 * Reads movement categories from the shared SyvelinDb.Instance set CategoriaMotivoCobrancas. Three
 * methods filter by a per-category flag, one for each use (direct debits, salaries, transfers),
 * and return a list sorted by CodigoCategoriaMovimento, while ObterPorCodigo fetches a single
 * category by its code.
 */
using Syvelin.Model;
using System.Linq;
using System.Collections.Generic;

namespace Syvelin.Business.Administracao.DataAccess
{
    public class CategoriaMovimentoDataAccess
    {
        public static List<CategoriaMovimento> ObterTodosDebitosDirectos()
        {
            return SyvelinDb.Instance.CategoriaMotivoCobrancas
                .Where(c => c.SelecionavelDebitosDirectos)
                .OrderBy(c => c.CodigoCategoriaMovimento)
                .ToList();
        }

        public static List<CategoriaMovimento> ObterParaSalarios()
        {
            return SyvelinDb.Instance.CategoriaMotivoCobrancas
                .Where(c => c.SelecionavelSalarios)
                .OrderBy(c => c.CodigoCategoriaMovimento)
                .ToList();
        }

        public static List<CategoriaMovimento> ObterParaTransferencias()
        {
            return SyvelinDb.Instance.CategoriaMotivoCobrancas
                .Where(c => c.SelecionavelTransferencias)
                .OrderBy(c => c.CodigoCategoriaMovimento)
                .ToList();
        }

        public static CategoriaMovimento ObterPorCodigo(string codigo)
        {
            // Returns null when no category has the code and throws when more than one does, so
            // each code is expected to be unique.
            return SyvelinDb.Instance.CategoriaMotivoCobrancas
                .Where(c => c.CodigoCategoriaMovimento == codigo)
                .SingleOrDefault();
        }
    }
}

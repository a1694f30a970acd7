/*
 * Static helpers that read, add, remove and save Categoria2DD rows on the shared SyvelinDb
 * instance. Insere and Elimina only change that context, so Grava must follow to store them, and
 * Cancelar hands over to the context's CancelChanges.
 */
using Syvelin.Model.DebitosDirectos;
using System.Linq;
using System.Collections.Generic;
using Syvelin.Model;
using System.Data.Entity;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public class Categoria2DDDataAccess
    {
        public static Categoria2DD Procura(string descricao)
        {
            // A description longer than 150 characters returns null without querying the database.
            if (descricao != null && descricao.Length > 150)
                return null;

            return SyvelinDb.Instance.Set<Categoria2DD>()
                .Where(c => c.Descricao == descricao)
                .FirstOrDefault();
        }

        public static List<Categoria2DD> ObterTodas()
        {
            return SyvelinDb.Instance.Set<Categoria2DD>().OrderBy(c => c.Descricao).ToList();
        }

        public static List<string> ObterTodasTexto()
        {
            var q = SyvelinDb.Instance.Set<Categoria2DD>()
                .OrderBy(c => c.Descricao)
                .Select(c => c.Descricao);

            return q.ToList();
        }

        public static List<DataModel.Categoria2DDDataModel> ObterParaEdicao()
        {
            // The left join gives one row per mandate that points at the category, or a single row
            // with a null mandate when none does, so TemDadosAssociados is true when at least one
            // mandate uses it. Distinct is then applied to these projected rows.
            var q = (from c in SyvelinDb.Instance.Set<Categoria2DD>()
                    join subm in SyvelinDb.Instance.Mandatos on c.Id equals subm.Categoria2Id into cm
                    from subm in cm.DefaultIfEmpty()
                    select new DataModel.Categoria2DDDataModel
                    {
                        Categoria2DD = c,
                        TemDadosAssociados = subm != null
                    }).Distinct();

            return q.ToList();
        }

        /// <summary>
        /// Elimina categoria da base de dados
        /// </summary>
        public static void Elimina(Categoria2DD categoria2)
        {
            // Each linked mandate stays but loses its category before the category is removed;
            // these are context changes only until Grava.
            foreach (Mandato m in categoria2.Mandatos)
            {
                m.Categoria2 = null;
            }
            SyvelinDb.Instance.Set<Categoria2DD>().Remove(categoria2);
        }

        /// <summary>
        /// Grava alterações a base de dados
        /// </summary>
        public static void Grava()
        {
            SyvelinDb.Instance.SaveChanges();
        }

        /// <summary>
        /// Insere nova categoria
        /// </summary>
        public static void Insere(Categoria2DD categoria2)
        {
            SyvelinDb.Instance.Set<Categoria2DD>().Add(categoria2);
        }

        /// <summary>
        /// Cancela alterações a base de dados
        /// </summary>
        public static void Cancelar()
        {
            SyvelinDb.Instance.CancelChanges();
        }
    }
}

/*
 * Reads and edits Categoria1DD records through the shared SyvelinDb.Instance context. Elimina and
 * Insere only stage changes on that context; nothing reaches the database until Grava calls
 * SaveChanges, and Cancelar calls CancelChanges on the same context instead. ObterParaEdicao pairs
 * each category with a flag telling whether any mandate refers to it.
 */
using Syvelin.Model.DebitosDirectos;
using System.Linq;
using System.Collections.Generic;
using Syvelin.Model;
using System.Data.Entity;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public class Categoria1DDDataAccess
    {
        public static Categoria1DD Procura(string descricao)
        {
            // Descriptions longer than 150 characters return null without querying; a null
            // description skips this check and is passed to the query.
            if (descricao != null && descricao.Length > 150)
                return null;

            return SyvelinDb.Instance.Categorias1DD
                .Where(c => c.Descricao == descricao)
                .FirstOrDefault();
        }

        public static List<Categoria1DD> ObterTodas()
        {
            return SyvelinDb.Instance.Categorias1DD.OrderBy(c => c.Descricao).ToList();
        }

        public static List<string> ObterTodasTexto()
        {
            var q = SyvelinDb.Instance.Categorias1DD
                .OrderBy(c => c.Descricao)
                .Select(c => c.Descricao);

            return q.ToList();
        }

        public static List<DataModel.Categoria1DDDataModel> ObterParaEdicao()
        {
            // The left join on Mandatos gives one row per category and mandate, or one row with
            // subm null for a category without mandates; Distinct then folds, for example, the
            // three (c, true) rows of a category with three mandates into one.
            var q = (from c in SyvelinDb.Instance.Categorias1DD
                    join subm in SyvelinDb.Instance.Mandatos on c.Id equals subm.Categoria1Id into cm
                    from subm in cm.DefaultIfEmpty()
                    select new DataModel.Categoria1DDDataModel
                    {
                        Categoria1DD = c,
                        TemDadosAssociados = subm != null
                    }).Distinct();

            return q.ToList();
        }

        /// <summary>
        /// Elimina categoria da base de dados
        /// </summary>
        public static void Elimina(Categoria1DD categoria1)
        {
            // Mandates referring to the category are kept, with their Categoria1 cleared, rather
            // than removed along with it.
            foreach(Mandato m in categoria1.Mandatos) {
                m.Categoria1 = null;
            }
            SyvelinDb.Instance.Categorias1DD.Remove(categoria1);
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
        /// <param name="categoria1">Categoria</param>
        public static void Insere(Categoria1DD categoria1)
        {
            SyvelinDb.Instance.Categorias1DD.Add(categoria1);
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

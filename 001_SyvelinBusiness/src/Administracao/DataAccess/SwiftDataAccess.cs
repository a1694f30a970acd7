/*
 * Looks up, lists and stages edits to Swift bank records on the shared SyvelinDb.Instance context.
 * The two lookups first reject codes that are too long, returning null as when nothing matches.
 * They then query and take the first match. Insere and Elimina only stage an add or a removal on
 * that context.
 */
using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;
using Syvelin.Business.DebitosDirectos;
using Syvelin.Business.DebitosDirectos.DataModel;
using System.Data.Entity;
using LinqKit;

namespace Syvelin.Business.Administracao.DataAccess
{
    /// <summary>
    /// All members work on the shared SyvelinDb.Instance context, so inserts and removals stay
    /// pending until Grava saves them or Cancelar drops them.
    /// </summary>
    public class SwiftDataAccess
    {

        public static Swift ObterPorCodigoBanco(string codigoPais, string codigoBanco)
        {

            // Bank codes over four characters and country codes over two return null without
            // querying; null codes skip this check and go into the query as given.
            if (codigoBanco != null && codigoBanco.Length > 4)
                return null;

            if (codigoPais != null && codigoPais.Length > 2)
                return null;

            var db = Model.SyvelinDb.Instance;

            // The join matches the country by its Codigo rather than by Id: ("PT", "0033") finds
            // the Swift whose country has Codigo "PT" and whose CodigoBanco is "0033";
            // FirstOrDefault yields null if there is none.
            var swift = from p in db.Paises
                        join s in db.Swifts on p.Id equals s.PaisId
                        where (s.CodigoBanco == codigoBanco)
                        && (p.Codigo == codigoPais)
                        select s;

            return swift.FirstOrDefault();

        }


        public static Swift ObterPorBIC(string bic)
        {
            // A BIC longer than eleven characters returns null without a query.
            if (bic != null && bic.Length > 11)
                return null;

            var db = Model.SyvelinDb.Instance;

            var query = from reg in db.Swifts
                        where reg.BIC == bic
                        select reg;

            return query.FirstOrDefault();



        }



        public static List<Swift> ObterTodas()
        {

            var db = Model.SyvelinDb.Instance;

            return db.Swifts.ToList();
        }

        public static List<SwiftDataModel> ObterParaEdicao()
        {
            var db = Model.SyvelinDb.Instance;

            // Wraps each Swift entity in a new SwiftDataModel whose Swift property points at that
            // entity.
            var meioPagamento = from c in db.Swifts
                                select new SwiftDataModel() { Swift = c };


            return meioPagamento.Distinct().ToList();
        }

        public static void Elimina(Swift Swift)
        {
            var db = Model.SyvelinDb.Instance;
            db.Swifts.Remove(Swift);
            return;
        }

        public static void Grava()
        {

            // SaveChanges commits every pending change on the shared context, not only the Swift
            // ones.
            Model.SyvelinDb.Instance.SaveChanges();
            return;
        }

        public static void Insere(Swift Swift)
        {
            var db = Model.SyvelinDb.Instance;
            db.Swifts.Add(Swift);
            return;
        }

        /// <summary>
        /// Cancela todas as alterações feitas na DB, desde o último grava
        /// </summary>
        public static void Cancelar()
        {
            Model.SyvelinDb.Instance.CancelChanges();
        }
    }
}

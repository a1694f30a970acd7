/*
 * Reads and changes Categoria1TC records through the shared SyvelinDb.Instance context. Lookups
 * and lists query the context directly. Insere and Elimina only stage changes in that context, and
 * the changes take effect when Grava calls SaveChanges; Cancelar calls CancelChanges instead.
 */
using System.Data.Entity;
using System.Linq;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using System.Collections.Generic;




namespace Syvelin.Business.Transferencias.DataAccess
{
    public class Categoria1TCDataAccess
    {
        public static Categoria1TC Procura(string descricao)
        {
            // dados inválidos
            if (descricao != null && descricao.Length > 150)
                return null;

            var result = SyvelinDb.Instance.Categorias1TC
                .Where(c => c.Descricao == descricao).
                FirstOrDefault<Categoria1TC>();

            return result;
        }

        public static List<Categoria1TC> ObterTodas()
        {
            return SyvelinDb.Instance.Categorias1TC.OrderBy(c => c.Descricao).ToList<Categoria1TC>();

        }

        public static List<string> ObterTodasTexto()
        {
            IQueryable<string> texto = from catg in SyvelinDb.Instance.Categorias1TC.OrderBy(c => c.Descricao)
                                       select catg.Descricao;

            return texto.ToList<string>();
        }

        public static List<Categoria1TCDataModel> ObterParaEdicao()
        {
            // The left join pairs each category with each of its beneficiaries, or with null when
            // it has none. Distinct then collapses the rows: a category with three beneficiaries
            // gives three identical {c, true} rows, which become one.
            var r = (from c in SyvelinDb.Instance.Categorias1TC
                     join m in SyvelinDb.Instance.Beneficiarios on c.Id equals m.Categoria1Id into cm
                     from subm in cm.DefaultIfEmpty()

                     select new Categoria1TCDataModel() 
                     {
                         Categoria1TC = c,
                         
                         TemDadosAssociados = subm != null
                         
                     }).Distinct();

            return r.ToList<Categoria1TCDataModel>();
           
        }

        public static void Elimina(Categoria1TC categoria1)
        {
            // apesar de ter o campo categ. Nivel 1 nullable set na BD, a EF
            // deixa o campo notnull por defeito, e não funciona com now null, ao fazer Remove
            foreach (Beneficiario m in categoria1.Beneficiarios)
            {
                m.Categoria1 = null;
            }

            // Remove only marks the category for deletion in the context; nothing is deleted in
            // the database until Grava runs.
            SyvelinDb.Instance.Categorias1TC.Remove(categoria1);
        }


        public static void Grava()
        {
            SyvelinDb.Instance.SaveChanges();
        }

        public static void Insere(Categoria1TC categoria1)
        {
            SyvelinDb.Instance.Categorias1TC.Add(categoria1);
        }

        public static void Cancelar()
        {
            SyvelinDb.Instance.CancelChanges();
        }
    }
       

}

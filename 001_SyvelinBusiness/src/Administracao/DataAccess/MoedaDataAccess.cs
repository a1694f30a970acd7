using System.Collections.Generic;
using System.Linq;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Business.Administracao.DataAccess
{
    public class MoedaDataAccess
    {

        /// <summary>
        /// Obtem uma lista das Moedas
        /// </summary>
        /// <returns>lista com todas as Moedas</returns>
        public static IList<Moeda> ObterTodas()
        {
            // ToList runs the query here and returns a materialized list.
            var moedas = Syvelin.Model.SyvelinDb.Instance
                         .Moedas
                         .ToList();
            return moedas;
        }

        /// <summary>
        /// Obtem uma lista das Moedas com EUR em primeiro lugar, seguida das restantes ordenadas por IDDV
        /// </summary>
        /// <returns>lista com todas as Moedas</returns>
        public static IList<Moeda> ObterTodasOrderByEur()
        {
            var moedas = Syvelin.Model.SyvelinDb.Instance
                         .Moedas
                         .OrderBy(e => (e.IDDV == "EUR" ? 1 : 2))
                         .ThenBy(e => e.IDDV)
                         .ToList();
            return moedas;
        }

        /// <summary>
        /// Obtem uma moeda a partir da chava primária (IDDV)  
        /// </summary>        
        /// <param name="codigo">codigo da moeda(IDDV)</param>
        public static Moeda ObterPorCodigo(string codigo)
        {
            // Returns null when no currency has this code, and throws InvalidOperationException if
            // more than one does. The code is compared exactly, with no trimming.
            var moeda = Syvelin.Model.SyvelinDb.Instance
                        .Moedas
                        .Where(e => e.IDDV == codigo)
                        .SingleOrDefault();

            return moeda;
        }
    }
}

/*
 * Reads countries from the shared SyvelinDb context, either the whole set as a list or a single
 * country found by its code.
 */
using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;

namespace Syvelin.Business.Administracao.DataAccess
{
    public class PaisDataAccess
    {
        public static List<Pais> ObterTodos() {
            return SyvelinDb.Instance.Paises.ToList();
        }

        public static Pais ObterPorCodigo(string codigoPais)
        {
            // Null, empty or longer-than-two codes return null without querying; more than one
            // match makes SingleOrDefault throw.
            if (string.IsNullOrEmpty(codigoPais) || codigoPais.Length>2) return null;
            return SyvelinDb.Instance.Paises.SingleOrDefault(p => p.Codigo == codigoPais);
        }
    }
}

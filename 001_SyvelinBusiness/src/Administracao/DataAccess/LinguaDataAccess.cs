/*
 * Lists every language, or finds one by ISO code, from the shared SyvelinDb.Instance context.
 */
using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;

namespace Syvelin.Business.Administracao.DataAccess
{
    public class LinguaDataAccess
    {
        public static List<Lingua> Obter()
        {
            return SyvelinDb.Instance.Linguas.ToList();
        }

        public static Lingua Obter(string cultureName)
        {
            Lingua lingua;
            // Codes longer than five characters return null without a query; otherwise Single
            // throws unless exactly one row matches.
            if (cultureName != null && cultureName.Length > 5)
                return null;

            lingua = (from l in SyvelinDb.Instance.Linguas
                      where l.CodigoIso == cultureName
                      select l).Single();
            return lingua;
        }
    }
}

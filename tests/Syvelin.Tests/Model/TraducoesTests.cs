/*
 * Checks the translation resources in two ways. It switches the UI culture and confirms that each
 * of the three languages returns different text for the same keys. It also confirms that the
 * English and Spanish resource sets hold exactly the neutral set's keys.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using Syvelin.Model.Resources;
using Xunit;

namespace Syvelin.Tests.Model
{
    /// <summary>The three languages the login offers: the culture the program sets picks the text.</summary>
    public class TraducoesTests
    {
        [Fact]
        public void CadaLinguaDaSeuTextoETodasAsChaves()
        {
            // The current UI culture is saved here and restored in finally, so the culture set
            // inside the loop does not leak into other tests.
            var anterior = CultureInfo.CurrentUICulture;
            try {
                // ToList runs the query once, inside the try, and keeps the results in pt-PT,
                // en-GB, es-ES order; textos[0] relies on that order.
                var textos = new[] { "pt-PT", "en-GB", "es-ES" }.Select(lingua => {
                    CultureInfo.CurrentUICulture = new CultureInfo(lingua);
                    return TranslationResourceManager.Instance.GetString("View_Menu_DD") + "|" + TranslationResourceManager.Instance.GetString("Bd_Paises_Espanha");
                }).ToList();
                Assert.Equal(3, textos.Distinct().Count());
                Assert.Equal("Débitos diretos|Espanha", textos[0]);
            } finally {
                CultureInfo.CurrentUICulture = anterior;
            }

            var chaves = Chaves(CultureInfo.InvariantCulture);
            Assert.Equal(chaves, Chaves(new CultureInfo("en")));
            Assert.Equal(chaves, Chaves(new CultureInfo("es")));
        }

        private static string[] Chaves(CultureInfo cultura)
        {
            // With tryParents false, only the culture's own entries are returned, so a key missing
            // from a translation shows as a difference instead of falling back to the neutral
            // text.
            return Traducoes.ResourceManager.GetResourceSet(cultura, true, false).Cast<DictionaryEntry>().Select(e => (string)e.Key).OrderBy(k => k).ToArray();
        }
    }
}

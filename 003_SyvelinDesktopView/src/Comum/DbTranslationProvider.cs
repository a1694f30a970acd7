using System;
using System.Collections.Generic;
using System.Globalization;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Model;

namespace Syvelin.Desktop.View.Comum
{
    /// <summary>
    /// Translations kept in the database (table Traducao) for the current UI culture, read once a
    /// culture; for a key the database lacks it has no text (TranslationManager then asks the
    /// translation resources).
    /// </summary>
    public class DbTranslationProvider : ITranslationProvider
    {
        private readonly Dictionary<string, Dictionary<string, string>> culturas = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly object syncRoot = new object();

        public string Translate(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            string valor;
            ObterTraducoes(CultureInfo.CurrentUICulture).TryGetValue(key, out valor);
            return valor;
        }

        private Dictionary<string, string> ObterTraducoes(CultureInfo cultura)
        {
            lock (syncRoot)
            {
                Dictionary<string, string> traducoes;
                if (culturas.TryGetValue(cultura.Name, out traducoes))
                    return traducoes;

                traducoes = new Dictionary<string, string>();
                try
                {
                    // A culture such as "pt-PT" also takes the rows of its language "pt"; the
                    // culture's own rows win.
                    Carregar(traducoes, cultura.TwoLetterISOLanguageName);
                    if (cultura.Name != cultura.TwoLetterISOLanguageName)
                        Carregar(traducoes, cultura.Name);
                }
                catch (Exception)
                {
                    // Without a database (first run) only the resources translate; the database is
                    // read again on the next call.
                    return traducoes;
                }

                culturas[cultura.Name] = traducoes;
                return traducoes;
            }
        }

        private static void Carregar(Dictionary<string, string> traducoes, string iso)
        {
            foreach (Traducao traducao in TraducaoDataAccess.Obter(iso))
            {
                if (traducao.Chave != null)
                    traducoes[traducao.Chave] = traducao.Valor;
            }
        }
    }
}

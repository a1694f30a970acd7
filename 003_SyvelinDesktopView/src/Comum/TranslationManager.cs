using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Comum
{
    /// <summary>
    /// Gives the texts of the screens through the provider the application installs, and the
    /// translation resources when the provider has no text.
    /// </summary>
    public class TranslationManager
    {
        private static readonly TranslationManager instance = new TranslationManager();

        private TranslationManager()
        {
        }

        public static TranslationManager Instance
        {
            get { return instance; }
        }

        public ITranslationProvider TranslationProvider { get; set; }

        /// <summary>
        /// The text of the key; the key itself when nothing translates it.
        /// </summary>
        public string Translate(string key)
        {
            string texto = null;
            if (TranslationProvider != null)
                texto = TranslationProvider.Translate(key);
            if (texto == null)
                texto = TranslationResourceManager.Instance.GetString(key);
            return texto ?? key;
        }
    }
}

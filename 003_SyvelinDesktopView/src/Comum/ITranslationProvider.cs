namespace Syvelin.Desktop.View.Comum
{
    /// <summary>
    /// Source of translated texts for the current UI culture.
    /// </summary>
    public interface ITranslationProvider
    {
        /// <summary>
        /// The text of the key, or null when the provider has none.
        /// </summary>
        string Translate(string key);
    }
}

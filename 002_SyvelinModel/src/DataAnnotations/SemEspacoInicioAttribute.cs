/*
 * Rejects text whose first character is a space, and builds its message from the translations.
 */
namespace Syvelin.Model.DataAnnotations
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Syvelin.Model.Resources;
    using Syvelin.Model.Properties;

    /// <summary>
    /// The text must not start with a space. Null or empty passes.
    /// </summary>
    public class SemEspacoInicioAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            string texto = value as string;
            // Non-string values become null through the as cast and pass, as null and empty text
            // do.
            if (string.IsNullOrEmpty(texto)) return true;

            // Only the space character is tested: " Ana" fails, "Ana" passes, and a leading tab is
            // not caught.
            return texto[0] != ' ';
        }

        public override string FormatErrorMessage(string name)
        {
            string pattern = TranslationResourceManager.Instance.GetString(this.ErrorMessageResourceName) ?? this.ErrorMessage ?? DataAnnotationsResources.SemEspacoInicio_ValidationError;
            return string.Format(CultureInfo.CurrentCulture, pattern, new object[] { name });
        }
    }
}

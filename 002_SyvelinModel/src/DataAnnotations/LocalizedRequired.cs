/*
 * Keeps RequiredAttribute's check, which fails on null and, unless AllowEmptyStrings is set, on
 * empty or whitespace text.
 */
namespace Syvelin.Model.DataAnnotations
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Syvelin.Model.Resources;
    using Syvelin.Model.Properties;

    /// <summary>
    /// Required, with its message taken from the translations.
    /// </summary>
    public class LocalizedRequired : RequiredAttribute
    {
        public override string FormatErrorMessage(string name)
        {
            // The message pattern comes from the translation, then ErrorMessage, then the built-in
            // text, with {0} as the field name.
            string pattern = TranslationResourceManager.Instance.GetString(this.ErrorMessageResourceName) ?? this.ErrorMessage ?? DataAnnotationsResources.LocalizedRequired_ValidationError;
            return string.Format(CultureInfo.CurrentCulture, pattern, new object[] { name });
        }
    }
}

/*
 * Keeps RegularExpressionAttribute's matching and only builds the failure message from translated
 * text.
 */
namespace Syvelin.Model.DataAnnotations
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Syvelin.Model.Resources;
    using Syvelin.Model.Properties;

    /// <summary>
    /// Regular expression, with its message taken from the translations ({0} field, {1} pattern).
    /// </summary>
    public class LocalizedRegularExpression : RegularExpressionAttribute
    {
        public LocalizedRegularExpression(string pattern)
            : base(pattern)
        {
        }

        public override string FormatErrorMessage(string name)
        {
            // Takes the first non-null of the translation, ErrorMessage and the built-in message.
            // The pattern itself is passed as {1}, so a translation can show the expected format.
            string pattern = TranslationResourceManager.Instance.GetString(this.ErrorMessageResourceName) ?? this.ErrorMessage ?? DataAnnotationsResources.LocalizedRegularExpression_ValidationError;
            return string.Format(CultureInfo.CurrentCulture, pattern, new object[] { name, this.Pattern });
        }
    }
}

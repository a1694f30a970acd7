/*
 * Keeps RangeAttribute's own range check and changes only how the failure message is built.
 */
namespace Syvelin.Model.DataAnnotations
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Syvelin.Model.Resources;
    using Syvelin.Model.Properties;

    /// <summary>
    /// Range, with its message taken from the translations ({0} field, {1} minimum, {2} maximum).
    /// </summary>
    public class LocalizedRange : RangeAttribute
    {
        public LocalizedRange(double minimum, double maximum)
            : base(minimum, maximum)
        {
        }

        public override string FormatErrorMessage(string name)
        {
            // Falls back from the translation to ErrorMessage and then to the built-in text. With
            // limits 1 and 12 on a field named Mes, {1} becomes 1 and {2} becomes 12, formatted in
            // the current culture.
            string pattern = TranslationResourceManager.Instance.GetString(this.ErrorMessageResourceName) ?? this.ErrorMessage ?? DataAnnotationsResources.LocalizedRange_ValidationError;
            return string.Format(CultureInfo.CurrentCulture, pattern, new object[] { name, this.Minimum, this.Maximum });
        }
    }
}

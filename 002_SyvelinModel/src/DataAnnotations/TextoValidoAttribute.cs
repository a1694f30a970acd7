/*
 * Walks the text once and fails on the first character outside the allowed set; messages come from
 * the translations.
 */
namespace Syvelin.Model.DataAnnotations
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Syvelin.Model.Resources;
    using Syvelin.Model.Properties;

    /// <summary>
    /// Letters, digits, spaces and the punctuation of the SEPA character set. Null or empty passes.
    /// </summary>
    public class TextoValidoAttribute : ValidationAttribute
    {
        private const string CaracteresPermitidos = " /-?:().,'+";

        public override bool IsValid(object value)
        {
            string texto = value as string;
            if (string.IsNullOrEmpty(texto)) return true;

            foreach (char c in texto)
            {
                // char.IsLetterOrDigit follows Unicode, so accented or non-Latin letters such as ç
                // pass. "São João-Porto" passes, while "A&B" fails at '&', because it is neither a
                // letter, a digit nor in CaracteresPermitidos.
                if (!char.IsLetterOrDigit(c) && CaracteresPermitidos.IndexOf(c) < 0) return false;
            }
            return true;
        }

        public override string FormatErrorMessage(string name)
        {
            string pattern = TranslationResourceManager.Instance.GetString(this.ErrorMessageResourceName) ?? this.ErrorMessage ?? DataAnnotationsResources.TextoValido_ValidationError;
            return string.Format(CultureInfo.CurrentCulture, pattern, new object[] { name });
        }
    }
}

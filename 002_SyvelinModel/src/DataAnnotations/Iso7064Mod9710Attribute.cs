/*
 * Validates a string property by passing it to Iso7064Mod9710Validador.Valida, and builds failure
 * messages from the translations.
 */
namespace Syvelin.Model.DataAnnotations
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Syvelin.Utilities.Validacao;
    using Syvelin.Model.Resources;
    using Syvelin.Model.Properties;

    /// <summary>
    /// Checks the ISO 7064 MOD 97-10 check digits (IBAN, creditor identifier). Null or empty passes.
    /// </summary>
    public class Iso7064Mod9710Attribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            string texto = value as string;
            // A non-string value becomes null through the as cast and so passes as well, which
            // leaves only non-empty strings for the check.
            if (string.IsNullOrEmpty(texto)) return true;

            return Iso7064Mod9710Validador.Valida(texto);
        }

        public override string FormatErrorMessage(string name)
        {
            // Lookup order is the translation for ErrorMessageResourceName, then ErrorMessage,
            // then the built-in resource; {0} gets the field name.
            string pattern = TranslationResourceManager.Instance.GetString(this.ErrorMessageResourceName) ?? this.ErrorMessage ?? DataAnnotationsResources.Iso7064Mod9710_ValidationError;
            return string.Format(CultureInfo.CurrentCulture, pattern, new object[] { name });
        }
    }
}

/*
 * Validation attribute that accepts null or empty strings and passes any other string to
 * NIFPortugualCheckDigitValidador.Valida. Its error text comes from a chain of message sources.
 */
namespace Syvelin.Model.DataAnnotations
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Syvelin.Utilities.Validacao;
    using Syvelin.Model.Resources;
    using Syvelin.Model.Properties;

    public class NIFAttribute : ValidationAttribute
    {
        public NIFAttribute()
        {
        }

        public override bool IsValid(object value)
        {
            // Tem de permitir valores vazios para que possa usar as validacoes Required e NIF em simultaneo
            // caso nao seja obrigatorio 
            string nif = value as string;
            if (string.IsNullOrEmpty(nif)) return true;

            bool result = NIFPortugualCheckDigitValidador.Valida(nif);
            return result;
        }

        public override string FormatErrorMessage(string name)
        {
            // The pattern is taken from the first non-null of three sources: the translation
            // resource named by ErrorMessageResourceName, then ErrorMessage, then the default
            // resource text. The field name is supplied as format argument 0.
            string pattern = TranslationResourceManager.Instance.GetString(this.ErrorMessageResourceName) ?? this.ErrorMessage ?? DataAnnotationsResources.NIFAttribute_ValidationError;

            return string.Format(
                CultureInfo.CurrentCulture,
                pattern,
                new object[] { name });
        }
    }
}

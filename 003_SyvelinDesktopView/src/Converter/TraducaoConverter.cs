/*
 * Turns a string that holds a translation key into its text through TranslationManager, for
 * one-way bindings. ProvideValue returns the instance itself, so the converter can be written
 * inline as a markup extension instead of being declared as a resource.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Syvelin.Desktop.View.Comum;

namespace Syvelin.Desktop.View.Converter
{
    /// <summary>
    /// Shows the text of a translation key stored in the data (e.g. Permissao.Descricao,
    /// EstadoMovimento.Descricao).
    /// </summary>
    public class TraducaoConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var chave = value as string;
            // Any value that is not a string, null included, gives null; an untranslated key comes
            // back unchanged.
            return chave == null ? null : TranslationManager.Instance.Translate(chave);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

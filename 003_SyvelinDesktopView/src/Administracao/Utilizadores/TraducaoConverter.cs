using System;
using System.Windows.Data;
using System.Windows.Markup;
using Syvelin.Desktop.View.Comum;

namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    /// <summary>
    /// Shows the text of a translation key stored in the data (e.g. Permissao.Descricao).
    /// </summary>
    public class TraducaoConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var chave = value as string;
            return chave == null ? null : TranslationManager.Instance.Translate(chave);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

using System;
using System.Globalization;
using System.Windows.Data;
using Syvelin.Desktop.View.Comum;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Shows the text of a translation key kept in the data (e.g. EstadoMovimento.Descricao).
    /// </summary>
    public class TraducaoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var chave = value as string;
            return string.IsNullOrEmpty(chave) ? chave : TranslationManager.Instance.Translate(chave);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * A WPF value converter that negates a bool in both directions. Because ProvideValue returns the
 * instance itself, it can be written inline in XAML as a markup extension.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Syvelin.Desktop.View.Converter
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InvertBooleanConverter : MarkupExtension, IValueConverter
    {
        #region MarkupExtension Overrides

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null input, or any value that is not a bool, yields null instead of throwing. For
            // example, true becomes false.
            if (value == null)
                return null;

            if (!(value is bool))
                return null;

            var val = (bool)value;

            return !val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Negation is its own inverse, so ConvertBack repeats Convert exactly.
            if (value == null)
                return null;

            if (!(value is bool))
                return null;

            var val = (bool)value;

            return !val;
        }

        #endregion
    }
}

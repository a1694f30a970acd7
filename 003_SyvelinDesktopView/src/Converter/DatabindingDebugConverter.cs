/*
 * Passes a binding's value through unchanged in both directions. ProvideValue returns the instance
 * itself, so the converter can be written inline in XAML as a markup extension instead of being
 * declared as a resource.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Syvelin.Desktop.View.Converter
{
	public class DatabindingDebugConverter : MarkupExtension, IValueConverter
	{
        public DatabindingDebugConverter()
        {
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// The value comes back exactly as received, so the binding behaves as if no converter were
        /// set.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}

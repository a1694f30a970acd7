/*
 * Maps an enum-valued binding to true or false by comparing it with the enum member named in the
 * converter parameter, and maps back by parsing that same name. Several controls can each carry a
 * different member name and bind to one enum property. ProvideValue returns the instance so the
 * converter can be written inline in XAML.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Globalization;

namespace Syvelin.Desktop.View.Converter
{
    public class EnumToBooleanConverter : MarkupExtension, System.Windows.Data.IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string parameterString = parameter as string;
            
            // Enumerado a não estar definido
            if (parameterString == null)
                return System.Windows.DependencyProperty.UnsetValue;
            
            // Enumerado não tratado pelo conversor
            if (Enum.IsDefined(value.GetType(), value) == false)
                return System.Windows.DependencyProperty.UnsetValue;
            
            object parameterValue = Enum.Parse(value.GetType(), parameterString);

            // Example: with parameter "Activo" and a bound value equal to that member, the result
            // is true; any other member gives false.
            return parameterValue.Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string parameterString = parameter as string;

            if(parameterString == null)
                return System.Windows.DependencyProperty.UnsetValue;
            
            // The incoming value is not examined; the result is the member named by the parameter,
            // parsed against the binding's target type.
            return Enum.Parse(targetType, parameterString);
        }
    }
}

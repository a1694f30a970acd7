/*
 * Two XAML value converters that turn an enum value or a bool into Visibility and back. Each
 * derives from MarkupExtension and returns itself from ProvideValue, so it can be written inline
 * in a binding without declaring a resource.
 */
namespace Syvelin.Desktop.View.Converter {
    public class EnumToVisibilityConverter : System.Windows.Markup.MarkupExtension, System.Windows.Data.IValueConverter {
        public EnumToVisibilityConverter() {
        }
        public override object ProvideValue(System.IServiceProvider serviceProvider) {
            return this;
        }
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            string nomeEnum = parameter as string;
            // Without a string parameter, or when the value is not a defined member of its own
            // enum type, UnsetValue is returned. A null value throws at value.GetType().
            if (nomeEnum == null) return System.Windows.DependencyProperty.UnsetValue; else if (!System.Enum.IsDefined(value.GetType(), value)) return System.Windows.DependencyProperty.UnsetValue; else {
                // The parameter names the member that shows the element. If it names member B, a
                // value of B gives Visible and any other member gives Collapsed. Enum.Parse throws
                // if the name is not in the enum.
                object valorParametro = System.Enum.Parse(value.GetType(), nomeEnum);
                if (valorParametro.Equals(value)) {
                    return System.Windows.Visibility.Visible;
                } else {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            string nomeEnum = parameter as string;
            // Ignores the incoming Visibility and returns the member named by the parameter,
            // parsed against the target type.
            if (nomeEnum == null) return System.Windows.DependencyProperty.UnsetValue; else return System.Enum.Parse(targetType, nomeEnum);
        }
    }
    public sealed class BooleanToVisibilityConverterExtended : System.Windows.Markup.MarkupExtension, System.Windows.Data.IValueConverter {
        public BooleanToVisibilityConverterExtended() {
        }
        public override object ProvideValue(System.IServiceProvider serviceProvider) {
            return this;
        }
        public object Convert(object value, System.Type targetType, object negateValueRaw, System.Globalization.CultureInfo culture) {
            // Only bool and nullable bool values are read; null or any other type counts as false.
            bool visivel = false;
            if (value is bool) {
                visivel = (bool)value;
            } else if (value is System.Nullable<bool>) {
                visivel = ((System.Nullable<bool>)value).GetValueOrDefault();
            }
            bool negar;
            // Negation applies only when the parameter is a string that parses as a bool. XOR with
            // true flips the result, so with "True" a true value gives Collapsed and a false value
            // gives Visible.
            if (negateValueRaw != null && negateValueRaw is string && bool.TryParse((string)negateValueRaw, out negar)) {
                visivel ^= negar;
            }
            return visivel ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Only Visible maps to true; Hidden, Collapsed or a non-Visibility value map to false
            // before negation.
            bool visivel = value is System.Windows.Visibility && (System.Windows.Visibility)value == System.Windows.Visibility.Visible;
            if (parameter != null) {
                bool negar = false;
                // Unlike Convert, this also accepts a boxed bool parameter. An unparsable string
                // leaves negar false.
                if (parameter is bool) {
                    negar = (bool)parameter;
                } else if (parameter is string) {
                    bool.TryParse((string)parameter, out negar);
                }
                if (negar) {
                    visivel = !visivel;
                }
            }
            return visivel;
        }
    }
}

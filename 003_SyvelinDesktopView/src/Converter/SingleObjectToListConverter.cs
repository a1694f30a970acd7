using System;
using System.Collections;
using System.Windows.Data;
using System.Windows.Markup;

namespace Syvelin.Desktop.View.Converter
{
    /// <summary>
    /// Faz ida e volta entre um objeto e uma lista de um elemento apenas.
    /// Serve para o seguinte cenário:
    /// Usar em contexto de uso por MultiSelection em conjunto com MvvmLight.Messaging e nos casos em que apenas pretendemos selecionar 
    /// um objeto de cada vez e não tem um controlo usuário correspondente (controlo de seleção única).
    /// Nestes casos é necessário que o ViewModel receba um objecto lista, no entanto não me fez sentido criar um controlo usuário de seleção
    /// única apenas para aceder à propriedade SelectedItem em vez de SelectedItems (*) quando apenas uma coisa pode ser selecionada.
    /// (*) De facto hoje em dia já existe o suporte multi-seleção também com SelectedItem no AutoCompleteTextbox da Telerik
    /// </summary>
    public class SingleObjectToListConverter : MarkupExtension, IValueConverter
    {
        #region IValueConverter Members

        public SingleObjectToListConverter() : base()
        { }
        /// <summary>
        /// Returning itself lets the converter be written inline in XAML without declaring a
        /// resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null passes through as null, not as an empty list.
            if (value == null)
                return null;

            // A new list on every call, so changes made to it never reach the source object.
            return new ArrayList() { value };
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the first element goes back; an empty list or a non-list value gives null, and
            // extra items are dropped.
            if (value is System.Collections.IList && ((IList)value).Count > 0)
                return ((IList)value)[0];

            return null;
        }
        #endregion
    }
}

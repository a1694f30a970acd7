/*
 * Typed DelegateCommand<T> constructor: both delegates receive the object parameter unwrapped to
 * T.
 */
using System;

namespace Syvelin.Desktop.View.Helpers.Command
{
    public partial class DelegateCommand<T>
    {
        /// <summary>
        /// A null parameter reaches the delegates as default(T).
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(o => executeMethod(Converter(o)), canExecuteMethod == null ? (Func<object, bool>)null : o => canExecuteMethod(Converter(o)))
        {
        }

        private static T Converter(object parameter)
        {
            // With T as int, a null parameter becomes 0. A parameter of another type, such as a
            // string, throws InvalidCastException at this cast.
            return parameter == null ? default(T) : (T)parameter;
        }
    }
}

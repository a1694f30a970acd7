/*
 * Raises PropertyChanged for a property name; when none is given, the name is taken from the
 * calling method on the stack with "set_" removed, so setters can call it without arguments.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;

namespace Syvelin.Business
{
    public class DataModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == null)
            {
                StackTrace stackTrace = new StackTrace();
                StackFrame stackFrame = stackTrace.GetFrame(1);
                MethodBase methodInfo = stackFrame.GetMethod();
                // A caller named set_MontanteTotal gives "MontanteTotal".
                propertyName = methodInfo.Name.Replace("set_", "");
            }
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

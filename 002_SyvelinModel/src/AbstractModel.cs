/*
 * Base for model entities that tells bound listeners through PropertyChanged when a property
 * changes.
 */
namespace Syvelin.Model
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reflection;

    public abstract class AbstractModel : IModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == null)
            {
                var stackTrace = new StackTrace();
                // Frame 1 is the direct caller, so a setter named set_Codigo yields "Codigo". The
                // fallback only produces a property name when called straight from a setter.
                var stackFrame = stackTrace.GetFrame(1);
                var methodBase = stackFrame.GetMethod();
                propertyName = methodBase.Name.Replace("set_", "");
            }

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

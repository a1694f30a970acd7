/*
 * Keeps the object-typed delegates built by the typed and untyped DelegateCommand constructors and
 * forwards CanExecute and Execute to them. Subscribers only learn of a change in executability
 * when the owner calls RaiseCanExecuteChanged, typically from a property setter.
 */
using System;
using System.Windows.Input;

namespace Syvelin.Desktop.View.Helpers.Command
{
    /// <summary>
    /// ICommand over two delegates. CanExecuteChanged is raised only by RaiseCanExecuteChanged.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly Action<object> executeMethod;
        private readonly Func<object, bool> canExecuteMethod;

        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            // Execute calls executeMethod without a check of its own, so this guard is what keeps
            // it from being null.
            if (executeMethod == null)
                throw new ArgumentNullException("executeMethod");
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            // Copying to a local means that a handler removed between the test and the call still
            // leaves a non-null delegate to invoke.
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public bool CanExecute(object parameter)
        {
            // With no can-execute delegate, the command is enabled for any parameter, null
            // included.
            return canExecuteMethod == null || canExecuteMethod(parameter);
        }

        public void Execute(object parameter)
        {
            executeMethod(parameter);
        }
    }
}

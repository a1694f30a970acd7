/*
 * A typed command. The constructor defaults the can-execute check to always true, and the typed
 * Execute and CanExecute pass their parameter to the untyped base methods.
 */
using System;

namespace Syvelin.Desktop.View.Helpers.Command
{
    public partial class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, o => true)
        {
        }

        public bool CanExecute(T parameter)
        {
            return base.CanExecute(parameter);
        }

        public void Execute(T parameter)
        {
            base.Execute(parameter);
        }
    }
}

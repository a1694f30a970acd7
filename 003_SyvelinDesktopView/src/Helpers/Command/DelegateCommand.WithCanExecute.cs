/*
 * Adds the parameterless form of DelegateCommand. Both wrapped delegates ignore the command
 * parameter, and a null canExecuteMethod passes null on, which leaves the command always
 * executable.
 */
using System;

namespace Syvelin.Desktop.View.Helpers.Command
{
    public partial class DelegateCommand
    {
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(o => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : o => canExecuteMethod())
        {
        }
    }
}

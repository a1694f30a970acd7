/*
 * A parameterless command. The single-argument constructor supplies an always-true can-execute
 * check, and Execute and CanExecute forward null to DelegateCommandBase.
 */
using System;

namespace Syvelin.Desktop.View.Helpers.Command
{
    public partial class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, () => true)
        {
        }

        public void Execute()
        {
            base.Execute(null);
        }

        public bool CanExecute()
        {
            return base.CanExecute(null);
        }
    }
}

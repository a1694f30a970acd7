using System;
using System.Windows.Input;
using Syvelin.Desktop.View.Helpers.Command;

namespace Syvelin.Desktop.View
{
    /// <summary>
    /// Test page: its command throws an exception that nothing handles, so the fatal-error path
    /// (dump file and ErrorReporting) can be tried.
    /// </summary>
    class KaboomViewModel : AbstractViewModel
    {
        private readonly DelegateCommand kaboomCommand;

        public ICommand KaboomCommand
        {
            get { return kaboomCommand; }
        }

        public KaboomViewModel()
        {
            kaboomCommand = new DelegateCommand(Kaboom);
        }

        private void Kaboom()
        {
            throw new InvalidOperationException("Kaboom");
        }
    }
}

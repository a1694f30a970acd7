/*
 * Shows the wait cursor from a call to SetBusyState until the dispatcher next becomes idle. Going
 * busy overrides the mouse cursor and creates a zero-interval timer at ApplicationIdle priority.
 * The timer's tick clears the override and stops the timer, so the normal cursor returns once the
 * queued work has run.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Syvelin.Desktop.View.Helpers
{
    public static class BusyManager
    {
        private static bool IsBusy;

        public static void SetBusyState()
        {
            SetBusyState(true);
        }

        private static void SetBusyState(bool busy)
        {
            // Repeated calls while busy do nothing, so only one timer is pending at a time.
            if (busy != IsBusy)
            {
                IsBusy = busy;
                Mouse.OverrideCursor = busy ? Cursors.Wait : null;

                if (IsBusy)
                {
                    new DispatcherTimer(TimeSpan.FromSeconds(0),
                                        DispatcherPriority.ApplicationIdle, dispatcherTimer_Tick,
                                        Application.Current.Dispatcher);
                }
            }
        }

        private static void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            var dispatcherTimer = sender as DispatcherTimer;
            if (dispatcherTimer != null)
            {
                SetBusyState(false);
                dispatcherTimer.Stop();
            }
        }
    }
}

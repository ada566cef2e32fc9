using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace beldeVan.Tests
{
    /// <summary>
    /// Runs a test body on a thread of its own that owns the windows it makes, as the host's UI
    /// thread does, and pumps that thread's messages while the test waits.
    /// </summary>
    static class UiThread
    {
        public static void Run(Action a_body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // An exception in a window's message would otherwise open a dialog and wait.
                Application.ThreadException += (sender, e) => error = error ?? e.Exception;
                try
                {
                    a_body();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Pumps messages until the condition holds; false when it still fails after 30 seconds.
        /// </summary>
        public static bool PumpUntil(Func<bool> a_condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!a_condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(30))
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace beldeVan.Tests
{
    /// <summary>
    /// Runs test bodies on one thread that owns the windows they make, as the host's UI thread
    /// does, and pumps its messages while a test waits. Mono's WinForms posts completions through a
    /// control of the first thread that used them, so every test uses the same thread.
    /// </summary>
    static class UiThread
    {
        static readonly BlockingCollection<Action> _bodies = new BlockingCollection<Action>();

        static UiThread()
        {
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action body in _bodies.GetConsumingEnumerable())
                {
                    body();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action a_body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                _bodies.Add(() =>
                {
                    // An exception in a window's message would otherwise open a dialog and wait.
                    ThreadExceptionEventHandler handler = (sender, e) => error = error ?? e.Exception;
                    Application.ThreadException += handler;
                    try
                    {
                        a_body();
                    }
                    catch (Exception e)
                    {
                        error = error ?? e;
                    }
                    finally
                    {
                        Application.ThreadException -= handler;
                        done.Set();
                    }
                });
                done.Wait();
            }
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

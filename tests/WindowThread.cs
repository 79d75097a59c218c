using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LordaLix.Tests
{
    /// <summary>Calls from a test into the thread of a window of the program.</summary>
    internal static class WindowThread
    {
        /// <summary>
        /// Runs the call in the thread of the window and gives its result. A thread that does not answer in time fails
        /// the test, where Invoke would hold it and every test after it.
        /// </summary>
        public static T Call<T>(Control window, Func<T> call, int seconds = 60)
        {
            if (!window.InvokeRequired)
                return call();
            IAsyncResult pending = window.BeginInvoke(call);
            if (!pending.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(seconds)))
                throw new TimeoutException(window.GetType().Name + "'s thread does not answer");
            return (T)window.EndInvoke(pending);
        }

        /// <summary>
        /// The open windows, read from a test's thread: when a window's thread opens or closes one while the list is
        /// read, it is read again.
        /// </summary>
        public static List<Form> OpenForms()
        {
            for (int attempt = 0; ; attempt++)
                try { return Application.OpenForms.Cast<Form>().ToList(); }
                catch (InvalidOperationException) when (attempt < 100) { Thread.Sleep(10); }
        }
    }
}

using System;
using System.Diagnostics;
using System.Threading;

namespace BrabeVo
{
    /// <summary>
    /// Repeats a probe until it returns true or the timeout passes.
    /// </summary>
    internal static class Poll
    {
        /// <summary>
        /// Waits until <paramref name="condition"/> is true. Both its outcome and the
        /// terminal state are logged, and whether the deadline was the cause is recorded.
        /// </summary>
        public static bool Until(string what, Func<bool> condition, int timeoutSeconds, int intervalMs = 1000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            int attempts = 0;
            while (true)
            {
                attempts++;
                bool ok;
                // A probe that throws counts as not yet satisfied, so one passing error does not
                // end the wait.
                try { ok = condition(); }
                catch (Exception e) { ok = false; Log.Line("  poll(" + what + ") probe threw: " + e.Message); }
                if (ok)
                {
                    Log.Line("  poll(" + what + ") satisfied after " + sw.Elapsed.TotalSeconds.ToString("0.0") +
                             "s (" + attempts + " attempt(s))");
                    return true;
                }
                // The deadline is checked after the probe, so there is always at least one
                // attempt, even with a timeout of 0.
                if (sw.Elapsed.TotalSeconds >= timeoutSeconds)
                {
                    Log.Line("  poll(" + what + ") TIMED OUT after " + timeoutSeconds + "s (" + attempts + " attempt(s))");
                    return false;
                }
                Thread.Sleep(intervalMs);
            }
        }
    }
}

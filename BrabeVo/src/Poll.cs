/*
 * Repeats a boolean probe at a fixed interval until it succeeds or the time limit passes, logging
 * the outcome and attempt count.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace BrabeVo
{
    internal static class Poll
    {
        /// <summary>
        /// Polls <paramref name="condition"/> until it returns true or the timeout
        /// elapses. Returns true when the condition was met.
        /// </summary>
        public static bool Until(string what, Func<bool> condition, int timeoutSeconds, int intervalMs = 1000)
        {
            var sw = Stopwatch.StartNew();
            int attempts = 0;
            while (true)
            {
                attempts++;
                bool met;
                // A probe that throws counts as not met and polling continues.
                try { met = condition(); }
                catch (Exception ex) { met = false; Log.Line("  poll(" + what + ") probe threw: " + ex.Message); }

                if (met)
                {
                    Log.Line("  poll(" + what + ") satisfied after " + sw.Elapsed.TotalSeconds.ToString("0.0") + "s (" + attempts + " attempt(s))");
                    return true;
                }
                // The deadline is checked only after a failed probe, so the probe runs at least
                // once even with a zero timeout. With timeout 10 and interval 1000 ms, a probe
                // that never succeeds runs about 11 times.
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

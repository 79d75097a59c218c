/*
 * Appends timestamped timing lines to refresh_timing.log in the projects container directory, only
 * in DEBUG builds and while Enabled is true; a lock keeps concurrent writes from interleaving, and
 * file errors are ignored.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ProjectManager.Business
{
    public static class TimingLogger
    {
        public static bool Enabled = false;
        private static readonly object _lock = new object();
        private static readonly string LogFile = Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, "refresh_timing.log");

        /// <summary>
        /// Calls, including their argument expressions, are removed from builds without DEBUG
        /// defined.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Log(string message)
        {
            if (!Enabled) return;

            string formatted = $"[{DateTime.Now:HH:mm:ss.fff}] {message}\r\n";
            try
            {
                lock (_lock)
                {
                    File.AppendAllText(LogFile, formatted);
                }
            }
            catch { }
        }

        [Conditional("DEBUG")]
        public static void Clear()
        {
            if (!Enabled) return;

            try
            {
                lock (_lock)
                {
                    // Replaces the whole file with a start header line.
                    File.WriteAllText(LogFile, $"--- Timing Log Started {DateTime.Now} ---\r\n");
                }
            }
            catch { }
        }
    }
}

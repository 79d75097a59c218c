using System;
using System.Diagnostics;

namespace Utils
{
    /// <summary>
    /// Memory usage log for diagnosing leaks around project and product-line changes.
    /// </summary>
    public static class MemDiag
    {
        public static void MemLog(string label)
        {
            using (var process = Process.GetCurrentProcess())
            {
                Trace.WriteLine(string.Format("[MEM] {0:HH:mm:ss} {1}: managed {2:N0} KB, working set {3:N0} KB, private {4:N0} KB",
                    DateTime.Now, label, GC.GetTotalMemory(false) / 1024, process.WorkingSet64 / 1024, process.PrivateMemorySize64 / 1024));
            }
        }

        /// <summary>Full collection first, so the log shows what is still referenced.</summary>
        public static void ForceGcAndLog(string label)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            MemLog(label);
        }
    }
}

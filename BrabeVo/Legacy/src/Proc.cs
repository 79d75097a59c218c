/*
 * Runs external programs and gathers their standard output and error together into a ProcResult,
 * with a timeout and optional logging. It also starts detached helpers that are not waited for.
 * Start failures and timeouts come back as ExitCode -1 with a note added to the output text, not
 * as exceptions. Callers search that text with Contains and LooksLikeUsageBanner.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace BrabeVo
{
    /// <summary>
    /// Output and exit codes of a spawned process.
    /// </summary>
    internal sealed class ProcResult
    {
        public int ExitCode;
        public string Output = "";

        public bool Ok { get { return ExitCode == 0; } }

        public bool Contains(string needle)
        {
            return Output.IndexOf(needle, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Whether the output is pnputil's usage banner rather than the result of a command.
        /// </summary>
        public bool LooksLikeUsageBanner
        {
            get
            {
                // Either marker is enough, and both are found anywhere in the output, ignoring
                // case.
                return Output.IndexOf("PNPUTIL [", StringComparison.OrdinalIgnoreCase) >= 0 ||
                       Output.IndexOf("Usage:", StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }
    }

    internal static class Proc
    {
        public static ProcResult Run(string exe, string args, int timeoutSeconds = 120, bool log = true)
        {
            ProcResult result = new ProcResult();
            StringBuilder sb = new StringBuilder();
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(exe, args);
                // Sets LANG and LC_ALL to C in the child environment; UseShellExecute must be
                // false for both the environment changes and the stream redirection to apply.
                psi.EnvironmentVariables["LANG"] = "C";
                psi.EnvironmentVariables["LC_ALL"] = "C";
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                psi.CreateNoWindow = true;
                using (Process p = new Process())
                {
                    p.StartInfo = psi;
                    // Both streams append to one builder from separate callback threads, so every
                    // access to it, including the final read, takes the same lock; lines
                    // interleave in arrival order.
                    p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (sb) { sb.AppendLine(e.Data); } };
                    p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (sb) { sb.AppendLine(e.Data); } };
                    p.Start();
                    p.BeginOutputReadLine();
                    p.BeginErrorReadLine();
                    // timeoutSeconds is converted to milliseconds, so the default 120 waits 120000
                    // ms. On timeout the kill is best effort, and -1 marks the result.
                    if (!p.WaitForExit(timeoutSeconds * 1000))
                    {
                        try { p.Kill(); } catch { }
                        result.ExitCode = -1;
                        lock (sb) { sb.AppendLine("(timed out after " + timeoutSeconds + "s and was killed)"); }
                    }
                    else
                    {
                        // Ensure the async output handlers have drained.
                        p.WaitForExit();
                        result.ExitCode = p.ExitCode;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception inside the try lands here, including one thrown after the process
                // started. The "failed to start" text is what Platform.CanExecuteFrom looks for.
                result.ExitCode = -1;
                lock (sb) { sb.AppendLine("(failed to start: " + e.Message + ")"); }
            }
            lock (sb) { result.Output = sb.ToString(); }
            if (log) Log.Command(exe, args, result.ExitCode, result.Output);
            return result;
        }

        /// <summary>Starts a process without waiting, for the long-running client helpers.</summary>
        public static bool Start(string exe, string args)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(exe, args);
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                // There is no redirection and no wait, so success only means Process.Start did not
                // throw.
                Process.Start(psi);
                Log.Line("  started (detached): " + exe + " " + args);
                return true;
            }
            catch (Exception e)
            {
                Log.Line("  FAILED to start " + exe + " " + args + " : " + e.Message);
                return false;
            }
        }
    }
}

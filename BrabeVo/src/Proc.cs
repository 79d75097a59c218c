/*
 * Runs external programs in one of two ways. Run waits a bounded time and collects combined stdout
 * and stderr into a ProcResult; Start launches a program detached, with no output. Run never
 * throws: a start failure or a timeout becomes exit code -1 with a note in Output, which callers
 * such as Platform.CanExecuteFrom match by text.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace BrabeVo
{
    internal sealed class ProcResult
    {
        public int ExitCode;
        public string Output = "";

        /// <summary>
        /// Timed-out and failed-to-start runs set -1, so they are never Ok.
        /// </summary>
        public bool Ok { get { return ExitCode == 0; } }

        /// <summary>True when the "output" looks like a tool's usage/help banner rather than a real command result.</summary>
        public bool LooksLikeUsageBanner
        {
            get
            {
                // Matches either pnputil's bracketed syntax line or any "Usage:" text anywhere in
                // the output, ignoring case.
                return Output.IndexOf("PNPUTIL [", StringComparison.OrdinalIgnoreCase) >= 0
                    || Output.IndexOf("Usage:", StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        public bool Contains(string needle)
        {
            return Output.IndexOf(needle, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    internal static class Proc
    {
        /// <summary>Runs a process and captures stdout+stderr. Never throws.</summary>
        public static ProcResult Run(string exe, string args, int timeoutSeconds = 120, bool log = true)
        {
            var result = new ProcResult();
            var sb = new StringBuilder();
            try
            {
                var psi = new ProcessStartInfo(exe, args)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                // Force a neutral locale so the child's console output does
                // not depend on the operator's language settings.
                psi.EnvironmentVariables["LANG"] = "C";
                psi.EnvironmentVariables["LC_ALL"] = "C";
                using (var p = new Process { StartInfo = psi })
                {
                    // Both handlers run on thread-pool threads and append to the same builder, so
                    // every access to sb is locked; stdout and stderr lines interleave in arrival
                    // order.
                    p.OutputDataReceived += (s, e) => { if (e.Data != null) { lock (sb) sb.AppendLine(e.Data); } };
                    p.ErrorDataReceived += (s, e) => { if (e.Data != null) { lock (sb) sb.AppendLine(e.Data); } };
                    p.Start();
                    p.BeginOutputReadLine();
                    p.BeginErrorReadLine();

                    // The limit is converted to milliseconds, so 120 becomes 120000. On timeout
                    // the kill is best-effort and the exit code is forced to -1 whatever the
                    // process later returns.
                    if (!p.WaitForExit(timeoutSeconds * 1000))
                    {
                        try { p.Kill(); } catch { }
                        result.ExitCode = -1;
                        lock (sb) sb.AppendLine("(timed out after " + timeoutSeconds + "s and was killed)");
                    }
                    else
                    {
                        // The timed WaitForExit can return before the redirected streams reach end
                        // of file; the parameterless call waits for that, so Output is complete
                        // before it is read.
                        p.WaitForExit(); // flush async handlers
                        result.ExitCode = p.ExitCode;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ExitCode = -1;
                lock (sb) sb.AppendLine("(failed to start: " + ex.Message + ")");
            }

            lock (sb) result.Output = sb.ToString();
            if (log) Log.Command(exe, args, result.ExitCode, result.Output);
            return result;
        }

        /// <summary>
        /// Starts a process without waiting and without capturing output, so the
        /// started program stays detached from this one.
        /// </summary>
        public static bool Start(string exe, string args)
        {
            try
            {
                // Nothing waits on or disposes the started process; the method returns true as
                // soon as Process.Start succeeds.
                Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, CreateNoWindow = true });
                Log.Line("  started (detached): " + exe + " " + args);
                return true;
            }
            catch (Exception ex)
            {
                Log.Line("  FAILED to start " + exe + " " + args + " : " + ex.Message);
                return false;
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace BrabeVo
{
    /// <summary>
    /// Self-staging: copies the payload and this program into a staging folder and
    /// relaunches from there.
    /// </summary>
    internal static class Staging
    {
        /// <returns>the staged process exit code, or null if staging was not possible.</returns>
        public static int? RelaunchFrom(string stagingRoot, string payloadSrc, Options o)
        {
            try
            {
                string stageDir = Path.Combine(stagingRoot, "ElrivexVpnSetup");
                Log.Line("Staging installer into " + stageDir);
                if (Directory.Exists(stageDir))
                {
                    // An old stage folder is deleted on a best-effort basis; files that cannot be
                    // deleted are overwritten by the copies below.
                    try { Directory.Delete(stageDir, true); } catch { }
                }
                Directory.CreateDirectory(stageDir);

                foreach (string f in Directory.GetFiles(payloadSrc))
                    File.Copy(f, Path.Combine(stageDir, Path.GetFileName(f)), true);

                string self = Assembly.GetEntryAssembly().Location;
                string stagedExe = Path.Combine(stageDir, Path.GetFileName(self));
                File.Copy(self, stagedExe, true);

                // Prove the staging folder is runnable before trusting it.
                ProcResult probe = Proc.Run(stagedExe, "status /log:\"" + o.Log + "\"", 60, false);
                if (probe.ExitCode == -1 && probe.Contains("failed to start"))
                {
                    Log.Line("  staging folder refuses to run programs: " + stageDir);
                    // 13 means the staging folder cannot run programs; null is kept for staging
                    // failures of other kinds.
                    return ExitCodes.DestinationBlocked;
                }

                // /staged stops the child from staging again; /src is not passed because the
                // payload sits beside the staged exe.
                string childArgs = o.Verb + " /staged";
                if (!string.IsNullOrEmpty(o.Dest)) childArgs += " /dest:\"" + o.Dest + "\"";
                if (!string.IsNullOrEmpty(o.Log)) childArgs += " /log:\"" + o.Log + "\"";

                Log.Line("  relaunching: " + stagedExe + " " + childArgs);
                ProcessStartInfo psi = new ProcessStartInfo(stagedExe, childArgs);
                psi.WorkingDirectory = stageDir;
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                    Log.Line("  staged run finished with exit code " + p.ExitCode);
                    return p.ExitCode;
                }
            }
            catch (Exception e)
            {
                Log.Line("  staging failed (" + e.Message + ")");
                return null;
            }
        }

        public static void Cleanup(string stagingRoot)
        {
            try
            {
                string stageDir = Path.Combine(stagingRoot, "ElrivexVpnSetup");
                if (Directory.Exists(stageDir)) Directory.Delete(stageDir, true);
            }
            catch { }
        }
    }
}

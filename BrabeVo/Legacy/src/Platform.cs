/*
 * Runs checks before installation: 64-bit Windows at build 10240 or later, and a destination that
 * is an absolute path on a local fixed drive. The process must be able to create and write in that
 * folder, and Windows must start vpncmd.exe from it. Each check returns false with a readable
 * reason instead of throwing.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace BrabeVo
{
    /// <summary>
    /// Checks performed before anything destructive happens.
    /// </summary>
    internal static class Platform
    {
        public static bool IsSupported(out string reason)
        {
            if (!Environment.Is64BitOperatingSystem)
            {
                reason = "32-bit Windows is not supported (x64 only).";
                return false;
            }
            int build = ReadBuildNumber();
            // A build of 0 means the registry value could not be read or parsed, and it passes. So
            // 9600 is rejected, 19045 is accepted, and an unreadable value is accepted.
            if (build > 0 && build < 10240)
            {
                reason = "Windows 10 (build 10240) or later is required; detected build " + build + ".";
                return false;
            }
            reason = null;
            return true;
        }

        private static int ReadBuildNumber()
        {
            try
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                    .OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    string v = key == null ? null : key.GetValue("CurrentBuildNumber") as string;
                    int b;
                    if (int.TryParse(v, out b)) return b;
                }
            }
            catch { }
            // A missing key, a missing or non-numeric value, and any exception all end here as 0.
            return 0;
        }

        public static bool ValidateDestination(string dest, out string reason)
        {
            reason = null;
            try
            {
                // The checks run in order and the first failure wins: empty, relative, UNC, then a
                // drive that is not fixed.
                if (string.IsNullOrWhiteSpace(dest)) { reason = "No destination given."; return false; }
                if (!Path.IsPathRooted(dest)) { reason = "Destination must be an absolute path."; return false; }
                if (dest.StartsWith(@"\\", StringComparison.Ordinal))
                {
                    reason = "Destination cannot be a network (UNC) path — the VPN service must start from a local disk.";
                    return false;
                }
                DriveInfo d = new DriveInfo(Path.GetPathRoot(dest));
                if (d.DriveType != DriveType.Fixed)
                {
                    reason = "Destination must be on a local fixed drive (found " + d.DriveType + ").";
                    return false;
                }
                // Creating the folder is a side effect that stays even if the write probe then
                // fails. The probe file is written and deleted to prove the process can write
                // there, and any exception becomes the reason.
                Directory.CreateDirectory(dest);
                string probe = Path.Combine(dest, ".fenritor_write_probe.tmp");
                File.WriteAllText(probe, "probe");
                File.Delete(probe);
                return true;
            }
            catch (Exception e)
            {
                reason = "Destination is not usable: " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Windows can refuse to start programs from some folders.
        /// </summary>
        public static bool CanExecuteFrom(string dest, out string reason)
        {
            reason = null;
            string vpncmd = Path.Combine(dest, "vpncmd.exe");
            if (!File.Exists(vpncmd)) { reason = "vpncmd.exe missing from " + dest; return false; }
            // Runs vpncmd.exe with "/?" and a 30-second limit only to see whether Windows will
            // start it; otherwise its exit code and output do not matter.
            ProcResult r = Proc.Run(vpncmd, "/?", 30, true);
            // Only a start failure counts. Proc.Run reports it as exit code -1 with "failed to
            // start" in the output, while a timeout gives -1 with a "timed out" note and passes,
            // as does any nonzero exit.
            if (r.ExitCode == -1 && r.Contains("failed to start"))
            {
                reason = "Windows refused to run a program from \"" + dest +
                         "\". This folder is blocked from running programs — choose the folder your organization permits for installations.";
                return false;
            }
            return true;
        }
    }
}

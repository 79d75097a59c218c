/*
 * Checks whether this machine and a chosen install folder suit an installation. The OS must be
 * 64-bit Windows at build 10240 or later, and the destination must be an absolute, writable folder
 * on a local fixed drive from which Windows lets programs run. Each check returns false with an
 * operator-facing reason instead of throwing.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace BrabeVo
{
    internal static class Platform
    {
        /// <summary>True on x64 Windows 10 (build 10240) or later.</summary>
        public static bool IsSupported(out string reason)
        {
            if (Environment.Is64BitOperatingSystem == false)
            {
                reason = "32-bit Windows is not supported (x64 only).";
                return false;
            }

            // An unreadable build number comes back as 0 and is let through, so only a known build
            // below 10240, such as 9600, is rejected.
            int build = ReadBuildNumber();
            if (build > 0 && build < 10240)
            {
                reason = "Windows 10 (build 10240) or later is required; detected build " + build + ".";
                return false;
            }

            reason = null;
            return true;
        }

        /// <summary>
        /// Reads CurrentBuildNumber from the 64-bit registry view; a missing key, a non-string
        /// value, unparsable text or any exception gives 0.
        /// </summary>
        static int ReadBuildNumber()
        {
            try
            {
                using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                               .OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    int build;
                    if (int.TryParse(key?.GetValue("CurrentBuildNumber") as string, out build))
                        return build;
                }
            }
            catch { }
            return 0;
        }

        /// <summary>The destination folder must be absolute and on a local fixed drive.</summary>
        public static bool ValidateDestination(string dest, out string reason)
        {
            reason = null;
            try
            {
                if (string.IsNullOrWhiteSpace(dest)) { reason = "No destination given."; return false; }
                if (!Path.IsPathRooted(dest)) { reason = "Destination must be an absolute path."; return false; }
                // Path.IsPathRooted accepts "\\server\share", so UNC paths need this separate
                // check before DriveInfo is built from the root.
                if (dest.StartsWith(@"\\", StringComparison.Ordinal)) { reason = "Destination cannot be a network (UNC) path — the VPN service must start from a local disk."; return false; }

                var drive = new DriveInfo(Path.GetPathRoot(dest));
                if (drive.DriveType != DriveType.Fixed) { reason = "Destination must be on a local fixed drive (found " + drive.DriveType + ")."; return false; }

                // Creating the folder and then writing and deleting a probe file proves write
                // access before anything is copied; any failure here, or in DriveInfo above, lands
                // in the catch as "not usable".
                Directory.CreateDirectory(dest);
                var probe = Path.Combine(dest, ".fenritor_write_probe.tmp");
                File.WriteAllText(probe, "probe");
                File.Delete(probe);
                return true;
            }
            catch (Exception ex)
            {
                reason = "Destination is not usable: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// AppLocker/WDAC can block executing files from an arbitrary folder the
        /// operator names with /dest — exercise that before copying anything.
        /// </summary>
        public static bool CanExecuteFrom(string dest, out string reason)
        {
            reason = null;
            var exe = Path.Combine(dest, "vpncmd.exe");
            if (!File.Exists(exe)) { reason = "vpncmd.exe missing from " + dest; return false; }

            // A program Windows refuses to start makes Proc.Run report exit code -1 with "(failed
            // to start: ...)" in its output. A timeout also gives -1 but with different text, so
            // it is not taken as a block.
            var r = Proc.Run(exe, "/?", timeoutSeconds: 30, log: true);
            if (r.ExitCode == -1 && r.Contains("failed to start"))
            {
                reason = "Windows refused to run a program from \"" + dest
                       + "\". This folder is blocked from running programs — choose the folder your"
                       + " organization permits for installations.";
                return false;
            }
            return true;
        }
    }
}

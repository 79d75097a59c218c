/*
 * Installs, uninstalls and reports on a VPN client. It copies the payload into a Program Files
 * folder, recreates the Windows service, makes sure a virtual network adapter exists and renames
 * its connection. It also writes a logon Run entry and records the install root in the 64-bit HKLM
 * registry view. Config resolves that root, preferring an explicit path, then the root recorded by
 * an earlier successful install, then the default. Log appends timestamped lines to a primary file
 * and a ProgramData mirror, and writes nothing until Init has set those paths. Installer returns
 * exit codes, and its Install steps must run in order: the old service is removed before copying,
 * and the new service and UI helper must be running before the adapter is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace BrabeVo
{
    /* ------------------------------------------------------------------ */
    internal static class Config
    {
        public const string ServiceName        = "ElrivexRemoteService";
        public const string ServiceDisplayName = "Elrivex Remote Service";
        public const string ServiceDescription = "Elrivex Remote Service Background Service";

        public const string LegacyServiceName  = "ElrivexSEVPNCLIENT";
        /// <summary>
        /// The array holds both older service names, reusing LegacyServiceName as its second entry
        /// so the two constants cannot drift apart.
        /// </summary>
        public static readonly string[] LegacyServiceNames = { "ElrivexVPN", LegacyServiceName };

        public const string NicInstance        = "VPN";
        public const string ConnectionName     = "FenritorVpn";

        /// <summary>
        /// Adapter lookups in Installer pass this value to NetDevices.FindElrivexAdapters and
        /// NetDevices.Remove to pick out this client's adapters.
        /// </summary>
        public static string HardwareId
        {
            get { return "NeoAdapter_VPN"; }
        }

        public static string AdapterDescription
        {
            get { return "VPN Client Adapter - VPN"; }
        }

        /// <summary>
        /// Relative path joined onto the 64-bit Program Files root by DefaultDest.
        /// </summary>
        public const string InstallSubdir      = @"Elrivex\Elrivex VPN Client";

        /// <summary>
        /// Subkey under HKLM, always opened through the 64-bit registry view, that holds the
        /// InstallRoot and StagingRoot values.
        /// </summary>
        public const string RegRoot            = @"Software\Elrivex\Vpn";
        public const string RegInstallRoot     = "InstallRoot";
        public const string RegStagingRoot     = "StagingRoot";

        public const string RunKey             = @"Software\Microsoft\Windows\CurrentVersion\Run";
        public const string RunValueName       = "ElrivexVpnHelper";
        /// <summary>
        /// In this file the RunOnce value is only ever deleted, by DeleteRunValues during
        /// uninstall.
        /// </summary>
        public const string RunOnceKey         = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";
        public const string RunOnceValueName   = "ElrivexVpnNicCreate";

        public static string DefaultDest
        {
            get
            {
                // ProgramW6432 names the 64-bit Program Files folder even when a 32-bit process
                // reads it; when it is unset, SpecialFolder.ProgramFiles is used instead, giving
                // for example "C:\Program Files\Elrivex\Elrivex VPN Client".
                string root = Environment.GetEnvironmentVariable("ProgramW6432");
                if (string.IsNullOrEmpty(root))
                    root = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                return Path.Combine(root, InstallSubdir);
            }
        }

        /* ----- install root registry (authoritative after first install) ----- */

        public static string ResolveDest(string explicitDest)
        {
            // Order of precedence: a non-empty explicit path, then the InstallRoot recorded by an
            // earlier install, then DefaultDest. An empty string counts as no override.
            if (!string.IsNullOrEmpty(explicitDest))
                return explicitDest;                       // explicit override wins

            string recorded = ReadInstallRoot();
            if (!string.IsNullOrEmpty(recorded))
                return recorded;                           // preserve the original root

            return DefaultDest;                            // first install ever
        }

        /// <summary>
        /// Returns null when the key or value is missing, the value is not a string, or any
        /// exception occurs; ResolveDest treats all of these as nothing recorded.
        /// </summary>
        public static string ReadInstallRoot()
        {
            try
            {
                // The Registry64 view keeps 32-bit and 64-bit runs reading the same key.
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                                     .OpenSubKey(RegRoot))
                    return key == null ? null : key.GetValue(RegInstallRoot) as string;
            }
            catch { return null; }
        }

        /// <summary>
        /// CreateSubKey creates RegRoot if it is absent. A failure is only logged, so Install still
        /// reports success even if the root could not be persisted.
        /// </summary>
        public static void WriteInstallRoot(string path)
        {
            try
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                                     .CreateSubKey(RegRoot))
                {
                    if (key != null)
                        key.SetValue(RegInstallRoot, path, RegistryValueKind.String);
                }
                Log.Line("  persisted InstallRoot = " + path);
            }
            catch (Exception e) { Log.Line("  could not persist InstallRoot: " + e.Message); }
        }

        /// <summary>
        /// Errors are swallowed without logging; Install calls this only after a staged child run
        /// returned 0.
        /// </summary>
        public static void WriteStagingRoot(string path)
        {
            try
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                                     .CreateSubKey(RegRoot))
                {
                    if (key != null)
                        key.SetValue(RegStagingRoot, path, RegistryValueKind.String);
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes only the InstallRoot value; the key and any StagingRoot value stay in place.
        /// </summary>
        public static void DeleteInstallRoot()
        {
            try
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                                     .OpenSubKey(RegRoot, writable: true))
                {
                    if (key != null && key.GetValue(RegInstallRoot) != null)
                        key.DeleteValue(RegInstallRoot, false);
                }
            }
            catch { }
        }
    }

    /* ------------------------------------------------------------------ */
    internal sealed class NetDevice
    {
        public string InstanceId  = "";
        public string Description = "";
        public string HardwareIds = "";
        /// <summary>
        /// Used by Status to print each adapter it finds.
        /// </summary>
        public override string ToString()
        {
            return InstanceId + "  [" + Description + "]  hwids=" + HardwareIds;
        }
    }

    /* ------------------------------------------------------------------ */
    internal static class Log
    {
        /// <summary>
        /// The primary and mirror paths stay null until Init sets them, and Write skips null paths,
        /// so lines logged before Init reach only the console, and then only if echo was enabled.
        /// </summary>
        static string _primary;
        static string _mirror;
        static bool   _echoToConsole;

        public static void Init(string explicitPath, bool echoToConsole = false)
        {
            _echoToConsole = echoToConsole;
            try
            {
                // With no explicit path, the log goes to Temp under the Windows folder.
                _primary = string.IsNullOrEmpty(explicitPath)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), @"Temp\elrivex_vpn_installer.log")
                    : explicitPath;
                // If this or a later step throws, _primary may already be set while _mirror stays
                // null, so logging continues to one file only.
                Directory.CreateDirectory(Path.GetDirectoryName(_primary));

                // second copy under ProgramData so the log survives temp cleanup
                string mirrorDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                @"Elrivex\ElrivexVPNInstaller");
                Directory.CreateDirectory(mirrorDir);
                // The mirror keeps the primary's file name; for example, an explicit
                // "D:\logs\run.log" is mirrored as run.log under
                // ProgramData\Elrivex\ElrivexVPNInstaller.
                _mirror = Path.Combine(mirrorDir, Path.GetFileName(_primary));
            }
            catch { }
        }

        public static void Line(string message)
        {
            // Files get the timestamped text, while the console echo gets the bare message.
            string stamped = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + message;
            if (_echoToConsole)
            {
                try { Console.WriteLine(message); }
                catch { }
            }
            Write(_primary, stamped);
            Write(_mirror, stamped);
        }

        public static void Command(string exe, string args, int exitCode, string output)
        {
            Line("  > " + exe + " " + args);
            Line("    exit=" + exitCode);
            if (!string.IsNullOrEmpty(output))
            {
                // RemoveEmptyEntries drops the empty piece between "\r" and "\n", so CRLF output
                // yields one logged line per real line.
                foreach (string l in output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    Line("    | " + l.Trim());
            }
        }

        static void Write(string path, string text)
        {
            if (string.IsNullOrEmpty(path)) return;
            // Each line opens and closes the file. Failures are swallowed so that logging can
            // never abort an install or uninstall.
            try { File.AppendAllText(path, text + Environment.NewLine, Encoding.UTF8); }
            catch { }
        }
    }

    /* ------------------------------------------------------------------ */
    internal static class Installer
    {
        /// <summary>
        /// All timeouts are in seconds and are passed to Poll.Until together with a polling
        /// interval in milliseconds.
        /// </summary>
        const int ServiceStopTimeout   = 30;
        const int ServiceDeleteTimeout = 15;
        const int UiHelperTimeout      = 30;
        const int NicListTimeout       = 30;
        const int FolderDeleteTimeout  = 10;
        const int AdapterAppearTimeout = 30;

        public static int Install(Options o)
        {
            string explanation;

            // refuse unsupported platforms up front
            if (!Platform.IsSupported(out explanation))
            {
                Log.Line("UNSUPPORTED PLATFORM: " + explanation);
                return Fail(ExitCodes.UnsupportedPlatform, explanation);
            }

            string dest = Config.ResolveDest(o.Dest);
            // With no Src option, the payload is taken from the folder of the running program.
            string src  = o.Src ?? AppDomain.CurrentDomain.BaseDirectory;

            Log.Line("Install starting");
            Log.Line("  src  = " + src);
            Log.Line("  dest = " + dest);

            // accept either layout: staged flat, or an 'softether_packages' subfolder
            if (!File.Exists(Path.Combine(src, "vpnclient.exe")))
            {
                // The subfolder is adopted only when it holds vpnclient.exe; otherwise src stays
                // unchanged and the check below fails.
                string sub = Path.Combine(src, "softether_packages");
                if (File.Exists(Path.Combine(sub, "vpnclient.exe"))) src = sub;
            }

            // All three files must be present in the chosen folder before anything on the machine
            // is changed.
            if (!File.Exists(Path.Combine(src, "vpnclient.exe")) ||
                !File.Exists(Path.Combine(src, "vpncmd.exe"))    ||
                !File.Exists(Path.Combine(src, "hamcore.se2")))
                return Fail(ExitCodes.PayloadMissing, "Required VPN payload (vpnclient.exe, vpncmd.exe, hamcore.se2) not found in " + src);

            /* ------- relocation: when a staging folder is given, re-run from there ------- */
            if (!o.Staged && !string.IsNullOrEmpty(o.Staging))
            {
                // A null result means staging was unavailable and the install goes on in place;
                // any value is the staged child's exit code and is returned unchanged. The
                // !o.Staged guard stops a run that is already staged from relaunching again.
                int? relaunch = Staging.RelaunchFrom(o.Staging, src, o);
                if (relaunch.HasValue)
                {
                    // the staged child owns the outcome; persist its tree for uninstall
                    if (relaunch.Value == 0)
                        Config.WriteStagingRoot(o.Staging);
                    return relaunch.Value;
                }
                Log.Line("Continuing in place (staging unavailable)");
            }

            // The destination is validated before any legacy service, folder or existing service
            // is removed.
            if (!Platform.ValidateDestination(dest, out explanation))
                return Fail(ExitCodes.BadDestination, explanation);

            SoftEther se = new SoftEther(dest);

            // legacy service & its install folder must not survive
            SoftEther.RemoveLegacyService();
            // Skipped inside RemoveLegacyFolder when the legacy folder is the destination itself.
            RemoveLegacyFolder(dest);

            // stop & remove our service first (frees files for clean copy)
            if (se.ServiceExists())
            {
                Log.Line("Stopping existing service");
                se.ServiceStop();
                // If the service does not stop within 30 s, the install fails before copying, so
                // the old files stay untouched.
                if (!Poll.Until("service STOPPED", se.ServiceStopped, ServiceStopTimeout, 1000))
                    return Fail(ExitCodes.ServiceStuck, "Service " + Config.ServiceName + " did not stop within " + ServiceStopTimeout + "s.");
                se.ServiceDelete();
                // The outcome of this poll is ignored; the copy goes ahead even if the deletion is
                // not yet confirmed.
                Poll.Until("service deleted", () => !se.ServiceExists(), ServiceDeleteTimeout, 1000);
            }

            // copy new payload to the destination
            Log.Line("Copying payload");
            try
            {
                // CopyTree overwrites files but leaves extra files already present in dest; a copy
                // that fails partway leaves a partial tree behind.
                CopyTree(src, dest);
            }
            catch (Exception ex)
            {
                return Fail(ExitCodes.BadDestination, "Copy to " + dest + " failed: " + ex.Message);
            }

            // This check runs after the copy, so it tests the files actually placed in dest.
            if (!Platform.CanExecuteFrom(dest, out explanation))
                return Fail(ExitCodes.DestinationBlocked, explanation);

            // create + start our service from the new location
            Log.Line("Creating service");
            if (!se.ServiceCreate())                    return Fail(ExitCodes.ServiceStuck, "Could not create service " + Config.ServiceName + ".");
            if (!se.ServiceStart())                     return Fail(ExitCodes.ServiceStuck, "Could not start service " + Config.ServiceName + ".");

            // the virtual adapter driver cannot be installed until vpnclient /uihelp serves its local port
            if (!se.EnsureUiHelperRunning(UiHelperTimeout))
                return Fail(ExitCodes.UiHelperUnavailable,
                    "vpnclient /uihelp did not start serving port " + SoftEther.ClientNotifyPort +
                    " within " + UiHelperTimeout + "s; the virtual adapter driver cannot be installed without it.");

            // vpncmd is polled once per second until NicList answers, for up to 30 s.
            if (!Poll.Until("vpncmd NicList responding", se.NicListWorks, NicListTimeout, 1000))
                return Fail(ExitCodes.ServiceStuck, "vpncmd did not respond within " + NicListTimeout + "s.");

            /* never remove+recreate the shared "VPN" adapter on reinstall/upgrade;
             * if it already exists, leave it alone and just make sure it is enabled. */
            if (se.NicExists("VPN"))
            {
                Log.Line("Virtual NIC 'VPN' already exists — leaving it alone");
            }
            else
            {
                Log.Line("Creating virtual NIC 'VPN'");
                // The result is not trusted on its own; on failure, NicExists decides whether the
                // install really failed.
                ProcResult nic = se.NicCreate("VPN");
                if (!nic.Ok)
                {
                    // NicCreate can report failure even when the NIC was created,
                    // so never trust the return value alone.
                    if (!se.NicExists("VPN"))
                    {
                        return Fail(ExitCodes.NicCreateFailed, "NicCreate VPN failed. If this reports error 31, the driver installer helper was unreachable.");
                    }
                }
            }

            // Runs on both branches, so an existing adapter is enabled too; the result is not
            // checked, and the adapter poll below is the real proof.
            se.NicEnable("VPN");

            // prove the virtual adapter is actually present with our hardware ID
            if (!Poll.Until("virtual adapter present", () => NetDevices.FindElrivexAdapters(Config.HardwareId).Count > 0,
                            AdapterAppearTimeout, 1000))
                return Fail(ExitCodes.NicCreateFailed, "No adapter with hardware id " + Config.HardwareId + " appeared after NicCreate. If vpncmd reported error 31, the driver installer helper was unreachable.");

            // A failed rename only logs a warning and does not fail the install.
            if (!RenameConnection())
                Log.Line("WARNING: could not rename the connection to " + Config.ConnectionName +
                         "; the adapter is still usable and will be detected by description.");

            // The Run key and InstallRoot are written only at the very end, so a failed first
            // install records no root and the next run falls back to DefaultDest.
            WriteRunKey(dest);
            Config.WriteInstallRoot(dest);

            Log.Line("NIC_RESULT=ok");
            Log.Line("Install completed successfully");
            return ExitCodes.Ok;
        }

        /* ------------------------------------------------------------------ */
        public static int Uninstall(Options o)
        {
            // Uses the same resolution as Install, so the recorded InstallRoot decides which
            // folder is removed.
            string dest = Config.ResolveDest(o.Dest);
            Log.Line("Uninstall starting");
            Log.Line("  dest = " + dest);

            // ServiceStuck and NicRemoveFailed overwrite this code, while FolderLocked is set only
            // when it is still 0. For example, a stuck service followed by a failed adapter
            // removal ends with NicRemoveFailed.
            int exit = 0;
            SoftEther se = new SoftEther(dest);

            // remove the legacy service if it survived
            SoftEther.RemoveLegacyService();

            // remove our named NIC first (best effort)
            if (File.Exists(se.VpnCmdExe) && se.ServiceExists())
            {
                Log.Line("Deleting virtual NIC via vpncmd");
                // The result is not checked; the adapter sweep below removes whatever is left.
                se.NicDelete("VPN");
            }
            else
            {
                Log.Line("vpncmd.exe or service unavailable — will remove the adapter directly");
            }

            // stop & delete service
            if (se.ServiceExists())
            {
                se.ServiceStop();
                // Even after a stop timeout, the service is still deleted and the uninstall
                // continues.
                if (!Poll.Until("service STOPPED", se.ServiceStopped, ServiceStopTimeout, 1000))
                {
                    Log.Line("SERVICE_STUCK: " + Config.ServiceName + " did not stop in time");
                    exit = ExitCodes.ServiceStuck;
                }
                se.ServiceDelete();
                Poll.Until("service deleted", () => !se.ServiceExists(), ServiceDeleteTimeout, 1000);
            }

            // Device Manager must be clean of our adapter + leftover dupes
            List<NetDevice> left = NetDevices.FindElrivexAdapters(Config.HardwareId);
            // All adapters with the hardware ID are handled, including duplicates left by earlier
            // installs.
            if (left.Count == 0)
            {
                Log.Line("No " + Config.HardwareId + " adapter present (already removed)");
            }
            else
            {
                foreach (NetDevice d in left)
                {
                    bool ok = false;
                    // Each device gets up to three Remove attempts. A device that still fails is
                    // logged and sets the exit code, but the loop goes on to the remaining
                    // devices.
                    for (int attempt = 1; attempt <= 3 && !ok; attempt++)
                    {
                        if (attempt > 1) Log.Line("  retry " + attempt + " for " + d.InstanceId);
                        ok = NetDevices.Remove(d, Config.HardwareId);
                    }
                    if (!ok)
                    {
                        Log.Line("NIC_REMOVE_FAILED: " + d.InstanceId);
                        exit = ExitCodes.NicRemoveFailed;
                    }
                }
            }

            // drop autorun entries and the recorded install root
            DeleteRunValues();
            // dest was resolved before this point, so deleting the recorded root does not change
            // which folder is removed below.
            Config.DeleteInstallRoot();

            // delete our install folder with bounded waiting
            if (Directory.Exists(dest))
            {
                TryDeleteTree(dest);
                // Polls every 500 ms for up to 10 s, then makes one more delete attempt before
                // reporting the folder as locked.
                bool gone = Poll.Until("install folder removed", () => !Directory.Exists(dest), FolderDeleteTimeout, 500);
                if (!gone)
                {
                    // one forced pass, then report honestly
                    TryDeleteTree(dest);
                    if (Directory.Exists(dest))
                    {
                        Log.Line("FOLDER_LOCKED: " + dest + " still present (likely a pending-reboot file lock)");
                        // A locked folder is reported only when no earlier step has already set a
                        // failure code.
                        if (exit == 0) exit = ExitCodes.FolderLocked;
                    }
                }
            }

            Log.Line(exit == 0 ? "NIC_RESULT=ok" : "NIC_RESULT=fail:" + exit);
            Log.Line("Uninstall finished with code " + exit);
            return exit;
        }

        /* ------------------------------------------------------------------ */
        public static int Status(Options o)
        {
            // Only reads state and logs it; nothing is changed.
            string dest = Config.ResolveDest(o.Dest);
            SoftEther se = new SoftEther(dest);
            bool haveCmd = File.Exists(se.VpnCmdExe);
            bool svc     = se.ServiceExists();
            List<NetDevice> adapters = NetDevices.FindElrivexAdapters(Config.HardwareId);

            Log.Line("status: dest=" + dest);
            Log.Line("  vpncmd.exe present : " + haveCmd);
            Log.Line("  service present    : " + svc);
            Log.Line("  adapters found     : " + adapters.Count);
            foreach (NetDevice d in adapters)
                Log.Line("    " + d + "  connection=\"" + (NetDevices.GetConnectionName(d) ?? "?") + "\"");

            // Returns 0 only when vpncmd.exe exists, the service exists and at least one adapter
            // is found; any other combination returns 16.
            return (haveCmd && svc && adapters.Count > 0) ? 0 : 16;
        }

        /* -------------------------- helpers --------------------------------- */

        static bool RenameConnection()
        {
            // Only the first matching adapter is renamed; if duplicates exist, which one is
            // renamed depends on the order FindElrivexAdapters returns.
            NetDevice dev = NetDevices.FindElrivexAdapters(Config.HardwareId).FirstOrDefault();

            if (dev == null) { Log.Line("  no adapter found to rename"); return false; }

            // Without a current name there is nothing to pass to netsh, so the rename counts as
            // failed.
            string nowName = NetDevices.GetConnectionName(dev);
            if (string.IsNullOrEmpty(nowName))
            {
                Log.Line("  could not resolve the current connection name for " + dev.InstanceId);
                return false;
            }
            // An adapter already carrying the target name, in any letter case, counts as success
            // without running netsh.
            if (string.Equals(nowName, Config.ConnectionName, StringComparison.OrdinalIgnoreCase))
            {
                Log.Line("  connection already named " + Config.ConnectionName);
                return true;
            }

            // avoid renaming onto a clash
            string listing = Proc.Run("netsh.exe", "interface show interface", 30, true).Output;
            // This is a plain, case-sensitive substring test on the whole netsh listing, so any
            // connection whose name contains the target text counts as a clash and blocks the
            // rename.
            if (listing.Contains(Config.ConnectionName))
            {
                Log.Line("  WARNING: another connection is already named " + Config.ConnectionName +
                         "; leaving \"" + nowName + "\" as-is to avoid a collision");
                return false;
            }

            // The name is put inside double quotes on the netsh command line, so a quote within it
            // would split the argument.
            if (nowName.IndexOf('"') >= 0)
            {
                Log.Line("  WARNING: connection name \"" + nowName + "\" cannot be passed to netsh safely; not renaming");
                return false;
            }

            // netsh's own result is ignored; success is decided by reading the connection name
            // back afterwards.
            Proc.Run("netsh.exe", "interface set interface name=\"" + nowName + "\" newname=\"" + Config.ConnectionName + "\"", 30, true);
            string after = NetDevices.GetConnectionName(dev);
            bool ok = string.Equals(after, Config.ConnectionName, StringComparison.OrdinalIgnoreCase);
            Log.Line("  rename " + (ok ? "verified" : "NOT verified") + " (\"" + nowName + "\" -> \"" +
                     Config.ConnectionName + "\", now \"" + after + "\")");
            return ok;
        }

        /// <summary>
        /// Stores the quoted path plus /uihelp under HKLM Run, for example "\"C:\Program
        /// Files\Elrivex\Elrivex VPN Client\vpnclient.exe\" /uihelp", so the helper starts again at
        /// each logon.
        /// </summary>
        static void WriteRunKey(string dest)
        {
            try
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                                     .CreateSubKey(Config.RunKey))
                {
                    if (key != null)
                        key.SetValue(Config.RunValueName,
                                     "\"" + Path.Combine(dest, "vpnclient.exe") + "\" /uihelp",
                                     RegistryValueKind.String);
                }
                Log.Line("  Run key written (helper returns at next logon)");
            }
            catch (Exception e) { Log.Line("  could not write Run key: " + e.Message); }
        }

        static void DeleteRunValues()
        {
            // The RunOnce value is removed as well, in case one is present.
            DeleteValue(Config.RunKey, Config.RunValueName);
            DeleteValue(Config.RunOnceKey, Config.RunOnceValueName);
        }

        /// <summary>
        /// A missing key or value does nothing; a line is logged only when a value is actually
        /// deleted, and errors are swallowed.
        /// </summary>
        static void DeleteValue(string key, string name)
        {
            try
            {
                using (RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                                   .OpenSubKey(key, writable: true))
                {
                    if (rk != null && rk.GetValue(name) != null)
                    {
                        rk.DeleteValue(name, false);
                        Log.Line("  removed " + key + "\\" + name);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies recursively. The driver check runs at every level, so a folder named driver, in
        /// any letter case, is skipped at any depth and not only at the top.
        /// </summary>
        static void CopyTree(string src, string dest)
        {
            Directory.CreateDirectory(dest);
            foreach (string f in Directory.GetFiles(src))
            {
                string target = Path.Combine(dest, Path.GetFileName(f));
                File.Copy(f, target, overwrite: true);
            }
            foreach (string d in Directory.GetDirectories(src))
            {
                string name = Path.GetFileName(d);
                if (string.Equals(name, "driver", StringComparison.OrdinalIgnoreCase))
                {
                    // legacy prebuilt driver folder must not be used — hamcore.se2 drives
                    Log.Line("  skipping legacy driver\\ folder (drivers come from hamcore.se2)");
                    continue;
                }
                CopyTree(d, Path.Combine(dest, name));
            }
        }

        /// <summary>
        /// Removes the old-named install folder under the 64-bit Program Files root, unless that
        /// folder is the current destination.
        /// </summary>
        static void RemoveLegacyFolder(string dest)
        {
            try
            {
                string root = Environment.GetEnvironmentVariable("ProgramW6432");
                if (string.IsNullOrEmpty(root))
                    root = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                string legacy = Path.Combine(root, @"Elrivex\SoftEther VPN Client");
                // Full paths are compared without trailing backslashes and ignoring case, so
                // "...\SoftEther VPN Client\" and "...\softether vpn client" match and the folder
                // is kept.
                if (string.Equals(Path.GetFullPath(legacy).TrimEnd('\\'), Path.GetFullPath(dest).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                    return;
                if (!Directory.Exists(legacy)) return;

                Log.Line("Removing pre-rename install folder " + legacy);
                TryDeleteTree(legacy);
                if (Directory.Exists(legacy))
                    Log.Line("  could not fully remove it (file in use); it can be deleted manually");
            }
            catch (Exception e) { Log.Line("  legacy folder cleanup skipped: " + e.Message); }
        }

        /// <summary>
        /// Recursive delete that only logs failures; callers check Directory.Exists afterwards to
        /// judge the outcome.
        /// </summary>
        static void TryDeleteTree(string path)
        {
            try { Directory.Delete(path, true); }
            catch (Exception e) { Log.Line("  delete " + path + " failed: " + e.Message); }
        }

        /// <summary>
        /// Returns the code unchanged so callers can return it directly, after logging the
        /// machine-readable NIC_RESULT line and then the error text.
        /// </summary>
        static int Fail(int code, string message)
        {
            // always terminate the machine-readable block
            Log.Line("NIC_RESULT=fail:" + code);
            Log.Line("ERROR: " + message);
            return code;
        }
    }
}

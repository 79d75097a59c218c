/*
 * Controls the VPN client installed in one destination folder: its Windows service through sc.exe,
 * its accounts and virtual adapters through vpncmd, and the helper process needed before an
 * adapter can be created. Most checks read tool output as text, such as sc.exe's error 1060 for a
 * service that does not exist, or the CSV rows vpncmd prints. Methods log and return bool or
 * ProcResult rather than throw, and the static members need no folder.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace BrabeVo
{
    /// <summary>
    /// Drives the SoftEther client: service control, process cleanup, account
    /// disconnection and virtual adapter commands through vpncmd.
    /// </summary>
    internal sealed class SoftEther
    {
        public const int ClientNotifyPort = 9983;

        readonly string _dest;

        public SoftEther(string destFolder)
        {
            _dest = destFolder;
        }

        /// <summary>
        /// Paths are rebuilt from _dest on each access, so they always point into the folder given
        /// to the constructor.
        /// </summary>
        public string VpnClientExe { get { return Path.Combine(_dest, "vpnclient.exe"); } }
        public string VpnCmdExe { get { return Path.Combine(_dest, "vpncmd.exe"); } }

        // ---------------------------------------------------------------
        public void DisconnectAllAccounts()
        {
            try
            {
                // Nothing is attempted unless vpncmd.exe exists and the service is registered; a
                // failing AccountList also ends the method quietly.
                if (!File.Exists(VpnCmdExe) || !ServiceExists()) return;
                var list = VpnCmd("AccountList", timeoutSeconds: 15);
                if (!list.Ok) return;

                // The first CSV field of each line is taken as the account name with its quotes
                // removed, so a row starting "Office", disconnects Office. Header rows, lines
                // without commas and blank names are skipped.
                foreach (var line in list.Output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var t = line.Trim();
                    if (t.IndexOf(',') < 0) continue;
                    var name = t.Split(',')[0].Trim().Trim('"');
                    if (name.Equals("Virtual Network Adapter Name", StringComparison.OrdinalIgnoreCase) ||
                        name.Equals("VPN Connection Setting Name", StringComparison.OrdinalIgnoreCase) ||
                        name.Equals("Item", StringComparison.OrdinalIgnoreCase) ||
                        string.IsNullOrEmpty(name))
                        continue;
                    Log.Line("  Disconnecting VPN account: " + name);
                    VpnCmd("AccountDisconnect \"" + name + "\"", timeoutSeconds: 10);
                }
            }
            catch (Exception ex) { Log.Line("  DisconnectAllAccounts skipped: " + ex.Message); }
        }

        /// <summary>Hard-kills GUI and client processes so files and handles are released.</summary>
        public static void KillVpnProcesses()
        {
            // Processes are matched by name without the .exe extension. Each one is killed and
            // given up to 3 seconds to exit, and failures are logged and skipped so that one stuck
            // process does not stop the rest.
            var names = new[] { "CalnoVio", "ElrivexRemoteSupport", "vpnclient", "vpncmd", "driver_installer_x64" };
            foreach (var name in names)
            {
                try
                {
                    foreach (var p in Process.GetProcessesByName(name))
                    {
                        try
                        {
                            Log.Line("  terminating running process " + p.ProcessName + " (PID " + p.Id + ")");
                            p.Kill();
                            p.WaitForExit(3000);
                        }
                        catch (Exception ex) { Log.Line("  could not kill " + p.ProcessName + ": " + ex.Message); }
                        finally { p.Dispose(); }
                    }
                }
                catch { }
            }
        }

        // ---------------------------------------------------------------
        public bool ServiceExists()
        {
            // sc.exe reports 1060 when the service is not installed; any other output, including a
            // failed sc run, counts as existing.
            return !Proc.Run("sc.exe", "query \"ElrivexRemoteService\"", 30, log: false).Contains("1060");
        }

        public bool ServiceStopped()
        {
            var r = Proc.Run("sc.exe", "query \"ElrivexRemoteService\"", 30, log: false);
            return r.Contains("STOPPED") || r.Contains("1060"); // STATE 1 STOPPED, or gone
        }

        public void ServiceStop() { Proc.Run("sc.exe", "stop \"ElrivexRemoteService\""); }
        public void ServiceDelete() { Proc.Run("sc.exe", "delete \"ElrivexRemoteService\""); }

        /// <summary>
        /// Creates the auto-start service. The binPath is quoted because the
        /// destination folder may contain spaces.
        /// </summary>
        public bool ServiceCreate()
        {
            // For a folder C:\VPN this sends binPath= "\"C:\VPN\vpnclient.exe\" /service". The
            // inner quotes are escaped so sc.exe keeps them in the stored path, and the space
            // after each "=" is part of sc.exe's syntax.
            var binPath = "\"" + VpnClientExe + "\" /service";
            var r = Proc.Run("sc.exe", "create \"ElrivexRemoteService\" binPath= \"" + binPath.Replace("\"", "\\\"")
                                   + "\" start= auto DisplayName= \"Elrivex Remote Service\"");
            if (!r.Ok) return false;
            // The description's result is not checked, because the service was already created.
            Proc.Run("sc.exe", "description \"ElrivexRemoteService\" \"Elrivex Remote Service Background Service\"");
            return true;
        }

        /// <summary>Stops and deletes any legacy services that are still registered.</summary>
        public static void RemoveLegacyService()
        {
            // For each legacy name: skip it if the query reports 1060, stop it, wait up to 10
            // seconds for STOPPED, and kill the VPN processes if it is still running. The delete
            // runs whether or not the stop succeeded.
            foreach (var legacyName in Config.LegacyServiceNames)
            {
                var q = Proc.Run("sc.exe", "query \"" + legacyName + "\"", 30, log: false);
                if (q.Contains("1060"))
                    continue;

                Log.Line("Removing legacy service " + legacyName);
                Proc.Run("sc.exe", "stop \"" + legacyName + "\"");
                if (!Poll.Until("legacy service stopped", delegate
                {
                    return Proc.Run("sc.exe", "query \"" + legacyName + "\"", 30, log: false).Contains("STOPPED");
                }, timeoutSeconds: 10))
                {
                    Log.Line("  service did not stop cleanly; terminating VPN processes to release handles");
                    KillVpnProcesses();
                }
                Proc.Run("sc.exe", "delete \"" + legacyName + "\"");
            }
        }

        public bool ServiceStart()
        {
            var r = Proc.Run("sc.exe", "start \"ElrivexRemoteService\"");
            // 1056: an instance is already running. Treat as success.
            return r.Ok || r.Contains("1056");
        }

        /// <summary>
        /// True if the SoftEther client's notify port is accepting TCP connections.
        /// Timeout is deliberately short so a polling loop can abort on a hang.
        /// </summary>
        public static bool NotifyPortOpen()
        {
            try
            {
                using (var c = new System.Net.Sockets.TcpClient())
                {
                    // The connect gets only 500 ms. A refused connection throws in EndConnect and,
                    // like a timeout, yields false; disposing the client closes any probe
                    // connection that did succeed.
                    var conn = c.BeginConnect("127.0.0.1", ClientNotifyPort, null, null);
                    if (!conn.AsyncWaitHandle.WaitOne(500)) return false;
                    c.EndConnect(conn);
                    return true;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Spawns 'vpnclient /uihelp' unless the notify port is already open, then
        /// polls until the port opens. NicCreate's driver install needs this helper.
        /// </summary>
        public bool EnsureUiHelperRunning(int timeoutSeconds)
        {
            if (NotifyPortOpen())
            {
                Log.Line("  uihelper notify port already open");
                return true;
            }

            Log.Line("Starting vpnclient /uihelp (required before NicCreate can install the driver)");
            // Proc.Start does not wait, so the helper keeps running after this method returns; the
            // port is then checked once per second for up to timeoutSeconds.
            if (!Proc.Start(VpnClientExe, "/uihelp"))
                return false;

            return Poll.Until("uihelper notify port " + ClientNotifyPort, NotifyPortOpen,
                              timeoutSeconds: timeoutSeconds, intervalMs: 1000);
        }

        // ---------------------------------------------------------------
        /// <summary>Runs a vpncmd command against the local client service.</summary>
        public ProcResult VpnCmd(string command, int timeoutSeconds = 120)
        {
            // Every command goes to the local client in CSV mode. The command text is appended as
            // given, so callers add quotes around names themselves, as DisconnectAllAccounts does.
            return Proc.Run(VpnCmdExe, "localhost /CLIENT /CSV /CMD " + command, timeoutSeconds: timeoutSeconds);
        }

        public bool NicListWorks()
        {
            return VpnCmd("NicList", timeoutSeconds: 30).Ok;
        }

        /// <summary>
        /// Uses the same CSV parsing as DisconnectAllAccounts, skipping the header row and
        /// comparing names without regard to case; a failing NicList gives false, the same as a
        /// missing adapter.
        /// </summary>
        public bool NicExists(string instance)
        {
            var r = VpnCmd("NicList", timeoutSeconds: 30);
            if (!r.Ok) return false;
            foreach (var line in r.Output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var t = line.Trim();
                if (t.IndexOf(',') < 0) continue;
                var first = t.Split(',')[0].Trim().Trim('"');
                if (first.Equals("Virtual Network Adapter Name", StringComparison.OrdinalIgnoreCase)) continue;
                if (first.Equals(instance, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        public ProcResult NicCreate(string instance)
        {
            // The adapter name is passed unquoted and the default 120-second vpncmd limit applies.
            return VpnCmd("NicCreate " + instance);
        }

        public ProcResult NicEnable(string instance)
        {
            return VpnCmd("NicEnable " + instance, timeoutSeconds: 120);
        }

        public ProcResult NicDelete(string instance)
        {
            return VpnCmd("NicDelete " + instance, timeoutSeconds: 120);
        }
    }
}

/*
 * Controls the VPN client installed in a destination folder: its Windows service through sc.exe,
 * its UI helper process, and its virtual adapters through vpncmd. Service state is read by
 * searching sc.exe output for status words and error numbers. vpncmd runs against the local client
 * in CSV mode. EnsureUiHelperRunning launches the helper only when needed and treats an open
 * notify port as proof that it is listening.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;

namespace BrabeVo
{
    /// <summary>
    /// SoftEther client library wrapper.
    /// </summary>
    internal sealed class SoftEther
    {
        public const int ClientNotifyPort = 9983;

        private readonly string _dest;
        public SoftEther(string destFolder) { _dest = destFolder; }

        public string VpnClientExe { get { return Path.Combine(_dest, "vpnclient.exe"); } }
        public string VpnCmdExe { get { return Path.Combine(_dest, "vpncmd.exe"); } }

        public bool ServiceExists()
        {
            // Only output containing 1060 counts as absent, so any other failure of the query,
            // including sc.exe not starting, reports the service as existing.
            ProcResult r = Proc.Run("sc.exe", "query \"ElrivexVPN\"", 30, false);
            return !r.Contains("1060");
        }

        public bool ServiceStopped()
        {
            ProcResult r = Proc.Run("sc.exe", "query \"ElrivexVPN\"", 30, false);
            // An absent service also counts as stopped.
            return r.Contains("STOPPED") || r.Contains("1060");
        }

        public void ServiceStop()
        {
            Proc.Run("sc.exe", "stop \"ElrivexVPN\"");
        }

        public void ServiceDelete()
        {
            Proc.Run("sc.exe", "delete \"ElrivexVPN\"");
        }

        public bool ServiceCreate()
        {
            // The executable path is quoted inside binPath, and those inner quotes are escaped
            // with backslashes. For destination C:\VPN the argument becomes binPath=
            // "\"C:\VPN\vpnclient.exe\" /service".
            string path = "\"" + VpnClientExe + "\" /service";
            ProcResult r = Proc.Run("sc.exe", "create \"ElrivexVPN\" binPath= \"" + path.Replace("\"", "\\\"") +
                                              "\" start= auto DisplayName= \"Elrivex VPN Client\"");
            if (!r.Ok) return false;
            // The description is set only after create succeeds, and its outcome does not affect
            // the result.
            Proc.Run("sc.exe", "description \"ElrivexVPN\" \"Elrivex VPN Client Background Service\"");
            return true;
        }

        /// <summary>
        /// Stops and deletes the service of an older install, if it exists.
        /// </summary>
        public static void RemoveLegacyService()
        {
            ProcResult q = Proc.Run("sc.exe", "query \"ElrivexSEVPNCLIENT\"", 30, false);
            if (q.Contains("1060")) return;   // does not exist
            Log.Line("Removing legacy service ElrivexSEVPNCLIENT");
            Proc.Run("sc.exe", "stop \"ElrivexSEVPNCLIENT\"");
            // Waits up to 15 seconds for STOPPED, but the delete below runs whether or not the
            // wait succeeded.
            Poll.Until("legacy service stopped", delegate {
                return Proc.Run("sc.exe", "query \"ElrivexSEVPNCLIENT\"", 30, false).Contains("STOPPED");
            }, 15);
            Proc.Run("sc.exe", "delete \"ElrivexSEVPNCLIENT\"");
        }

        public bool ServiceStart()
        {
            ProcResult r = Proc.Run("sc.exe", "start \"ElrivexVPN\"", 120);
            return r.Ok || r.Contains("1056");   // 1056 = already started
        }

        /// <summary>Whether the client's notify port accepts connections.</summary>
        public static bool NotifyPortOpen()
        {
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    // Connects to the loopback address and gives up after 500 ms; a refused
                    // connection throws from EndConnect and, like any exception, returns false.
                    IAsyncResult ar = c.BeginConnect("127.0.0.1", ClientNotifyPort, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(500)) return false;
                    c.EndConnect(ar);
                    return true;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Starts the UI helper if its notify port is not open yet and waits until it listens.
        /// </summary>
        public bool EnsureUiHelperRunning(int timeoutSeconds)
        {
            if (NotifyPortOpen())
            {
                Log.Line("  uihelper notify port already open");
                return true;
            }
            Log.Line("Starting vpnclient /uihelp (required before NicCreate can install the driver)");
            // Proc.Start returns as soon as the process is launched, so readiness is decided by
            // polling the notify port until timeoutSeconds runs out.
            if (!Proc.Start(VpnClientExe, "/uihelp")) return false;
            return Poll.Until("uihelper notify port " + ClientNotifyPort, NotifyPortOpen, timeoutSeconds);
        }

        public ProcResult VpnCmd(string command, int timeoutSeconds = 120)
        {
            // The command is appended without quoting, so the instance name and any other words
            // reach vpncmd exactly as written.
            return Proc.Run(VpnCmdExe, "localhost /CLIENT /CSV /CMD " + command, timeoutSeconds);
        }

        public bool NicListWorks()
        {
            ProcResult r = VpnCmd("NicList", 30);
            // Only the exit code matters here; the listing itself is not parsed.
            return r.Ok;
        }

        public bool NicExists(string instance)
        {
            ProcResult r = VpnCmd("NicList", 30);
            if (!r.Ok) return false;
            // Lines without a comma are skipped, the first field is the adapter name with quotes
            // trimmed, and the header row is skipped by its column name. A line such as
            // "VPN","Enabled",... gives the name VPN, matched ignoring case. A failed NicList
            // returns false, the same as a missing adapter.
            foreach (string line in r.Output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string l = line.Trim();
                if (l.IndexOf(',') < 0) continue;   // header, prompt and "The command completed..."
                string name = l.Split(',')[0].Trim().Trim('"');
                if (name.Equals("Virtual Network Adapter Name", StringComparison.OrdinalIgnoreCase)) continue;
                if (name.Equals(instance, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        public ProcResult NicCreate(string instance)
        {
            // Each of the three adapter commands allows 120 seconds.
            return VpnCmd("NicCreate " + instance, 120);
        }

        public ProcResult NicEnable(string instance)
        {
            return VpnCmd("NicEnable " + instance, 120);
        }

        public ProcResult NicDelete(string instance)
        {
            return VpnCmd("NicDelete " + instance, 120);
        }

    }
}

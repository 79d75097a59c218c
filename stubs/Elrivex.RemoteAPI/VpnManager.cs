// Stand-in for Elrivex.RemoteAPI (outside code no registry serves): control of the VPN client.
// The VPN client and its virtual network adapter are a host program that can't be had; this
// keeps their state in a folder (setting ELRIVEX_VPN_HOME) and stands a hub connection in with
// a TCP connection to the VPN edge server.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Elrivex.RemoteAPI.Core
{
    /// <summary>Folder that holds the stand-in VPN client's state.</summary>
    internal static class VpnHome
    {
        public const string Setting = "ELRIVEX_VPN_HOME";

        public static string Path
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable(Setting);
                return string.IsNullOrWhiteSpace(dir)
                    ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Elrivex", "VpnClient")
                    : dir;
            }
        }

        public static string NicFile => System.IO.Path.Combine(Path, "nic");
    }

    /// <summary>Keeps each hub's client certificate for the VPN account.</summary>
    public static class VpnCertStore
    {
        public static string GetPath(string serial)
        {
            return Path.Combine(VpnHome.Path, "certs", serial + ".cer");
        }

        public static void Save(string serial, byte[] certificate)
        {
            var path = GetPath(serial);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, certificate);
        }
    }

    public static class VpnManager
    {
        private const string ACCOUNT_PREFIX = "Elrivex_";
        private static readonly Dictionary<string, TcpClient> Accounts = new Dictionary<string, TcpClient>();

        public static bool IsSoftEtherInstalled() => Directory.Exists(VpnHome.Path);

        public static bool IsVirtualNicCreated() => File.Exists(VpnHome.NicFile);

        public static bool IsClientFullyReady() => IsSoftEtherInstalled() && IsVirtualNicCreated();

        /// <summary>
        /// Runs the setup at the given path, or else the stand-in's own setup: a shell that makes
        /// the client's folder and its virtual adapter.
        /// </summary>
        public static Process LaunchSetup(string setupPath)
        {
            if (setupPath != null)
            {
                if (!File.Exists(setupPath)) throw new FileNotFoundException("VPN setup not found.", setupPath);
                return Process.Start(new ProcessStartInfo(setupPath) { UseShellExecute = true });
            }

            var windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            var command = windows
                ? string.Format("/c mkdir \"{0}\" 2>nul & echo vnic>\"{1}\"", VpnHome.Path, VpnHome.NicFile)
                : string.Format("-c \"mkdir -p '{0}' && echo vnic > '{1}'\"", VpnHome.Path, VpnHome.NicFile);
            return Process.Start(new ProcessStartInfo(windows ? "cmd.exe" : "/bin/sh", command)
            {
                UseShellExecute = false,
                CreateNoWindow = true
            });
        }

        /// <summary>
        /// Creates the hub's account (named ACCOUNT_PREFIX + serial) and starts connecting it to
        /// the edge server; WaitForConnected tells when it is up.
        /// </summary>
        public static void ConnectToHub(string serial, byte[] certificate, string server, int port)
        {
            if (certificate == null || certificate.Length == 0)
                throw new ArgumentException("A client certificate is required.", nameof(certificate));
            if (!IsClientFullyReady())
                throw new InvalidOperationException("The VPN client is not set up.");

            Disconnect(serial);
            var client = new TcpClient();
            lock (Accounts)
                Accounts[ACCOUNT_PREFIX + serial] = client;
            client.ConnectAsync(server, port).ContinueWith(t => { var _ = t.Exception; });
        }

        /// <summary>True once the account's connection is up, false after timeoutSeconds.</summary>
        public static bool WaitForConnected(string accountName, int timeoutSeconds)
        {
            var deadline = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            do
            {
                TcpClient client;
                lock (Accounts)
                    Accounts.TryGetValue(accountName, out client);
                if (client == null) return false;
                if (client.Connected) return true;
                Thread.Sleep(100);
            } while (DateTime.UtcNow < deadline);
            return false;
        }

        public static void Disconnect(string serial)
        {
            TcpClient client;
            lock (Accounts)
            {
                if (!Accounts.TryGetValue(ACCOUNT_PREFIX + serial, out client)) return;
                Accounts.Remove(ACCOUNT_PREFIX + serial);
            }
            client.Close();
        }

        /// <summary>Drops the accounts whose connection the server has closed.</summary>
        public static void RefreshConnectionStatus()
        {
            lock (Accounts)
            {
                foreach (var name in Accounts.Keys.ToList())
                {
                    var client = Accounts[name];
                    if (IsClosed(client))
                    {
                        client.Close();
                        Accounts.Remove(name);
                    }
                }
            }
        }

        private static bool IsClosed(TcpClient client)
        {
            if (!client.Connected) return true;
            var socket = client.Client;
            return socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0;
        }

        /// <summary>This side's address of the first connected account, or null.</summary>
        public static string GetVirtualNicIp()
        {
            lock (Accounts)
            {
                var client = Accounts.Values.FirstOrDefault(c => c.Connected);
                return (client?.Client.LocalEndPoint as IPEndPoint)?.Address.ToString();
            }
        }
    }
}

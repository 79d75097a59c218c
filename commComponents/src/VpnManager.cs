using System.Net.NetworkInformation;

namespace commComponents
{
    /// <summary>
    /// The configurator's view of the remote-maintenance VPN: it hands on to the VPN client
    /// control of Elrivex.RemoteAPI and remembers the hub (the server serial) it connected, so the
    /// status bar can read the last known state without asking the client.
    /// </summary>
    public static class VpnManager
    {
        private const string ACCOUNT_PREFIX = "Elrivex_";
        private static string _hubId;
        private static string _connectedHubId;

        public static bool IsSoftEtherInstalled() => Elrivex.RemoteAPI.Core.VpnManager.IsSoftEtherInstalled();

        public static bool IsVirtualNicCreated() => Elrivex.RemoteAPI.Core.VpnManager.IsVirtualNicCreated();

        public static bool IsInternetAvailable() => NetworkInterface.GetIsNetworkAvailable();

        public static void ConnectToHub(string serial, byte[] certificate, string server, int port)
        {
            _hubId = serial;
            Elrivex.RemoteAPI.Core.VpnManager.ConnectToHub(serial, certificate, server, port);
        }

        public static bool WaitForConnected(string accountName, int timeoutSeconds)
        {
            bool connected = Elrivex.RemoteAPI.Core.VpnManager.WaitForConnected(accountName, timeoutSeconds);
            if (connected && accountName == ACCOUNT_PREFIX + _hubId)
                _connectedHubId = _hubId;
            return connected;
        }

        public static void Disconnect(string hubId)
        {
            Elrivex.RemoteAPI.Core.VpnManager.Disconnect(hubId);
            if (hubId == _connectedHubId)
                _connectedHubId = null;
        }

        /// <summary>Asks the client which connection is still up: the connected hub, or null.</summary>
        public static string RefreshConnectionStatus()
        {
            Elrivex.RemoteAPI.Core.VpnManager.RefreshConnectionStatus();
            _connectedHubId = _hubId != null && Elrivex.RemoteAPI.Core.VpnManager.WaitForConnected(ACCOUNT_PREFIX + _hubId, 0) ? _hubId : null;
            return _connectedHubId;
        }

        public static string GetConnectedHubId() => RefreshConnectionStatus();

        /// <summary>The hub found connected at the last refresh or connect, without asking the client.</summary>
        public static string GetCachedConnectedHubId() => _connectedHubId;

        public static bool IsAnyHubConnected() => GetConnectedHubId() != null;

        public static string GetVirtualNicIp() => Elrivex.RemoteAPI.Core.VpnManager.GetVirtualNicIp();
    }
}

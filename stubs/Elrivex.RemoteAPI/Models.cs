// Stand-in for Elrivex.RemoteAPI (outside code no registry serves): the replies of the cloud VPN API.
using System;
using Newtonsoft.Json;

namespace Elrivex.RemoteAPI.API.Models
{
    public enum VersionCompatibilityStatus
    {
        Compatible,
        ProtocolMismatch,
        ClientOutdated
    }

    /// <summary>The VPN edge server that clients connect to.</summary>
    public class VpnEndpoint
    {
        [JsonProperty("server")] public string Server { get; set; }
        [JsonProperty("port")] public int Port { get; set; }
    }

    public class ServerVersionInfo
    {
        [JsonProperty("version")] public string Version { get; set; }
        [JsonProperty("protocol_version")] public string ProtocolVersion { get; set; }
        [JsonProperty("min_client_version")] public string MinClientVersion { get; set; }

        /// <summary>
        /// A different protocol is a mismatch; a client older than MinClientVersion is outdated.
        /// Values the server leaves empty are not checked.
        /// </summary>
        public VersionCompatibilityStatus CheckCompatibility(string clientVersion, string clientProtocolVersion)
        {
            if (!string.IsNullOrWhiteSpace(ProtocolVersion) &&
                !string.Equals(ProtocolVersion.Trim(), clientProtocolVersion.Trim(), StringComparison.OrdinalIgnoreCase))
                return VersionCompatibilityStatus.ProtocolMismatch;

            if (!string.IsNullOrWhiteSpace(MinClientVersion) &&
                System.Version.TryParse(MinClientVersion, out var min) &&
                System.Version.TryParse(clientVersion, out var client) && client < min)
                return VersionCompatibilityStatus.ClientOutdated;

            return VersionCompatibilityStatus.Compatible;
        }
    }

    /// <summary>What the hub (edge) of a serial reports to the cloud.</summary>
    public class HubStatus
    {
        [JsonProperty("edge_version")] public string EdgeVersion { get; set; }
        [JsonProperty("edge_protocol_version")] public string EdgeProtocolVersion { get; set; }
        [JsonProperty("is_bridge")] public bool IsBridge { get; set; }
        [JsonProperty("lan_ip")] public string LanIp { get; set; }
    }
}

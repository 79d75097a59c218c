/*
 * Records a device on a hub, using its MAC address as the row key. It also holds the device's
 * endpoint-to-channel list, its system endpoint and its RxOnWhenIdle flag.
 */
using Zenbeto.Common.Configuration;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Zenbeto.Core.Configuration
{
    public class DeviceInfo : ContainerInfo
    {
        [JsonPropertyName("es")]
        public List<DeviceInfoItem> Endpoints { get; set; } = new List<DeviceInfoItem>();

        public DeviceInfo(string hubIdentifier, bool a, string macAddress)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(macAddress))
        {
        }

        [JsonIgnore]
        public string MacAddress
        {
            get
            {
                // The row key is the MAC address exactly as passed to GetRowKey, so lookups need
                // the same casing and format.
                return RowKey;
            }
        }

        [JsonConstructor]
        public DeviceInfo(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        [JsonPropertyName("rx")]
        public bool RxOnWhenIdle { get; set; }

        [JsonPropertyName("se")]
        public byte SystemEndpoint { get; set; }

        public static string GetPartitionKey(string hubIdentifier)
        {
            return $"{Regex.Replace(hubIdentifier, "\\-", "").ToUpper()}:{NameOf(typeof(DeviceInfo))}";
        }

        public static string GetRowKey(string macAddress)
        {
            return $"{macAddress}";
        }
    }
}

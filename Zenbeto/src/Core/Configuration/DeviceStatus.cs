/*
 * Stores one value reported by a device on a hub. There is one partition for each hub and MAC
 * address pair, and one row for each epMfgClusterAttribute string.
 */
using Zenbeto.Common.Configuration;
using System.Linq;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Zenbeto.Core.Configuration
{
    public class DeviceStatus : ContainerInfo
    {
        public DeviceStatus(string hubIdentifier, string macAddress, string epMfgClusterAttribute)
            : base(GetPartitionKey(hubIdentifier, macAddress), GetRowKey(epMfgClusterAttribute))
        {
        }

        [JsonConstructor]
        public DeviceStatus(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        [JsonIgnore]
        public string MacAddress
        {
            get
            {
                // Reads the third ':'-separated partition segment. It equals the MAC address only
                // while the hub part and the NameOf result contain no ':'. A MAC written with
                // colons is cut at its first colon.
                return this.PartitionKey.Split(':').Skip(2).First();
            }
        }

        [JsonIgnore]
        public string EpMfgClusterAttribute
        {
            get
            {
                return this.RowKey;
            }
        }

        [JsonPropertyName("v")]
        public object Value { get; set; }

        public static string GetPartitionKey(string hubIdentifier, string macAddress)
        {
            return $"{Regex.Replace(hubIdentifier, "\\-", "").ToUpper()}:{NameOf(typeof(DeviceStatus))}:{macAddress}";
        }

        public static string GetRowKey(string epMfgClusterAttribute)
        {
            return $"{epMfgClusterAttribute}";
        }
    }
}

/*
 * Records a pending operation for a hub under a caller-chosen key, with a MAC address kept
 * separately under "m".
 */
using Zenbeto.Common.Configuration;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Zenbeto.Core.Configuration
{
    public class DevicePendingOperation : ContainerInfo
    {
        [JsonIgnore]
        public string Key
        {
            get
            {
                // Returns the row key, which is the key string passed to the hub constructor,
                // unchanged.
                return RowKey;
            }
        }

        public DevicePendingOperation(string hubIdentifier, bool a, string key)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(key))
        {
        }

        [JsonPropertyName("m")]
        public string MacAdress { get; set; }

        [JsonConstructor]
        public DevicePendingOperation(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        public static string GetPartitionKey(string hubIdentifier)
        {
            return $"{Regex.Replace(hubIdentifier, "\\-", "").ToUpper()}:{NameOf(typeof(DevicePendingOperation))}";
        }

        /// <summary>
        /// The hub constructor passes its key argument here, so the row key is that key in whatever
        /// form it takes.
        /// </summary>
        public static string GetRowKey(string macAddress)
        {
            return $"{macAddress}";
        }
    }
}

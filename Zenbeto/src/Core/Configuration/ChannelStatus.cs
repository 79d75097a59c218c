/*
 * Stores the current value of one named property of a function channel. There is one partition for
 * each hub and channel pair, and one row for each property name.
 */
using Zenbeto.Common.Configuration;
using System;
using System.Linq;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Zenbeto.Core.Configuration
{
    public class ChannelStatus : ContainerInfo
    {
        public ChannelStatus(string hubIdentifier, string functionChannelId, string propertyName)
            : base(GetPartitionKey(hubIdentifier, functionChannelId), GetRowKey(propertyName))
        {
        }

        [JsonConstructor]
        public ChannelStatus(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        [JsonIgnore]
        public string FunctionChannelId
        {
            get
            {
                // Reads the third ':'-separated partition segment. That segment is the channel id
                // only while the hub part and the NameOf result contain no ':'.
                return this.PartitionKey.Split(':').Skip(2).First();
            }
        }

        [JsonIgnore]
        public string PropertyName
        {
            get
            {
                return this.RowKey;
            }
        }

        [JsonPropertyName("v")]
        public object Value { get; set; }

        public static string GetPartitionKey(string hubIdentifier, string functionChannelId)
        {
            // Example: ("ab-12", "5") gives "AB12:", then the NameOf suffix, then ":5".
            return $"{Regex.Replace(hubIdentifier, "\\-", "").ToUpper()}:{NameOf(typeof(ChannelStatus))}:{functionChannelId}";
        }

        public static string GetRowKey(string propertyName)
        {
            return $"{propertyName}";
        }
    }
}

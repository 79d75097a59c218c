/*
 * Stores a desired value, or list of values, for one command or property of a function channel on
 * a hub. The row key joins the channel id, a C or P flag and the name with ':'. The read-only
 * getters split the row key again, so they depend on GetRowKey's format.
 */
using Zenbeto.Common.Configuration;
using System;
using System.Linq;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Zenbeto.Core.Configuration
{
    public class ChannelDesired : ContainerInfo
    {
        public ChannelDesired(string hubIdentifier, string functionChannelId, bool command, string name)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(functionChannelId, command, name))
        {
        }

        [JsonConstructor]
        public ChannelDesired(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        [JsonIgnore]
        public string FunctionChannelId
        {
            get
            {
                return RowKey.Split(':').First();
            }
        }

        [JsonIgnore]
        public string Name
        {
            get
            {
                // Takes only the third segment, so a name containing ':' comes back cut short; a
                // row key with fewer than three segments makes First throw.
                return RowKey.Split(':').Skip(2).First();
            }
        }

        [JsonIgnore]
        public bool Command
        {
            get
            {
                // Any second segment other than "C" or "c", including "P", reads as false.
                return RowKey.Split(':').Skip(1).First().Equals("C", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        [JsonPropertyName("v")]
        public object Parameter { get; set; }

        [JsonPropertyName("vs")]
        public object[] Parameters { get; set; }

        public static string GetPartitionKey(string hubIdentifier)
        {
            return $"{Regex.Replace(hubIdentifier, "\\-", "").ToUpper()}:{NameOf(typeof(ChannelDesired))}";
        }

        public static string GetRowKey(string functionChannelId, bool command, string propertyName)
        {
            // Example: ("12", true, "level") gives "12:C:level"; with false it gives "12:P:level".
            return $"{functionChannelId}:{(command ? "C" : "P")}:{propertyName}";
        }
    }
}

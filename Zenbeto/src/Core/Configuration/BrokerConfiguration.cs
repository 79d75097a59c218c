/*
 * Holds one message broker's address, port and login for each connector, under a connector
 * partition and the fixed row key "$", with short JSON names.
 */
using Zenbeto.Common.Configuration;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    public class BrokerConfiguration : ContainerInfo
    {
        [JsonConstructor]
        public BrokerConfiguration(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        public BrokerConfiguration(string connectorId, bool na, string functionChannelId)
            : base(GetPartitionKey(connectorId), "$")
        {
        }

        public static string GetPartitionKey(string connectorId)
        {
            // Uses connectorId as given, without the hyphen stripping and uppercasing applied to
            // hub identifiers elsewhere.
            return $"{connectorId}:{NameOf(typeof(BrokerConfiguration))}";
        }

        public static string GetRowKey()
        {
            // This is the same "$" the connector constructor passes, so each connector partition
            // holds a single broker entry.
            return $"$";
        }

        [JsonPropertyName("ip")]
        public string Ip { get; set; }

        [JsonPropertyName("port")]
        public int Port { get; set; }

        [JsonPropertyName("usr")]
        public string Username { get; set; }

        [JsonPropertyName("pwd")]
        public string Password { get; set; }
    }
}

/*
 * Records a warmup operation for a hub, with a row key derived from its payload. The constructor
 * serializes the payload to a JsonNode and makes sure it carries the key under "k". It then hashes
 * the compact JSON with SHA-512 and keeps the absolute value of the first four bytes read as an
 * int. Rid parses that row key back, Key reads "k", and equality uses the partition and row key
 * together.
 */
using Zenbeto.Common.Configuration;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Zenbeto.Core.Configuration
{
    public class DeviceWarmupOperation : ContainerInfo
    {
        [JsonConstructor]
        public DeviceWarmupOperation(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }

        public DeviceWarmupOperation(string hubIdentifier, string key, string operation, object obj, bool rxOnWhenIdle)
            : base(GetPartitionKey(hubIdentifier), string.Empty)
        {
            Info = System.Text.Json.JsonSerializer.SerializeToNode(obj);
            // obj must serialize to a JSON object; a null, an array or a plain value makes this
            // indexer throw. A "k" already present in the payload is kept, and key is not used.
            if (Info["k"] == null)
            {
                Info["k"] = key;
            }

            // Ensure request id will be written
            var j = JObject.FromObject(obj);
            if (!j.ContainsKey("k"))
            {
                j.Add("k", key);
            }

            this.Operation = operation;

            //
            // Track only payload information in RowKey.
            // Hash and store as signed int32.

            var options = new JsonSerializerOptions
            {
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                WriteIndented = false
            };

            // Operation and rxOnWhenIdle are not part of this text, so they have no effect on the
            // row key.
            var json = System.Text.Json.JsonSerializer.Serialize(Info, options);
            var jsonBytes = Encoding.UTF8.GetBytes(json);
            using (var sha = SHA512.Create())
            {
                // BitConverter reads the bytes in the platform's byte order. Math.Abs keeps the
                // key non-negative and throws OverflowException for int.MinValue.
                var r = BitConverter.ToInt32(sha.ComputeHash(jsonBytes).Take(4).ToArray(), 0);
                r = Math.Abs(r);
                this.RowKey = r.ToString();
                this.RxOnWhenIdle = rxOnWhenIdle;
            }
        }

        [JsonPropertyName("o")]
        public string Operation { get; set; }

        [JsonIgnore]
        public int Rid
        {
            get
            {
                return int.Parse(this.RowKey);
            }
        }

        [JsonPropertyName("ps")]
        public System.Collections.Generic.List<int> Pid { get; set; }

        [JsonIgnore]
        public string Key
        {
            get
            {
                // Returns null when "k" is absent, and throws if "k" is not a JSON string.
                return Info["k"]?.GetValue<string>();
            }
        }

        [JsonPropertyName("i")]
        public JsonNode Info { get; set; }

        [JsonPropertyName("r")]
        public int Retry { get; set; }

        [JsonPropertyName("rx")]
        public bool RxOnWhenIdle { get; set; }

        [JsonPropertyName("s")]
        public bool Success { get; set; }

        public static string GetPartitionKey(string hubIdentifier)
        {
            return $"{Regex.Replace(hubIdentifier, "\\-", "").ToUpper()}:{NameOf(typeof(DeviceWarmupOperation))}";
        }

        public override string ToString()
        {
            return $"Entity: {this.PartitionKey} > {this.RowKey} > {this.Key} > {this.Operation}";
        }

        public override int GetHashCode()
        {
            // Equality covers only the hub partition and the hashed row key, so Retry, Success and
            // Pid play no part.
            return $"{PartitionKey}.{RowKey}".GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var objHashCode = GetHashCode();
            // A null obj gives a null hash and so compares unequal.
            var hashCode = obj?.GetHashCode();

            return objHashCode == hashCode;
        }
    }
}

/*
 * JSON shapes of an attribute write request: a cluster on one endpoint, a manufacturer code and a
 * client flag. It carries a list of entries, each giving an attribute id, a type byte and a value.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class Write
    {
        [JsonPropertyName("as")]
        public IEnumerable<WriteInfo> Attributes { get; set; }
        [JsonPropertyName("cl")]
        public bool Client { get; set; }
        [JsonPropertyName("c")]
        public ushort ClusterId { get; set; }
        [JsonPropertyName("e")]
        public byte Endpoint { get; set; }
        [JsonPropertyName("m")]
        public ushort Mfg { get; set; }
    }

    public class WriteInfo
    {
        [JsonPropertyName("a")]
        public ushort Id { get; set; }
        [JsonPropertyName("t")]
        public byte Type { get; set; }
        /// <summary>
        /// Declared as object, so System.Text.Json fills it with a JsonElement that callers must
        /// read according to Type.
        /// </summary>
        [JsonPropertyName("v")]
        public object Value { get; set; }
    }
}

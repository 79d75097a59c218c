/*
 * JSON shape of an attribute read request: a cluster on one endpoint, a manufacturer code and the
 * attribute ids to read.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class Read
    {
        [JsonPropertyName("m")]
        public ushort Mfg { get; set; }
        [JsonPropertyName("as")]
        public IEnumerable<ushort> AttributeIds { get; set; }
        [JsonPropertyName("c")]
        public ushort ClusterId { get; set; }
        [JsonPropertyName("e")]
        public byte Endpoint { get; set; }
    }
}

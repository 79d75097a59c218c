/*
 * JSON shape for binding a source endpoint's cluster to a destination group address, with a
 * manufacturer code, under one-letter keys.
 */
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class BindGroup
    {
        [JsonPropertyName("c")]
        public ushort ClusterId { get; set; }
        [JsonPropertyName("e")]
        public byte SrcEndpoint { get; set; }
        [JsonPropertyName("m")]
        public ushort Mfg { get; set; }
        [JsonPropertyName("g")]
        public ushort DstGroup { get; set; }
    }
}

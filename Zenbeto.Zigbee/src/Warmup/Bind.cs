/*
 * JSON shape for a binding from a source endpoint and cluster to a destination device's endpoint,
 * with a manufacturer code and short property keys.
 */
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class Bind
    {
        [JsonPropertyName("dm")]
        public string DstIeee { get; set; }
        [JsonPropertyName("m")]
        public ushort Mfg { get; set; }
        [JsonPropertyName("c")]
        public ushort ClusterId { get; set; }
        [JsonPropertyName("se")]
        public byte SrcEndpoint { get; set; }
        [JsonPropertyName("de")]
        public byte DstEndpoint { get; set; }
    }
}

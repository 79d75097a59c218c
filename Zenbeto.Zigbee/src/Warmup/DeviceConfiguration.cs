/*
 * JSON shape pairing a function channel identifier with a hash string, under keys fc and hash.
 */
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class DeviceConfiguration
    {
        [JsonPropertyName("fc")]
        public string FunctionChannelId { get; set; }
        [JsonPropertyName("hash")]
        public string Hash { get; set; }
    }
}

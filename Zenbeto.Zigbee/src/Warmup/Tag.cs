/*
 * JSON shape stamping a command number with a timestamp and a boolean First flag.
 */
using System;
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class Tag
    {
        [JsonPropertyName("m")]
        public uint Command { get; set; }
        [JsonPropertyName("d")]
        public DateTime Timestamp { get; set; }
        [JsonPropertyName("f")]
        public bool First { get; set; }
    }
}

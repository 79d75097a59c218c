/*
 * JSON shape of a numbered command with a map of named parameters whose values are left untyped.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class Generic
    {
        [JsonPropertyName("c")]
        public uint Command { get; set; }
        [JsonPropertyName("ps")]
        public Dictionary<string, object> Parameters { get; set; }
    }
}

/*
 * JSON shape holding a timezone string under key t.
 */
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class Config
    {
        [JsonPropertyName("t")]
        public string Timezone { get; set; }
    }
}

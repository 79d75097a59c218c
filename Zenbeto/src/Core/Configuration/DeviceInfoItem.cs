/*
 * Pairs a device endpoint number with a function channel id, serialized as "e" and "f".
 */
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    public class DeviceInfoItem
    {
        [JsonPropertyName("e")]
        public byte Endpoint { get; set; }

        [JsonPropertyName("f")]
        public string FunctionChannel { get; set; }
    }
}

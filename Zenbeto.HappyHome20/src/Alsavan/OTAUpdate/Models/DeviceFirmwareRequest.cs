/*
 * Describes one device's firmware state for a request; only LastFirmwareVersion is renamed,
 * serialized under the key CurrentFwVersion.
 */
using System.Text.Json.Serialization;

namespace Alsavan.OTAUpdate.Models
{
    public class DeviceFirmwareRequest
    {
        public string HubId { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceId { get; set; }
        [JsonPropertyName("CurrentFwVersion")]
        public string LastFirmwareVersion { get; set; }
    }
}

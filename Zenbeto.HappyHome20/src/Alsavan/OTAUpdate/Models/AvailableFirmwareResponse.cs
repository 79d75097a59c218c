/*
 * Data shape for a hub's firmware-availability reply, bound to camelCase JSON keys: hub id,
 * whether updates exist, and whether they are forced.
 */
using System.Text.Json.Serialization;
using Alsavan.OTAUpdate;

namespace Alsavan.OTAUpdate.Models
{
    public class AvailableFirmwareResponse
    {
        [JsonPropertyName("hubId")]
        public string HubId { get; set; }
        [JsonPropertyName("availableFirmwareUpdates")]
        public bool AvailableFirmwareUpdates { get; set; }
        [JsonPropertyName("availableFirmwareUpdatesForced")]
        public bool AvailableFirmwareUpdatesForced { get; set; }
    }
}

/*
 * Records one device announcement: the time it was announced, the device's IEEE address, its MAC
 * capabilities, its short network address and a summary.
 */
using System;
using System.Text.Json.Serialization;
using Zenbeto.Common.Json;

namespace Zenbeto.Zigbee.Models
{
    public class AnnouncedDevice
    {
        public DateTime AnnounceTime { get; set; }

        [JsonConverter(typeof(ByteArrayReverseStringConverter))]
        public byte[] IEEE { get; set; }

        public MACCapabilities MACCapabilities { get; set; }

        public UInt16 ShortAddress { get; set; }

        public ZigbeeDeviceSummary Summary { get; set; }
    }
}

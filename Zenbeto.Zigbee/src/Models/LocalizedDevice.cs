/*
 * Records a device found by localization: the localization type, its short and IEEE addresses, the
 * endpoint, an optional channel number, and the time.
 */
using System;
using System.Text.Json.Serialization;
using Zenbeto.Common.Json;

namespace Zenbeto.Zigbee.Models
{
    public class LocalizedDevice
    {
        public LocalizationType Type { get; set; }

        public UInt16 ShortAddress { get; set; }

        public byte[] IEEE { get; set; }

        public byte Endpoint { get; set; }

        public byte? ChannelNo { get; set; }

        public DateTime LocalizeTime { get; set; }
    }
}

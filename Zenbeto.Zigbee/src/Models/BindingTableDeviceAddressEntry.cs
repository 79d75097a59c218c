/*
 * A binding table entry whose destination is a single device, given by an IEEE address and an
 * endpoint.
 */
using System.Text.Json.Serialization;
using Zenbeto.Common.Json;

namespace Zenbeto.Zigbee.Models
{
    public class BindingTableDeviceAddressEntry : BindingTableEntry
    {
        [JsonConverter(typeof(ByteArrayReverseStringConverter))]
        public byte[] DstIEEE { get; set; }
        public byte DstEndpoint { get; set; }
    }
}

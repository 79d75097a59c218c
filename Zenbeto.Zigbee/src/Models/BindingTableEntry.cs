/*
 * Base class for binding table entries: the source IEEE address, the source endpoint and the bound
 * cluster id. Subclasses add the destination.
 */
using System.Text.Json.Serialization;
using Zenbeto.Common.Json;

namespace Zenbeto.Zigbee.Models
{
    public abstract class BindingTableEntry
    {
        [JsonConverter(typeof(ByteArrayReverseStringConverter))]
        public byte[] SrcIEEE { get; set; }
        public byte SrcEndpoint { get; set; }
        public ushort ClusterId { get; set; }
    }
}

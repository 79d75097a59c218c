/*
 * A binding table entry whose destination is a group address instead of a device.
 */
using System.Text.Json.Serialization;
using Zenbeto.Common.Json;

namespace Zenbeto.Zigbee.Models
{
    public class BindingTableGroupAddressEntry : BindingTableEntry
    {
        public ushort DstGroupAddress { get; set; }
    }
}

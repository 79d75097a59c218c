/*
 * Result of a binding table read as ReadBindingTableResponseParser fills it. The list starts empty
 * and collects group or device destination entries.
 */
using System.Collections.Generic;

namespace Zenbeto.Zigbee.Models
{

    public class ReadBindingTableResponse
    {
        public byte Status { get; set; }

        public byte BindingTableEntries { get; set; }

        public byte StartIndex { get; set; }

        public byte BindingTableListCount { get; set; }

        public List<BindingTableEntry> BindingTableList { get; set; } = new List<BindingTableEntry>();
    }
}

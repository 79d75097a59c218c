/*
 * Result of one proxy table read: the status, total entries, start index and count in this page,
 * the raw entry bytes as hex, and the parsed entries.
 */
using System.Collections.Generic;

namespace Zenbeto.Zigbee.Models
{

    public class ProxyTableResponse
    {
        public byte Status { get; set; }

        public byte TotalEntries { get; set; }

        public byte StartIndex { get; set; }

        public byte EntriesCount { get; set; }

        public string EntriesData { get; set; }

        public List<ProxyTableEntry> Entries { get; set; } = new List<ProxyTableEntry>();
    }
}

/*
 * Holds one proxy table entry as ProxyTableResponseParser fills it. The raw 16-bit Options word is
 * decoded by read-only flag properties, and the ids, counters and keys are kept as hex strings.
 */
namespace Zenbeto.Zigbee.Models
{
    public class ProxyTableEntry
    {
        public ushort Options { get; set; }
        /// <summary>
        /// Bits 0–2 give the application id, and bits 3–6 are single flags. For example, Options
        /// 0x4012 gives application id 2 with EntryValid and SecurityUse set.
        /// </summary>
        public byte ApplicationID => (byte)(Options & 0b111);
        public bool EntryActive => (Options & 0b1000) > 0;
        public bool EntryValid => (Options & 0b10000) > 0;
        public bool SequenceNumberCapabilities => (Options & 0b100000) > 0;
        public bool LightweightUnicastGPS => (Options & 0b1000000) > 0;
        /// <summary>
        /// These flags skip bit 7, then read bit 8 and bits 13, 14 and 15; bits 9–12 are not read
        /// by any property.
        /// </summary>
        public bool CommissionedGroup => (Options & 0b0000000100000000) > 0;
        public bool AssignedAlias => (Options & 0b0010000000000000) > 0;
        public bool SecurityUse => (Options & 0b0100000000000000) > 0;
        public bool OptionsExtension => (Options & 0b1000000000000000) > 0;

        public string GPDId { get; set; }

        public byte Endpoint { get; set; }

        public ushort GPDAssignedAlias { get; set; }

        public byte SecurityOptions { get; set; }

        public string GPDSecurityFrameCounter { get; set; }

        public string GPDKey { get; set; }

        public byte[] LightweightSinkAddressList { get; set; }

        public byte[] SinkGroupList { get; set; }

        public byte GroupcastRadius { get; set; }

        public byte SearchCounter { get; set; }

        public ushort ExtendedOptions { get; set; }

        public byte[] FullUnicastSinkAddressList { get; set; }
    }
}

/*
 * Extension methods for byte sequences. One pairs bytes into little-endian 16-bit values. The
 * others render bytes as hex text, either reversed through the shared ToHexString helper or joined
 * with a separator the caller supplies.
 */
using System.Collections.Generic;
using System.Linq;
using Zenbeto.Common.Utils;

namespace Zenbeto.Zigbee.Utils
{
    public static class ByteEnumerationExtensions
    {
        public static IEnumerable<ushort> AsUInt16LE(this IEnumerable<byte> source)
        {
            int i = 0;
            byte v = 0;

            foreach (var b in source)
            {
                // Each odd position completes a pair: bytes 0x34, 0x12 yield 0x1234. A trailing
                // unpaired byte is dropped.
                if ((i & 1) == 1)
                {
                    yield return (ushort)((b << 8) | v);
                }
                else
                {
                    v = b;
                }

                i++;
            }
        }

        public static string Print(this IEnumerable<byte> ieee)
        {
            // The sequence is reversed before formatting, so the last byte prints first.
            return ieee.Reverse().ToArray().ToHexString();
        }

        public static string ToHex(this IEnumerable<byte> ba, string separator)
        {
            return string.Join(separator, ba.Select(x => $"{x:X2}"));
        }
    }
}

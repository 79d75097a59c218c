/*
 * Reads a four-byte alias big-endian: bytes 0–1 become Type, bytes 2–3 become Value.
 */
using System;
using CyvoDex.Constants;

namespace CyvoDex
{
    public class Alias
    {
        UInt16 Type;
        UInt16 Value;

        public Alias(byte[] alias)
        {
            this.Type = (ushort) ((ushort)(alias[0] << 8) + alias[1]);
            this.Value = (ushort)((ushort)(alias[2] << 8) + alias[3]);
        }
    }
}

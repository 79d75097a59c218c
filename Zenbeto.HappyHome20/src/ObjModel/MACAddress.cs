/*
 * Wraps a MAC address as a byte array inside a sequential-layout struct.
 */
using System.Runtime.InteropServices;

namespace Zenbeto.HappyHome20.ObjModel
{
    [StructLayout(LayoutKind.Sequential)]
    public struct MACAddress
    {
        public byte[] Bytes;
    }
}

/*
 * Parses address strings, whose hexadecimal parts are separated by '/' or '.', into numeric tuples
 * of manufacturer code, cluster, and attribute or command.
 */
using System.Globalization;
using System.Linq;

namespace Zenbeto.Core.Utils
{
    public static class ParserExtensions
    {   
        /// <summary>
        /// string MFG / cluster / attribute
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static (ushort, ushort, ushort) Attribute(this string address)
        {
            // Example: "1A/0006.0400" gives (0x1A, 0x0006, 0x0400). Segments past the third are
            // ignored, and fewer than three make First throw InvalidOperationException. Non-hex
            // text or values over 0xFFFF throw from ushort.Parse.
            var split = address.Split('/', '.');
            var mfg = ushort.Parse(split.First(), NumberStyles.HexNumber);
            var cluster = ushort.Parse(split.Skip(1).First(), NumberStyles.HexNumber);
            var attribute = ushort.Parse(split.Skip(2).First(), NumberStyles.HexNumber);
            return new(mfg, cluster, attribute);
        }
        /// <summary>
        /// string MFG / cluster
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static (ushort, ushort) SplitMfgCluster(this string address)
        {
            var split = address.Split('/', '.');
            var mfg = ushort.Parse(split.First(), NumberStyles.HexNumber);
            var cluster = ushort.Parse(split.Skip(1).First(), NumberStyles.HexNumber);
            return new(mfg, cluster);
        }
        /// <summary>
        /// string MFG / cluster / command
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static (ushort, ushort, byte) Command(this string address)
        {
            var split = address.Split('/', '.');
            var mfg = ushort.Parse(split.First(), NumberStyles.HexNumber);
            var cluster = ushort.Parse(split.Skip(1).First(), NumberStyles.HexNumber);
            // The command must fit in a byte, so a third segment above FF throws
            // OverflowException.
            var attribute = byte.Parse(split.Skip(2).First(), NumberStyles.HexNumber);
            return new(mfg, cluster, attribute);
        }

    }
}

/*
 * Helpers for hex text, byte order, hub identifiers and hashing. The byte-parsing helpers read two
 * hex digits per byte and return the bytes in reverse order, so the last pair becomes the first
 * byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace Zenbeto.Common.Utils
{
    public static class StringExtensions
    {
        public static byte[] HexStringToByteArray(string hex)
        {
            // Example: "0A1B" gives { 0x1B, 0x0A }. An odd-length string throws, because the last
            // Substring asks for two characters where only one remains.
            return Enumerable.Range(0, hex.Length)
                         .Where(x => x % 2 == 0)
                         .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                         .Reverse().ToArray();
        }
        public static byte[] Bytes(this string macAddress)
        {
            macAddress = macAddress.Replace("-", "");
            // Dashes are removed first, and a trailing odd digit is dropped by the halved count;
            // "01-02-03" gives { 0x03, 0x02, 0x01 }.
            return Enumerable.Range(0, macAddress.Length / 2)
                             .Select(x => Convert.ToByte(macAddress.Substring(x * 2, 2), 16))
                             .Reverse().ToArray();
        }

        public static string FormatHubId(this string hubIdentifier)
        {

            // Removes hyphens and upper-cases using the current culture, so "ab-cd" and "ABCD"
            // give the same key in CacheOperation.
            return Regex.Replace(hubIdentifier, @"\-", "").ToUpper();
        }

        public static string ReverseBytes(this string hexString)
        {
            var buffer = Enumerable.Range(0, hexString.Length)
                        .Where(x => x % 2 == 0)
                        .Select(x => Convert.ToByte(hexString.Substring(x, 2), 16))
                        .ToArray();
            Array.Reverse(buffer);
            // Example: "0A1B" returns "1B0A", in the same dash-free uppercase form that
            // ToHexString produces.
            return BitConverter.ToString(buffer).Replace("-", "");
        }

        public static string ToHexString(this IEnumerable<byte> b)
        {
            return string.Concat(b.Select(x => x.ToString("X2")));
        }

        public static string Hash(this string src)
        {
            var data = Encoding.UTF8.GetBytes(src);

            using (SHA256 sha256Hash = SHA256.Create())
            {
                data = sha256Hash.ComputeHash(data);
            }

            // SHA-256 of the UTF-8 bytes, returned as 44 Base64 characters.
            return Convert.ToBase64String(data);
        }
    }
}

/*
 * Converts bytes to and from a 32-symbol text form that uses its own alphabet. Every 5-byte group
 * becomes 8 symbols. Bits are taken from the least significant end of each byte first, so the
 * output does not match RFC 4648 Base32.
 */
using System;
using System.Linq;
using System.Text;

namespace Zenbeto.Provisioning.Utils
{
    /// <summary>
    /// To the class for creating Base32 values
    /// </summary>
    public static class Base32
    {
        /// <summary>
        /// Special Character we use
        /// </summary>
        public const string SYMBOL_SET = "0123456789ABCDEFGHJKLMNPQRSTUVWX";
        /// <summary>
        /// To encode the value in Base32
        /// </summary>
        /// <param name="data">The value to encode</param>
        /// <returns></returns>
        public static string Encode(byte[] data)
        {
            var symbolSet = Base32.SYMBOL_SET;

            // Pads with zero bytes up to the next multiple of 5; for example, 7 bytes become 10
            // and encode to 16 symbols, and the last symbols come from the padding.
            if (data.Length % 5 != 0)
            {
                var padded = new byte[(data.Length + 4) / 5 * 5];
                Array.Copy(data, padded, data.Length);
                data = padded;
            }
            var res = new System.Text.StringBuilder(data.Length / 5 * 8);
            // The StringBuilder indexer only writes within the current Length, and setting the
            // capacity alone leaves Length at zero, so the buffer is first filled with spaces.
            res.Append(' ', res.Capacity);
            for (var y = 0; y < data.Length; y += 5)
            {
                var b = y / 5 * 8;
                // Symbol 0 takes the low 5 bits of byte 0. Symbol 1 takes its top 3 bits plus the
                // low 2 bits of byte 1; for example, byte 0 = 0x21 gives index 1 for symbol 0.
                res[b + 0] = symbolSet[data[y + 0] & 0x1F];
                res[b + 1] = symbolSet[(data[y + 0] >> 5) | ((data[y + 1] & 0x03) << 3)];
                res[b + 2] = symbolSet[(data[y + 1] >> 2) & 0x1F];
                res[b + 3] = symbolSet[(data[y + 1] >> 7) | ((data[y + 2] & 0x0F) << 1)];
                res[b + 4] = symbolSet[(data[y + 2] >> 4) | ((data[y + 3] & 0x01) << 4)];
                res[b + 5] = symbolSet[(data[y + 3] >> 1) & 0x1F];
                res[b + 6] = symbolSet[(data[y + 3] >> 6) | ((data[y + 4] & 0x07) << 2)];
                res[b + 7] = symbolSet[data[y + 4] >> 3];
            }
            return res.ToString();
        }
        /// <summary>
        /// To decode the string in base32
        /// </summary>
        /// <param name="code">The base32 code</param>
        /// <returns></returns>
        public static byte[] Decode(string code)
        {
            var symbolSet = Base32.SYMBOL_SET;

            // Hyphens are dropped before the length check, so grouped input such as "0000-0000"
            // decodes like "00000000", which gives five zero bytes.
            code = code.Replace("-", "");
            var result = new byte[code.Length / 8 * 5];

            // The result is null, not an exception, when the length is not a multiple of 8 or any
            // character is outside SYMBOL_SET. The check is case-sensitive, so lowercase letters
            // are rejected.
            if (code.Length % 8 != 0 || !code.ToCharArray().All(x => symbolSet.Contains(x)))
            {
                return null;
            }

            for (var y = 0; y < code.Length; y += 8)
            {
                var b = y / 8 * 5;
                // Reverses Encode by putting each symbol's 5 bits back at the same bit offsets.
                // Any padding that Encode added comes back as trailing zero bytes.
                result[b + 0] = (byte)(symbolSet.IndexOf(code[y + 0]) |
                   (symbolSet.IndexOf(code[y + 1]) & 0x07) << 5);
                result[b + 1] = (byte)((symbolSet.IndexOf(code[y + 1]) >> 3) |
                    (symbolSet.IndexOf(code[y + 2])) << 2 |
                    (symbolSet.IndexOf(code[y + 3]) & 0x01) << 7);
                result[b + 2] = (byte)((symbolSet.IndexOf(code[y + 3]) >> 1) |
                    (symbolSet.IndexOf(code[y + 4]) & 0x0F) << 4);

                result[b + 3] = (byte)((symbolSet.IndexOf(code[y + 4]) >> 4) |
                    (symbolSet.IndexOf(code[y + 5])) << 1 |
                    (symbolSet.IndexOf(code[y + 6]) & 0x03) << 6);
                result[b + 4] = (byte)((symbolSet.IndexOf(code[y + 6]) >> 2) |
                    (symbolSet.IndexOf(code[y + 7])) << 3);
            }
            return result;
        }
    }
}

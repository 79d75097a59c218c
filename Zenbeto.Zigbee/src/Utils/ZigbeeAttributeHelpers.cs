/*
 * Converts Zigbee attribute values between .NET objects and their wire bytes, choosing the
 * encoding from the one-byte Zigbee type code. GetZigbeeValueBytes turns a ZigbeeAttributeValue
 * into a byte sequence. FromZigbeeValueBytes reads one value from a buffer at cursor j and
 * advances j past the bytes it used, so several values can be read in a row from one buffer. The
 * two IgnoreDiscrete wrappers screen the type code first and pass on only 32–47, 56–63 and
 * 224–231. Multi-byte numbers mostly go through BitConverter, so they follow host byte order,
 * least significant byte first on little-endian machines.
 */
using Zenbeto.Zigbee.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zenbeto.Zigbee.Utils
{
    public static class ZigbeeAttributeHelpers
    {
        /// <summary>
        /// Gives an empty sequence for any code outside 32–47, 56–63 and 224–231. Codes 232 and 233
        /// therefore give no bytes here, even though GetZigbeeValueBytes encodes them. Kept codes
        /// that have no case there, such as 59, still reach its exception.
        /// </summary>
        public static IEnumerable<byte> GetZigbeeValueBytesIgnoreDiscrete(ZigbeeAttributeValue v)
        {
            if (v.Type < 32 ||
                (v.Type >= 48 && v.Type < 56) ||
                (v.Type >= 64 && v.Type < 224) ||
                v.Type >= 232
                )
            {
                /* Nothing to do with Discrete data types */
                return new byte[] { };
            }

            return ZigbeeAttributeHelpers.GetZigbeeValueBytes(v);
        }

        /// <summary>
        /// Converts v.Value with Convert, so a value that does not fit the target type throws
        /// instead of wrapping; for example, 300 with type 32 throws in Convert.ToByte. Sizes with
        /// no matching .NET type are cut from the low bytes of a wider one.
        /// </summary>
        public static IEnumerable<byte> GetZigbeeValueBytes(ZigbeeAttributeValue v)
        {
            switch (v.Type)
            {
                case 8: // 8-bit data
                case 24: // 8 Bit Bitmap
                case 32: // Unsigned 8-bit integer
                case 48: // Unsigned 8-bit enumeration
                    return new byte[] { Convert.ToByte(v.Value) };
                case 16: // Boolean
                    return new byte[] { Convert.ToBoolean(v.Value) ? (byte)1 : (byte)0 };
                case 40: // Signed 8-bit integer
                    return new byte[] { (byte)Convert.ToSByte(v.Value) };
                case 9: // 16-bit data
                case 25: // 16 bit bitmap
                case 33: // Unsigned 16-bit integer
                case 49: // Unsigned 16-bit enumeration
                case 232: // Cluster ID
                case 233: // Attribute ID
                    return BitConverter.GetBytes(Convert.ToUInt16(v.Value));
                case 41: // Signed 16-bit integer
                    return BitConverter.GetBytes(Convert.ToInt16(v.Value));
                case 11: // 32-bit data
                case 27: // 32 bit bitmap
                case 35: // Unsigned 32-bit integer
                case 224: // Current time
                case 225: // Date
                case 226: // UTC time
                case 234: // BACnet OID
                    return BitConverter.GetBytes(Convert.ToUInt32(v.Value));
                case 42: // Signed 24-bit integer
                    // Keeps the three low bytes of the 32-bit two's complement form, so -2 gives
                    // FE FF FF on a little-endian host.
                    return BitConverter.GetBytes(Convert.ToInt32(v.Value)).Take(3);
                case 43: // Signed 32-bit integer
                    return BitConverter.GetBytes(Convert.ToInt32(v.Value));
                case 56: // Half precision float (FP16)
                    return BitConverter.GetBytes(FloatUtils.FloatToFloat16(Convert.ToSingle(v.Value)));
                case 57: // Single precicion float (FP32)
                    return BitConverter.GetBytes(Convert.ToSingle(v.Value));
                case 58: // Double precision float (FP64)
                    return BitConverter.GetBytes(Convert.ToDouble(v.Value));
                case 10: // 24-bit data
                case 12: // 40-bit data
                case 13: // 48-bit data
                case 14: // 56-bit data
                case 15: // 64-bit data
                    // The byte count is type − 10 + 3, so type 10 keeps 3 bytes, 12 keeps 5 and 15
                    // keeps all 8; type 11 has its own 4-byte case above.
                    return BitConverter.GetBytes(Convert.ToUInt64(v.Value)).Take(v.Type - 10 + 3);
                case 26: // 24 bit bitmap
                case 28: // 40 bit bitmap
                case 29: // 48 bit bitmap
                case 30: // 56 bit bitmap
                case 31: // 64 bit bitmap
                    // Same count, offset from 26: type 26 keeps 3 bytes, 28 keeps 5 and 31 keeps
                    // 8.
                    return BitConverter.GetBytes(Convert.ToUInt64(v.Value)).Take(v.Type - 26 + 3);
                case 34: // Unsigned 24 bit integer
                    // Type 34 gives 34 − 34 + 3 = 3 bytes, and the second Take also caps the
                    // result at 3.
                    return BitConverter.GetBytes(Convert.ToUInt64(v.Value)).Take(v.Type - 34 + 3).Take(3);
                case 36: // Unsigned 40 bit integer
                case 37: // Unsigned 48 bit integer
                case 38: // Unsigned 56 bit integer
                case 39: // Unsigned 64 bit integer
                    // Type 36 keeps 36 − 34 + 3 = 5 bytes, and 39 keeps 8.
                    return BitConverter.GetBytes(Convert.ToUInt64(v.Value)).Take(v.Type - 34 + 3);
                case 44: // Signed 40 bit integer
                case 45: // Signed 48 bit integer
                case 46: // Signed 56 bit integer
                case 47: // Signed 64 bit integer
                    // The count is type − 42 + 3, so 44 takes 5 bytes and 47 takes 8. A value that
                    // is already a collection is used as raw bytes, each element cast to byte and
                    // cut to that count. Any other value gives the low bytes of its Int64 form.
                    return v.Value is System.Collections.IEnumerable ? (v.Value as System.Collections.IEnumerable).Cast<byte>().Take(v.Type - 42 + 3) : BitConverter.GetBytes(Convert.ToInt64(v.Value)).Take(v.Type - 42 + 3);
                case 65: // Octet String
                    var byteArr = (byte[])v.Value;
                    // The length goes out as one prefix byte. 255 is refused because the decoder
                    // reads a 0xff length as no value, so 254 is the largest payload.
                    if (byteArr.Length >= 255)
                    {
                        throw new OverflowException("Maxiumum data size for this Zigbee type is 254 bytes");
                    }
                    return new byte[] { (byte)byteArr.Length }.Concat(byteArr);
                case 66: // Character String
                    var strVal = v.Value.ToString();
                    // The limit applies to the UTF-8 byte count, not the character count, so 200
                    // two-byte characters make 400 bytes and are refused.
                    var strBytes = Encoding.UTF8.GetBytes(strVal);
                    if (strBytes.Length >= 255)
                    {
                        throw new OverflowException("Maxiumum data size for this Zigbee type is 254 bytes");
                    }
                    return new byte[] { (byte)strBytes.Length }.Concat(strBytes);
                case 67: // Long octet String
                    var longByteArr = (byte[])v.Value;
                    // Uses a two-byte prefix in BitConverter order. 65535 is refused because the
                    // decoder reads 0xffff as no value.
                    if (longByteArr.Length >= 65535)
                    {
                        throw new OverflowException("Maxiumum data size for this Zigbee type is 65534 bytes");
                    }
                    return BitConverter.GetBytes((UInt16)longByteArr.Length).Concat(longByteArr);
                case 68: // Long character String
                    var longStrVal = v.Value.ToString();
                    var longStrBytes = Encoding.UTF8.GetBytes(longStrVal);
                    if (longStrBytes.Length >= 65535)
                    {
                        throw new OverflowException("Maxiumum data size for this Zigbee type is 65534 bytes");
                    }
                    return BitConverter.GetBytes((UInt16)longStrBytes.Length).Concat(longStrBytes);
                case 72: // Array
                case 76: // Structure
                case 80: // Set
                case 81: // Bag
                    // Enumerates v.Value twice, casting each element to byte: once for the
                    // two-byte count and once for the payload. For example, the bytes 01 02 03
                    // give 03 00 01 02 03 on a little-endian host.
                    return BitConverter.GetBytes((UInt16)(v.Value as System.Collections.IEnumerable).Cast<byte>().Count()).Concat((v.Value as System.Collections.IEnumerable).Cast<byte>());
                case 240: // IEEE Address
                    // Reads the value's text as hexadecimal, so "00124B0001020304" becomes that
                    // 64-bit number and then its eight bytes.
                    return BitConverter.GetBytes(UInt64.Parse(v.Value.ToString(), System.Globalization.NumberStyles.HexNumber));
                case 241: // 128 bit security key
                    // Takes at most the first 16 elements, so a shorter collection gives fewer
                    // bytes.
                    return (v.Value as System.Collections.IEnumerable).Cast<byte>().Take(16);
            }
            // Reached by codes with no case, such as 0 or 59.
            throw new InvalidOperationException($"Unrecognized Zigbee Attribute type {v.Type}");
        }

        /// <summary>
        /// Uses the same range screen as the encoding wrapper. For a screened-out code j is left
        /// unchanged, so none of that value's bytes are consumed.
        /// </summary>
        public static object FromZigbeeValueBytesIgnoreDiscrete(byte zigbeeType, byte[] data, ref int j)
        {
            if (zigbeeType < 32 ||
                (zigbeeType >= 48 && zigbeeType < 56) ||
                (zigbeeType >= 64 && zigbeeType < 224) ||
                zigbeeType >= 232
                )
            {
                /* Nothing to do with Discrete data types */
                return null;
            }

            return ZigbeeAttributeHelpers.FromZigbeeValueBytes(zigbeeType, data, ref j);
        }

        /// <summary>
        /// Reads one value of the given type starting at data[j] and adds the bytes read to j,
        /// leaving j on the next value. The result is boxed as the matching .NET type, such as
        /// byte, bool, ushort, uint, ulong, long, string or byte[]. It is null when a string or
        /// collection carries its no-value length marker.
        /// </summary>
        public static object FromZigbeeValueBytes(byte zigbeeType, byte[] data, ref int j)
        {
            object val;

            switch (zigbeeType)
            {
                case 8: // 8-bit data
                case 24: // 8 Bit Bitmap
                case 32: // Unsigned 8-bit integer
                case 48: // Unsigned 8-bit enumeration
                    val = data[j];
                    j += 1;
                    break;
                case 16: // Boolean
                    val = data[j] != 0;
                    j += 1;
                    break;
                case 40: // Signed 8-bit integer
                    val = (sbyte)data[j];
                    j += 1;
                    break;
                case 9: // 16-bit data
                case 25: // 16 bit bitmap
                case 33: // Unsigned 16-bit integer
                case 49: // Unsigned 16-bit enumeration
                case 232: // Cluster ID
                case 233: // Attribute ID
                    val = BitConverter.ToUInt16(data, j);
                    j += 2;
                    break;
                case 41: // Signed 16-bit integer
                    val = BitConverter.ToInt16(data, j);
                    j += 2;
                    break;
                case 11: // 32-bit data
                case 27: // 32 bit bitmap
                case 35: // Unsigned 32-bit integer
                case 224: // Current time
                case 225: // Date
                case 226: // UTC time
                case 234: // BACnet OID
                    val = BitConverter.ToUInt32(data, j);
                    j += 4;
                    break;
                case 34: // Unsigned 24 bit integer
                    // Assembles three bytes least significant first, whatever the host order, so
                    // 01 02 03 gives 0x030201.
                    val = (uint)data[j] + ((uint)data[j + 1] << 8) + ((uint)data[j + 2] << 16);
                    j += 3;
                    break;
                case 42: // Signed 24-bit integer
                    // Fills the top byte with ones when bit 7 of the third byte is set, which
                    // sign-extends to 32 bits. FF FF FF gives 0x00FFFFFF | 0xFF000000 = -1, while
                    // FF FF 7F stays 0x7FFFFF.
                    val = ((int)data[j] + (data[j + 1] << 8) + (data[j + 2] << 16)) | (((data[j + 2] & 0x80) != 0) ? unchecked((int)0xff000000) : 0);
                    j += 3;
                    break;
                case 43: // Signed 32-bit integer
                    val = BitConverter.ToInt32(data, j);
                    j += 4;
                    break;
                case 56: // Half precision float (FP16)
                    val = FloatUtils.Float16ToFloat(BitConverter.ToUInt16(data, j));
                    j += 2;
                    break;
                case 57: // Single precicion float (FP32)
                    val = BitConverter.ToSingle(data, j);
                    j += 4;
                    break;
                case 58: // Double precision float (FP64)
                    val = BitConverter.ToDouble(data, j);
                    j += 8;
                    break;
                case 10: // 24-bit data
                case 12: // 40-bit data
                case 13: // 48-bit data
                case 14: // 56-bit data
                case 15: // 64-bit data
                    // Copies the value's bytes and pads them with zeros to the eight that
                    // BitConverter needs, so type 12 reads 5 bytes and adds 3 zeros.
                    val = BitConverter.ToUInt64(data.Skip(j).Take(zigbeeType - 10 + 3).Concat(Enumerable.Repeat((byte)0, 8 - (zigbeeType - 10 + 3))).ToArray(), 0);
                    j += zigbeeType - 10 + 3;
                    break;
                case 26: // 24 bit bitmap
                case 28: // 40 bit bitmap
                case 29: // 48 bit bitmap
                case 30: // 56 bit bitmap
                case 31: // 64 bit bitmap
                    // Same zero padding, with the count offset from 26.
                    val = BitConverter.ToUInt64(data.Skip(j).Take(zigbeeType - 26 + 3).Concat(Enumerable.Repeat((byte)0, 8 - (zigbeeType - 26 + 3))).ToArray(), 0);
                    j += zigbeeType - 26 + 3;
                    break;
                case 36: // Unsigned 40 bit integer
                case 37: // Unsigned 48 bit integer
                case 38: // Unsigned 56 bit integer
                case 39: // Unsigned 64 bit integer
                    // Same zero padding, with the count offset from 34, so type 36 reads 5 bytes.
                    val = BitConverter.ToUInt64(data.Skip(j).Take(zigbeeType - 34 + 3).Concat(Enumerable.Repeat((byte)0, 8 - (zigbeeType - 34 + 3))).ToArray(), 0);
                    j += zigbeeType - 34 + 3;
                    break;
                case 44: // Signed 40 bit integer
                case 45: // Signed 48 bit integer
                case 46: // Signed 56 bit integer
                case 47: // Signed 64 bit integer
                    // The padding copies the sign: if the highest byte read (at j + count − 1) has
                    // bit 7 set, the pad is 0xFF, otherwise 0. Type 44 reads 5 bytes, so a top
                    // byte of 0x80 gets three 0xFF bytes and the result is negative.
                    val = BitConverter.ToInt64(data.Skip(j).Take(zigbeeType - 42 + 3).Concat(Enumerable.Repeat((byte)((data[j + (zigbeeType - 42 + 3) - 1] & 0x80) == 0x80 ? 255 : 0), 8 - (zigbeeType - 42 + 3))).ToArray(), 0);
                    j += zigbeeType - 42 + 3;
                    break;
                case 65: // Octet String
                    // A length byte of 0xff marks no value, so only that byte is consumed and null
                    // is returned.
                    if (data[j] == 0xff)
                    {
                        val = null;
                        j += 1;
                    }
                    else
                    {
                        val = data.Skip(j + 1).Take(data[j]).ToArray();
                        j += 1 + data[j];
                    }    
                    break;
                case 66: // Character String
                    if (data[j] == 0xff)
                    {
                        val = null;
                        j += 1;
                    }
                    else if (data.Skip(j + 1).Take(data[j]).All(x => x == 0xff))
					{
                        // A payload made only of 0xff bytes gives "--". Because All is true on an
                        // empty sequence, a zero-length string also gives "--" rather than an
                        // empty string.
                        val = "--";
                        j += 1 + data[j];
                    }
                    else
                    {
                        // Decodes exactly data[j] bytes as UTF-8, then moves j past the length
                        // byte and the payload.
                        val = Encoding.UTF8.GetString(data.Skip(j + 1).Take(data[j]).ToArray(), 0, data[j]);
                        j += 1 + data[j];
                    }
                    break;
                case 67: // Long octet String
                    // The two-byte length is read in host order, and 0xffff means no value.
                    var longByteLength = BitConverter.ToUInt16(data, j);
                    if (longByteLength == 0xffff)
                    {
                        val = null;
                        j += 2;
                    }
                    else
                    {
                        val = data.Skip(j + 2).Take(longByteLength).ToArray();
                        j += 2 + longByteLength;
                    }
                    break;
                case 68: // Long character String
                    var longByteLen = BitConverter.ToUInt16(data, j);
                    if (longByteLen == 0xffff)
                    {
                        val = null;
                        j += 2;
                    }
                    else
                    {
                        // Decodes straight from data at j + 2 without making a copy.
                        val = Encoding.UTF8.GetString(data, j + 2, longByteLen);
                        j += 2 + longByteLen;
                    }
                    break;
                case 72: // Array
                case 76: // Structure
                case 80: // Set
                case 81: // Bag
                    // Takes the two-byte field as a byte count and returns the payload raw,
                    // matching what the encoder writes; elements are not parsed by type.
                    var setLen = BitConverter.ToUInt16(data, j);
                    if (setLen == 0xffff)
                    {
                        val = null;
                        j += 2;
                    }
                    else
                    {
                        val = data.Skip(j + 2).Take(setLen).ToArray();
                        j += 2 + setLen;
                    }
                    break;
                case 240: // IEEE Address
                    // Formats the value as 16 uppercase hex digits with leading zeros, the form
                    // the encoder parses back.
                    val = BitConverter.ToUInt64(data, j).ToString("X16");
                    j += 8;
                    break;
                case 241: // 128 bit security key
                    // Copies 16 bytes. If data ends sooner the array is shorter, but j still
                    // advances by 16.
                    val = data.Skip(j).Take(16).ToArray();
                    j += 16;
                    break;
                default:
                    throw new InvalidOperationException($"Unrecognized Zigbee Attribute type {zigbeeType}");
            }
            return val;
        }
    }
}

/*
 * Converts between IEEE 754 half-precision bit patterns and single-precision floats. It masks and
 * shifts the sign, exponent and mantissa fields and rebiases the exponent between the two formats.
 */
using System;
using System.Text;

namespace Zenbeto.Zigbee.Utils
{
    public static class FloatUtils
    {
        public static float Float16ToFloat(ushort v)
        {
            uint tmp = 0;
            uint value = 0;
            int exp = 0;
            tmp = v & 0x7fffu;
            value = (v & 0x8000u) << 16;
            exp = v & 0x7c00;
            tmp <<= 13;
            // Adding 0x38000000 raises the exponent by 112 (bias 127 minus 15). For example,
            // 0x3C00 becomes 0x3F800000, which is 1.0f.
            tmp += 0x38000000u;
            // Half-precision subnormals and zero both become signed zero.
            tmp = exp == 0 ? 0u : tmp;
            value |= tmp;
            return BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
        }

        public static ushort FloatToFloat16(float v)
        {
            uint value = BitConverter.ToUInt32(BitConverter.GetBytes(v), 0);
            uint tmp = (value & 0x7fffffffu);
            uint sign_bit = value & 0x80000000u;
            uint exp = value & 0x7f800000u;
            // Shifting drops the low 13 mantissa bits by truncation, not rounding.
            tmp >>= 13;
            sign_bit >>= 16;
            tmp -= 0x1C000u;
            // Exponents below the smallest normal half become zero, and exponents above the
            // largest clamp to 0x7BFF, the largest finite half.
            tmp = exp < 0x38800000u ? 0u : tmp;
            tmp = exp > 0x47000000u ? 0x7bffu : tmp;
            tmp = exp == 0 ? 0u : tmp;
            tmp |= sign_bit;
            return (ushort)tmp;
        }
    }
}

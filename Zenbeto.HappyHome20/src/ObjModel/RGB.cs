/*
 * Color types and conversions between them: RGB and RGBW hold byte channels, HSV holds hue in
 * degrees with saturation and value in 0..1, and ColorUtils converts among these and CIE XYZ and
 * xyY using the sRGB matrices and gamma curves. HSV can also pack itself into one double holding
 * three bytes, so IConvertible-based code can carry it as a number. Its luminance helpers go HSV
 * to RGB to XYZ to xyY and back. Conversion.DefaultConverter turns loosely typed values into a
 * requested type, passing types marked JsonConvertible, such as HSV, through unchanged.
 */
using System;
using Zenbeto.HappyHome20.Attributes;

namespace Zenbeto.HappyHome20.ObjModel
{
    public struct RGB
    {
        public byte R;
        public byte G;
        public byte B;

        /// <summary>
        /// Builds a new array on every read, so writing into the returned array does not change the
        /// struct.
        /// </summary>
        public byte[] Rgb
        {
            get
            {
                return new byte[] { R, G, B };
            }
        }

    }

    /// <summary>
    /// Red, green and blue plus a separate white channel; RGBtoRGBW shows how white is split off
    /// from plain RGB.
    /// </summary>
    public struct RGBW
    {
        public byte R;
        public byte G;
        public byte B;
        public byte W;

        public byte[] Rgbw
        {
            get
            {
                return new byte[] { R, G, B, W};
            }
        }

    }


    /// <summary>
    /// HSVtoRGB needs S and V within 0..1, because out-of-range channel values make Color.FromArgb
    /// throw.
    /// </summary>
    [JsonConvertible]
    public struct HSV : IConvertible
    {
        public double H;
        public double S;
        public double V;

        /// <summary>
        /// Packs hue scaled to 0..255 into the low byte, saturation into the second byte and value
        /// into the third; e.g. H=180, S=0.5, V=1 gives 128 + 128·256 + 255·65536 = 16744576, since
        /// Math.Round sends 127.5 to the even 128.
        /// </summary>
        public static explicit operator double(HSV hsv)
        {
            return Math.Round(hsv.H / 360 * 255) + Math.Round(hsv.S * 255) * 256 + Math.Round(hsv.V * 255) * 256 * 256;
        }

        public HSV(double H, double S, double V)
        {
            this.H = H;
            this.S = S;
            this.V = V;
        }

        /// <summary>
        /// Reverses the packing, dropping the fraction and any bits above the third byte; 16744576
        /// comes back as H≈180.7, S≈0.502, V=1, so a round trip is lossy.
        /// </summary>
        public static HSV FromDouble(double d)
        {
            uint intPart = (uint)d;
            return new HSV()
            {
                H = (double)(intPart & 0xff) / 255 * 360,
                S = (double)((intPart >> 8) & 0xff) / 255,
                V = (double)((intPart >> 16) & 0xff) / 255
            };
        }

        /// <summary>
        /// Converts to RGB bytes, then to linear XYZ, and returns Y: 0 for black and about 1.0 for
        /// white.
        /// </summary>
        public float GetY()
        {
            return (float)ColorUtils.HSVtoxyY(this).YY;
        }

        /// <summary>
        /// Keeps the chromaticity xx, yy and swaps in the new Y before rebuilding through XYZ and
        /// RGB bytes; channels are clamped there, so a Y too bright for that chromaticity
        /// saturates.
        /// </summary>
        public HSV SetY(float newY)
        {
            var orig = ColorUtils.HSVtoxyY(this);
            return ColorUtils.xyYtoHSV(orig.xx, orig.yy, newY);
        }

        /// <summary>
        /// Only V exactly 0 is replaced, by full-brightness white with no hue; every other value is
        /// returned as is.
        /// </summary>
        public HSV ExcludeBlack()
        {
            return V != 0.0 ? this : new HSV { H = 0.0, S = 0.0, V = 1.0 };
        }

        #region IConvertible Members
        TypeCode IConvertible.GetTypeCode()
        {
            return TypeCode.Double;
        }

        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        char IConvertible.ToChar(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        byte IConvertible.ToByte(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        short IConvertible.ToInt16(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        int IConvertible.ToInt32(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return (double)(this);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// HSV has no ToString override, so the provider is ignored and this returns the type's
        /// full name.
        /// </summary>
        string IConvertible.ToString(IFormatProvider provider)
        {
            return this.ToString();
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            if (conversionType == typeof(double))
            {
                return (double)(this);
            }
            else if (conversionType == typeof(string))
            {
                return this.ToString();
            }
            throw new NotImplementedException();
        }
        #endregion
    }

    [ExcludeFromJson]
    public static class ColorUtils
    {
        /// <summary>
        /// Any chromaticity and luminance reach HSV via byte RGB, so precision is lost in the byte
        /// truncation of XYZtoRGB.
        /// </summary>
        public static HSV xyYtoHSV(double x, double y, double Y)
        {
            XYZ xyz = xyYtoXYZ(x, y, Y);
            RGB rgb = XYZtoRGB(xyz.X, xyz.Y, xyz.Z);
            return RGBtoHSV(rgb.R, rgb.G, rgb.B);
        }

        /// <summary>
        /// y must be nonzero, since y=0 yields infinity or NaN; e.g. x=0.3127, y=0.3290, Y=1 gives
        /// X≈0.9505, Z≈1.089.
        /// </summary>
        public static XYZ xyYtoXYZ(double x, double y, double Y)
        {
            return new XYZ { X = x * Y / y, Y = Y, Z = (1 - x - y) * Y / y };
        }

        /// <summary>
        /// When X+Y+Z is 0, as for black, xx and yy come out NaN while YY still holds Y.
        /// </summary>
        public static xyY XYZtoxyY(double X, double Y, double Z)
        {
            return new xyY { xx = X / (X + Y + Z), yy = Y / (X + Y + Z), YY = Y };
        }
        /// <summary>
        /// Applies the linear sRGB matrix, then gamma: values above 0.0031308 become
        /// 1.055·c^(1/2.4)−0.055, smaller ones are multiplied by 12.92.
        /// </summary>
        public static RGB XYZtoRGB(double x, double y, double z)
        {
            double red = x * 3.2406 + y * (-1.5372) + z * (-0.4986);
            double green = x * (-0.9689) + y * 1.8758 + z * 0.0415;
            double blue = x * 0.0557 + y * (-0.2040) + z * 1.0570;
            red = (red > 0.0031308) ? 1.055 * (Math.Pow(red, (1.0 / 2.4))) - 0.055 : 12.92 * red;
            green = (green > 0.0031308) ? 1.055 * (Math.Pow(green, (1.0 / 2.4))) - 0.055 : 12.92 * green;
            blue = (blue > 0.0031308) ? 1.055 * (Math.Pow(blue, (1.0 / 2.4))) - 0.055 : 12.92 * blue;
            // Clamping keeps the byte casts below in range; the casts truncate, so 0.999 becomes
            // 254, not 255.
            red = (red > 1) ? 1 : ((red < 0) ? 0 : red);
            green = (green > 1) ? 1 : ((green < 0) ? 0 : green);
            blue = (blue > 1) ? 1 : ((blue < 0) ? 0 : blue);
            return new RGB { R = (byte)(red * 255.0), G = (byte)(green * 255.0), B = (byte)(blue * 255.0) };
        }

        /// <summary>
        /// Expects channels in 0..1, not bytes, because the 0.04045 threshold is on that scale; the
        /// RGB overload divides by 255 first.
        /// </summary>
        public static XYZ RGBtoXYZ(double R, double G, double B)
        {
            if (R > 0.04045)
            {
                R = Math.Pow((R + 0.055) / 1.055, 2.4);
            }
            else
            { R /= 12.92; }

            if (G > 0.04045)
            {
                G = Math.Pow((G + 0.055) / 1.055, 2.4);
            }
            else
            { G /= 12.92; }

            if (B > 0.04045)
            {
                B = Math.Pow((B + 0.055) / 1.055, 2.4);
            }
            else
            { B /= 12.92; }

            XYZ xyz;
            xyz.X = R * 0.4124 + G * 0.3576 + B * 0.1805;
            xyz.Y = R * 0.2126 + G * 0.7152 + B * 0.0722;
            xyz.Z = R * 0.0193 + G * 0.1192 + B * 0.9505;

            return xyz;
        }

        public static HSV RGBtoHSV(RGB rgb)
        {
            return RGBtoHSV(rgb.R, rgb.G, rgb.B);
        }

        /// <summary>
        /// Hue comes from Color.GetHue in degrees (0 for grays), S = 1 − min/max with 0 when max is
        /// 0, and V = max/255; e.g. (255,128,0) gives H≈30.1, S=1, V=1.
        /// </summary>
        public static HSV RGBtoHSV(byte R, byte G, byte B)
        {
            byte min = Math.Min(R, Math.Min(G, B));
            byte max = Math.Max(R, Math.Max(G, B));

            double delta = 0, s = 0, v = 0;

            System.Drawing.Color inputColor = System.Drawing.Color.FromArgb(255, R, G, B);
            delta = inputColor.GetHue();
            s = max <= 0 ? 0 : 1 - (1.0 * min / max);
            v = (double)max / 255;

            return new HSV() { H = delta, S = s, V = v };


        }

        /// <summary>
        /// Moves the common gray part into white: in exact arithmetic W equals the smallest channel
        /// and the other channels drop by that amount, e.g. (200,100,50) becomes R=150, G=50, B=0,
        /// W=50.
        /// </summary>
        public static RGBW RGBtoRGBW(RGB rgb)
        {
            var M = Math.Max(rgb.R, Math.Max(rgb.G, rgb.B));
            // Black returns all zeros; without this, mul would be infinite.
            if (M == 0) 
                return new RGBW {};
            var mul = 255f / M;
            var nr = rgb.R * mul;
            var ng = rgb.G * mul;
            var nb = rgb.B * mul;
            var Mo = Math.Max(nr, Math.Max(ng, nb));
            var mo = Math.Min(nr, Math.Min(ng, nb));
            // Algebraically (mul·max + mul·min)/2 − 127.5 divided by mul/2 equals max + min −
            // 255/mul, and 255/mul is max, so Lo reduces to min.
            var Lo = (Mo + mo) / 2 - 255f / 2;
            Lo /= mul*0.5f;

            // Float rounding can leave Lo a hair below an integer, and the byte cast truncates it.
            byte lo    = (byte)Math.Min(255f, Math.Max(0f, Lo));
            byte cOutB = (byte)Math.Min(255f, Math.Max(0f, (rgb.B - Lo)));
            byte cOutR = (byte)Math.Min(255f, Math.Max(0f, (rgb.R - Lo)));
            byte cOutG = (byte)Math.Min(255f, Math.Max(0f, (rgb.G - Lo)));

            return new RGBW { R = cOutR, G = cOutG, B = cOutB, W = lo };
        }

        /// <summary>
        /// Adds W back to each channel, clamped at 255, which undoes RGBtoRGBW when nothing
        /// clamped: (150,50,0,50) returns (200,100,50).
        /// </summary>
        public static RGB RGBWtoRGB(RGBW rgbw)
        {
            var M = Math.Max(rgbw.W, Math.Max(rgbw.R, Math.Max(rgbw.G, rgbw.B)));
            if (M == 0)
                return new RGB { };
            var Lo = rgbw.W;
            byte cOutB = (byte)Math.Min(255f, Math.Max(0f, rgbw.B + Lo));
            byte cOutR = (byte)Math.Min(255f, Math.Max(0f, rgbw.R + Lo));
            byte cOutG = (byte)Math.Min(255f, Math.Max(0f, rgbw.G + Lo));

            return new RGB { R = cOutR, G = cOutG, B = cOutB };
        }

        public static RGBW HSVtoRGBW(HSV hsv)
        {
            return RGBtoRGBW(HSVtoRGB(hsv));
        }

        public static HSV RGBWtoHSV(RGBW rgbw)
        {
            return RGBtoHSV(RGBWtoRGB(rgbw));
        }

        public static HSV RGBWtoHSV(byte r, byte g, byte b, byte w)
        {
            return RGBWtoHSV(new RGBW {R =r, G = g, B = b, W = w });
        }

        /// <summary>
        /// Mask bits pick which inputs replace the previous value: 0b1000 R, 0b0100 G, 0b0010 B,
        /// 0b0001 W; e.g. 0b1001 takes r and w and keeps previous G and B.
        /// </summary>
        public static HSV RGBWtoHSV(
            RGBW previous,
            byte mask, byte r, byte g, byte b, byte w)
        {
            var toSet = new RGBW
            {
                R = ((mask & 0b00001000) > 0) ? r : previous.R,
                G = ((mask & 0b00000100) > 0) ? g : previous.G,
                B = ((mask & 0b00000010) > 0) ? b : previous.B,
                W = ((mask & 0b00000001) > 0) ? w : previous.W
            };
            return RGBWtoHSV(toSet);
        }

        public static RGB HSVtoRGB(HSV hsv)
        {
            // Hi picks one of six 60° sectors and f is the position inside it; H=360 wraps to
            // sector 0 with f=0, the same as H=0.
            int Hi = Convert.ToInt32(Math.Floor(hsv.H / 60)) % 6;
            double f = hsv.H / 60 - Math.Floor(hsv.H / 60);

            // hsv is a copy of the caller's struct, so scaling V here leaves the caller's value
            // untouched.
            hsv.V = hsv.V * 255;
            // Convert.ToInt32 rounds halves to even; e.g. H=30, S=1, V=1 gives v=255, p=0, t=128
            // and the color (255,128,0).
            int v = Convert.ToInt32(hsv.V);
            int p = Convert.ToInt32(hsv.V * (1 - hsv.S));
            int q = Convert.ToInt32(hsv.V * (1 - f * hsv.S));
            int t = Convert.ToInt32(hsv.V * (1 - (1 - f) * hsv.S));

            System.Drawing.Color col;

            if (Hi == 0)
                col = System.Drawing.Color.FromArgb(255, v, t, p);
            else if (Hi == 1)
                col = System.Drawing.Color.FromArgb(255, q, v, p);
            else if (Hi == 2)
                col = System.Drawing.Color.FromArgb(255, p, v, t);
            else if (Hi == 3)
                col = System.Drawing.Color.FromArgb(255, p, q, v);
            else if (Hi == 4)
                col = System.Drawing.Color.FromArgb(255, t, p, v);
            else
                col = System.Drawing.Color.FromArgb(255, v, p, q);

            return new RGB { R = col.R, G = col.G, B = col.B };
        }

        public static XYZ RGBtoXYZ(RGB rgb)
        {

            double var_R = ((double)rgb.R / 255.0);
            double var_G = ((double)rgb.G / 255.0);
            double var_B = ((double)rgb.B / 255.0);


            var_R = (var_R > 0.04045) ? Math.Pow((var_R + 0.055) / 1.055, 2.4) : var_R / 12.92;
            var_G = (var_G > 0.04045) ? Math.Pow((var_G + 0.055) / 1.055, 2.4) : var_G / 12.92;
            var_B = (var_B > 0.04045) ? Math.Pow((var_B + 0.055) / 1.055, 2.4) : var_B / 12.92;

            return new XYZ
            {
                X = var_R * 0.4124 + var_G * 0.3576 + var_B * 0.1805,
                Y = var_R * 0.2126 + var_G * 0.7152 + var_B * 0.0722,
                Z = var_R * 0.0193 + var_G * 0.1192 + var_B * 0.9505,
            };

        }

        /// <summary>
        /// Same normalization as the double overload, including NaN chromaticity for black.
        /// </summary>
        public static xyY XYZtoxyY(XYZ xyz)
        {
            return new xyY
            {
                yy = xyz.Y / (xyz.X + xyz.Y + xyz.Z),
                xx = xyz.X / (xyz.X + xyz.Y + xyz.Z),
                YY = xyz.Y,
            };
        }

        /// <summary>
        /// Chain used by GetY and SetY; the intermediate RGB is bytes, so the result is quantized.
        /// </summary>
        public static xyY HSVtoxyY(HSV hsv)
        {
            return XYZtoxyY(RGBtoXYZ(HSVtoRGB(hsv)));
        }
    }

    [ExcludeFromJson]
    public static class Conversion
    {
        /// <summary>
        /// The checks run in a fixed order, and each earlier branch wins, so reordering changes
        /// results.
        /// </summary>
        public static object DefaultConverter(object src, Type t)
        {
            if (t.IsEnum)
            {
                // A null source gives the enum's zero value.
                if (src == null)
                    return Activator.CreateInstance(t);
                // Text goes to Enum.Parse, which is case-sensitive and throws on an unknown name;
                // floating values are rounded half to even before Enum.ToObject.
                if (src is string)
                    return Enum.Parse(t, src as string);
                else if (src is float || src is double)
                    src = Convert.ToInt32(src);
                return Enum.ToObject(t, src);
            }
            // Numeric text maps nonzero to true and zero to false; text that is not a number, such
            // as "true", falls through to ChangeType at the end, and null reaches the null branch
            // and becomes false.
            if(t == typeof(bool))
            {
                double doubleVal;
                if (src != null && Double.TryParse(src.ToString(), out doubleVal))
                    return Convert.ToBoolean(doubleVal);

            }
            // Returned unchanged even when src is not of type t; this runs before the null check,
            // so a null HSV stays null.
            if(t.GetCustomAttributes(typeof(JsonConvertible), true).Length > 0)
                return src;
            // An empty string counts as missing, giving the default for value types and null
            // otherwise.
            if (src == null || src.Equals(""))
            {
                if (t.IsValueType)
                {
                    return Activator.CreateInstance(t);
                }
                return null;
            }
            // Parsed with the current culture, unlike the invariant ChangeType below.
            if (t == typeof(DateTime))
                return Convert.ToDateTime(src.ToString());
            if (t == typeof(byte[]) && src is string)
                return Convert.FromBase64String(src as string);

            // Types that are neither primitive nor string, decimal among them, go through JSON, so
            // a string target value must arrive as quoted JSON text.
            if (!t.IsPrimitive && t != typeof(string))
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject(src.ToString(), t);
            }
            return Convert.ChangeType(src, t, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

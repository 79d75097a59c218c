using System;
using System.Drawing;

namespace sysComponents
{
    /// <summary>
    /// A colour as hue, saturation and brightness, each on a 0..255 scale, as the light bridge
    /// elements store their start colour.
    /// </summary>
    public struct HSBColor
    {
        public float H { get; }
        public float S { get; }
        public float B { get; }

        public HSBColor(float h, float s, float b)
        {
            // Out-of-range inputs are clamped to 0..255 and never rejected.
            H = Math.Max(0, Math.Min(255, h));
            S = Math.Max(0, Math.Min(255, s));
            B = Math.Max(0, Math.Min(255, b));
        }

        public Color Color => FromHSB(this);

        public static HSBColor FromColor(Color color)
        {
            float max = Math.Max(color.R, Math.Max(color.G, color.B));
            float min = Math.Min(color.R, Math.Min(color.G, color.B));
            // Black has max 0, so its saturation is set to 0 instead of dividing by zero.
            float saturation = max == 0 ? 0 : (max - min) / max * 255f;
            // GetHue gives 0..360 degrees, which is rescaled to 0..255. For example, pure red
            // (255,0,0) yields H 0, S 255, B 255.
            return new HSBColor(color.GetHue() / 360f * 255f, saturation, max);
        }

        public static Color FromHSB(HSBColor hsb)
        {
            float s = hsb.S / 255f, v = hsb.B / 255f;
            float h = hsb.H / 255f * 6f;
            // H 255 makes h 6.0, so the modulo maps it back to sector 0, the same as H 0.
            int sector = (int)Math.Floor(h) % 6;
            float f = h - (float)Math.Floor(h);
            float p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            float r, g, b;
            switch (sector)
            {
                case 0: r = v; g = t; b = p; break;
                case 1: r = q; g = v; b = p; break;
                case 2: r = p; g = v; b = t; break;
                case 3: r = p; g = q; b = v; break;
                case 4: r = t; g = p; b = v; break;
                default: r = v; g = p; b = q; break;
            }
            return Color.FromArgb((int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
        }
    }
}

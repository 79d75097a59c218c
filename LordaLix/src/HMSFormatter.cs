using System;

namespace LordaLix
{
    /// <summary>
    /// Formats a count with its unit: D days, H hours, M minutes, S seconds, singular for 1
    /// ("1 minute", "5 minutes").
    /// </summary>
    public class HMSFormatter : ICustomFormatter, IFormatProvider
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            string unit;
            switch (format)
            {
                case "D": unit = "day"; break;
                case "H": unit = "hour"; break;
                case "M": unit = "minute"; break;
                case "S": unit = "second"; break;
                default:
                    return arg is IFormattable formattable ? formattable.ToString(format, null) : arg?.ToString() ?? string.Empty;
            }
            int count = Convert.ToInt32(arg);
            return count + " " + unit + (count == 1 ? string.Empty : "s");
        }
    }
}

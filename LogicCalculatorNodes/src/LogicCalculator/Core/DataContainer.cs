using System;
using System.Globalization;
using System.Linq;

namespace LogicCalculator.Core
{
    /// <summary>
    /// Converts the values that travel between ports to the type a port holds. Text is read in
    /// cultureToUse first, then in the invariant culture; "True"/"False" count as 1/0.
    /// </summary>
    public static class DataContainer
    {
        public static CultureInfo cultureToUse = CultureInfo.CurrentCulture;

        /// <summary>
        /// A null value or type, or a value that already has the type, is returned as it is.
        /// </summary>
        public static object convertDataToType(object value, Type type)
        {
            if (value == null || type == null || type.IsInstanceOfType(value))
                return value;
            string text = value as string;
            if (type == typeof(double[]))
            {
                if (text == null)
                    return new double[] { (double)convertDataToType(value, typeof(double)) };
                return text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => (double)convertDataToType(s.Trim(), typeof(double))).ToArray();
            }
            if (type == typeof(bool))
            {
                bool b;
                if (text != null && bool.TryParse(text.Trim(), out b))
                    return b;
                return (double)convertDataToType(value, typeof(double)) != 0;
            }
            if (text != null)
            {
                text = text.Trim();
                if (type == typeof(double))
                {
                    bool b;
                    double d;
                    if (bool.TryParse(text, out b))
                        return b ? 1.0 : 0.0;
                    if (double.TryParse(text, NumberStyles.Float, cultureToUse, out d))
                        return d;
                    return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                if (type == typeof(DateTime))
                    return DateTime.Parse(text, cultureToUse);
                if (type == typeof(TimeSpan))
                    return TimeSpan.Parse(text, cultureToUse);
            }
            if (type == typeof(string))
                return Convert.ToString(value, cultureToUse);
            return Convert.ChangeType(value, type, cultureToUse);
        }
    }
}

using System;
using System.ComponentModel;
using System.Globalization;
using commComponents;

namespace sysComponents
{
    /// <summary>
    /// Grid converter of a KNX device (physical) address: accepts area.line.device with any of the
    /// usual separators, stores it with dots, and refuses anything else.
    /// </summary>
    public class KNXphAddrConverter : StringConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null) return base.ConvertFrom(context, culture, value);
            text = text.Trim();
            if (text.Length == 0 || KNXObject.isValidKnxPhAddrNum(ref text)) return text;
            throw new ArgumentException(commComponents.Resources.strings.PhAddr_Error);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using sysComponents.Hue;

namespace sysComponents
{
    /// <summary>
    /// Offers the lights of the element's bridge in a drop-down: each shows as its ToString, and
    /// the chosen text is turned back into the light.
    /// </summary>
    public class SysGatewayHueLightSelectionEditor : TypeConverter
    {
        private static IEnumerable<HueLight> Lights(ITypeDescriptorContext context)
        {
            // Yields an empty list when the element, its parent or the bridge is missing, so the
            // drop-down is simply empty.
            return (context?.Instance as SysGatewayHueElement)?.parent?.bridge?.lights.Values ?? Enumerable.Empty<HueLight>();
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
        /// <summary>
        /// Only the listed lights can be chosen; free text is not accepted.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(Lights(context).ToList());
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
                return Lights(context).FirstOrDefault(l => l.ToString() == text);
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>The same for the groups of the element's bridge.</summary>
    public class SysGatewayHueGroupSelectionEditor : TypeConverter
    {
        private static IEnumerable<HueGroup> Groups(ITypeDescriptorContext context)
        {
            // Like the light list, this falls back to an empty list when any link in the chain is
            // missing.
            return (context?.Instance as SysGatewayHueElement)?.parent?.bridge?.groups.Values ?? Enumerable.Empty<HueGroup>();
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(Groups(context).ToList());
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
                return Groups(context).FirstOrDefault(g => g.ToString() == text);
            return base.ConvertFrom(context, culture, value);
        }
    }
}

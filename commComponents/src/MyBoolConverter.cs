using System;
using System.ComponentModel;
using System.Globalization;
using commComponents.Resources;

namespace commComponents
{
    /// <summary>Shows a boolean property in the grid as the localised true/false words.</summary>
    public class MyBoolConverter : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a bool going to string gets the localised word; every other pair uses
            // BooleanConverter.
            if (destinationType == typeof(string) && value is bool)
                return (bool)value ? strings.t_true : strings.t_false;
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            // The match is exact and case-sensitive. Any other text goes to BooleanConverter's own
            // parsing.
            if (text == strings.t_true)
                return true;
            if (text == strings.t_false)
                return false;
            return base.ConvertFrom(context, culture, value);
        }
    }
}

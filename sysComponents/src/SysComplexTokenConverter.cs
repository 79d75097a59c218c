/*
 * Type converter for Token properties. Converting to string yields the token's RuleSyntax.
 * Conversion from string is advertised as supported, but the actual conversion is handed to the
 * base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using commComponents.Calculator;

namespace sysComponents
{
    using MibeRa.Calculator.Parser;

    public class SysComplexTokenConverter : TypeConverter
    {
        public SysComplexTokenConverter()
            : base()
        {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(string) || base.CanConvertFrom(context, sourceType));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null value skips the destination checks and goes straight to the base conversion.
            if (value != null)
            {
                if (destinationType == null)
                {
                    throw new ArgumentNullException("destinationType");
                }
                else if (destinationType == typeof(string))
                {
                    // A non-null value must be a Token here, or the cast throws.
                    return (((Token)value).RuleSyntax);
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

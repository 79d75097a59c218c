using System;
using System.ComponentModel;

namespace sysComponents
{
    /// <summary>
    /// The inclusive range a numeric property accepts; RangeValidate.doValidate checks a new
    /// value against it in the property's setter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RangeValidation : Attribute
    {
        public double Min { get; }
        public double Max { get; }

        public RangeValidation(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    public static class RangeValidate
    {
        /// <summary>
        /// Throws ArgumentOutOfRangeException when the value lies outside the RangeValidation of
        /// that property; a property without the attribute accepts any value.
        /// </summary>
        public static void doValidate(object instance, string propertyName, object value)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(instance)[propertyName];
            RangeValidation range = prop == null ? null : (RangeValidation)prop.Attributes[typeof(RangeValidation)];
            if (range == null)
                return;
            double v = Convert.ToDouble(value);
            if (v < range.Min || v > range.Max)
                throw new ArgumentOutOfRangeException(propertyName, value, string.Format("{0} - {1}", range.Min, range.Max));
        }
    }
}

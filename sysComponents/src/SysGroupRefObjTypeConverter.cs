/*
 * Turns a group's referenced object into display text: the value of its public _name field found
 * by reflection, "Unknown" when there is no such field, and "None" for null. Other destination
 * types go to the base converter.
 */
using System;

namespace sysComponents
{
    public class SysGroupRefObjTypeConverter : System.ComponentModel.TypeConverter
    {
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }
            if (destinationType == typeof(string))
            {
                if (value != null)
                {// recupera il valore del campo _name di ogni SysGenericObj
                    System.Reflection.FieldInfo fi = value.GetType().GetField("_name");
                    if (fi != null)
                        return fi.GetValue(value).ToString();
                    return "Unknown";
                }
                return "None";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

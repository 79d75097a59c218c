/*
 * Gets a display label for a DataFormatConversionType value from the resource key
 * "DataFormatConversionType" plus its name, such as "DataFormatConversionTypeINT", or returns the
 * bare enum name when that resource is missing.
 */
using System;
using System.Reflection;
using System.Resources;

namespace commComponents.DataFormat
{
    public static class DataFormatConversionTypeEnumExtensions
    {
        public static string ToString(this DataFormatConversionType code)
        {
            ResourceManager rm = commComponents.Properties.Resources.ResourceManager;
            var output = rm.GetString("DataFormatConversionType" + code);
            return output ?? Enum.GetName(code.GetType(), code);
        }
    }
}

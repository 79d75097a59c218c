/*
 * Type converter that presents function entries as "Name   Key" strings, three spaces apart, in a
 * drop-down. Each conversion reloads the dictionary from commonDefs.GetFunctionNamesDelegate, so
 * lists and lookups follow whatever it returns at that moment. Standard values list only enabled
 * entries; ConvertTo reads the key after the last '/' and ConvertFrom the key after the separator,
 * and both turn a known key back into the display form.
 */
using commComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace commComponents
{
    public class FunctionsConverter : ExpandableObjectConverter
    {
        private List<string> FunctionNames = new List<string>();
        // Create a Dictionnary of string. This will be shown in the dropdown box. 
        private Dictionary<string, ComponentInfo> FunctionsDictionary;
        const string SEPARATOR = "   ";

        private void InitializeFunctionsDictionary()
        {
            var result = commonDefs.GetFunctionNamesDelegate.DynamicInvoke();
            FunctionsDictionary = (Dictionary<string, ComponentInfo>)result;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning false hides sub-properties despite the expandable base class.
            return false;
        }

        // that we can provide a dropdown list.
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        // List of the values that will appear in the dropdown LIst
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            InitializeFunctionsDictionary();

            // Disabled entries are left out here, though ConvertTo and ConvertFrom still resolve
            // their keys.
            FunctionNames = FunctionsDictionary.Where(k => k.Value.IsEnabled)
                .Select(kv => kv.Value.Name + SEPARATOR + kv.Key).ToList();
            return new StandardValuesCollection(FunctionNames);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {

            // A null context skips the lookup and defers to the base converter.
            if (context != null && value != null && destinationType == typeof(string))
            {
                InitializeFunctionsDictionary();
                string result = value.ToString();
                int lastIndex = result.LastIndexOf('/');
                string keyTmp = string.Empty;
                if (lastIndex > -1 && result.Length > lastIndex)
                {
                    // Example: "Lights/F12" gives key "F12"; with no '/' the key stays empty, so a
                    // value already in display form is returned unchanged unless the dictionary
                    // has an empty key.
                    keyTmp = result.Substring(lastIndex + 1).Trim();
                }

                if (FunctionsDictionary.ContainsKey(keyTmp))
                {
                    return FunctionsDictionary[keyTmp].Name + SEPARATOR + keyTmp;
                }
                return value;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            if (value != null)
            {
                if (value is string)
                {
                    string id = value.ToString();
                    int IndexOf = id.IndexOf(SEPARATOR);
                    string keyTmp = string.Empty;

                    if (IndexOf > -1 && id.Length > IndexOf)
                        keyTmp = id.Substring(IndexOf + 1).Trim();

                    InitializeFunctionsDictionary();

                    if (FunctionsDictionary.ContainsKey(keyTmp))
                    {
                        return FunctionsDictionary[keyTmp].Name + SEPARATOR + keyTmp;
                    }
                    // Unknown keys and non-string values fall back to the base converter.
                    return base.ConvertFrom(context, culture, value);
                }
                return base.ConvertFrom(context, culture, value);
            }
            return base.ConvertFrom(context, culture, value);

        }
    }
}

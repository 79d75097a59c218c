/*
 * Lets a property grid edit a time of day plus a day mask that are stored together as one string:
 * decimal DateTime ticks, a hyphen, then a decimal byte. MyClockEditor parses that string to seed
 * the MyClockForm dialog and, on OK, writes a new string in the same form. MyClockConverter parses
 * the same form only to build the text the grid shows, and passes strings through unchanged when
 * converting back.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Globalization;

// Define custom visual type editor
namespace commComponents
{
    public class MyClockEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // These defaults apply when the value has no hyphen: time MinValue and day mask 1. A
            // null value starts the dialog at the current time instead.
            DateTime d = DateTime.MinValue;
            Int64 val = 0;
            byte days = 1;

            if (value == null)
            {
                d = DateTime.Now;
            }
            else
            {
                string converted = value.ToString();
                int pos = converted.IndexOf("-");
                if (pos != -1)
                {
                    // Text before the first hyphen is read as ticks. If it does not parse, val is
                    // 0 and d becomes DateTime.MinValue.
                    Int64.TryParse(converted.Substring(0, pos), out val);

                    d = new DateTime(val);
                    // Text after the hyphen is the day mask. A failed parse, for example "123-" or
                    // "123-300", sets days to 0, not to the default 1.
                    if ( pos < converted.Length )
                        byte.TryParse(converted.Substring(pos + 1, converted.Length - pos - 1), out days);
                }
            }

            MyClockForm myEditor = new MyClockForm(d, days);
            myEditor.ShowDialog();

            // On OK the value is rebuilt in the same "ticks-mask" form. On cancel the incoming
            // value is returned unchanged, so a null stays null.
            if (myEditor.DialogResult == DialogResult.OK)

                return myEditor.Value.Ticks.ToString() + "-" + myEditor.DoW.ToString();
            else
                return value;
        }
    }

    public class MyClockConverter : ExpandableObjectConverter
    {
        // default constructor
        public MyClockConverter()
        {
        }

        // override the accepted method to get the properties panel
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning false stops the grid from expanding the value into sub-properties, even
            // though the base class is expandable.
            return false;
        }

        // override the accepted method to get the combo with the two allowed values
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning false means the grid shows no standard-values list.
            return false;
        }

        // override the accepted method to get the combo with the two allowed values
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new bool[] { false, true });
        }

        // override the accepted method to convert in a string
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        // override the method to convert in a string
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value != null)
            {
                // Only string values are formatted here; any other type goes to the base
                // converter.
                if (destinationType == typeof(string) && value.GetType() == typeof(string))
                {
                    DateTime d = DateTime.MinValue;
                    Int64 val;
                    // days starts at 0 here, not 1 as in the editor, so a value without a hyphen
                    // formats to an empty string.
                    byte days = 0;

                    string converted = value.ToString();
                    int pos = converted.IndexOf("-");
                    if (pos != -1)
                    {
                        Int64.TryParse(converted.Substring(0, pos), out val);

                        d = new DateTime(val);
                        if (pos < converted.Length)
                            byte.TryParse(converted.Substring(pos + 1, converted.Length - pos - 1), out days);
                    }

                    string result = "";
                    // The time part is left out when the ticks are 0 or cannot be parsed.
                    if (d != DateTime.MinValue)
                        result += d.ToString("HH:mm");
                    if (days != 0)
                    {
                        result += " - ";
                        // Each of the low seven mask bits that is set adds its index and a comma.
                        // For "...-5" (binary 101), bits 0 and 2 give " - 0,2,", which follows the
                        // time, e.g. "08:30". Bit 7 is never tested.
                        byte testMask = 0x01;
                        for (int i = 0; i < 7; ++i)
                        {
                            if((days & testMask) == testMask )
                                result += i.ToString() + ",";
                            testMask <<= 1;
                        }
                    }

                    return result;

                }

                // for any different types use the base converter
                return base.ConvertTo(context, culture, value, destinationType);
            }

            // default to empty string
            return string.Empty;
        }

        // override the accepted method to convert from a string
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        // override the method to convert from a string
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value != null)
            {
                if (value is string)
                {
                    try
                    {
                        // Strings pass through unchanged, so the stored value keeps the
                        // "ticks-mask" form that the editor writes.
                        if (((string)value).Length > 0)
                            return value;
                        else
                            return "";
                    }
                    catch
                    {
                        throw new System.ArgumentException(
                            "Can not convert '" + (string)value + "' to type Boolean");
                    }
                }
                else
                {
                    // for any different types use the base converter
                    return base.ConvertFrom(context, culture, value);
                }
            }

            // default to empty string
            return string.Empty;
        }
    }

}

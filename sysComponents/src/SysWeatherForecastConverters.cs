using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using commComponents;

namespace sysComponents
{
    /// <summary>
    /// A group address kept as plain text ("1/2/3"): text that is not a valid group is refused,
    /// empty text clears it.
    /// </summary>
    public class KNXgroupConverter : StringConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text && text.Length > 0)
            {
                string group = text.Trim();
                if (!KNXObject.isValidKnxGroupNum(ref group))
                    throw new ArgumentException("Can not convert '" + text);
                return group;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Picks the group of a text group address in the ETS group dialog; on cancel the text stays.
    /// </summary>
    public class MyETSEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (ETSStopLight.ExitIfETSNodeIsNull())
                return value;
            KnxWriteGroup updated;
            if (ETSStopLight.ShowWriteETSDialog(Form.ActiveForm ?? commonDefs.main_form, new KnxWriteGroup(value as string), out updated) == DialogResult.OK)
                return updated.ToString();
            return value;
        }
    }

    /// <summary>
    /// Shows the wind speed unit a flag selects: true is m/s, false km/h.
    /// </summary>
    public class MyWindUoMConverter : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is bool)
                return (bool)value ? "m/s" : "km/h";
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value as string == "m/s")
                return true;
            if (value as string == "km/h")
                return false;
            return base.ConvertFrom(context, culture, value);
        }
    }
}

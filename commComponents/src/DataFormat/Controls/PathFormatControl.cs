/*
 * Edits the path that locates a value in XML or JSON data. Pack and Unpack copy the path, and for
 * XML whether the target is an attribute, between the controls and the format; any other format
 * type is left untouched.
 */
using System;
using System.Windows.Forms;
using commComponents.DataFormat.Formats;

namespace commComponents.DataFormat.Controls
{
    public partial class PathFormatControl : UserControl, IDataFormatControl
    {

        public PathFormatControl()
        {
            InitializeComponent();
        }

        public void Pack(DataFormat df)
        {
            switch (df)
            {
                case XmlFormat xmlFormat:
                    xmlFormat.PathXml = txtPath.Text;
                    xmlFormat.IsAttribute = checkBox1.Checked;
                    break;
                case JsonFormat jsonFormat:
                    jsonFormat.PathJson = txtPath.Text;
                    break;
                default:
                    return;
            }
        }

        public void Unpack(DataFormat df)
        {
            switch (df)
            {
                case XmlFormat xmlFormat:
                    txtPath.Text = xmlFormat.PathXml;
                    checkBox1.Checked = xmlFormat.IsAttribute;
                    break;
                case JsonFormat jsonFormat:
                    txtPath.Text = jsonFormat.PathJson;
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// An MQTT gateway parent, matched by type name prefix, gets a fixed English label; other
        /// parents use the localized format string, with the selected item inserted in both.
        /// </summary>
        public void SetPathLabel(object selectedItem, IVirtualDevice iVirtualDevice)
        {
            if (iVirtualDevice.parent.GetType().Name.StartsWith("SysGatewayMqtt", StringComparison.OrdinalIgnoreCase))
                lbl.Text = $"{selectedItem} Data Path:";
            else lbl.Text =
                    string.Format(commComponents.Resources.strings.PathFormatControlResponsePathFormat
                        , selectedItem);
        }
    }
}

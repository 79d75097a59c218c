/*
 * Stores a colour as three bytes and converts it to and from an "R,G,B" string, byte arrays, a
 * packed integer and hex text. MyColorConverter uses the string form so a property grid can show
 * and parse the value. MyColorEditor opens a full Windows colour dialog for the value. It collects
 * the XmlNodes behind the selected objects by reflection, loads the dialog's sixteen custom
 * colours from a "custom_colors" attribute on each node's document root, and writes them back
 * after the dialog closes. The picked colour is returned as a new MyColor.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;

namespace commComponents.ModColorDialog
{
    [TypeConverter(typeof(MyColorConverter))]
    public class MyColor
    {
        private byte _Red;
        public byte Red
        {
            get { return _Red; }
            set { _Red = value; }
        }

        private byte _Green;
        public byte Green
        {
            get { return _Green; }
            set { _Green = value; }
        }

        private byte _Blue;
        public byte Blue
        {
            get { return _Blue; }
            set { _Blue = value; }
        }

        public MyColor()
        {
            _Red = 0;
            _Green = 0;
            _Blue = 0;
        }

        public MyColor(byte red, byte green, byte blue)
        {
            _Red = red;
            _Green = green;
            _Blue = blue;
        }

        /// <summary>
        /// The bytes are read in red, green, blue order, and any length other than three throws.
        /// </summary>
        public MyColor(byte[] rgb)
        {
            if (rgb.Length != 3)
            {
                throw new Exception("Array must have a length of 3.");
            }

            _Red = rgb[0];
            _Green = rgb[1];
            _Blue = rgb[2];
        }

        /// <summary>
        /// The bytes are read from BitConverter's layout, which is little-endian on common
        /// platforms. For example, 0x00FF8001 gives the bytes 01,80,FF,00, so Red=0xFF, Green=0x80
        /// and Blue=0x01. The top (alpha) byte is ignored.
        /// </summary>
        public MyColor(int argb)
        {
            byte[] bytes = BitConverter.GetBytes(argb);
            _Red = bytes[2];
            _Green = bytes[1];
            _Blue = bytes[0];
        }

        /// <summary>
        /// "12,34,56" gives 12, 34 and 56. A part count other than three throws. A non-numeric
        /// part, or one outside 0–255 such as "300", makes Convert.ToByte throw.
        /// </summary>
        public MyColor(string rgb)
        {
            string[] values = rgb.Split(',');

            if (values.Length != 3)
            {
                throw new Exception("Array must have a length of 3.");
            }

            _Red = Convert.ToByte(values[0]);
            _Green = Convert.ToByte(values[1]);
            _Blue = Convert.ToByte(values[2]);
        }

        public MyColor(MyColor myColor)
        {
            _Red = myColor.Red;
            _Green = myColor.Green;
            _Blue = myColor.Blue;
        }

        /// <summary>
        /// This comma form is what the converter shows and what the custom_colors attribute stores,
        /// and the string constructor reads it back.
        /// </summary>
        public string ToString()
        {
            return string.Format("{0},{1},{2}", _Red, _Green, _Blue);
        }

        public byte[] GetRGB()
        {
            return new byte[] { _Red, _Green, _Blue };
        }

        /// <summary>
        /// This is the inverse of the int constructor, with the alpha byte fixed at 0. For example,
        /// (255,128,1) gives 0x00FF8001.
        /// </summary>
        public int GetARGB()
        {
            return BitConverter.ToInt32(new byte[] { _Blue, _Green, _Red, 0 }, 0);
        }

        /// <summary>
        /// For example, (255,128,1) gives 0xFF0000 + 0x8000 + 1, which is "0xff8001". The digits
        /// are lowercase and not padded, so (0,0,16) gives "0x10".
        /// </summary>
        public string GetIntRGB()
        {
            long value = 0;

            value = _Red;
            value = value << 16;

            long ivalue = 0;
            ivalue = _Green;
            ivalue = ivalue << 8;
            value += ivalue;

            value += _Blue;

            return "0x" + value.ToString("x");
        }

        /// <summary>
        /// Each channel always takes two uppercase digits, so (255,128,1) gives "#FF8001" and
        /// (0,0,0) gives "#000000".
        /// </summary>
        public string GetHexString()
        {
            return "#" + _Red.ToString("X2") + _Green.ToString("X2") + _Blue.ToString("X2");
        }
    }

    public class MyColorConverter : TypeConverter
    {
        /// <summary>
        /// Only strings are parsed, through the string constructor. Other types go to the base
        /// converter, and a null value throws on GetType.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                return new MyColor((string)value);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is MyColor)
            {
                return ((MyColor)value).ToString();
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }

    public class MyColorEditor : UITypeEditor
    {
        IWindowsFormsEditorService service;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The custom colours are loaded before the dialog opens and saved after it closes. The
        /// selected colour is returned whether the user confirms or cancels.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            List<XmlNode> nodes = new List<XmlNode>();
            // A multi-selection in the grid arrives as an array, and each selected element adds
            // its node.
            if (context.Instance.GetType().BaseType.FullName == "System.Array")
            {
                foreach (object obj in (Array)context.Instance)
                {
                    AddNode(nodes, obj);
                }
            }
            else
            {
                AddNode(nodes, context.Instance);
            }


            MyColor myColor = (MyColor)value;
            ColorDialog cDialog = new ColorDialog();
            cDialog.FullOpen = true;
            // The value 0xffffff marks an unused slot. Slots still holding it are not saved, so a
            // custom pure white is also dropped on save.
            int[] customs = new int[] { 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff, 0xffffff };
            if (nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    if (node.OwnerDocument.DocumentElement.HasAttribute("custom_colors"))
                    {
                        string val = node.OwnerDocument.DocumentElement.Attributes["custom_colors"].Value;
                        if (val != "")
                        {
                            List<string> custom_values = new List<string>(16);
                            custom_values.AddRange(val.Split('|'));
                            int j = 0;
                            // Stored entry j goes to slot 15-j, so "255,0,0|0,255,0" puts red in
                            // slot 15 and green in slot 14. Missing or empty entries leave the
                            // slot unused, and entries past the sixteenth are ignored.
                            for (int i = 15; i > -1; i--)
                            {
                                if (!String.IsNullOrEmpty(custom_values.ElementAtOrDefault(j)))
                                {
                                    MyColor ccc = new MyColor(custom_values[j]);
                                    customs[i] = ccc.GetARGB();
                                }
                                j++;
                            }
                        }
                    }
                }
            }
            cDialog.CustomColors = customs;


            if (myColor != null)
            {
                cDialog.Color = Color.FromArgb(myColor.GetARGB());
            }
            // The dialog's return value is not checked, so cancelling still saves the custom
            // colours and returns the dialog's current colour.
            cDialog.ShowDialog();

            //save custom colors values
            if (nodes.Count > 0)
            {
                string values = "";
                // Slots are written in index order from 0 to 15, skipping unused ones, and joined
                // with "|". The trailing separator is then trimmed.
                for (int i = 0; i < cDialog.CustomColors.Length; i++)
                {
                    if (cDialog.CustomColors[i] != 0xffffff)
                    {
                        MyColor ccc = new MyColor(cDialog.CustomColors[i]);
                        values += ccc.ToString() + "|";
                    }
                }
                values = values.TrimEnd('|');
                foreach (XmlNode node in nodes)
                {
                    // Every collected node gets the same string, on its own document's root
                    // element.
                    node.OwnerDocument.DocumentElement.SetAttribute("custom_colors", values);
                }
            }

            // ToArgb includes alpha, but the int constructor keeps only the RGB bytes.
            value = new MyColor(cDialog.Color.ToArgb());
            return value;
        }

        private void AddNode(List<XmlNode> nodes, object selectedObject)
        {
            // The object's base type is looked up first, for a member named my_node that is read
            // as an XmlNode field. Failing that, a "parent" property on the object's own type is
            // read, and that parent's my_node field is used instead. An object with neither adds
            // nothing.
            if (selectedObject.GetType().BaseType.GetMember("my_node").Length != 0)
            {
                FieldInfo pi = (FieldInfo)selectedObject.GetType().BaseType.GetMember("my_node").GetValue(0);
                nodes.Add((XmlNode)pi.GetValue(selectedObject));
            }
            else if (selectedObject.GetType().GetMember("parent").Length != 0)
            {
                // A null parent adds nothing.
                PropertyInfo pi = (PropertyInfo)selectedObject.GetType().GetMember("parent")[0];

                object par = pi.GetValue(selectedObject);
                if (par != null)
                {
                    XmlNode node = (XmlNode)((FieldInfo)par.GetType().BaseType.GetMember("my_node")[0]).GetValue(par);
                    nodes.Add(node);
                }
            }
        }
    }
}

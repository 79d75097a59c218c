using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using LordaLix;

namespace commComponents
{
    /// <summary>
    /// File picker whose filter depends on the owning object's belridor_type property.
    /// </summary>
    public class MyBelridorFileEditor : UITypeEditor
    {
        private OpenFileDialog openFileDialog1;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            openFileDialog1 = new OpenFileDialog();

            // The grid's edited object must expose an int-convertible belridor_type property;
            // otherwise GetProperty returns null and the cast or call throws.
            object o = context.Instance;

            // Pulsar type expects a .json file; every other type expects .xml.
            if((int)o.GetType().GetProperty("belridor_type").GetValue(o) != (int)BelridorType.Pulsar)
            {
                openFileDialog1.DefaultExt = "*.xml";
                openFileDialog1.Filter = Resources.strings.File_belridor + "(*.xml)|*.xml" + "|" + Resources.strings.Tutti_i_file + " (*.*)|*.*";
            }
            else
            {
                openFileDialog1.DefaultExt = "*.json";
                openFileDialog1.Filter = Resources.strings.File_belridor + "(*.json)|*.json" + "|" + Resources.strings.Tutti_i_file + " (*.*)|*.*";
            }

            openFileDialog1.Title = Resources.strings.File_belridor_caption;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = openFileDialog1.FileName;
            }
            return value;

        }
    }
}

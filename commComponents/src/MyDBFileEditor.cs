/*
 * Property-grid editor that picks a .db database file path with a modal open-file dialog.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using LordaLix;
using System.Security.Policy;
using System.IO.Compression;

namespace commComponents
{
    public class MyDBFileEditor : UITypeEditor
    {
        /// <summary>
        /// A new dialog is created on each edit and overwrites this field.
        /// </summary>
        private OpenFileDialog openFileDialog1;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            openFileDialog1 = new OpenFileDialog();
            openFileDialog1.DefaultExt = "*.DB";
            openFileDialog1.Filter = Resources.strings.File_database + "(*.db)|*.db" + "|" + Resources.strings.Tutti_i_file + " (*.*)|*.*";
            openFileDialog1.Title = Resources.strings.File_database_caption;
            // On OK the chosen full path replaces the value; otherwise the value passed in is
            // returned unchanged.
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = openFileDialog1.FileName;
            }
            return value;

        }
    }
}

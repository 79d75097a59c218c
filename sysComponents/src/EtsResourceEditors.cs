using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using commComponents;

namespace sysComponents
{
    /// <summary>
    /// Grid editor of the project's ETS file: a new resource picked in the file dialog, any ETS
    /// export or project (a .knxproj is converted); cancelling keeps the value.
    /// </summary>
    public class MyCSVFileEditor : UITypeEditor
    {
        protected virtual bool AllowKnxproj { get { return true; } }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            EtsResource picked = new EtsResource();
            return picked.ShowDialog(AllowKnxproj) == DialogResult.OK ? picked : value;
        }
    }

    /// <summary>The ETS export of a secondary interface: CSV or ESF files only.</summary>
    public class MySecondaryEtsFileEditor : MyCSVFileEditor
    {
        protected override bool AllowKnxproj { get { return false; } }
    }
}

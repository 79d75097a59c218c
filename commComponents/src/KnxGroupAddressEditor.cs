/*
 * Property-grid editor for a KnxGroupAddress that opens one shared ETS dialog, creating an empty
 * address when the property is null and returning that same instance whatever the dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace commComponents
{
    public class KnxGroupAddressEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The ETS dialog is created once and kept in commonDefs for later edits.
            if (commonDefs.ets_editor == null) commonDefs.ets_editor = new ETS(true);
            DialogResult result = DialogResult.None;
            if (value == null)
            {
                value = new KnxGroupAddress();
                ((KnxGroupAddress)value).groups = new List<KnxGroupBase>();
            }
            
            // The first group's Address is passed as the starting address; with no groups, null is
            // passed.
            if (((KnxGroupAddress)value).groups.Count > 0)
            {
                result = commonDefs.ets_editor.showEtsDialog(((KnxGroupAddress)value).groups[0].Address,(KnxGroupAddress)value);
            }
            else
            {
                result = commonDefs.ets_editor.showEtsDialog(null,(KnxGroupAddress)value);
            }
            return value;
        }
    }   
}

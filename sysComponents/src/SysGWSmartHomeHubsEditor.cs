/*
 * Edits the hubs of a SysGWSmartHome in a modal CollectionEditorPlus dialog, working on clones of
 * the current hubs. Before the dialog opens, the clone list is also published to the owning
 * SysGWSmartHome as EditingList. On OK the dictionary is rebuilt from the dialog's list, keyed by
 * each hub's index; otherwise the original dictionary is returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using commComponents;
using System.ComponentModel;

namespace sysComponents
{
    /// <summary>
    /// This class is used to customize a popup editor for a property containing more than one element of the same type
    /// </summary>
    public class SysGWSmartHomeHubsEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGWSmartHome smartHome = (SysGWSmartHome)context.Instance;

            CollectionEditorPlus ce_plus = new CollectionEditorPlus();
            ce_plus.SetObjType(typeof(SysGWSmartHomeHub));
            ce_plus.SetObjParent(smartHome);

            Dictionary<int, SysGWSmartHomeHub> l = (Dictionary<int, SysGWSmartHomeHub>)value;

            ce_plus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            ce_plus.max_elements = 1000;
            ce_plus.my_list = new List<SysGWSmartHomeHub>();
            // Unlike the monitored-channel editor, value is not checked for null here, so the
            // edited value must be a dictionary.
            foreach (SysGWSmartHomeHub item in ((Dictionary<int, SysGWSmartHomeHub>)value).Values)
            {
                SysGWSmartHomeHub new_item = item.Clone();
                ce_plus.my_list.Add(new_item);
            }

            // Points the owning object at the same list the dialog edits, so code reading
            // EditingList sees the entries as they are being edited.
            smartHome.EditingList = ce_plus.my_list;

            ce_plus.Populate();
            ce_plus.Text = Resources.SysGWSmartHome.hub_editor_title;

            if (ce_plus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                l = new Dictionary<int, SysGWSmartHomeHub>();
                foreach (SysGWSmartHomeHub item in ce_plus.my_list)
                {
                    // Dictionary.Add throws ArgumentException when two hubs share an index, so
                    // every index in the edited list must be unique.
                    l.Add(item.index, item);
                }
                value = l;
            }
            return value;
        }
        
        /// <summary>
        /// Function called by the editor to name the objects listed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string getTextForObject(object obj)
        {
            SysGWSmartHomeHub shh = (SysGWSmartHomeHub)obj;

            // A null or empty name falls back to the generic hub label.
            if (shh.name != null && shh.name != String.Empty)
                return shh.name;

            return Resources.SysGWSmartHomeHub.label;
        }
    }

}//end namespace

/*
 * A modal property-grid editor for an irrigation object's zone list. Each zone is cloned into a
 * CollectionEditorPlus dialog limited to 128 elements, and the edited list is returned only when
 * the dialog ends with OK. The undo stack condition is saved and restored around the cloning and
 * again around the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using commComponents;
using UndoMethods;
using System.Net.NetworkInformation;
using Ionic.Zip;

namespace sysComponents
{
    public class SysIrrigationZoneCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance is cast to SysIrrigation, so this editor serves only properties of
            // that type.
            SysIrrigation thisCommand = (SysIrrigation)context.Instance;

            CollectionEditorPlus ep = new CollectionEditorPlus();

            ep.SetObjType(typeof(SysIrrigationZone));
            ep.SetObjParent(thisCommand);

            List<SysIrrigationZone> zones = (List<SysIrrigationZone>)value;

            ep.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);

            ep.max_elements = 128;

            UndoRedoManager.Instance().saveStackCondition();
            // The dialog works on clones, so cancelling leaves the original zones untouched.
            ep.my_list = new List<SysIrrigationZone>();
            foreach (SysIrrigationZone data in zones)
            {
                SysIrrigationZone new_data = data.Clone();

                ep.my_list.Add(new_data);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            ep.Populate();
            ep.Text = "IRRIGATION ZONES";
            // On OK the dialog's list replaces value; otherwise the original list is returned.
            if (ep.ShowDialog() == DialogResult.OK)
            {
                value = ep.my_list;
            }
            UndoRedoManager.Instance().restoreStackCondition();
            
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysIrrigationZone curr_obj = (SysIrrigationZone)obj;
            // Null or empty names are shown as "Irrigation zone".
            if (curr_obj.name != null && curr_obj.name != String.Empty)
                return curr_obj.name;
            else
                return "Irrigation zone";
        }
    }
}

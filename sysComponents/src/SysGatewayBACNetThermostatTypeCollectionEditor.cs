/*
 * Edits a gateway's dictionary of thermostat elements, keyed by index, in a modal collection
 * editor. The dialog receives copies made by the thermostat Clone, which also copies write groups
 * and descriptors, so the originals stay as they were until OK. The undo stack condition is saved
 * and restored around the cloning and again around the dialog.
 */
using commComponents;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Utils;
using System.Drawing.Design;
using UndoMethods;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;

namespace sysComponents
{
    public class SysGatewayBACNetThermostatTypeCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysGatewayBACNet c = (SysGatewayBACNet)(context.Instance);
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.SetObjType(typeof(SysGatewayBACNetElementThermostat));
            Dictionary<int, SysGatewayBACNetElementThermostat> l = (Dictionary<int, SysGatewayBACNetElementThermostat>)value;
            editor.getTextDel = getTextForObject;
            editor.SetObjParent(c);
            editor.max_elements = 1000;
            UndoRedoManager.Instance().saveStackCondition();
            //equalize the objects once
            editor.my_list = new List<SysGatewayBACNetElementThermostat>();
            // Each thermostat is copied with its own Clone, so the dialog never edits the objects
            // held by the gateway.
            foreach (SysGatewayBACNetElementThermostat v in l.Values)
            {
                SysGatewayBACNetElementThermostat my_v = v.Clone();
                editor.my_list.Add(my_v);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();
  
            editor.Populate();
            editor.Text = Resources.SysGatewayBACNetElementThermostat.editor_value;
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // On OK the dictionary is rebuilt from the edited list. Two thermostats with the
                // same index make Add throw ArgumentException.
                l = new Dictionary<int, SysGatewayBACNetElementThermostat>();
                foreach (SysGatewayBACNetElementThermostat v in editor.my_list)
                {
                    l.Add(v.index, v);
                }
                // Without OK the caller receives the dictionary it passed in, unchanged.
                value = l;
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// List label: the thermostat's name, or the resource default name when the name is null or
        /// empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysGatewayBACNetElementThermostat v = (SysGatewayBACNetElementThermostat)obj;
            if (v.name != null && v.name != string.Empty)
            {
                return v.name;
            }
            return Resources.SysGatewayBACNetElementThermostat.default_name;
        }
    }
}

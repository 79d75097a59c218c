/*
 * Modal property-grid editor for a hub's lights dictionary: it clones each light into a
 * CollectionEditorPlus list and shows the dialog. On OK it builds a new dictionary keyed by each
 * light's index; on any other result it returns the original value unchanged.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using UndoMethods;

namespace sysComponents
{
    public class SysGWSmartHomeLightCollectionEditor : System.Drawing.Design.UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The grid context must be a hub; any other instance makes this cast throw.
            sysComponents.SysGWSmartHomeHub obj = (sysComponents.SysGWSmartHomeHub)context.Instance;
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.SetObjType(typeof(SysGWSmartHomeLight));
            editor.SetObjParent(obj);

            Dictionary<int, SysGWSmartHomeLight> lights = (Dictionary<int, SysGWSmartHomeLight>)value;
            editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            editor.max_elements = 1000;
            // The cloning is wrapped between a save and a restore of the undo stack condition, and
            // a second save/restore pair surrounds the dialog.
            UndoRedoManager.Instance().saveStackCondition();
            editor.my_list = new List<SysGWSmartHomeLight>();

            foreach (SysGWSmartHomeLight light in lights.Values)
            {
                // Clones are edited, so the live lights change only if the dialog returns OK.
                SysGWSmartHomeLight new_light = light.Clone();
                editor.my_list.Add(new_light);
            }

            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            editor.Populate();
            editor.Text = Resources.SysGWSmartHomeLight.editor_title;
            if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                lights = new Dictionary<int, SysGWSmartHomeLight>();
                foreach (SysGWSmartHomeLight light in editor.my_list)
                {
                    // Dictionary.Add throws if two edited lights have the same index.
                    lights.Add(light.index, light);
                }
                value = lights;
            }

            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysGWSmartHomeLight light = (SysGWSmartHomeLight)obj;
            // Uses the hub's "light" resource text when the name is null or empty.
            if (light.name != null && light.name != string.Empty)
            {
                return light.name;
            }

            return Resources.SysGWSmartHomeHub.light;
        }

    }
}

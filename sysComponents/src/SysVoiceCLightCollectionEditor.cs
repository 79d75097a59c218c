/*
 * Modal property-grid editor for a SysVoiceControl's lights dictionary. Entries are cloned into a
 * CollectionEditorPlus list and edited in the dialog, and on OK they are gathered into a new
 * dictionary keyed by index, which becomes the property value. No XML is written here, and Cancel
 * returns the incoming dictionary as it was. UndoRedoManager stack conditions are saved and
 * restored once around the cloning and once around the dialog.
 */
using System;
using System.Collections.Generic;
using commComponents;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using UndoMethods;
using sysComponents.Resources;

namespace sysComponents
{
    public class SysVoiceCLightCollectionEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// context.Instance must be a SysVoiceControl and value a non-null Dictionary&lt;int,
        /// SysVoiceCLight&gt;, or the casts and the loop throw.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysVoiceControl parent = (SysVoiceControl)context.Instance;

            CollectionEditorPlus c = new CollectionEditorPlus();
            c.SetObjType(typeof(SysVoiceCLight));
            c.SetObjParent(parent);
            Dictionary<int, SysVoiceCLight> original = (Dictionary<int, SysVoiceCLight>)value;

            c.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            c.max_elements = 1000;

            UndoRedoManager.Instance().saveStackCondition();

            c.my_list = new List<SysVoiceCLight>();
            foreach (SysVoiceCLight item in original.Values)
            {
                SysVoiceCLight cl = item.Clone();
                c.my_list.Add(cl);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();

            c.Populate();
            c.Text = Resources.SysVoiceControl.editor_light;
            if (c.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, SysVoiceCLight> dictionary = new Dictionary<int, SysVoiceCLight>();
                foreach (SysVoiceCLight item in c.my_list)
                {
                    // Dictionary.Add throws ArgumentException if two edited lights share an index,
                    // so indexes must be unique when the dialog closes with OK.
                    dictionary.Add(item.index, item);
                }
                value = dictionary;
            }

            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        public string getTextForObject(object obj)
        {
            SysVoiceCLight light = (SysVoiceCLight)obj;

            // A null or empty name shows as the generic light caption from resources.
            if ((light.name != null) && (light.name != string.Empty))
                return light.name;

            return Resources.SysVoiceControl.name_light;
        }
    }
}

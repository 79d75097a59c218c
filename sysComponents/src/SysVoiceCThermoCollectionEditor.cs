/*
 * Modal property-grid editor for a SysVoiceControl's thermostat dictionary. Entries are cloned
 * into a CollectionEditorPlus list, and on OK the edited list is rebuilt into a new dictionary
 * keyed by each entry's index and returned. Cancel returns the original dictionary.
 * UndoRedoManager stack conditions are saved and restored once around the cloning and once around
 * the dialog.
 */
using System.Collections.Generic;
using commComponents;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using sysComponents.Resources;
using UndoMethods;
using System;

namespace sysComponents
{
    public class SysVoiceCThermoCollectionEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// context.Instance must be a SysVoiceControl and value a non-null Dictionary&lt;int,
        /// SysVoiceCThermo&gt;; the casts and the loop throw otherwise.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysVoiceControl parent = (SysVoiceControl)context.Instance;

            CollectionEditorPlus c = new CollectionEditorPlus();
            c.SetObjType(typeof(SysVoiceCThermo));
            c.SetObjParent(parent);
            Dictionary<int, SysVoiceCThermo> original = (Dictionary<int, SysVoiceCThermo>)value;

            c.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

            c.max_elements = 1000;

            UndoRedoManager.Instance().saveStackCondition();

            c.my_list = new List<SysVoiceCThermo>();
            foreach (SysVoiceCThermo item in original.Values)
            {
                SysVoiceCThermo cl = item.Clone();
                c.my_list.Add(cl);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();

            c.Populate();
            c.Text = Resources.SysVoiceControl.editor_thermo;
            if (c.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, SysVoiceCThermo> dictionary = new Dictionary<int, SysVoiceCThermo>();
                foreach (SysVoiceCThermo item in c.my_list)
                {
                    // Add throws ArgumentException when two entries carry the same index, so each
                    // index must be unique when the dialog closes with OK.
                    dictionary.Add(item.index, item);
                }
                value = dictionary;
            }

            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        public string getTextForObject(object obj)
        {
            SysVoiceCThermo item = (SysVoiceCThermo)obj;

            // A null or empty name falls back to the generic thermo caption from resources.
            if ((item.name != null) && (item.name != string.Empty))
                return item.name;

            return Resources.SysVoiceControl.name_thermo;
        }
    }
}

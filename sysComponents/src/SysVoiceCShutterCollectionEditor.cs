/*
 * Modal property-grid editor for a SysVoiceControl's shutters dictionary. Shutters are cloned into
 * a CollectionEditorPlus list for the dialog, and on OK the edited list becomes a new dictionary
 * keyed by each shutter's index. That dictionary is the returned value; on Cancel the original
 * dictionary comes back untouched. UndoRedoManager stack conditions are saved and restored around
 * the cloning and again around the dialog.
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
    public class SysVoiceCShutterCollectionEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// context.Instance must be a SysVoiceControl and value a non-null Dictionary&lt;int,
        /// SysVoiceCShutter&gt;, or the casts and the loop throw.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysVoiceControl parent = (SysVoiceControl)context.Instance;

            CollectionEditorPlus c = new CollectionEditorPlus();
            c.SetObjType(typeof(SysVoiceCShutter));
            c.SetObjParent(parent);
            Dictionary<int, SysVoiceCShutter> original = (Dictionary<int, SysVoiceCShutter>)value;

            c.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            c.max_elements = 1000;

            UndoRedoManager.Instance().saveStackCondition();

            c.my_list = new List<SysVoiceCShutter>();
            foreach (SysVoiceCShutter item in original.Values)
            {
                SysVoiceCShutter cl = item.Clone();
                c.my_list.Add(cl);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();

            c.Populate();
            c.Text = Resources.SysVoiceControl.editor_shutter;
            if (c.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, SysVoiceCShutter> dictionary = new Dictionary<int, SysVoiceCShutter>();
                foreach (SysVoiceCShutter item in c.my_list)
                {
                    // Two shutters with the same index make Add throw ArgumentException, so
                    // indexes must be unique after editing.
                    dictionary.Add(item.index, item);
                }
                value = dictionary;
            }

            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        public string getTextForObject(object obj)
        {
            SysVoiceCShutter item = (SysVoiceCShutter)obj;
            // A null or empty name shows as the generic shutter caption from resources.
            if ((item.name != null) && (item.name != string.Empty))
                return item.name;

            return Resources.SysVoiceControl.name_shutter;
        }
    }
}

/*
 * Modal property-grid editor for a SysVoiceControl's scenes dictionary. Scenes are cloned into a
 * CollectionEditorPlus list and edited in the dialog, and on OK the list is turned back into a new
 * dictionary keyed by each scene's index. That dictionary is returned as the new value, while
 * Cancel returns the original. UndoRedoManager stack conditions are saved and restored around the
 * cloning and then around the dialog.
 */
using System.Collections.Generic;
using commComponents;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using sysComponents.Resources;
using System;
using UndoMethods;

namespace sysComponents
{
    public class SysVoiceCSceneCollectionEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// context.Instance must be a SysVoiceControl and value a non-null Dictionary&lt;int,
        /// SysVoiceCScene&gt;; the casts and the loop throw otherwise.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysVoiceControl parent = (SysVoiceControl)context.Instance;

            CollectionEditorPlus c = new CollectionEditorPlus();
            c.SetObjType(typeof(SysVoiceCScene));
            c.SetObjParent(parent);
            Dictionary<int, SysVoiceCScene> original = (Dictionary<int, SysVoiceCScene>)value;

            c.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

            c.max_elements = 1000;

            UndoRedoManager.Instance().saveStackCondition();

            c.my_list = new List<SysVoiceCScene>();
            foreach (SysVoiceCScene item in original.Values)
            {
                SysVoiceCScene cl = item.Clone();
                c.my_list.Add(cl);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();

            c.Populate();
            c.Text = Resources.SysVoiceControl.editor_scene;
            if (c.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, SysVoiceCScene> dictionary = new Dictionary<int, SysVoiceCScene>();
                foreach (SysVoiceCScene item in c.my_list)
                {
                    // Add throws ArgumentException on a repeated index, so every edited scene
                    // needs its own index when OK is pressed.
                    dictionary.Add(item.index, item);
                }
                value = dictionary;
            }

            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        public string getTextForObject(object obj)
        {
            SysVoiceCScene item = (SysVoiceCScene)obj;

            // Null or empty names fall back to the generic scene caption from resources.
            if ((item.name != null) && (item.name != string.Empty))
                return item.name;

            return Resources.SysVoiceControl.name_scene;
        }
    }

}

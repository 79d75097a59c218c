/*
 * Modal property-grid editor for a SysVoiceControl's blinds dictionary. Each entry is cloned into
 * a CollectionEditorPlus list and edited in the dialog. On OK it builds a new dictionary keyed by
 * each item's index and rewrites the control's Blinds XML element from the edited list. On Cancel
 * the incoming dictionary is returned unchanged. UndoRedoManager stack conditions are saved and
 * restored once around the cloning and once around the dialog.
 */
using System.Collections.Generic;
using commComponents;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using sysComponents.Resources;
using UndoMethods;
using System;
using System.Xml;

namespace sysComponents
{
    public class SysVoiceCBlindCollectionEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// context.Instance must be a SysVoiceControl and value a non-null Dictionary&lt;int,
        /// SysVoiceCBlind&gt;; otherwise the casts or the loop over original.Values throw.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysVoiceControl parent = (SysVoiceControl)context.Instance;

            CollectionEditorPlus c = new CollectionEditorPlus();
            c.SetObjType(typeof(SysVoiceCBlind));
            c.SetObjParent(parent);
            Dictionary<int, SysVoiceCBlind> original = (Dictionary<int, SysVoiceCBlind>)value;

            c.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            c.max_elements = 1000;

            UndoRedoManager.Instance().saveStackCondition();

            c.my_list = new List<SysVoiceCBlind>();
            foreach (SysVoiceCBlind item in original.Values)
            {
                SysVoiceCBlind cl = item.Clone();
                c.my_list.Add(cl);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();

            c.Populate();
            c.Text = Resources.SysVoiceControl.editor_blinds;
            if (c.ShowDialog() == DialogResult.OK)
            {
                // Blinds is created under my_node when it is missing, and RemoveAll then clears
                // its old children and attributes, so only the edited items are written back.
                XmlDocument xmlDoc = parent.my_node.OwnerDocument;
                XmlNode mynode = parent.my_node["Blinds"];
                if (mynode == null)
                {
                    mynode = xmlDoc.CreateElement("Blinds");
                    parent.my_node.AppendChild(mynode);
                }
                mynode.RemoveAll();

                Dictionary<int, SysVoiceCBlind> dictionary = new Dictionary<int, SysVoiceCBlind>();
                foreach (SysVoiceCBlind item in c.my_list)
                {
                    // The indexer lets a later item with the same index replace an earlier one in
                    // the dictionary, although both still get a Blind element.
                    dictionary[item.index] = item;

                    XmlElement nodeElem = xmlDoc.CreateElement("Blind");
                    item.updateNode(ref nodeElem);

                    mynode.AppendChild(nodeElem);
                }
                value = dictionary;
            }

            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        public string getTextForObject(object obj)
        {
            SysVoiceCBlind item = (SysVoiceCBlind)obj;

            // A null or empty name falls back to the generic blinds caption from resources.
            if ((item.name != null) && (item.name != string.Empty))
                return item.name;

            return Resources.SysVoiceControl.name_blinds;
        }
    }
}

/*
 * Property-grid editor that opens the event sources of a SysLogManager in a modal collection
 * dialog. The dialog works on clones, so the manager's dictionary is replaced only when the user
 * confirms with OK, and the result is a new dictionary keyed by db_id. The helper methods supply
 * each item's list text and write the selected items to XML through updateNode.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Xml;
using UndoMethods;
namespace sysComponents
{
    public class SysLogEventSourceCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be the owning SysLogManager, and value must be its dictionary
            // of sources.
            SysLogManager obj = (SysLogManager)context.Instance;

            CollectionEditorPlus collection_editor = new CollectionEditorPlus();
            collection_editor.ShowImportExportBtn();
            collection_editor.SetObjType(typeof(SysLogEventSource));
            collection_editor.SetObjParent(obj);
            Dictionary<string, SysLogEventSource> list = (Dictionary<string, SysLogEventSource>)value;
            collection_editor.getTextDel = this.getTextForObject;
            collection_editor.getXmlForExport = this.exportXmlForObject;
            collection_editor.max_elements = -1;

            // Cloning runs between saveStackCondition and restoreStackCondition of the undo
            // manager, and the dialog session is bracketed the same way.
            UndoRedoManager.Instance().saveStackCondition();
            collection_editor.my_list = new List<SysLogEventSource>();
            // Each source is cloned, so edits made in the dialog never reach the originals when it
            // is cancelled.
            foreach (SysLogEventSource ctrl_obj in list.Values)
            {
                SysLogEventSource new_ctrl_obj = ctrl_obj.Clone();
                collection_editor.my_list.Add(new_ctrl_obj);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            collection_editor.Populate();
            collection_editor.Text = Resources.SysDatabase.VariablesEditorTitle;
            if (collection_editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK a new dictionary is built keyed by db_id, and Dictionary.Add throws if two
                // items share an id. On cancel the original value is returned unchanged.
                list = new Dictionary<string, SysLogEventSource>();
                foreach (SysLogEventSource ctrl_obj in collection_editor.my_list)
                {
                    list.Add(ctrl_obj.db_id,ctrl_obj);
                }
                value = list;
            }

            UndoRedoManager.Instance().restoreStackCondition();

         
            return value;
        }

        /// <summary>
        /// Falls back to a resource text when the name is null or empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysLogEventSource ctrl_obj = (SysLogEventSource)obj;
            if (ctrl_obj.name != null && ctrl_obj.name != string.Empty)
                return ctrl_obj.name;
            else
                return sysComponents.Resources.SysLogEventSource.VariableName;
        }

        /// <summary>
        /// Reuses or creates the eventsources child of my_node, appends one source element per item
        /// in list order, fills each through updateNode, and returns my_node.
        /// </summary>
        public XmlNode exportXmlForObject(System.Collections.IList ls, XmlNode my_node)
        {
            XmlDocument doc = my_node.OwnerDocument;
            XmlNode sources_node = my_node["eventsources"];
            if (sources_node == null)
            {
                sources_node = doc.CreateElement("eventsources");
                my_node.AppendChild(sources_node);
            }

            foreach (SysLogEventSource ctrl_obj in ls)
            {
                XmlElement xml_child = doc.CreateElement("source");
                ctrl_obj.updateNode(ref xml_child);
                sources_node.AppendChild(xml_child);
            }
            
            return my_node;

        }
    }
}

/*
 * Modal property-grid editor for a SysSunTimes list of sun-times actions. It puts a clone of each
 * action into a CollectionEditorPlus dialog limited to 64 entries. On OK it returns the edited
 * list and rebuilds the device's "actions" XML element with one "action" child per item, in order.
 * Undo stack state is saved before and restored after both the cloning and the dialog session.
 */
using System;
using System.Collections.Generic;
using UndoMethods; //The manager classes for undo.

namespace sysComponents
{
	public class SysSunTimesActionCollectionEditor : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) 
        { 
            return System.Drawing.Design.UITypeEditorEditStyle.Modal; 
        }
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,System.IServiceProvider provider, object value)
		{
            // The grid's instance must be a SysSunTimes, otherwise this cast throws.
            SysSunTimes device = (SysSunTimes)context.Instance;

            var collectionEditor = new commComponents.CollectionEditorPlus();
            collectionEditor.SetObjType( typeof(sysComponents.SysSunTimesAction) );
            collectionEditor.SetObjParent(device);

            List<SysSunTimesAction> my_list = (List< SysSunTimesAction>)value;
            collectionEditor.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            collectionEditor.max_elements = 64;

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            // Edits happen on clones, so Cancel leaves the original list untouched.
            collectionEditor.my_list = new List<SysSunTimesAction>();
            foreach (SysSunTimesAction item in my_list)
            {
                SysSunTimesAction append_item = item.Clone();
                collectionEditor.my_list.Add(append_item);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            collectionEditor.Populate();
            collectionEditor.Text = sysComponents.Resources.SysSunTimes.editor_title;

            if (collectionEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only reached on OK; otherwise the incoming list is returned.
                value = collectionEditor.my_list;

                List<SysSunTimesAction> list = (List<SysSunTimesAction>)value;

                System.Xml.XmlDocument doc = device.my_node.OwnerDocument;
                System.Xml.XmlNode xml_node = device.my_node[@"actions"];
                if (xml_node == null)
                {
                    xml_node = doc.CreateElement(@"actions");
                    device.my_node.AppendChild(xml_node);
                }
                // RemoveAll clears the element's children and attributes, and the loop rewrites it
                // from the edited list.
                xml_node.RemoveAll();

                foreach (SysSunTimesAction action_item in list)
                {
                    System.Xml.XmlElement el = doc.CreateElement(@"action");
                    action_item.updateNode(ref el);
                    xml_node.AppendChild(el);
                }
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

			return (value);
		}
        /// <summary>
        /// Entry label in the dialog, falling back to the resource default name when the name is
        /// null or empty.
        /// </summary>
        public string getTextForObject(Object obj)
        {
            SysSunTimesAction a = (sysComponents.SysSunTimesAction)obj;
            if ((a.name == null) || (a.name == String.Empty))
            {
                return sysComponents.Resources.SysSunTimesAction.default_name;
            }
            else
                return a.name;
        }
	}
}

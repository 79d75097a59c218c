/*
 * Modal property-grid editor for a SysSunTimes list of calendar actions. It copies each action
 * with Clone into a CollectionEditorPlus dialog (at most 64 entries). On OK it returns the edited
 * list and rebuilds the device's "cal_actions" XML element with one "cal_action" child per action,
 * in list order. Undo stack state is saved and restored around the cloning and again around the
 * dialog session.
 */
using System;
using System.Collections.Generic;
using UndoMethods; //The manager classes for undo.

namespace sysComponents
{
	public class SysCalendarActionCollectionEditor : System.Drawing.Design.UITypeEditor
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
            collectionEditor.SetObjType( typeof(sysComponents.SysCalendarAction) );
            collectionEditor.SetObjParent(device);

            List<SysCalendarAction> my_list = (List< SysCalendarAction>)value;
            collectionEditor.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            collectionEditor.max_elements = 64;

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            // The dialog edits clones, so Cancel leaves the original list and its objects
            // unchanged.
            collectionEditor.my_list = new List<SysCalendarAction>();
            foreach (SysCalendarAction item in my_list)
            {
                SysCalendarAction append_item = item.Clone();
                collectionEditor.my_list.Add(append_item);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            collectionEditor.Populate();
            collectionEditor.Text = sysComponents.Resources.SysSunTimes.editor_title;

            if (collectionEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On Cancel the original list is returned unchanged.
                value = collectionEditor.my_list;

                List<SysCalendarAction> list = (List<SysCalendarAction>)value;

                System.Xml.XmlDocument doc = device.my_node.OwnerDocument;
                System.Xml.XmlNode xml_node = device.my_node[@"cal_actions"];
                if (xml_node == null)
                {
                    xml_node = doc.CreateElement(@"cal_actions");
                    device.my_node.AppendChild(xml_node);
                }
                // RemoveAll clears both the children and the attributes of the element before it
                // is rebuilt from the edited list.
                xml_node.RemoveAll();

                foreach (SysCalendarAction action_item in list)
                {
                    System.Xml.XmlElement el = doc.CreateElement(@"cal_action");
                    action_item.updateNode(ref el);
                    xml_node.AppendChild(el);
                }
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

			return (value);
		}
        /// <summary>
        /// Label shown for each entry in the dialog; null or empty names fall back to the resource
        /// default name.
        /// </summary>
        public string getTextForObject(Object obj)
        {
            SysCalendarAction a = (sysComponents.SysCalendarAction)obj;
            if ((a.name == null) || (a.name == String.Empty))
            {
                return sysComponents.Resources.SysCalendarAction.default_name;
            }
            else
                return a.name;
        }
	}
}

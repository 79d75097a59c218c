/*
 * Opens a modal collection editor for a SysEtsComp's secondary interfaces, working on clones of
 * the current list so a cancelled dialog leaves the originals untouched. On OK it rebuilds the
 * component's Interfaces XML node from the edited list and returns that list; otherwise it returns
 * the original value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using UndoMethods;
using commComponents;
using System.Xml;

namespace sysComponents {
	public class SecondaryInterfacesCollectionEditor : UITypeEditor {

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			SysEtsComp par = (SysEtsComp)context.Instance;

			CollectionEditorPlus editor = new CollectionEditorPlus();
			editor.SetObjType(typeof(Interface));
			editor.SetObjParent(par);
			editor.max_elements = 254;
			editor.CachedDataRequired = true;

			if (value == null) {
				value = new List<Interface>();
			}
			List<Interface> list = (List<Interface>)value;
			editor.getTextDel = GetItemLabel;

			UndoRedoManager.Instance().saveStackCondition();
			editor.my_list = new List<Interface>();
			// Each clone is reattached to this component and keeps the original's sibling list;
			// the cloning runs between the undo manager's saveStackCondition and
			// restoreStackCondition.
			foreach (Interface interfaceObj in list) {
				var item = interfaceObj.Clone();
				item.parent = par;
				item.CachedDataReference = interfaceObj.CachedDataReference;
				editor.my_list.Add(item);
			}
			UndoRedoManager.Instance().restoreStackCondition();

			UndoRedoManager.Instance().saveStackCondition();
			editor.Populate();

			if (editor.ShowDialog() == DialogResult.OK) {
				value = editor.my_list;
				List<Interface> editedList = (List<Interface>)value;

				XmlDocument my_doc = par.my_node.OwnerDocument;
				XmlNode my_list_node = par.my_node["Interfaces"];

				//If the list node is not there, create it
				if (my_list_node == null) {
					my_list_node = my_doc.CreateElement("Interfaces");
					par.my_node.AppendChild(my_list_node);
				}

				// Clears the node and writes one Interface element per item in list order through
				// Interface.Update, so removed items disappear from the XML.
				my_list_node.RemoveAll();
				foreach (Interface interfaceObj in editedList) {
					XmlElement xe = my_doc.CreateElement("Interface");
					interfaceObj.Update(ref xe);
					my_list_node.AppendChild(xe);
				}
			}
			// Runs whether or not the dialog was confirmed, pairing with the saveStackCondition
			// before Populate.
			UndoRedoManager.Instance().restoreStackCondition();

			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.Modal;
		}

		public string GetItemLabel(object interfaceObject) {
			Interface iface = (Interface)interfaceObject;
			if (!string.IsNullOrWhiteSpace(iface.Name)) { return iface.Name; }
			return Resources.Interface.default_label;
		}
	}
}

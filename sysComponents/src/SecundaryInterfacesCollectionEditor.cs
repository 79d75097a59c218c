using commComponents;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using sysComponents.Resources;
using System.ComponentModel;
using UndoMethods;
using System.Xml;

namespace sysComponents
{
    /// <summary>
    /// Property-grid editor that edits a component's interface list in a modal dialog, working on
    /// copies and writing an accepted result back into the component's XML node.
    /// </summary>
    public class SecundaryInterfacesCollectionEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysEtsComp _theComp = (SysEtsComp)context.Instance;
            CollectionEditorPlus ed = new CollectionEditorPlus();
            ed.SetObjType(typeof(Interface));
            ed.SetObjParent(_theComp);
            ed.max_elements = 254;
            ed.CachedDataRequired = true;
            // A null value becomes a new empty list, and that empty list is what gets returned if
            // the dialog is cancelled.
            if (value == null)
            {
                value = new List<Interface>();
            }
            List<Interface> s = (List<Interface>)value;
            ed.getTextDel = GetItemLabel;
            // Paired undo-stack save and restore calls bracket the copying, and a second pair
            // spans the dialog and the XML write-back.
            UndoRedoManager.Instance().saveStackCondition();
            ed.my_list = new List<Interface>();
            foreach (Interface i in s)
            {
                // The dialog edits copies, so cancelling leaves the originals untouched; each copy
                // takes its cached reference and two attribute values from its original's XML
                // element.
                Interface _new = i.Clone();
                _new.CachedDataReference = i.CachedDataReference;
                _new._physicalInterfaceNumber = i.InterfaceXmlElement.Attributes["physical_interface_number"].Value;
                _new._exportedEts = new EtsResource(i.InterfaceXmlElement.Attributes["exported_ets"].Value);
                ed.my_list.Add(_new);
            }
            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();
            ed.Populate();

            if (ed.ShowDialog() == DialogResult.OK)
            {
                value = ed.my_list;
                List<Interface> l = (List<Interface>)value;

                System.Xml.XmlDocument theProject = _theComp.my_node.OwnerDocument;
                System.Xml.XmlNode theInterfaces = _theComp.my_node["Interfaces"];
                if (theInterfaces == null)
                {
                    theInterfaces = theProject.CreateElement("Interfaces");
                    _theComp.my_node.AppendChild(theInterfaces);
                }
                // On OK the Interfaces element, created first if the node lacked one, is emptied
                // and refilled with one Interface element per edited item, in list order.
                theInterfaces.RemoveAll();
                foreach (Interface interf in l)
                {
                    System.Xml.XmlElement newNode = theProject.CreateElement("Interface");
                    interf.Update(ref newNode);
                    theInterfaces.AppendChild(newNode);
                }
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public string GetItemLabel(object interfaceObject)
        {
            Interface i = (Interface)interfaceObject;
            if (!string.IsNullOrWhiteSpace(i.Name))
            {
                return i.Name;
            }
            else
            {
                // Null, empty or whitespace-only names fall back to the resource label.
                return sysComponents.Resources.Interface.default_label;
            }
        }
    }
}

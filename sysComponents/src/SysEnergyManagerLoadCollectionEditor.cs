/*
 * Opens a modal collection editor over an energy manager's loads and writes the result back to its
 * XML node. The editor works on clones of the loads, so cancelling leaves the original dictionary
 * untouched. On OK it rebuilds the dictionary keyed by each load's index, rewrites the manager's
 * "Loads" XML child from scratch and returns the new dictionary. Otherwise it returns the incoming
 * value unchanged. The undo stack condition is saved and restored around both the cloning and the
 * dialog, and getTextForObject supplies each row's label.
 */
using commComponents;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;

namespace sysComponents
{
    public class SysEnergyManagerLoadCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edited object must be a SysEnergyManager, or this cast throws.
            SysEnergyManager instance = (SysEnergyManager)context.Instance;
            CollectionEditorPlus ce = new CollectionEditorPlus();
            ce.SetObjType(typeof(SysEnergyManagerLoad));
            ce.SetObjParent(instance);

            Dictionary<int, SysEnergyManagerLoad> loads = (Dictionary<int, SysEnergyManagerLoad>)value;

            ce.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

            // The cloning loop sits between a save and a restore of the undo stack condition. A
            // new save is then taken for the dialog and restored at the end.
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            ce.my_list = new List<SysEnergyManagerLoad>();
            foreach (SysEnergyManagerLoad load in loads.Values)
            {
                SysEnergyManagerLoad copy = load.Clone();
                ce.my_list.Add(copy);

            }


            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            ce.Populate();

            ce.Text = Resources.SysEnergyManagerLoad.editor_title;
            DialogResult dr = ce.ShowDialog();

            if (dr == DialogResult.OK)
            {
                loads = new Dictionary<int, SysEnergyManagerLoad>();

                // recreate elements:
                foreach (SysEnergyManagerLoad load in ce.my_list)
                {
                    // Dictionary.Add throws on a repeated key, so every load in the edited list
                    // needs a distinct index.
                    loads.Add(load.index,load);
                }

                // the node in which the collections's children are
                XmlDocument doc = instance.my_node.OwnerDocument;
                XmlNode loadsNodes = instance.my_node["Loads"];
                if (loadsNodes == null)
                {
                    loadsNodes = doc.CreateElement("Loads");
                    instance.my_node.AppendChild(loadsNodes);
                }
                // RemoveAll drops every existing child and attribute of the Loads node. After the
                // loop below, the XML holds exactly one Load element per entry in the edited
                // dictionary.
                loadsNodes.RemoveAll();

                foreach (SysEnergyManagerLoad load in loads.Values)
                {
                    XmlElement elem = doc.CreateElement("Load");
                    load.UpdateNode(ref elem);
                    loadsNodes.AppendChild(elem);
                }


                // The value is replaced only on OK, so the property grid receives the new
                // dictionary only then.
                value = loads;

            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            return value;

        }

        public string getTextForObject(object obj)
        {

            SysEnergyManagerLoad load = (SysEnergyManagerLoad)obj;

            // A null, empty or whitespace-only name is shown as the default label.
            if (string.IsNullOrWhiteSpace(load.name))
                return Resources.SysEnergyManagerLoad.DefaultLabel;
            else
                return load.name;
        }
    }
}

/*
 * Edits a SysDatabase's variable dictionary in a modal CollectionEditorPlus dialog. EditValue
 * fills the dialog's list with Clone results of each dictionary entry. On OK it builds a new
 * dictionary keyed by each variable's _db_id. On any other result it returns the incoming value
 * unchanged. The clone loop and the dialog are each bracketed by a save and restore of the
 * UndoRedoManager stack condition. getTextForObject labels list rows, and exportXmlForObject
 * writes the export XML.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using UndoMethods;

namespace sysComponents
{
    public class SysDBVariablesCollectionEditor : System.Drawing.Design.UITypeEditor
    {

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            SysDatabase oggetto = (SysDatabase)context.Instance;

            global::commComponents.CollectionEditorPlus ceplus = new global::commComponents.CollectionEditorPlus();
            ceplus.ShowImportExportBtn();

            ceplus.SetObjType(typeof(SysDBVariable));
            ceplus.SetObjParent(oggetto);

            Dictionary<string, SysDBVariable> coll = (Dictionary<string, SysDBVariable>)value;



            ceplus.getTextDel = getTextForObject;
            ceplus.getXmlForExport = exportXmlForObject;
            // -1 is passed as the element limit for this editor.
            ceplus.max_elements = -1;
            UndoRedoManager.Instance().saveStackCondition();
            ceplus.my_list = new System.Collections.Generic.List<SysDBVariable>();
            foreach (SysDBVariable variable in coll.Values)
            {
                // The dialog works on clones, not on the dictionary's own entries; on OK those
                // clone objects become the new dictionary's values.
                SysDBVariable new_variable = variable.Clone();
                ceplus.my_list.Add(new_variable);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            ceplus.Populate();
            ceplus.Text = Resources.SysDatabase.VariablesEditorTitle;

            if (ceplus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A fresh dictionary replaces the old one, so entries removed in the dialog
                // disappear. Dictionary.Add throws ArgumentException if two edited variables share
                // a _db_id.
                coll = new Dictionary<string, SysDBVariable>();

                foreach (SysDBVariable variable in ceplus.my_list)
                {

                    coll.Add(variable._db_id, variable);
                }
                value = coll;
            }

            // This restore pairs with the save before Populate and runs whether or not the dialog
            // returned OK.
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysDBVariable variable = (SysDBVariable)obj;
            if (variable.name != null && variable.name != string.Empty)
            {
                return variable.name;
            }
            // A null or empty name falls back to the resource label, so no row is shown blank.
            return Resources.SysDBVariable.VariableName;
        }


        public XmlNode exportXmlForObject(System.Collections.IList ls, XmlNode my_node)
        {
            // The user is asked once per export, not once per variable; the answer applies to the
            // whole list.
            DialogResult res = MessageBox.Show("Do you want to export also the database ID linked to the variable?"
                , "Export", MessageBoxButtons.YesNo, MessageBoxIcon.Question
                , MessageBoxDefaultButton.Button1);
            XmlDocument xmlDoc = my_node.OwnerDocument;
            // Reuses an existing "variables" child so repeated exports append into the same
            // element.
            XmlNode myselected = my_node["variables"];
            if (myselected == null)
            {
                myselected = xmlDoc.CreateElement("variables");
                my_node.AppendChild(myselected);
            }
            foreach (SysDBVariable dbv in ls)
            {
                XmlElement variabile = xmlDoc.CreateElement("DBVariable");
                dbv.updateNode(ref variabile);
                if (res == DialogResult.No)
                {
                    // With No, the db_id attribute written by updateNode is stripped from that
                    // element only.
                    variabile.RemoveAttribute("db_id");
                }
                myselected.AppendChild(variabile);
            }
            return my_node;
        }
    }
}

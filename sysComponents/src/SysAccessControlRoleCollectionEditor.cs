/*
 * Modal editor for the role dictionary of an access control. EditValue clones the current roles
 * into a CollectionEditorPlus list, shows it as a dialog, and on OK does two things: it builds a
 * new dictionary keyed by role index, and it rewrites the parent's XML. The XML rewrite finds or
 * creates the Roles element under the parent's node, empties it, and appends one Role element per
 * edited role, filled by updateNode. On Cancel neither the value nor the XML changes. The undo
 * manager's saveStackCondition and restoreStackCondition bracket the cloning and the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using UndoMethods;

namespace sysComponents
{
    public class SysAccessControlRoleCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edited instance must be a SysAccessControl; its my_node is the XML node
            // rewritten on OK.
            SysAccessControl my_parent = (SysAccessControl)context.Instance;
            commComponents.CollectionEditorPlus my_editor = new commComponents.CollectionEditorPlus();
            my_editor.SetObjType(typeof(SysAccessControlRole));
            my_editor.SetObjParent(my_parent);
            Dictionary<int, SysAccessControlRole> roles_to_edit = (Dictionary<int, SysAccessControlRole>)value;
            my_editor.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            my_editor.max_elements = 100;
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.my_list = new List<SysAccessControlRole>();
            foreach (SysAccessControlRole item in roles_to_edit.Values)
            {
                // Clones are edited so that a cancelled dialog leaves both the stored roles and
                // the XML as they were.
                SysAccessControlRole clone = item.Clone();
                my_editor.my_list.Add(clone);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.Populate();
            my_editor.Text = Resources.SysAccessControlRole.editor_title;

            if (my_editor.ShowDialog() == DialogResult.OK)
            {
                XmlDocument document = my_parent.my_node.OwnerDocument;
                XmlNode roles_node = my_parent.my_node["Roles"];
                // Roles element is created and appended under the parent's node the first time
                // roles are saved.
                if (roles_node == null)
                {
                    roles_node = document.CreateElement("Roles");
                    my_parent.my_node.AppendChild(roles_node);
                }
                // RemoveAll clears the old Role children (and any attributes of Roles) so the XML
                // holds exactly the edited list.
                roles_node.RemoveAll();
                
                Dictionary<int, SysAccessControlRole> new_roles = new Dictionary<int, SysAccessControlRole>();
                foreach (SysAccessControlRole role in my_editor.my_list)
                {
                    // The indexer lets a later role with the same index replace an earlier one in
                    // the dictionary, while the XML still gets an element for each list entry.
                    new_roles[role.index] = role;
                    XmlElement my_element = document.CreateElement("Role");
                    // updateNode receives the new element by ref and writes the role's data into
                    // it before it is appended.
                    role.updateNode(ref my_element);
                    roles_node.AppendChild(my_element);

                }
                value = new_roles;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }
        public string getTextForObject(object obj)
        {
            SysAccessControlRole role = (SysAccessControlRole)obj;
            // A null or empty name is displayed as the localized default name.
            if (role.name != null && role.name != String.Empty)
            {
                return role.name;
            }
            else
            {
                return Resources.SysAccessControlRole.default_name;
            }

        }
    }
}

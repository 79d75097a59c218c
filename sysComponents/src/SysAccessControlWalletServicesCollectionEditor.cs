/*
 * Modal editor for the wallet service dictionary of an access control. EditValue clones the
 * current services into a CollectionEditorPlus list and shows it as a dialog. On OK it returns a
 * new dictionary built from the edited list and keyed by each service's index; on Cancel it
 * returns the original value with its services untouched. The undo manager's saveStackCondition
 * and restoreStackCondition bracket the cloning and the dialog. getTextForObject gives each
 * entry's display name.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UndoMethods;

namespace sysComponents
{
    public class SysAccessControlWalletServicesCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edited instance must be a SysAccessControl, which is passed to the editor as the
            // parent of the services.
            SysAccessControl my_parent = (SysAccessControl)context.Instance;
            commComponents.CollectionEditorPlus my_editor = new commComponents.CollectionEditorPlus();
            my_editor.SetObjType(typeof(SysAccessControlWalletService));
            my_editor.SetObjParent(my_parent);
            Dictionary<int, SysAccessControlWalletService> services_to_edit = (Dictionary<int, SysAccessControlWalletService>)value;
            my_editor.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
            // Element limit handed to the collection editor: 100.
            my_editor.max_elements = 100;
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.my_list = new List<SysAccessControlWalletService>();
            foreach (SysAccessControlWalletService item in services_to_edit.Values)
            {
                // Editing clones keeps the stored services unchanged unless the dialog returns OK.
                SysAccessControlWalletService clone = item.Clone();
                my_editor.my_list.Add(clone);
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            my_editor.Populate();
            my_editor.Text = Resources.SysAccessControlWalletService.editor_title;

            if (my_editor.ShowDialog() == DialogResult.OK)
            {
                services_to_edit = new Dictionary<int, SysAccessControlWalletService>();
                foreach (SysAccessControlWalletService service in my_editor.my_list)
                {
                    // Add throws ArgumentException when two services in the edited list share an
                    // index.
                    services_to_edit.Add(service.index, service);
                }
                value = services_to_edit;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }
        public string getTextForObject(object obj)
        {
            SysAccessControlWalletService service = (SysAccessControlWalletService)obj;
            // Falls back to the localized default name when the service has a null or empty name.
            if (service.name != null && service.name != String.Empty)
            {
                return service.name;
            }
            else
            {
                return Resources.SysAccessControlWalletService.default_name;
            }

        }
    }
}

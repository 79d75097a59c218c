/*
 * Edits a SysPBX's list of intercom accounts in a modal CollectionEditorPlus dialog opened from
 * the property grid. The dialog works on clones of the accounts in a new list, so cancelling
 * returns the original list unchanged. Confirming returns the edited list with every account whose
 * username is empty or whitespace removed. While the dialog is open, the list being edited is
 * published through SysIntercomAccount.ActiveEditingAccounts, and the undo manager's stack
 * condition is saved and restored around both the cloning and the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using commComponents;

namespace sysComponents
{
    public class SysIntercomAccountEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysPBX obj = (SysPBX)context.Instance;
            CollectionEditorPlus cel = new CollectionEditorPlus();

            cel.SetObjType(typeof(commComponents.SysIntercomAccount));

            List<commComponents.SysIntercomAccount> temp_list = (List<commComponents.SysIntercomAccount>)value;

            cel.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            cel.max_elements = -1;

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();

            cel.my_list = new List<SysIntercomAccount>();
            // The dialog edits clones held in a new list, so its changes reach the caller only
            // through the list returned on OK.
            foreach (SysIntercomAccount account in temp_list)
            {
                SysIntercomAccount temp = account.Clone();
                cel.my_list.Add(temp);
            }

            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

            UndoMethods.UndoRedoManager.Instance().saveStackCondition();
            
            cel.Populate();
            cel.Text = Resources.SysPBX.EditorTitle;

            try
            {
                // The finally block clears this static reference even if the dialog throws, so it
                // is set only while the dialog is open.
                commComponents.SysIntercomAccount.ActiveEditingAccounts = cel.my_list as List<SysIntercomAccount>;

                if (cel.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (cel.my_list != null)
                    {
                        var toKeep = new List<SysIntercomAccount>(cel.my_list.Cast<SysIntercomAccount>());
                        // For example, three rows whose usernames are "a", "  " and "b" come back
                        // as two accounts.
                        toKeep.RemoveAll(a => string.IsNullOrWhiteSpace(a.username));
                        cel.my_list = toKeep;
                    }

                    value = cel.my_list;
                }
            }
            finally
            {
                commComponents.SysIntercomAccount.ActiveEditingAccounts = null;
            }
            UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Supplies each row's label in the editor: the account name, or the AccountName resource
        /// when the name is null or empty.
        /// </summary>
        public String getTextForObject(Object obj)
        {
            SysIntercomAccount account = (SysIntercomAccount)obj;
            if (account.name != null && account.name != String.Empty) return account.name;

            return Resources.SysPBX.AccountName;
        }
    }
}

/*
 * Opens a modal collection editor over clones of a SysAddressBook's recipients and returns the
 * edited list only on OK. Before the dialog opens, the clone list is set as the book's
 * EditingList. The recipient email setter searches that list for duplicates while the user edits.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using commComponents;
using System.Collections.Generic;

namespace sysComponents
{
    public class SysAddressBookRecipientEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be a SysAddressBook, which is also used as the parent of new
            // items.
            SysAddressBook _comp = (SysAddressBook)context.Instance;
            CollectionEditorPlus _editor = new CollectionEditorPlus();
            _editor.SetObjParent(_comp);
            _editor.SetObjType(typeof(SysAddressBookRecipient));

            List<SysAddressBookRecipient> recip = (List<SysAddressBookRecipient>)value;
            _editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            _editor.max_elements = -1;
            _editor.my_list = new List<SysAddressBookRecipient>();
            foreach (SysAddressBookRecipient obj in recip)
            {
                SysAddressBookRecipient _obj = obj.Clone();
                _editor.my_list.Add(_obj);
            }
            // This must run before Populate and ShowDialog, so that duplicate checks compare
            // against the copies being edited rather than the stored recipients.
            _comp.EditingList = _editor.my_list;

            _editor.Populate();
            _editor.Text = "Email recipient editor";
            if (_editor.ShowDialog() == DialogResult.OK)
            {
                value = _editor.my_list;
            }
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysAddressBookRecipient _obj = (SysAddressBookRecipient)obj;
            // A recipient with no description is labelled Group in the list.
            if (_obj.description != null && _obj.description != string.Empty)
                return _obj.description;
            return ("Group");
        }

    }
}

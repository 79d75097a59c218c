/*
 * Opens a modal collection editor over clones of a SysComp's address books. It returns the edited
 * list only when the dialog ends with OK, and otherwise hands back the original list.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using commComponents;
using System.Collections.Generic;

namespace sysComponents
{
    public class SysAddressBookEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be a SysComp, so this editor works only on properties of that
            // class.
            SysComp _comp = (SysComp)context.Instance;
            CollectionEditorPlus _editor = new CollectionEditorPlus();
            _editor.SetObjParent(_comp);
            _editor.SetObjType(typeof(SysAddressBook));
            
            List<SysAddressBook> book = (List<SysAddressBook>)value;
            _editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            _editor.max_elements = -1;
            _editor.my_list = new List<SysAddressBook>();
            foreach (SysAddressBook obj in book)
            {
                // Cloning means edits in the dialog touch copies, and the caller's books stay
                // intact if the dialog is cancelled.
                SysAddressBook _obj = obj.Clone();
                _editor.my_list.Add(_obj);
            }
            _editor.Populate();
            _editor.Text = "Email Group Editor";
            if (_editor.ShowDialog() == DialogResult.OK)
            {
                value = _editor.my_list;
            }
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysAddressBook _obj = (SysAddressBook)obj;
            // Gives the list label for each item, so a book with a null or empty name shows as
            // Group.
            if (_obj.name != null && _obj.name != string.Empty)
                return _obj.name;
            return ("Group");
        }

    }
}

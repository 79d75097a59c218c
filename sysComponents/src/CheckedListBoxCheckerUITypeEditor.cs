/*
 * Drop-down property-grid editor that picks a set of checkers from the parent access control of
 * the edited object. EditValue finds that parent through a public property named parent, found by
 * reflection, so the edited instance can be of any type that has one. It also reads the current
 * dictionary through the property descriptor and lists every checker of the parent, checking those
 * whose index is a key in the value passed in. When the list box loses focus, cbx_leave clears
 * that same dictionary and refills it with the checked checkers. EditValue returns that
 * dictionary. GetCheckListItems splits checkers into checked and unchecked dictionaries without
 * using the list box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;

namespace sysComponents
{
    public class CheckedListBoxCheckerUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Drop-down host from the provider. When it is null, nothing is shown and the dictionary
        /// read from the property is returned untouched.
        /// </summary>
        private IWindowsFormsEditorService es;
        public CheckedListBox cbx = new CheckedListBox();
        /// <summary>
        /// Stored so cbx_leave can tell whether EditValue has run and captured a target to write
        /// into.
        /// </summary>
        object contextInstance;
        private SysAccessControl my_access_control;
        private PropertyDescriptor prop;

        /// <summary>
        /// The dictionary object read from the edited property. cbx_leave changes it in place, and
        /// EditValue returns the same reference.
        /// </summary>
        private Dictionary<int, SysAccessControlChecker> val_to_edit;
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override bool IsDropDownResizable
        {
            get
            {
                return true;
            }
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            prop = context.PropertyDescriptor;
            
            contextInstance = context.Instance;
            PropertyInfo pi = contextInstance.GetType().GetProperty("parent");
            // my_access_control is only assigned when the instance has a property named parent.
            // Its value must be a SysAccessControl or the cast throws.
            if (pi != null) my_access_control = (SysAccessControl)pi.GetValue(contextInstance);
            val_to_edit = (Dictionary<int, SysAccessControlChecker>)prop.GetValue(contextInstance);
            cbx.CheckOnClick = true;
            cbx.Leave +=cbx_leave;
             es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (null != es)
            {
                // Checked state comes from the value argument, while writes go to val_to_edit,
                // which was read from the property.
                loadListBoxItems(my_access_control.checkers, (Dictionary<int, SysAccessControlChecker>)value);
                es.DropDownControl(cbx);
            }
            // Returns the dictionary cbx_leave refills, so the property grid gets the object
            // holding the checked checkers.
            return val_to_edit;
        }

        private void cbx_leave(object sender, EventArgs e)
        {
            if (contextInstance!=null)
            { 
                // Cleared first so that checkers unchecked in the list are dropped, not kept. Each
                // checked row is then added under its index.
                val_to_edit.Clear();
                for (int i = 0; i < cbx.Items.Count; i++)
                {
                    if (cbx.GetItemChecked(i))
                    {
                        SysAccessControlChecker my_element = (SysAccessControlChecker)cbx.Items[i];
                        val_to_edit.Add(my_element.index, my_element);
                    }
                }
            }

        }


        private void loadListBoxItems(Dictionary<int,SysAccessControlChecker> checkers,Dictionary<int,SysAccessControlChecker> selected_checkers)
        {
            cbx.Items.Clear();
            foreach (SysAccessControlChecker value in checkers.Values)
            {
                // Matching is by index key. Example: a selected dictionary with key 7 checks
                // whichever checker in checkers has index 7.
                if (selected_checkers.ContainsKey(value.index))
                {
                    cbx.Items.Add(value,true);
                }
                else
                {
                    cbx.Items.Add(value, false);
                }
            }
        }

        public void GetCheckListItems(IDictionary<int,SysAccessControlChecker> checkers, IDictionary<int,SysAccessControlChecker> selectedCheckers, out IDictionary<int,SysAccessControlChecker> checkedItems, out IDictionary<int,SysAccessControlChecker> uncheckedItems)
        {
            checkedItems = new Dictionary<int, SysAccessControlChecker>();
            uncheckedItems = new Dictionary<int, SysAccessControlChecker>();
            foreach (SysAccessControlChecker value in checkers.Values)
            {
                // Uses the element's equality through Values.Contains, not the index key. Add
                // throws ArgumentException when two checkers share an index.
                if (selectedCheckers.Values.Contains(value))
                {
                    checkedItems.Add(value.index, value);
                }
                else
                {
                    uncheckedItems.Add(value.index, value);
                }
            }

        }
    }

}

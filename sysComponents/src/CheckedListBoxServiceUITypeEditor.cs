/*
 * Drop-down property-grid editor that picks which wallet services a role may use. EditValue reads
 * the role being edited and its parent access control, and lists every wallet service of that
 * parent in a checked list box. Services whose index is a key in the current value start checked,
 * and the box is shown as a drop-down. When the list box loses focus, cbx_leave empties the
 * dictionary returned by the role's property getter and refills it with the checked services.
 * EditValue returns the value it was given, so changes are made to the dictionary object.
 * GetCheckListItems splits services into checked and unchecked dictionaries without using the list
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace sysComponents
{
    public class CheckedListBoxServiceUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Drop-down host. With no such service from the provider, the list is not shown and the
        /// value is returned unchanged.
        /// </summary>
        private IWindowsFormsEditorService es;
        /// <summary>
        /// One list box per editor instance, reused and refilled by loadListBoxItems on each edit.
        /// </summary>
        public CheckedListBox cbx = new CheckedListBox();
        private SysAccessControlRole  my_role;
        private SysAccessControl my_access_control;
        private PropertyDescriptor prop;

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
            // Saved in fields because cbx_leave runs later from the Leave event and must know
            // which property and role to write.
            prop = context.PropertyDescriptor;
            // Requires a SysAccessControlRole instance whose parent is a SysAccessControl,
            // otherwise the casts throw InvalidCastException.
            my_role = (SysAccessControlRole)context.Instance;
            my_access_control = (SysAccessControl)my_role.parent;
            cbx.CheckOnClick = true;
            cbx.Leave += new EventHandler(cbx_leave);
            es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (null != es)
            {
                // All wallet services of the parent are offered; the current value only decides
                // which start checked.
                loadListBoxItems(my_access_control.wlt_services, (Dictionary<int, SysAccessControlWalletService>)value);
                es.DropDownControl(cbx);
            }
            return value;
        }

        private void cbx_leave(object sender, EventArgs e)
        {
            if(my_role!=null)
            { 
                // Example: services indexed 2, 5 and 9 with only 5 checked leave the dictionary
                // holding just key 5.
                Dictionary<int, SysAccessControlWalletService> my_services = (Dictionary<int, SysAccessControlWalletService>)prop.GetValue(my_role);
                // Cleared before refilling so unchecked services do not stay in the role's set.
                my_services.Clear();
                for (int i = 0; i < cbx.Items.Count; i++)
                {
                    if (cbx.GetItemChecked(i))
                    {
                        SysAccessControlWalletService my_element = (SysAccessControlWalletService)cbx.Items[i];
                        my_services.Add(my_element.index, my_element);
                    }
                }
            }

        }

        private void loadListBoxItems(Dictionary<int, SysAccessControlWalletService> services, Dictionary<int, SysAccessControlWalletService> selected_services)
        {
            cbx.Items.Clear();
            foreach (SysAccessControlWalletService value in services.Values)
            {
                // Checked state is decided by index key, not by object identity.
                if (selected_services.ContainsKey(value.index))
                {
                    cbx.Items.Add(value, true);
                }
                else
                {
                    cbx.Items.Add(value, false);
                }
            }
        }

        public void GetCheckListItems(IDictionary<int,SysAccessControlWalletService> services, IDictionary<int,SysAccessControlWalletService> selectedServices, out IDictionary<int,SysAccessControlWalletService> checkedItems, out IDictionary<int,SysAccessControlWalletService> uncheckedItems)
        {
            checkedItems = new Dictionary<int, SysAccessControlWalletService>();
            uncheckedItems = new Dictionary<int, SysAccessControlWalletService>();
            foreach (SysAccessControlWalletService value in services.Values)
            {
                    // Uses element equality through Values.Contains rather than the index key. Add
                    // throws ArgumentException if two services share an index.
                    if (selectedServices.Values.Contains(value))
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

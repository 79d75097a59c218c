/*
 * Drop-down property-grid editor that picks which areas a role covers. EditValue reads the role
 * being edited and its parent access control, and fills a checked list box with every area of that
 * parent. Areas whose index is a key in the current value start checked, and the box is shown as a
 * drop-down. When the list box loses focus, cbx_leave empties the dictionary returned by the
 * role's property getter and refills it from the checked rows. GetCheckListItems splits areas into
 * checked and unchecked dictionaries without using the list box.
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
    public class CheckedListBoxAreaUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Hosts the drop-down. When the provider offers no such service, no list is shown and the
        /// value comes back unchanged.
        /// </summary>
        private IWindowsFormsEditorService es;
        /// <summary>
        /// Created once per editor instance and reused across edits. loadListBoxItems clears and
        /// refills its items on each EditValue call.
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
            // Kept in fields because cbx_leave runs from the list box's Leave event, not from this
            // call, and needs the property and the role.
            prop = context.PropertyDescriptor;
            // The edited instance must be a SysAccessControlRole whose parent is a
            // SysAccessControl, or these casts throw InvalidCastException.
            my_role = (SysAccessControlRole)context.Instance;
            my_access_control = (SysAccessControl)my_role.parent;
            cbx.CheckOnClick = true;
            cbx.Leave += new EventHandler(cbx_leave);
            es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (null != es)
            {
                loadListBoxItems(my_access_control.areas, (Dictionary<int, SysAccessControlArea>)value);
                // DropDownControl blocks until the drop-down closes.
                es.DropDownControl(cbx);
            }
            // The incoming value is returned as is, so any change is made to the dictionary object
            // itself by cbx_leave.
            return value;
        }

        private void cbx_leave(object sender, EventArgs e)
        {
            if(my_role!=null)
            { 
                // Example: with areas indexed 1, 2 and 3, and rows 1 and 3 checked, the dictionary
                // ends holding exactly keys 1 and 3.
                Dictionary<int, SysAccessControlArea> my_areas = (Dictionary<int, SysAccessControlArea>)prop.GetValue(my_role);
                my_areas.Clear();
                for (int i = 0; i < cbx.Items.Count; i++)
                {
                    if (cbx.GetItemChecked(i))
                    {
                        SysAccessControlArea my_element = (SysAccessControlArea)cbx.Items[i];
                        my_areas.Add(my_element.index, my_element);
                    }
                }
            }

        }

        private void loadListBoxItems(Dictionary<int, SysAccessControlArea> areas, Dictionary<int, SysAccessControlArea> selected_areas)
        {
            cbx.Items.Clear();
            foreach (SysAccessControlArea value in areas.Values)
            {
                // A row starts checked when the selected dictionary has the area's index as a key,
                // whether or not it holds the same object.
                if (selected_areas.ContainsKey(value.index))
                {
                    cbx.Items.Add(value, true);
                }
                else
                {
                    cbx.Items.Add(value, false);
                }
            }
        }

        public void GetCheckListItems(IDictionary<int,SysAccessControlArea> areas, IDictionary<int,SysAccessControlArea> selectedAreas, out IDictionary<int,SysAccessControlArea> checkedItems, out IDictionary<int,SysAccessControlArea> uncheckedItems)
        {
            checkedItems = new Dictionary<int, SysAccessControlArea>();
            uncheckedItems = new Dictionary<int, SysAccessControlArea>();
            foreach (SysAccessControlArea value in areas.Values)
            {
                    // Here membership uses Values.Contains, so it relies on the element's equality
                    // rather than on its index key. Add throws ArgumentException if two areas
                    // share an index.
                    if (selectedAreas.Values.Contains(value))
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

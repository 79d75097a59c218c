/*
 * Design-time property-grid editors and converters for a PBX's intercom settings. Three modal
 * editors open a CollectionEditorPlus on cloned copies of a list of ring groups, devices or
 * buttons, and hand back the form's list only when the dialog ends with OK. A drop-down editor
 * lets a ring group's members be ticked from the owning PBX's users. A generic converter offers
 * the accounts or ring groups of the PBX that owns an edited button as a fixed, name-based choice
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using commComponents;
using UndoMethods;

namespace sysComponents
{
    /// <summary>
    /// Modal editor for a PBX's ring-group list; the grid's edited object must be the SysPBX
    /// itself, or the cast below throws.
    /// </summary>
    public class SysIntercomRingGroupEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysPBX myParent = (SysPBX)context.Instance;

            CollectionEditorPlus myform = new CollectionEditorPlus();
            myform.SetObjParent(myParent);
            myform.SetObjType(typeof(SysIntercomRingGroup));

            // Each element is cloned, so edits in the form touch only copies; if the dialog is
            // cancelled the original list object is returned unchanged.
            List<SysIntercomRingGroup> mylist = (List<SysIntercomRingGroup>)value;
            myform.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            myform.max_elements = -1;

            // Cloning runs between a save and a restore of the undo manager's stack condition, and
            // a second save/restore pair wraps the dialog itself, so the order of these calls must
            // be kept.
            UndoRedoManager.Instance().saveStackCondition();
            myform.my_list = new List<SysIntercomRingGroup>();
            foreach (SysIntercomRingGroup node in mylist)
            {
                SysIntercomRingGroup new_node = node.Clone();
                myform.my_list.Add(new_node);
            }

            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            myform.Populate();

            myform.Text = "Intercom Ring Group Editor";

            DialogResult dlgRes = myform.ShowDialog();
            // Any result other than OK, including closing the window, keeps the incoming value.
            if (dlgRes == DialogResult.OK)
            {
                value = myform.my_list;

            }
            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }

        /// <summary>
        /// Label shown for each list entry: the node's name, or the shared resource text when the
        /// name is null or empty, so an unnamed group still gets a readable label.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysIntercomRingGroup node = (SysIntercomRingGroup)obj;
            if (node.name != null && node.name != string.Empty)
            {
                return node.name;
            }
            
            return sysComponents.Resources.SysPBX.GroupName;
        }
    }

    /// <summary>
    /// Same flow as the ring-group editor, applied to the PBX's intercom devices.
    /// </summary>
    public class SysIntercomDeviceEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysPBX myParent = (SysPBX)context.Instance;

            CollectionEditorPlus myform = new CollectionEditorPlus();
            myform.SetObjParent(myParent);
            myform.SetObjType(typeof(SysIntercomDevice));

            List<SysIntercomDevice> mylist = (List<SysIntercomDevice>)value;
            myform.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            myform.max_elements = -1;

            UndoRedoManager.Instance().saveStackCondition();

            myform.my_list = new List<SysIntercomDevice>();
            foreach (SysIntercomDevice node in mylist)
            {
                SysIntercomDevice new_node = node.Clone();
                myform.my_list.Add(new_node);
            }

            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();

            myform.Populate();

            myform.Text = "Intercom Device Editor";

            DialogResult dlgRes = myform.ShowDialog();
            if (dlgRes == DialogResult.OK)
            {
                value = myform.my_list;

            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Falls back to the device resource text for a null or empty name.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysIntercomDevice node = (SysIntercomDevice)obj;
            if (node.name != null && node.name != string.Empty)
            {
                return node.name;
            }

            return sysComponents.Resources.SysPBX.DeviceName;
        }
    }

    /// <summary>
    /// Modal editor for a device's button list; here the grid's edited object is a
    /// SysIntercomDevice, which becomes the form's parent. Unlike the two PBX-level editors, it
    /// makes no undo manager calls.
    /// </summary>
    public class SysIntercomButtonEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysIntercomDevice myParent = (SysIntercomDevice)context.Instance;
            SysPBX myDev = myParent.parent;

            CollectionEditorPlus myform = new CollectionEditorPlus();
            myform.SetObjParent(myParent);
            myform.SetObjType(typeof(SysIntercomButton));

            List<SysIntercomButton> mylist = (List<SysIntercomButton>)value;
            myform.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);
            myform.max_elements = -1;
            
            myform.my_list = new List<SysIntercomButton>();
            foreach (SysIntercomButton node in mylist)
            {
                SysIntercomButton new_node = node.Clone();
                myform.my_list.Add(new_node);
            }

            myform.Populate();

            myform.Text = "Intercom Buttons Editor";

            DialogResult dlgRes = myform.ShowDialog();
            if (dlgRes == DialogResult.OK)
            {
                value = myform.my_list;

            }
            return value;
        }

        /// <summary>
        /// Falls back to the button resource text for a null or empty name.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysIntercomButton node = (SysIntercomButton)obj;
            if (node.name != null && node.name != string.Empty)
            {
                return node.name;
            }

            return sysComponents.Resources.SysPBX.ButtonName;
        }
    }






    /// <summary>
    /// Drop-down editor that chooses a ring group's member accounts with check boxes; one
    /// CheckedListBox instance is kept and refilled on each edit.
    /// </summary>
    public class CheckedListBoxUITypeEditor : UITypeEditor
    {
        private IWindowsFormsEditorService es;
        private SysIntercomRingGroup my_group;
        private SysPBX my_dev;
        public CheckedListBox cbx = new CheckedListBox();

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

        /// <summary>
        /// The edited object must be a SysIntercomRingGroup whose parent PBX supplies the full user
        /// list.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            my_group = (SysIntercomRingGroup)context.Instance;
            my_dev = my_group.parent;
            es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            cbx.CheckOnClick = true;
            cbx.Leave += cbx_leave;
            if (es != null)
            {
                loadListBoxItems(my_dev.users, (List<SysIntercomAccount>)value);
            }
            // DropDownControl blocks until the drop-down closes, so the checked items read next
            // reflect the user's final choice.
            es.DropDownControl(cbx);

            // The result is written straight into the group as well as returned, so the group
            // holds the new list even before the grid assigns the value.
            List<SysIntercomAccount> ret_list = getCheckedAccounts();
            my_group.users = ret_list;
            return ret_list;
        }

        /// <summary>
        /// Copies the current ticks into the group when the list box loses focus.
        /// </summary>
        private void cbx_leave(object sender, EventArgs e)
        {
            if (my_group != null)
            {
                my_group.users = getCheckedAccounts();
            }
        }

        /// <summary>
        /// Collects checked entries in list order; nothing checked gives an empty list, not null.
        /// </summary>
        private List<SysIntercomAccount> getCheckedAccounts()
        {
            List<SysIntercomAccount> ret_list = new List<SysIntercomAccount>();
            for (int i = 0; i < cbx.Items.Count; ++i)
            {
                if (cbx.GetItemChecked(i))
                {
                    ret_list.Add((SysIntercomAccount)cbx.Items[i]);
                }
            }
            return ret_list;
        }

        /// <summary>
        /// Rebuilds the list from every PBX user, ticking those whose index matches a selected
        /// account. Matching is by index, not reference: if the selection holds a clone with index
        /// 3, the PBX user with index 3 is still checked.
        /// </summary>
        private void loadListBoxItems(List<SysIntercomAccount> all_users, List<SysIntercomAccount> selected_users)
        {
            cbx.Items.Clear();
            foreach (SysIntercomAccount usr in all_users)
            {
                if (selected_users.Select(s => s.index).ToList().Contains(usr.index))
                {
                    cbx.Items.Add(usr, true);
                }
                else
                {
                    cbx.Items.Add(usr, false);
                }
            }
        }


        /// <summary>
        /// Splits accounts into those contained in selectedAccounts and the rest, using Contains
        /// rather than the index match above.
        /// </summary>
        public void GetCheckListItems(IList<SysIntercomAccount> accounts, IList<SysIntercomAccount> selectedAccounts, out List<SysIntercomAccount> checkedItems, out List<SysIntercomAccount> uncheckedItems)
        {
            checkedItems = new List<SysIntercomAccount>();
            uncheckedItems = new List<SysIntercomAccount>();

            foreach (var usr in accounts)
            {
                if (selectedAccounts.Contains(usr))
                {
                    checkedItems.Add(usr);
                }
                else
                {
                    uncheckedItems.Add(usr);
                }
            }
        }
    }

    /// <summary>
    /// Drop-down of the accounts of the PBX that owns the button's device, by name.
    /// </summary>
    public class SysIntercomAccountConverter : SysIntercomListConverter<SysIntercomAccount>
    {
        /// <summary>
        /// Lists the PBX users and shows each by its name.
        /// </summary>
        protected override IEnumerable<SysIntercomAccount> GetItems(SysPBX pbx) { return pbx.users; }
        protected override string GetText(SysIntercomAccount item) { return item.name; }
    }

    /// <summary>
    /// Drop-down of the ring groups of the PBX that owns the button's device, by name.
    /// </summary>
    public class SysIntercomGroupConverter : SysIntercomListConverter<SysIntercomRingGroup>
    {
        /// <summary>
        /// Lists the PBX ring groups and shows each by its name.
        /// </summary>
        protected override IEnumerable<SysIntercomRingGroup> GetItems(SysPBX pbx) { return pbx.groups; }
        protected override string GetText(SysIntercomRingGroup item) { return item.name; }
    }

    /// <summary>
    /// Drop-down of one of the lists of the PBX that owns the edited button's device. An empty
    /// text clears the choice.
    /// </summary>
    public abstract class SysIntercomListConverter<T> : TypeConverter where T : class
    {
        /// <summary>
        /// Snapshot filled by GetStandardValues; ConvertFrom searches only this list, so before the
        /// first GetStandardValues call every non-empty text converts to null.
        /// </summary>
        private List<T> items = new List<T>();

        protected abstract IEnumerable<T> GetItems(SysPBX pbx);
        protected abstract string GetText(T item);

        /// <summary>
        /// Together with the exclusive flag below, this makes the grid show a fixed drop-down with
        /// no free typing.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The PBX sits two parents above the button (button, device, PBX); a null at any step
            // yields an empty list instead of an exception.
            SysPBX pbx = (context?.Instance as SysIntercomButton)?.parent?.parent;
            // A null from GetItems also yields an empty list.
            items = pbx != null && GetItems(pbx) != null ? GetItems(pbx).ToList() : new List<T>();
            return new StandardValuesCollection(items);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Empty text maps to null to clear the choice; otherwise the first cached item whose text
        /// equals the input is returned, so with duplicate names only the first can be picked, and
        /// unknown text gives null.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string text)
                return text.Length == 0 ? null : items.FirstOrDefault(i => GetText(i) == text);
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Anything that is not a T, including null, shows as an empty string, which ConvertFrom
        /// turns back into null.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return value is T item ? GetText(item) : "";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

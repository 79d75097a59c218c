/*
 * Holds one Siemens security user and the property-grid editors that change such users on a
 * security device. A user is read from XML by init, which needs parent set first because it looks
 * up the system's password list and the parent's partitions. It is written back by updateNode.
 * Partitions are stored both as a dictionary and as a 64-bit mask, and computeMask rebuilds the
 * mask from the dictionary before each save. The collection editors edit clones of a device's
 * users in a modal form and, on OK, rebuild both the device's dictionary and its XML child element
 * from the edited list.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using UndoMethods;
using commComponents;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Linq;

namespace sysComponents
{
    public class SysSecUserSiemens : commComponents.GlobalizedPropertyGrid.CollectibleObject
    {
        int _index;
        string _username;
        /// <summary>
        /// -1 stands for "no number"; init resets to this before reading the attribute.
        /// </summary>
        int _user_num = -1;
        SysSecurityPassword _security_code;

        /// <summary>
        /// Bit n set means the user belongs to the partition at key n of the parent device; for
        /// example 5 (binary 101) selects partitions 0 and 2.
        /// </summary>
        ulong _partitions_mask;
        /// <summary>
        /// Keyed by partition central_index, which is the same value computeMask uses as the bit
        /// position.
        /// </summary>
        Dictionary<int, SysSecPartition> _partitions;

        [JsonIgnore]
        public SysSecDevice _parent;

        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysSecUserSiemens.default_name;
        }

        public SysSecUserSiemens()
        {
            _partitions = new Dictionary<int, SysSecPartition>();
        }

        /// <summary>
        /// Reads attributes in a fixed order: username before the security code, because
        /// SetSecurityCode puts the username into the new password's label. Needs _parent set,
        /// otherwise the password and partition lookups throw. A missing or non-numeric "index"
        /// attribute is not tolerated here: if the attribute is present, int.Parse throws on bad
        /// text.
        /// </summary>
        public void init(XmlNode XmlCfg)
        {
            if (XmlCfg.Attributes["index"] != null)
            {
                _index = int.Parse(XmlCfg.Attributes["index"].Value);
            }

            if (XmlCfg.Attributes["username"] != null)
            {
                _username = XmlCfg.Attributes["username"].Value;
            }

            _user_num = -1;
            if (XmlCfg.Attributes["user_num"] != null)
            {
                // A failed TryParse writes 0 to its out argument, so non-numeric text gives 0
                // rather than keeping -1.
                int.TryParse(XmlCfg.Attributes["user_num"].Value, out _user_num);
            }

            // "security_code" (an index into the system's password list) takes priority; the plain
            // "code" attribute is used only when no index is present.
            if (XmlCfg.Attributes["security_code"] != null)
            {
                int sec_pwd_idx = -1;
                if (XmlCfg.Attributes["security_code"] != null)
                {
                    // Non-numeric text becomes 0 through TryParse, which is then looked up as
                    // password index 0. If no password has the matching index, _security_code
                    // stays unchanged.
                    int.TryParse(XmlCfg.Attributes["security_code"].Value, out sec_pwd_idx);
                    if (sec_pwd_idx != -1)
                    {
                        // The first SysComp found from the parent owns the shared list of security
                        // passwords.
                        var list = _parent.searchObjByType(typeof(SysComp), true);
                        if (list != null && list.Count > 0)
                        {
                            foreach (SysSecurityPassword passwd in ((SysComp)list[0]).security_passwords)
                            {
                                if (passwd.index == sec_pwd_idx)
                                {
                                    _security_code = passwd;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (XmlCfg.Attributes["code"] != null)
            {
                string security_code = XmlCfg.Attributes["code"].Value;
                SetSecurityCode(security_code);
            }

            if (XmlCfg.Attributes["partitions_mask"] != null)
            {
                _partitions_mask = ulong.Parse(XmlCfg.Attributes["partitions_mask"].Value);
            }
            else
            {
                _partitions_mask = 0x00000000;
            }

            // Walks all 64 bits. A set bit whose partition does not exist on the parent is dropped
            // silently, so the mask rebuilt later by computeMask can be smaller than the one read.
            if (_partitions_mask != 0x00000000)
            {
                ulong mask = 0x0001;
                for (int ii = 0; ii < 64; ii++)
                {
                    if ((_partitions_mask & mask) != 0x00000000)
                    {
                        if (_parent.partitions.ContainsKey(ii))
                        {
                            _partitions[ii] = _parent.partitions[ii];
                        }
                    }
                    mask = mask << 1;
                }
            }
        }

        /// <summary>
        /// Registers the raw code as a new entry in the system password list, then writes that list
        /// out, and links this user to the new entry. It does nothing when no SysComp is found.
        /// </summary>
        private void SetSecurityCode(string code)
        {
            var secure_pwd_aray = _parent.searchObjByType(typeof(SysComp), true);
            if (secure_pwd_aray != null && secure_pwd_aray.Count > 0)
            {
                var sys_comp = (SysComp)secure_pwd_aray[0];
                security_code = sys_comp.addNewSecurityPassword("User code - " + _username, code);
                sys_comp.WriteSecurityPasswords();
            }
        }

        /// <summary>
        /// Rebuilds the mask from the dictionary so edits made through the partition editor reach
        /// the XML. The shift count on a ulong is taken modulo 64, so central_index 64 would set
        /// bit 0. An empty dictionary gives 0.
        /// </summary>
        public void computeMask()
        {
            _partitions_mask = 0x00000000;
            foreach (var p in _partitions.Values)
            {
                _partitions_mask |= (1UL << p.central_index);
            }
        }

        /// <summary>
        /// Writes both the password text and its index. On reload init uses the index, so the
        /// "code" attribute only matters when the index attribute is absent.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("username", _username);
            node.SetAttribute("user_num", _user_num.ToString());
            if (_security_code != null)
            {
                node.SetAttribute("code", _security_code.password);
                node.SetAttribute("security_code", _security_code.index.ToString());
            }
            computeMask();
            node.SetAttribute("partitions_mask", _partitions_mask.ToString());
        }

        /// <summary>
        /// Server output is currently the same as the normal node output.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
        }
        #region Property

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(1)]
        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(2)]
        public int user_num
        {
            get
            {
                return _user_num;
            }
            set
            {
                _user_num = value;
            }
        }

        [Editor(typeof(SysSecurityPasswordCollectionEditorSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(57)]
        public SysSecurityPassword security_code
        {
            get
            {
                return _security_code;
            }
            set
            {
                _security_code = value;
            }
        }

        /// <summary>
        /// The setter ignores its value. Changes are made in place on the returned dictionary,
        /// which the partition editor clears and refills.
        /// </summary>
        [Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(4)]
        [Editor(typeof(CheckedListSecPartitionUITypeEditor), typeof(UITypeEditor))]
        [commComponents.GlobalizedPropertyGrid.IgnoreSetUndo]
        public Dictionary<int, SysSecPartition> partitions
        {
            get
            {
                return _partitions;
            }

            set { }
        }

        [Browsable(false)]
        public int index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
            }
        }

        [Browsable(false)]
        [JsonIgnore]
        public SysSecDevice parent
        {
            get
            {
                return _parent;
            }

            set
            {
                _parent = value;
            }
        }

        #endregion

        /// <summary>
        /// The parent reference is copied onto the clone so that editors working on the clone can
        /// still reach the device's partitions.
        /// </summary>
        public new SysSecUserSiemens Clone()
        {
            var clone = (SysSecUserSiemens)base.Clone();
            clone.parent = parent;
            clone.partitions = partitions;
            return clone;
        }
    }

    /// <summary>
    /// Drop-down checklist that edits a user's partitions. The result is written straight into the
    /// user's dictionary when the list loses focus, not through EditValue's return value.
    /// </summary>
    public class CheckedListSecPartitionUITypeEditor : UITypeEditor
    {
        private IWindowsFormsEditorService es;
        /// <summary>
        /// One list box per editor instance, cleared and refilled on every edit.
        /// </summary>
        public CheckedListBox cbx = new CheckedListBox();
        SysSecUserSiemens my_user;
        SysSecDevice my_dev;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The user and its device are kept in fields because the Leave handler runs after
            // EditValue has returned.
            my_user = (SysSecUserSiemens)context.Instance;
            my_dev = my_user.parent;

            cbx.CheckOnClick = true;
            cbx.Leave += cbx_leave;

            // Without the editor service no list is shown and nothing changes.
            es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (es != null)
            {
                this.loadListBoxItems(my_dev.partitions, my_user.partitions);
                this.es.DropDownControl(this.cbx);
            }
            return null;
        }

        /// <summary>
        /// Replaces the user's selection with the checked items, keyed by central_index. If nothing
        /// is checked, the user ends with no partitions.
        /// </summary>
        void cbx_leave(object sender, EventArgs e)
        {
            if (my_user != null)
            {
                my_user.partitions.Clear();
                for (int ii = 0; ii < cbx.Items.Count; ii++)
                {
                    if (cbx.GetItemChecked(ii))
                    {
                        SysSecPartition ts_temp = (SysSecPartition)cbx.Items[ii];
                        my_user.partitions[ts_temp.central_index] = ts_temp;
                    }
                }
            }
        }

        /// <summary>
        /// Lists every partition of the device. An item is checked when the user's dictionary has
        /// its central_index, so only the key is compared, not the object.
        /// </summary>
        private void loadListBoxItems(Dictionary<int, SysSecPartition> all_partitions, Dictionary<int, SysSecPartition> selected_partitions)
        {
            cbx.Items.Clear();

            foreach (SysSecPartition p in all_partitions.Values)
            {
                if (selected_partitions.ContainsKey(p.central_index))
                {
                    cbx.Items.Add(p, true);
                }
                else
                {
                    cbx.Items.Add(p, false);
                }
            }
        }

        /// <summary>
        /// Sorts partition names into checked and unchecked by comparing objects with Contains on
        /// the selected sequence, not by index.
        /// </summary>
        public void GetCheckListItems(IEnumerable<SysSecPartition> partitions, IEnumerable<SysSecPartition> selectedPartitions, List<string> checkedItems, out List<string> uncheckedItems)
        {
            checkedItems = new List<string>();
            uncheckedItems = new List<string>();

            foreach (SysSecPartition p in partitions)
            {
                if (selectedPartitions.Contains(p))
                {
                    checkedItems.Add(p.name);
                }
                else
                {
                    uncheckedItems.Add(p.name);
                }
            }
        }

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
    }

    /// <summary>
    /// Modal editor for the device's Siemens users. It edits clones, so Cancel leaves the device
    /// untouched.
    /// </summary>
    public class SysSecUserSiemensCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysSecDevice obj = (SysSecDevice)context.Instance;
            var the_form = new CollectionEditorPlus();

            the_form.SetObjType(typeof(SysSecUserSiemens));
            the_form.SetObjParent(obj);
            Dictionary<int, SysSecUserSiemens> list = (Dictionary<int, SysSecUserSiemens>)value;
            the_form.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);

            // The undo stack condition is saved before cloning and restored after it, so that its
            // state around the cloning is put back.
            UndoRedoManager.Instance().saveStackCondition();

            the_form.my_list = new List<SysSecUserSiemens>();

            foreach (var main_comp in list.Values)
            {
                SysSecUserSiemens temp_main_comp = main_comp.Clone();
                the_form.my_list.Add(temp_main_comp);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            // A second save/restore pair wraps the dialog itself and is restored whether the user
            // picks OK or Cancel.
            UndoRedoManager.Instance().saveStackCondition();

            the_form.Populate();

            the_form.Text = Resources.SysSecUser.UserEditorTitle;
            if (the_form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the "usersSiemens" element is created if it is missing and then emptied,
                // so it holds only the edited users afterwards.
                XmlDocument doc = obj.my_node.OwnerDocument;
                XmlNode usersNode = obj.my_node["usersSiemens"];
                if (usersNode == null)
                {
                    usersNode = doc.CreateElement("usersSiemens");
                    obj.my_node.AppendChild(usersNode);
                }
                usersNode.RemoveAll();
                list.Clear();

                foreach (SysSecUserSiemens m_c in the_form.my_list)
                {
                    // Keys by user index. Two users with the same index leave only the later one
                    // in the dictionary, while both are still written to the XML.
                    list[m_c.index] = m_c;
                    XmlElement node = doc.CreateElement("SecUser");
                    m_c.updateNode(ref node);
                    usersNode.AppendChild(node);
                }
            }
            UndoRedoManager.Instance().restoreStackCondition();
            // The same dictionary object is returned after being changed in place.
            return value;
        }

        /// <summary>
        /// Shows the username, or a generic label when it is null or empty.
        /// </summary>
        public string getTextForObject(Object obj)
        {
            SysSecUserSiemens check = (SysSecUserSiemens)obj;
            if (check.username != null && check.username != "")
            {
                return check.username;
            }
            else
            {
                return Resources.SysSecUser.User;
            }
        }
    }

    /// <summary>
    /// Same flow as the Siemens editor, but it works on SysSecUser objects under the "users"
    /// element.
    /// </summary>
    public class SysSecUserCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysSecDevice obj = (SysSecDevice)context.Instance;
            var the_form = new CollectionEditorPlus();

            the_form.SetObjType(typeof(SysSecUser));
            the_form.SetObjParent(obj);
            Dictionary<int, SysSecUser> list = (Dictionary<int, SysSecUser>)value;
            the_form.getTextDel = new CollectionEditorPlus.getTextDelegate(this.getTextForObject);

            UndoRedoManager.Instance().saveStackCondition();

            the_form.my_list = new List<SysSecUser>();

            foreach (var main_comp in list.Values)
            {
                SysSecUser temp_main_comp = main_comp.Clone();
                the_form.my_list.Add(temp_main_comp);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();

            the_form.Populate();

            the_form.Text = Resources.SysSecUser.UserEditorTitle;
            if (the_form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                XmlDocument doc = obj.my_node.OwnerDocument;
                // This editor uses the "users" element, separate from the "usersSiemens" element
                // used for Siemens users.
                XmlNode usersNode = obj.my_node["users"];
                if (usersNode == null)
                {
                    usersNode = doc.CreateElement("users");
                    obj.my_node.AppendChild(usersNode);
                }
                usersNode.RemoveAll();
                list.Clear();

                foreach (SysSecUser m_c in the_form.my_list)
                {
                    // A later user with a duplicate index replaces the earlier one in the
                    // dictionary.
                    list[m_c.index] = m_c;
                    XmlElement node = doc.CreateElement("SecUser");
                    m_c.updateNode(ref node);
                    usersNode.AppendChild(node);
                }
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Falls back to the generic user label when the username is null or empty.
        /// </summary>
        public string getTextForObject(Object obj)
        {
            SysSecUser check = (SysSecUser)obj;
            if (check.username != null && check.username != "")
            {
                return check.username;
            }
            else
            {
                return Resources.SysSecUser.User;
            }
        }
    }
}

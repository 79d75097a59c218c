/*
 * Intercom PBX configuration object holding three lists: accounts, ring groups and devices. init
 * rebuilds each list from its Accounts, Groups or Devices child element, assigns every account a
 * PBX address and port, and then generates status and commands. Replacing a list through its
 * property rewrites the matching XML section. generateCommunicationObjPost first copies each ring
 * command's communication object onto its group or device, then writes the server form of groups
 * and devices. HasKNXGroup, ContainsOldCommand and MigrateOldCommands all scan devices and groups
 * for ring commands. The last two share one key format, code plus "|" plus parameters, so the map
 * of old relay commands collected by one can be used by the other to migrate them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Xml;
using System.Reflection;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.Windows.Forms;

namespace sysComponents
{
    [UIComponentPriority(2, 3, 1)]
    public class SysPBX: SysGenericObj
    {         

        public SysPBX()
            : base()
        {                                             
            // All three lists start empty rather than null, so UpdateIpAddress, the setters and
            // the scans can iterate before init has run.
            _users = new List<SysIntercomAccount>();
            _groups = new List<SysIntercomRingGroup>();
            _devices = new List<SysIntercomDevice>();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            //we make sure to remove previous pbx port value
            if(XmlCfg.Attributes["pbx_port"]!=null)
            {
                // Only an element node can drop the attribute; any other node type keeps it.
                XmlElement my_pbx_port = XmlCfg as XmlElement;
                if(my_pbx_port != null)
                      my_pbx_port.RemoveAttribute("pbx_port");
            }

            XmlNode users_node = XmlCfg["Accounts"];
            if (users_node != null)
            {
                // A list is replaced only when its section exists in the XML; otherwise the list
                // from the constructor or an earlier init stays.
                _users = new List<SysIntercomAccount>();
                foreach(XmlNode user_node in users_node.ChildNodes)
                {
                    // Children with any other name, including comments and whitespace nodes, are
                    // skipped.
                    if (user_node.Name == "Account")
                    {
                        SysIntercomAccount account = new SysIntercomAccount();
                        account.init(user_node);
                        this._users.Add(account);
                    }
                }
            }
            XmlNode groups_node = XmlCfg["Groups"];
            if (groups_node != null)
            {
                this._groups = new List<SysIntercomRingGroup>();
                foreach (XmlNode group_node in groups_node.ChildNodes)
                {
                    if (group_node.Name == "Group")
                    {
                        SysIntercomRingGroup group = new SysIntercomRingGroup();
                        // Each group and device gets this PBX as its parent before its own init
                        // runs.
                        group.parent = this;
                        group.init(group_node);
                        this._groups.Add(group);
                    }
                }
            }
            XmlNode devices_node = XmlCfg["Devices"];
            if (devices_node != null)
            {
                this._devices = new List<SysIntercomDevice>();
                foreach (XmlNode device_node in devices_node.ChildNodes)
                {
                    if (device_node.Name == "Device")
                    {
                        SysIntercomDevice device = new SysIntercomDevice();
                        device.parent = this;
                        device.init(device_node);
                        this._devices.Add(device);
                    }
                }
            }

            // Addresses are assigned only after the accounts are loaded, because UpdateIpAddress
            // iterates _users. Status and commands are generated last, once all three lists are
            // filled.
            UpdateIpAddress();

            base.generateStatusAndCommandsAfterInit();
        }

        public void UpdateIpAddress()
        {
            // Without a searchObjByType delegate nothing happens, and accounts keep the address
            // and port they already had.
            if (searchObjByType != null)
            {
                // The first SysComp found becomes the system node. If none is found, _system_node
                // keeps its previous value, which may be null.
                List<object> sys_comps = searchObjByType(typeof(SysComp), true);
                if (sys_comps.Count > 0)
                {
                    _system_node = (SysComp)sys_comps[0];
                }

                foreach (SysIntercomAccount account in _users)
                {
                    // Remote accounts get a fixed external host and port 5061. Local accounts get
                    // the system node's local IP, or an empty string when there is no system node,
                    // and port 5060.
                    if (account.is_remote)
                    {
                        account.pbx_ip = "pbx-server.example";
                        account.pbx_port = 5061;
                    }
                    else
                    {
                        account.pbx_ip = _system_node != null ? _system_node.local_IP_addr : "";
                        account.pbx_port = 5060;
                    }
                }
            }
        }


        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            return true;
        }
        
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            XmlElement p_node = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            XmlNode p_gr = oggetto["Groups"];
            if (p_gr == null)
            {
                p_gr = doc.CreateElement("Groups");
                oggetto.AppendChild(p_gr);
            }
            // RemoveAll clears both the children and the attributes of the Groups element, so the
            // section is rebuilt completely on every call.
            p_gr.RemoveAll();

            foreach (SysIntercomRingGroup group in this._groups)
            {
                GenericCommandDesc ring_command = group.ring_command;
                if (ring_command != null)
                {
                    // The parent's runtime type is searched for a field named _main_comm_object.
                    // GetField with only a name finds public instance or static fields, so a
                    // private field of that name is not picked up.
                    if (ring_command.parent != null)
                    {
                        FieldInfo comm_obj_field_var = ring_command.parent.GetType().GetField("_main_comm_object");
                        if (comm_obj_field_var != null)
                        {
                            CommunicationObject _main_comm_object = (CommunicationObject)comm_obj_field_var.GetValue(ring_command.parent);
                            if (_main_comm_object != null)
                            {
                                // The copy happens only when the field exists and is non-null.
                                // Otherwise the group keeps its previous _ring_comm_obj.
                                group._ring_comm_obj = _main_comm_object;
                            }
                        }
                    }
                }

                XmlElement group_node = doc.CreateElement("Group");
                // The server form is written here, unlike the groups setter, which uses
                // updateNode.
                group.updateNodeForServer(ref group_node);
                p_gr.AppendChild(group_node);
            }

            // Devices follow the same steps as groups: the section is found or created, cleared,
            // and refilled with server-form Device elements.
            p_gr = oggetto["Devices"];
            if (p_gr == null)
            {
                p_gr = doc.CreateElement("Devices");
                oggetto.AppendChild(p_gr);
            }
            p_gr.RemoveAll();

            foreach (SysIntercomDevice device in this._devices)
            {
                GenericCommandDesc ring_command = device.ring_command;
                if (ring_command != null)
                {
                    if (ring_command.parent != null)
                    {
                        FieldInfo comm_obj_field_var = ring_command.parent.GetType().GetField("_main_comm_object");
                        if (comm_obj_field_var != null)
                        {
                            CommunicationObject _main_comm_object = (CommunicationObject)comm_obj_field_var.GetValue(ring_command.parent);
                            if (_main_comm_object != null)
                            {
                                device._ring_comm_obj = _main_comm_object;
                            }
                        }
                    }
                }

                XmlElement device_node = doc.CreateElement("Device");
                device.updateNodeForServer(ref device_node);
                p_gr.AppendChild(device_node);
            }
        }

        public override bool HasKNXGroup(string knxGroup)
        {            
            // Groups are checked first, then devices. The first match returns true; without any
            // match the decision falls to the base class.
            if (groups != null)
            {
                foreach (SysIntercomRingGroup group in groups)
                {
                    if (group.ring_command != null)
                    {
                        // An exact type match is used, so subclasses of SysComp are not checked. A
                        // ring command with a null parent is skipped.
                        if (group.ring_command.parent != null && (group.ring_command.parent).GetType() == typeof(SysComp))
                        {
                            SysComp parent_comp = (SysComp)(group.ring_command.parent);
                            // Matching is delegated to the parent SysComp, using the stored
                            // command code, the item's ring parameters and the address being
                            // checked.
                            if (parent_comp.MatchKnxCommand(group.ring_command.command_code, group.ring_parameters, knxGroup))
                            {
                                return true;
                            }
                        }
                    }                    
                }
            }
            if (devices != null)
            {
                foreach (SysIntercomDevice device in devices)
                {
                    if (device.ring_command != null)
                    {
                        if (device.ring_command.parent != null && (device.ring_command.parent).GetType() == typeof(SysComp))
                        {
                            SysComp parent_comp = (SysComp)(device.ring_command.parent);
                            if (parent_comp.MatchKnxCommand(device.ring_command.command_code, device.ring_parameters, knxGroup))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return base.HasKNXGroup(knxGroup);
        }

        public override bool IsLicenseValid(LicensesManager license)
        {
            // Validity depends only on a stored Intercom license, the same type getRequiredLicense
            // reports.
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Intercom);            
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense() {
            return LicensesManager.CfgLicenseTypes.Intercom;
        }

        private List<SysIntercomAccount> _users;
        private List<SysIntercomRingGroup> _groups;
        private List<SysIntercomDevice> _devices;
        /// <summary>
        /// Assigned only by UpdateIpAddress; the system_node property exposes it without any
        /// working setter.
        /// </summary>
        private SysComp _system_node;

        [Editor(typeof(SysIntercomAccountEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [PropertyOrder(10)]
        [IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public List<SysIntercomAccount> users
        {
            get { return _users; }
            // Replacing the account list reassigns addresses before the Accounts section is
            // rewritten. When my_node is null, only the field changes.
            set
            {
                _users = value;

                UpdateIpAddress();

                if (my_node != null)
                {
                    XmlDocument my_doc = my_node.OwnerDocument;
                    XmlNode users_node = my_node["Accounts"];
                    if (users_node == null)
                    {
                        users_node = my_doc.CreateElement("Accounts");
                        my_node.AppendChild(users_node);
                    }
                    // Clears the old Account children so the section mirrors the new list exactly.
                    users_node.RemoveAll();
                    foreach (SysIntercomAccount account in value)
                    {
                        XmlElement user_node = my_doc.CreateElement("Account");
                        account.updateNode(ref user_node);
                        users_node.AppendChild(user_node);
                    }
                }
            }
        }

        /// <summary>
        /// A null list passes. Entries that are not SysIntercomAccount are ignored, and accounts
        /// with a null or empty username are not compared. Usernames are trimmed and compared
        /// ignoring case, so "Alice" and " alice " collide. The warning names the trimmed key of
        /// the first such account, here "Alice", and only the first duplicate group is reported
        /// before false is returned.
        /// </summary>
        public bool ValidateList(IList values)
        {
            if (values == null)
                return true;

            List<SysIntercomAccount> my_list_users = values
                            .OfType<SysIntercomAccount>()
                            .ToList();

            if (my_list_users.Count > 0)
            {

                var duplicate_username = my_list_users
                    .Where(a => !String.IsNullOrEmpty(a.username))
                    .GroupBy(a => a.username.Trim(), StringComparer.OrdinalIgnoreCase)
                    .FirstOrDefault(g => g.Count() > 1);

                if (duplicate_username != null)
                {
                    MessageBox.Show(String.Format(commComponents.Resources.SysIntercomAccount.err_username_duplicate, duplicate_username.Key), Resources.SysPBX.EditorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        [Editor(typeof(SysIntercomRingGroupEditor), typeof(UITypeEditor))]                        
        [Browsable(true)]
        [PropertyOrder(11)]
        [IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public List<SysIntercomRingGroup> groups
        {
            get { return _groups; }
            set
            {
                // Unlike the users setter, replacing groups does not recompute any addresses; it
                // only rewrites the Groups section when my_node is set.
                _groups = value;
                if (my_node != null)
                {
                    XmlDocument my_doc = my_node.OwnerDocument;
                    XmlNode groups_node = my_node["Groups"];
                    if (groups_node == null)
                    {
                        groups_node = my_doc.CreateElement("Groups");
                        my_node.AppendChild(groups_node);
                    }
                    groups_node.RemoveAll();
                    foreach (SysIntercomRingGroup group in value)
                    {
                        XmlElement group_node = my_doc.CreateElement("Group");
                        group.updateNode(ref group_node);
                        groups_node.AppendChild(group_node);
                    }
                }
            }
        }

        [Editor(typeof(SysIntercomDeviceEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [PropertyOrder(12)]
        [IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public List<SysIntercomDevice> devices
        {
            get { return _devices; }
            set
            {
                // Rewrites the Devices section the same way the groups setter rewrites Groups,
                // using updateNode for each device.
                _devices = value;
                if (my_node != null)
                {
                    XmlDocument my_doc = my_node.OwnerDocument;
                    XmlNode devices_node = my_node["Devices"];
                    if (devices_node == null)
                    {
                        devices_node = my_doc.CreateElement("Devices");
                        my_node.AppendChild(devices_node);
                    }
                    devices_node.RemoveAll();
                    foreach (SysIntercomDevice device in value)
                    {
                        XmlElement device_node = my_doc.CreateElement("Device");
                        device.updateNode(ref device_node);
                        devices_node.AppendChild(device_node);
                    }
                }
            }
        }

        [Browsable(false)]
        public SysComp system_node
        {
            get
            {
                return _system_node;
            }
            set
            {
            }
        }

        /// <summary>
        /// Collects relay-open commands of both relay kinds, devices first and then groups. Only
        /// parameters with at least two "|"-separated parts count. For example, code C with
        /// parameters "3|1" gives intercom 3, relay 1 and key "C|3|1". A part that is not a number
        /// parses as 0, and an entry is dropped only when its intercom index parses to -1.
        /// </summary>
        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            Dictionary<string, Tuple<int, int>> result = new Dictionary<string, Tuple<int, int>>();

            if (devices != null)
            {
                foreach (SysIntercomDevice device in devices)
                {
                    if (device._ring_command_code == (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY || device._ring_command_code == (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY_AND_BYPASS)
                    {
                        if (!String.IsNullOrEmpty(device._ring_command_parameters))
                        {
                            string[] parameters_split = device._ring_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters_split.Length >= 2)
                            {
                                Int32 intercom_index = -1;
                                Int32 relay_index = -1;
                                Int32.TryParse(parameters_split[0], out intercom_index);
                                Int32.TryParse(parameters_split[1], out relay_index);
                                if (intercom_index != -1)
                                {

                                    Tuple<int, int> new_params = Tuple.Create<int, int>(intercom_index, relay_index);
                                    string key = device._ring_command_code.ToString() + "|" + device._ring_command_parameters;

                                    // The same key from several devices or groups is stored once,
                                    // keeping the first pair found.
                                    if (!result.ContainsKey(key))
                                        result.Add(key, new_params);
                                }
                            }
                        }
                    }
                }
            }

            if (groups != null)
            {
                foreach (SysIntercomRingGroup group in groups)
                {
                    if (group._ring_command_code == (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY || group._ring_command_code == (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY_AND_BYPASS)
                    {
                        if (!String.IsNullOrEmpty(group._ring_command_parameters))
                        {
                            string[] parameters_split = group._ring_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (parameters_split.Length >= 2)
                            {
                                Int32 intercom_index = -1;
                                Int32 relay_index = -1;
                                Int32.TryParse(parameters_split[0], out intercom_index);
                                Int32.TryParse(parameters_split[1], out relay_index);
                                if (intercom_index != -1)
                                {
                                    Tuple<int, int> new_params = Tuple.Create<int, int>(intercom_index, relay_index);
                                    string key = group._ring_command_code.ToString() + "|" + group._ring_command_parameters;

                                    if (!result.ContainsKey(key))
                                        result.Add(key, new_params);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// new_parameters must use the key format of ContainsOldCommand, code plus "|" plus the old
        /// parameters. A matched item switches to the matching _EX code and gets Item1 plus "|"
        /// plus Item2 as parameters. For example, key "C|3|1" mapped to ("5", "2") becomes
        /// parameters "5|2". Items without a mapping stay as they are.
        /// </summary>
        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
        {
            if (devices != null)
            {
                foreach (SysIntercomDevice device in devices)
                {
                    if (device._ring_command_code == (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY)
                    {
                        string old_command_string = device._ring_command_code.ToString() + "|" + device._ring_command_parameters;

                        if (new_parameters.ContainsKey(old_command_string))
                        {
                            Tuple<string, string> new_final_params = new_parameters[old_command_string];
                            device._ring_command_code = (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY_EX;
                            device._ring_command_parameters = new_final_params.Item1 + "|" + new_final_params.Item2;
                            // The item's own XmlElement is rewritten in place by reference, so the
                            // stored XML matches the migrated code and parameters.
                            device.updateNode(ref device.XmlElement);
                        }
                    }
                    else if(device._ring_command_code == (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY_AND_BYPASS)
                    {
                        string old_command_string = device._ring_command_code.ToString() + "|" + device._ring_command_parameters;

                        if (new_parameters.ContainsKey(old_command_string))
                        {
                            Tuple<string, string> new_final_params = new_parameters[old_command_string];
                            device._ring_command_code = (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY_AND_BYPASS_EX;
                            device._ring_command_parameters = new_final_params.Item1 + "|" + new_final_params.Item2;
                            device.updateNode(ref device.XmlElement);
                        }
                    }
                }
            }

            if (groups != null)
            {
                foreach (SysIntercomRingGroup group in groups)
                {
                    // Groups are migrated with the same two branches as devices, each relay kind
                    // moving to its own _EX code.
                    if (group._ring_command_code == (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY)
                    {
                        string old_command_string = group._ring_command_code.ToString() + "|" + group._ring_command_parameters;

                        if (new_parameters.ContainsKey(old_command_string))
                        {
                            Tuple<string, string> new_final_params = new_parameters[old_command_string];
                            group._ring_command_code = (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY_EX;
                            group._ring_command_parameters = new_final_params.Item1 + "|" + new_final_params.Item2;
                            group.updateNode(ref group.XmlElement);
                        }
                    }
                    else if (group._ring_command_code == (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY_AND_BYPASS)
                    {
                        string old_command_string = group._ring_command_code.ToString() + "|" + group._ring_command_parameters;

                        if (new_parameters.ContainsKey(old_command_string))
                        {
                            Tuple<string, string> new_final_params = new_parameters[old_command_string];
                            group._ring_command_code = (int)SysComp.CommandBase.COMM_OPEN_INTERC_RELAY_AND_BYPASS_EX;
                            group._ring_command_parameters = new_final_params.Item1 + "|" + new_final_params.Item2;
                            group.updateNode(ref group.XmlElement);
                        }
                    }
                }
            }
        }
    }
}

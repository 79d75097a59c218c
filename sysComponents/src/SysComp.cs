using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using GraphicEditor;
using ServerMgr;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Root of the system tree: the configurator keeps it in the Tag of the first node of its
    /// "System" tree, and the other components find it there or through
    /// searchObjByType(typeof(SysComp)). It holds the server settings stored as attributes of
    /// the project's System element, the lists kept in its child elements (SecurityPasswords,
    /// AddressBook, ProtectionPins, DeployDevices, Privileges) and the system commands.
    /// Its labels come from Resources.SysComp. It is not offered in the add menu.
    /// </summary>
    [UIComponentPriority(0, 0, false)]
    public class SysComp : SysGenericObj
    {
        /// <summary>
        /// Codes of the system commands. The gateway's numbers are not known: the members take
        /// the next free values after the codes other files name (1011, 1013, 1016, 1017).
        /// </summary>
        public enum CommandBase
        {
            /// <summary>
            /// The twelve KNX sends run 1100 to 1111 in the order of KnxCommands.
            /// generateCommandDescs adds each send's position to 1100, so both must keep the same
            /// order.
            /// </summary>
            COMM_SEND_KNX_BIT = 1100,
            COMM_SEND_KNX_4BIT,
            COMM_SEND_KNX_BYTE,
            COMM_SEND_KNX_SIGNED_BYTE,
            COMM_SEND_KNX_UINT2BYTE,
            COMM_SEND_KNX_INT2BYTE,
            COMM_SEND_KNX_FLOAT2BYTE,
            COMM_SEND_KNX_UINT3BYTE,
            COMM_SEND_KNX_UINT4BYTE,
            COMM_SEND_KNX_INT4BYTE,
            COMM_SEND_KNX_FLOAT4BYTE,
            COMM_SEND_KNX_STRING,
            /// <summary>
            /// These continue at 1112 to 1115; adding a member above them shifts their codes.
            /// </summary>
            COMM_OPEN_INTERC_RELAY,
            COMM_OPEN_INTERC_RELAY_AND_BYPASS,
            COMM_OPEN_INTERC_RELAY_EX,
            COMM_OPEN_INTERC_RELAY_AND_BYPASS_EX,
        }

        public System.Type LocalResource = typeof(Resources.SysComp);

        public d_updatePasswordAfterModify updatePasswordAfterModify_Del;
        public d_CheckRestrictedObjects checkRestrictedObjects_Del;
        public CommunicationObject _sun_comm_object;

        public ServerSerialHelper.ServerType _server_type;
        public List<SysProtectionPin> _protection_pins = new List<SysProtectionPin>();
        public List<SysSecurityPassword> _security_passwords = new List<SysSecurityPassword>();
        private List<SysAddressBook> _address_book = new List<SysAddressBook>();
        private List<SysProvisioningDevice> _deploy_devices = new List<SysProvisioningDevice>();
        private PrivilegesObj _privileges;
        private LicensesManager _license;

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            // The name always comes from the resources, whatever the node holds.
            _name = Resources.SysComp.system;
            XmlElement el = (XmlElement)XmlCfg;
            int type;
            // A missing or non-numeric server_type loads as Undefined. An unknown number is cast
            // as is.
            _server_type = int.TryParse(el.GetAttribute("server_type"), out type) ? (ServerSerialHelper.ServerType)type : ServerSerialHelper.ServerType.Undefined;
            ulong lic;
            // The license needs _server_type, so that must be parsed first. Without a usable
            // stored license the other constructor is used.
            _license = ulong.TryParse(el.GetAttribute("license"), out lic) ? new LicensesManager(lic, server_serial, _server_type) : new LicensesManager(server_serial, _server_type);

            _protection_pins = new List<SysProtectionPin>();
            // Children yields an empty list when the element is missing, so these loops need no
            // check.
            foreach (XmlNode n in Children("ProtectionPins"))
            {
                SysProtectionPin pin = new SysProtectionPin();
                pin.init(n);
                _protection_pins.Add(pin);
            }
            _security_passwords = new List<SysSecurityPassword>();
            foreach (XmlNode n in Children("SecurityPasswords"))
            {
                int i;
                int.TryParse(((XmlElement)n).GetAttribute("index"), out i);
                // A missing or bad index loads as 0.
                _security_passwords.Add(new SysSecurityPassword(i, ((XmlElement)n).GetAttribute("name"), ((XmlElement)n).GetAttribute("password")));
            }
            _address_book = new List<SysAddressBook>();
            foreach (XmlNode n in Children("AddressBook"))
            {
                SysAddressBook book = new SysAddressBook();
                book.init(n);
                _address_book.Add(book);
            }
            _privileges = new PrivilegesObj();
            // location, server_serial and plant_name are read from the node here, so base.init
            // must have set my_node.
            _privileges.init(XmlCfg, location, server_serial, plant_name);
            // The same object is published through commonDefs.privileges; the privileges setter
            // keeps the two in step.
            commonDefs.privileges = _privileges;
            _deploy_devices = new List<SysProvisioningDevice>();
            foreach (XmlNode n in Children("DeployDevices"))
            {
                SysProvisioningDevice d = new SysProvisioningDevice();
                d.init(n);
                _deploy_devices.Add(d);
            }
            // Runs after the lists are loaded.
            generateStatusAndCommandsAfterInit();
        }

        private XmlNodeList Children(string element)
        {
            XmlElement list = my_node[element];
            // The element is created detached and never added, only to hand back an empty node
            // list instead of null.
            return list != null ? list.ChildNodes : ((XmlElement)my_node).OwnerDocument.CreateElement(element).ChildNodes;
        }

        /// <summary>Rewrites one child list element of the System node.</summary>
        private void WriteList<T>(string element, string item, IEnumerable<T> items, Action<T, XmlElement> write)
        {
            // Without a node the setters only keep the list in memory.
            if (my_node == null)
                return;
            XmlElement list = my_node[element];
            if (list == null)
                list = (XmlElement)my_node.AppendChild(my_node.OwnerDocument.CreateElement(element));
            // The whole list element is rewritten each time, so removed items disappear from the
            // node.
            list.RemoveAll();
            foreach (T o in items)
            {
                XmlElement e = my_node.OwnerDocument.CreateElement(item);
                write(o, e);
                list.AppendChild(e);
            }
        }

        /// <summary>
        /// Gives "" when there is no node or no such attribute, so the bool properties read false.
        /// </summary>
        private string Get(string attribute) { return ((XmlElement)my_node)?.GetAttribute(attribute) ?? string.Empty; }

        /// <summary>
        /// Invariant culture keeps numbers such as 1.5 from being written as "1,5". Does nothing
        /// when there is no node.
        /// </summary>
        private void Set(string attribute, object value) { ((XmlElement)my_node)?.SetAttribute(attribute, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)); }

        private double GetDouble(string attribute)
        {
            double d;
            // A missing or unreadable value reads as 0.
            return double.TryParse(Get(attribute), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public void WriteSecurityPasswords()
        {
            WriteList<SysSecurityPassword>("SecurityPasswords", "SecurityPassword", _security_passwords, (p, e) => p.updateNode(ref e));
        }

        /// <summary>
        /// Returns the entry holding that password, adding it under the next free index when no
        /// entry holds it yet.
        /// </summary>
        public SysSecurityPassword addNewSecurityPassword(string name, string password)
        {
            // The new index is one past the highest in use, not the count. Indices 0 and 3 give 4;
            // an empty list gives 0.
            int next = 0;
            foreach (SysSecurityPassword p in _security_passwords)
            {
                // Matched by password only: an existing entry is returned with its own name, and
                // the name passed in is dropped.
                if (p.password == password)
                    return p;
                next = Math.Max(next, p.index + 1);
            }
            SysSecurityPassword added = new SysSecurityPassword(next, name, password);
            // The node is not updated here; WriteSecurityPasswords does that.
            _security_passwords.Add(added);
            return added;
        }

        /// <summary>
        /// A new pro line product for the plant editor, named by its ordinal (count + 1). It is not
        /// listed here: the editor's OK rebuilds deploy_devices from its tree.
        /// </summary>
        public SysProvisioningDevice AddNewDevice(int number)
        {
            // Number 3 gives the default name followed by " 3", with index 2.
            return new SysProvisioningDevice { name = Resources.SysProvisioningDevice.default_name + " " + number, index = number - 1 };
        }

        public static PropertyDescriptor GetServerSerialPropertyDescriptor()
        {
            // nameof keeps the lookup in step if the property is renamed.
            return TypeDescriptor.GetProperties(typeof(SysComp))[nameof(server_serial)];
        }

        #region properties

        [Browsable(true)]
        [PropertyOrder(1)]
        [Editor(typeof(GraphicEditorProvider), typeof(UITypeEditor))]
        public GraphicEditorProvider SystemGraphicEditor { get; set; } = new GraphicEditorProvider();

        [Browsable(true)]
        [PropertyOrder(2)]
        public string plant_name { get { return Get("plant_name"); } set { Set("plant_name", value); } }

        [Browsable(true)]
        [PropertyOrder(3)]
        [GraphicProperty]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public ServerSerialHelper.ServerType server_type
        {
            get { return _server_type; }
            set { _server_type = value; Set("server_type", (int)value); }
        }

        [Browsable(true)]
        [PropertyOrder(4)]
        [GraphicProperty]
        public string server_serial { get { return Get("server_serial"); } set { Set("server_serial", value); } }

        [Browsable(true)]
        [PropertyOrder(5)]
        [Editor(typeof(CfgLicenseEditor), typeof(UITypeEditor))]
        public LicensesManager license
        {
            get { return _license; }
            // A null license is stored as 0, while the getter still returns null until the next
            // load.
            set { _license = value; Set("license", value == null ? 0 : value.UserActiveLicenses); }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
        [GraphicProperty]
        public string IP_addr { get { return Get("IP_addr"); } set { Set("IP_addr", value); } }

        [Browsable(true)]
        [PropertyOrder(11)]
        public int ext_addr_port
        {
            // A missing or non-numeric port reads as 0.
            get { int p; return int.TryParse(Get("ext_addr_port"), out p) ? p : 0; }
            set { Set("ext_addr_port", value); }
        }

        [Browsable(true)]
        [PropertyOrder(12)]
        [GraphicProperty]
        public string local_IP_addr { get { return Get("local_IP_addr"); } set { Set("local_IP_addr", value); } }

        [Browsable(true)]
        [PropertyOrder(13)]
        [PasswordPropertyText(true)]
        [GraphicProperty]
        public string service_pass
        {
            // An empty stored value is returned as is; only a non-empty one is unboxed.
            get { string p = Get("service_pass_encrypted"); return p.Length == 0 ? p : PasswordProperty.Unbox(p); }
            set { Set("service_pass_encrypted", PasswordProperty.Encapsulate(value ?? string.Empty)); }
        }

        [Browsable(true)]
        [PropertyOrder(14)]
        [GraphicProperty]
        public bool use_cloud { get { return Get("use_cloud") == "1"; } set { Set("use_cloud", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(15)]
        [PasswordPropertyText(true)]
        public string cloud_pass
        {
            get { string p = Get("cloud_pass_encrypted"); return p.Length == 0 ? p : PasswordProperty.Unbox(p); }
            set { Set("cloud_pass_encrypted", PasswordProperty.Encapsulate(value ?? string.Empty)); }
        }

        [Browsable(true)]
        [PropertyOrder(16)]
        [GraphicProperty]
        public bool server_upload { get { return Get("server_upload") == "1"; } set { Set("server_upload", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(18)]
        [GraphicProperty]
        public bool connection_aid { get { return Get("connection_aid") == "1"; } set { Set("connection_aid", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(19)]
        [GraphicProperty]
        public bool auto_auth { get { return Get("auto_auth") == "1"; } set { Set("auto_auth", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(19)]
        [GraphicProperty]
        public SysCloudConnectionPolicy connection_policy
        {
            // A missing or non-numeric value reads as LocalAndCloud.
            get { int p; return int.TryParse(Get("connection_policy"), out p) ? (SysCloudConnectionPolicy)p : SysCloudConnectionPolicy.LocalAndCloud; }
            set { Set("connection_policy", (int)value); }
        }

        [Browsable(true)]
        [PropertyOrder(25)]
        [GraphicProperty]
        public string knx_address { get { return Get("knx_address"); } set { Set("knx_address", value); } }

        [Browsable(true)]
        [PropertyOrder(26)]
        [GraphicProperty]
        public bool knx_ip_enable { get { return Get("knx_ip_enable") == "1"; } set { Set("knx_ip_enable", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(27)]
        [GraphicProperty]
        public bool knx_ip_route_enable { get { return Get("knx_ip_route_enable") == "1"; } set { Set("knx_ip_route_enable", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(28)]
        [GraphicProperty]
        public bool knx_ip_use_different_host { get { return Get("knx_ip_use_different_host") == "1"; } set { Set("knx_ip_use_different_host", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(29)]
        [GraphicProperty]
        public string knx_ip_host { get { return Get("knx_ip_host"); } set { Set("knx_ip_host", value); } }

        [Browsable(true)]
        [PropertyOrder(33)]
        public bool AskForOldSecurePassword { get { return Get("AskForOldSecurePassword") == "1"; } set { Set("AskForOldSecurePassword", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(34)]
        [Editor(typeof(ShareMessagesEditor), typeof(UITypeEditor))]
        public ShareMessages ShareMessages
        {
            // Each get builds a new object, so changing its messages saves nothing until it is
            // assigned back. Messages are joined with '\n', so a message containing a newline
            // reads back as two.
            get { ShareMessages m = new ShareMessages(); string s = Get("ShareMessages"); if (s.Length > 0) m.messages.AddRange(s.Split('\n')); return m; }
            set { Set("ShareMessages", string.Join("\n", value.messages)); }
        }

        [Browsable(true)]
        [PropertyOrder(35)]
        public bool show_warning_color { get { return Get("show_warning_color") == "1"; } set { Set("show_warning_color", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(36)]
        public System.Drawing.Color warning_header_color
        {
            // A missing value reads as Color.Empty. Once saved, Color.Empty comes back as
            // FromArgb(0), since both give 0.
            get { int c; return int.TryParse(Get("warning_header_color"), out c) ? System.Drawing.Color.FromArgb(c) : System.Drawing.Color.Empty; }
            set { Set("warning_header_color", value.ToArgb()); }
        }

        [Browsable(false)]
        public bool do_not_ask { get { return Get("do_not_ask") == "1"; } set { Set("do_not_ask", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(17)]
        [PasswordPropertyText(true)]
        public string VncConnectionPassword { get { return Get("VncConnectionPassword"); } set { Set("VncConnectionPassword", value); } }

        [Browsable(true)]
        [PropertyOrder(20)]
        public string location { get { return Get("location"); } set { Set("location", value); } }

        [Browsable(true)]
        [PropertyOrder(21)]
        public double latitude { get { return GetDouble("latitude"); } set { Set("latitude", value); } }

        [Browsable(true)]
        [PropertyOrder(22)]
        public double longitude { get { return GetDouble("longitude"); } set { Set("longitude", value); } }

        [Browsable(true)]
        [PropertyOrder(23)]
        public bool time_server { get { return Get("time_server") == "1"; } set { Set("time_server", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(24)]
        public bool with_Widgets { get { return Get("with_Widgets") == "1"; } set { Set("with_Widgets", value ? "1" : "0"); } }

        [Browsable(true)]
        [PropertyOrder(30)]
        [Editor(typeof(SysProtectionPinCollectionEditor), typeof(UITypeEditor))]
        public List<SysProtectionPin> protection_pins
        {
            get { return _protection_pins; }
            set
            {
                _protection_pins = value;
                // The node is only written when a list is assigned; changing the list in place
                // leaves the node as it was.
                WriteList<SysProtectionPin>("ProtectionPins", "ProtectionPin", value, (p, e) => p.updateNode(ref e));
            }
        }

        [Browsable(true)]
        [PropertyOrder(31)]
        [Editor(typeof(SysSecurityPasswordCollectionEditorNoSelector), typeof(UITypeEditor))]
        public List<SysSecurityPassword> security_passwords
        {
            get { return _security_passwords; }
            set
            {
                _security_passwords = value;
                WriteSecurityPasswords();
                // Called after the node is written, with the new list.
                updatePasswordAfterModify_Del?.Invoke(value);
            }
        }

        [Browsable(true)]
        [PropertyOrder(32)]
        [Editor(typeof(SysAddressBookEditor), typeof(UITypeEditor))]
        public List<SysAddressBook> address_book
        {
            get { return _address_book; }
            set
            {
                _address_book = value;
                WriteList<SysAddressBook>("AddressBook", "Group", value, (b, e) => b.updateNode(ref e));
            }
        }

        [Browsable(true)]
        [PropertyOrder(33)]
        [Editor(typeof(PrivilegesEditor), typeof(UITypeEditor))]
        public PrivilegesObj privileges
        {
            get { return _privileges; }
            set { _privileges = value; commonDefs.privileges = value; }
        }

        [Browsable(true)]
        [PropertyOrder(34)]
        [Editor(typeof(DeployDevicesEditor), typeof(UITypeEditor))]
        public List<SysProvisioningDevice> deploy_devices
        {
            get { return _deploy_devices; }
            set
            {
                _deploy_devices = value;
                WriteList<SysProvisioningDevice>("DeployDevices", "DeployDevice", value, (d, e) => d.updateNode(ref e));
            }
        }

        #endregion

        #region commands

        private static readonly string[] KnxCommands =
        {
            "sendKNXBitTelegram", "sendKNX4BitTelegram", "sendKNXByteTelegram", "sendKNXSignedByteTelegram",
            "sendKNXUInt2ByteTelegram", "sendKNXInt2ByteTelegram", "sendKNXFloat2ByteTelegram", "sendKNXUInt3ByteTelegram",
            "sendKNXUInt4ByteTelegram", "sendKNXInt4ByteTelegram", "sendKNXFloat4ByteTelegram", "sendKNXStringTelegram",
        };

        public override void generateCommandDescs()
        {
            // Old descriptors are removed first so regenerating does not add the commands twice.
            removeCommandDescs();
            string html_name = getHtmlName();
            for (int i = 0; i < KnxCommands.Length; i++)
            {
                // Code is 1100 plus the position, 1100 to 1111. Only the last send, the string
                // one, takes a text value; the others take a number.
                new GenericCommandDesc(KnxCommands[i], Resources.SysComp.ResourceManager.GetString(KnxCommands[i]), 2, new GenericCommandParam[] {
                    new GenericCommandParam(Resources.SysComp.knx_group, "knx_group", true),
                    new GenericCommandParam(Resources.SysComp.knx_value, "knx_value", i == KnxCommands.Length - 1 ? GenericCommandParam.GenericCommandParamType.text : GenericCommandParam.GenericCommandParamType.numeric)
                }, html_name, index, this, (int)CommandBase.COMM_SEND_KNX_BIT + i, 1, 0, i).addCommandToSystem();
            }
        }

        public override void removeCommandDescs()
        {
            removeCommandsFromSystemByObjectHtmlNameAndIndex(getHtmlName(), index);
        }

        /// <summary>
        /// True when the command is one of the KNX send commands and its first parameter (the
        /// "|"-separated parameter string) is that group.
        /// </summary>
        public bool MatchKnxCommand(int command_code, string parameters, string knxGroup)
        {
            // Only the KNX send codes, 1100 to 1111, can match; the intercom relay codes and empty
            // parameters never do.
            if (command_code < (int)CommandBase.COMM_SEND_KNX_BIT || command_code > (int)CommandBase.COMM_SEND_KNX_STRING || string.IsNullOrEmpty(parameters))
                return false;
            // Only the part before the first "|" is compared, exactly. For example, "1/2/3|5"
            // matches the group "1/2/3".
            return parameters.Split(new string[] { "|" }, StringSplitOptions.None)[0] == knxGroup;
        }

        #endregion
    }
}

/*
 * Holds the settings of an MQTT client component and mirrors every property change into an
 * attribute of its own XML node, so the node stays in step with the fields. `init` reads those
 * attributes back into the fields directly, while `updateAfterSystemLoadFinished` later resolves
 * the username, password and broker interface, which depend on other loaded objects.
 * `updatePropertyEditorWhenSelected` shows or hides properties in the editor grid according to the
 * broker mode, credentials and TLS flags. The virtual input and output dictionaries are saved as
 * child XML elements and drive the registered status and command descriptors.
 * `generateCommunicationObj` appends MQTT communication objects to a shared list, and
 * `generateCommunicationObjPost` rewrites the child elements of a target node in their server
 * form.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using Zenbeto.Model;
using Utils;
using static commComponents.commonDefs;
using static commComponents.CustomAttributes.UIComponentPriority;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    /// <summary>
    /// The first two arguments, 10 and 161, are the same pair passed to every status and command
    /// descriptor this class creates.
    /// </summary>
    [UIComponentPriority(10, 161, 31, true, false)]
    public class SysGatewayMQTTClient : SysGenericObj
    {
        /// <summary>
        /// The numeric values are what the "protocol" attribute stores, so MQTT 3.1.1 is written as
        /// "4" and read back through Enum.TryParse in init.
        /// </summary>
        public enum ProtocolVersion
        {
            MQTT_3 = 3,
            MQTT_3_1_1 = 4,
            MQTT_5 = 5
        }
        public Type LocalResource = typeof(sysComponents.Resources.SysGatewayMQTTClient);
        /// <summary>
        /// Defaults to true, so a newly created component starts in local broker mode until a
        /// loaded "local_broker" attribute says otherwise.
        /// </summary>
        private bool _localBroker = true;
        [Browsable(true)]
        [PropertyOrder(50)]
        public bool LocalBroker
        {
            get { return _localBroker; }
            set
            {
                _localBroker = value;
                ((XmlElement)my_node).SetAttribute("local_broker", value ? "1" : "0");
                // Switching to the local broker clears the remote-only settings through their
                // setters, so the XML attributes are cleared as well; switching back to false
                // restores nothing.
                if (value)
                {
                    Username = string.Empty;
                    Password = string.Empty;
                    SecureTLS = false;
                }
                // Needed because nearly every other property's visibility depends on this flag;
                // see updatePropertyEditorWhenSelected.
                updatePropertyEditorWhenSelected();
            }
        }

        private SysGatewayMQTTServerInterfaces _selectedMQTTInterface;
        [Browsable(false)]
        [PropertyOrder(51)]
        [TypeConverter(typeof(SysGatewayMQTTExpandableInterfaceSelector))]
        [Editor(typeof(SysGatewayMQTTInterfaceSelector), typeof(UITypeEditor))]
        public SysGatewayMQTTServerInterfaces SelectedMQTTInterface
        {
            get { return _selectedMQTTInterface; }
            // The interface is stored by its Guid, and a null selection writes an empty attribute;
            // a non-null selection also overwrites port, address and the credentials flag.
            set
            {
                _selectedMQTTInterface = value;
                ((XmlElement)my_node).SetAttribute("interface", value == null ? string.Empty : value.Guid);
                if (value != null)
                {
                    // Goes through the IpPort setter, so an interface port outside 0-65536 is
                    // rejected there and the old port stays.
                    IpPort = value.IpPort;
                    IpAddress = "127.0.0.1";
                    // The credentials flag follows the interface's RequireAuthentication, which in
                    // turn decides whether SelectedCredentials is shown in the editor.
                    UseCredentials = value.RequireAuthentication;
                }
                updatePropertyEditorWhenSelected();
            }
        }

        private string _selectedCredentials;
        [Browsable(false)]
        [PropertyOrder(100)]
        [TypeConverter(typeof(SysGatewayMQTTExpandableCredentialsSelector))]
        [Editor(typeof(SysGatewayMQTTCredentialsSelector), typeof(UITypeEditor))]
        public string SelectedCredentials
        {
            get { return _selectedCredentials; }
            // Treats the value as a username key into the broker credential table returned by the
            // delegate, and fills Username and Password from it.
            set
            {
                string input = value;

                // Null or empty clears the selection and both credential fields without calling
                // the delegate.
                if (string.IsNullOrEmpty(input))
                {
                    _selectedCredentials = string.Empty;
                    Username = string.Empty;
                    Password = string.Empty;
                    return;
                }
                var credentials = (Dictionary<string, string>)commonDefs.GetMqttServerCredentials.DynamicInvoke();
                // An unknown key leaves every field unchanged, including the previously selected
                // name.
                if (credentials.ContainsKey(value))
                {
                    // Joins name and password with a space and splits them again; for key "user1"
                    // with value "pw1" the string is "user1 pw1", giving Username "user1" and
                    // Password "pw1".
                    var pwd = value + " " + credentials[value];
                    _selectedCredentials = value;

                    string[] credentialElection = pwd.Split(' ');
                    string username = credentialElection[0];
                    string password = credentialElection[1];

                    Username = username;
                    Password = password;
                }
            }
        }

        private int _ipPort = 1883;
        [Browsable(true)]
        [PropertyOrder(100)]
        public int IpPort
        {
            get { return _ipPort; }
            set
            {
                // Accepted range is 0 to 65536 inclusive, so 65536 is stored and 70000 is dropped
                // with the old port kept.
                if (value < 0 || value > 65536)
                {
                    // The message box is skipped while _suspendPrompt is set, so a rejected value
                    // during generation fails silently.
                    if (!_suspendPrompt)
                    {
                        MessageBox.Show(commonDefs.main_form, "IP Port value must to be in range 0-65536", "IP Port Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    _ipPort = value;
                    ((XmlElement)my_node).SetAttribute("ip_port", value.ToString());
                }
            }
        }

        private string _ipAddress;
        [Browsable(true)]
        [PropertyOrder(102)]
        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                _ipAddress = value;
                ((XmlElement)my_node).SetAttribute("ip_address", value);
            }
        }

        /// <summary>
        /// Only governs editor visibility of Username and Password and is written to XML as "1" or
        /// "0".
        /// </summary>
        private bool _useCredentials;
        [Browsable(true)]
        [PropertyOrder(103)]
        public bool UseCredentials
        {
            get { return _useCredentials; }
            set
            {
                _useCredentials = value;
                ((XmlElement)my_node).SetAttribute("use_credentials", value ? "1" : "0");
                // Refreshes the grid so Username and Password appear or disappear at once.
                updatePropertyEditorWhenSelected();
            }
        }

        private string _username;
        [Browsable(true)]
        [PropertyOrder(104)]
        public string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                ((XmlElement)my_node).SetAttribute("username", value);
            }
        }

        private string _password;
        [Browsable(true)]
        [PropertyOrder(105)]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                ((XmlElement)my_node).SetAttribute("password", value);
            }
        }

        private string _clientId;
        [Browsable(true)]
        [PropertyOrder(106)]
        public string ClientID
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                ((XmlElement)my_node).SetAttribute("client_id", value);
            }
        }

        private ProtocolVersion _protocol;
        [Browsable(true)]
        [PropertyOrder(107)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public ProtocolVersion Protocol
        {
            get { return _protocol; }
            set
            {
                _protocol = value;
                ((XmlElement)my_node).SetAttribute("protocol", ((int)value).ToString());
            }
        }

        /// <summary>
        /// New components default to MQTT 5, while init falls back to MQTT 3.1.1 when a loaded node
        /// has no "protocol" attribute; the constructor writes no attribute.
        /// </summary>
        public SysGatewayMQTTClient()
        {
            _protocol = ProtocolVersion.MQTT_5;
        }

        private bool _secureTLS;
        [Browsable(true)]
        [PropertyOrder(120)]
        public bool SecureTLS
        {
            get { return _secureTLS; }
            set
            {
                _secureTLS = value;
                ((XmlElement)my_node).SetAttribute("secure_tls", value ? "1" : "0");
                // Refreshes the grid because the certificate, key and verification properties are
                // only visible while TLS is on.
                updatePropertyEditorWhenSelected();
            }
        }

        private string _clientCertificate;
        /// <summary>
        /// Starts hidden; updatePropertyEditorWhenSelected shows it only for a remote broker with
        /// TLS on, and the same holds for ClientKey and VerifyServerCertificate.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(SecurityCertificateEditor), typeof(UITypeEditor))]
        [PropertyOrder(121)]
        public string ClientCertificate
        {
            get { return _clientCertificate; }
            set
            {
                _clientCertificate = value;
                ((XmlElement)my_node).SetAttribute("client_certificate", value);
            }
        }

        private string _clientKey;
        [Browsable(false)]
        [Editor(typeof(SecurityClientKeyEditor), typeof(UITypeEditor))]
        [PropertyOrder(122)]
        public string ClientKey
        {
            get { return _clientKey; }
            set
            {
                _clientKey = value;
                ((XmlElement)my_node).SetAttribute("client_key", value);
            }
        }

        private bool _verifyServerCertificate;
        [Browsable(false)]
        [PropertyOrder(123)]
        public bool VerifyServerCertificate
        {
            get { return _verifyServerCertificate; }
            set
            {
                _verifyServerCertificate = value;
                ((XmlElement)my_node).SetAttribute("verify_server_certificate", value ? "1" : "0");
            }
        }

        /// <summary>
        /// Keyed by each input's index, which is also the key used when its status descriptors are
        /// added and removed.
        /// </summary>
        private Dictionary<int, SysGatewayVirtualInput> _VirtualInputs = new Dictionary<int, SysGatewayVirtualInput>();
        [Browsable(true)]
        [Editor(typeof(VirtualInputsDataTypeCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor()]
        [IgnoreSetUndo()]
        [PropertyOrder(130)]
        public Dictionary<int, SysGatewayVirtualInput> VirtualInputs
        {
            get { return _VirtualInputs; }
            set
            {
                // Must run before the assignment, because removeStatusDescs walks the current
                // dictionary; after it, descriptors of the old inputs would stay registered.
                removeStatusDescs();
                _VirtualInputs = value;
                generateStatusDescs();

                // Without a node only the descriptors are rebuilt; otherwise the VirtualInputs
                // child is reused or created, emptied and refilled with one VirtualInput element
                // per value.
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode inputsNode = my_node["VirtualInputs"];

                    if (inputsNode == null)
                    {
                        inputsNode = doc.CreateElement("VirtualInputs");
                        my_node.AppendChild(inputsNode);
                    }
                    inputsNode.RemoveAll();
                    foreach (SysGatewayVirtualInput input in value.Values)
                    {
                        XmlElement inputNode;
                        inputNode = doc.CreateElement("VirtualInput");
                        // UpdateNode fills the element in its editor form;
                        // generateCommunicationObjPost uses updateNodeForServer instead.
                        input.UpdateNode(ref inputNode);
                        inputsNode.AppendChild(inputNode);
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by each output's index, which also identifies its send_value command in the
        /// system.
        /// </summary>
        private Dictionary<int, SysGatewayVirtualOutput> _VirtualOutputs = new Dictionary<int, SysGatewayVirtualOutput>();

        [Browsable(true)]
        [Editor(typeof(VirtualOutputsDataTypeCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor()]
        [IgnoreSetUndo()]
        [PropertyOrder(131)]
        public Dictionary<int, SysGatewayVirtualOutput> VirtualOutputs
        {
            get { return _VirtualOutputs; }
            set
            {
                // Assigning a new dictionary regenerates the commands and rewrites the
                // VirtualOutputs XML child. The old commands are removed here first.
                removeCommandDescs();
                _VirtualOutputs = value;
                generateCommandDescs();

                // Same XML rewrite as for inputs: one VirtualOutput element per value, in the
                // dictionary's enumeration order.
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode outputsNode = my_node["VirtualOutputs"];

                    if (outputsNode == null)
                    {
                        outputsNode = doc.CreateElement("VirtualOutputs");
                        my_node.AppendChild(outputsNode);
                    }
                    outputsNode.RemoveAll();
                    foreach (SysGatewayVirtualOutput output in value.Values)
                    {
                        XmlElement outputNode;
                        outputNode = doc.CreateElement("VirtualOutput");
                        output.UpdateNode(ref outputNode);
                        outputsNode.AppendChild(outputNode);
                    }
                }
            }
        }

        /// <summary>
        /// Set only around the interface port copy in generateCommunicationObj and cleared right
        /// after it.
        /// </summary>
        private bool _suspendPrompt;

        /// <summary>
        /// Fills the backing fields directly instead of using the setters, so loading causes no XML
        /// rewrite, no prompt and no cascade between properties.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            XmlAttribute XmlAttrib = XmlCfg.Attributes["local_broker"];

            // Any value other than "1" reads as false; a missing attribute keeps the field's
            // default.
            if (XmlAttrib != null) _localBroker = (XmlAttrib.Value == "1");
            XmlAttrib = XmlCfg.Attributes["ip_port"];
            if (XmlAttrib != null)
            {
                // When parsing fails, TryParse stores 0, so an attribute such as "abc" replaces
                // the 1883 default with port 0.
                int.TryParse(XmlAttrib.Value, out _ipPort);

            }
            XmlAttrib = XmlCfg.Attributes["ip_address"];
            if (XmlAttrib != null) _ipAddress = XmlAttrib.Value;
            XmlAttrib = XmlCfg.Attributes["client_id"];
            if (XmlAttrib != null) _clientId = XmlAttrib.Value;

            XmlAttrib = XmlCfg.Attributes["protocol"];
            if (XmlAttrib != null)
            {
                ProtocolVersion protocol;
                // Accepts the stored number ("5" gives MQTT_5) or an enum name; if parsing fails,
                // the constructor default MQTT_5 stays.
                if (Enum.TryParse(XmlAttrib.Value, out protocol))
                {
                    _protocol = protocol;
                }
            }
            else
            {
                // A node without the attribute is read as MQTT 3.1.1, not as the constructor
                // default.
                _protocol = ProtocolVersion.MQTT_3_1_1;
            }


            XmlAttrib = XmlCfg.Attributes["use_credentials"];
            if (XmlAttrib != null) _useCredentials = (XmlAttrib.Value == "1");
            XmlAttrib = XmlCfg.Attributes["secure_tls"];
            if (XmlAttrib != null) _secureTLS = (XmlAttrib.Value == "1");
            XmlAttrib = XmlCfg.Attributes["client_certificate"];
            if (XmlAttrib != null) _clientCertificate = XmlAttrib.Value;
            XmlAttrib = XmlCfg.Attributes["client_key"];
            if (XmlAttrib != null) _clientKey = XmlAttrib.Value;
            XmlAttrib = XmlCfg.Attributes["verify_server_certificate"];
            if (XmlAttrib != null) _verifyServerCertificate = (XmlAttrib.Value == "1");


            // Username, password and the broker interface are not read here;
            // updateAfterSystemLoadFinished reads them once the interface list is available.
            this._virtualInputsXmlNode = XmlCfg["VirtualInputs"];
            if (this._virtualInputsXmlNode != null)
            {
                // Entries are added to the existing dictionary, so a repeated index in the XML
                // throws from Dictionary.Add.
                this.UnserializeInputs();
            }
            this._virtualOutputsXmlNode = XmlCfg["VirtualOutputs"];
            if (this._virtualOutputsXmlNode != null)
            {
                this.UnserializeOutputs();
            }
            // Descriptors are generated only after both dictionaries are filled;
            // generateStatusDescs clears its old entries first, generateCommandDescs does not.
            generateCommandDescs();
            generateStatusDescs();
            updatePropertyEditorWhenSelected();
        }

        private XmlNode _virtualInputsXmlNode;
        private XmlNode _virtualOutputsXmlNode;

        /// <summary>
        /// Reads credentials and the broker interface from the node after everything is loaded,
        /// writing the fields without going through the setters.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {

            string username = string.Empty, password = string.Empty;
            XmlAttribute xmlAttrib = my_node.Attributes["username"];
            if (xmlAttrib != null)
            {
                username = xmlAttrib.Value;
            }
            xmlAttrib = my_node.Attributes["password"];
            if (xmlAttrib != null)
            {
                password = xmlAttrib.Value;
            }
            // This check runs before the interface lookup below, so it sees the interface already
            // held when the method is entered.
            if (_selectedMQTTInterface?.RequireAuthentication ?? false)
            {
                // With an authenticating interface only the username is kept, as the credential
                // key; Password is left to be resolved from the credential table later.
                _selectedCredentials = username ?? "";
            }
            else
            {
                _username = username;
                _password = password;
            }
            xmlAttrib = my_node.Attributes["interface"];
            if (xmlAttrib != null)
            {
                // Scans every known interface for a matching Guid, and a later match overwrites an
                // earlier one; with no match the field keeps its previous value.
                var temp = (Dictionary<string, SysGatewayMQTTServerInterfaces>)GetMqttServerInterfacesDelegate.DynamicInvoke();
                foreach (var entry in temp)
                {
                    if (entry.Value.Guid == xmlAttrib.Value)
                    {
                        // Assigns the field, not the property, so IpPort, IpAddress and
                        // UseCredentials keep their loaded values.
                        _selectedMQTTInterface = entry.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes visibility from the current flags; for example a remote broker with
        /// credentials on and TLS off shows Username and Password but hides ClientCertificate,
        /// ClientKey and VerifyServerCertificate.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // In local mode only the interface selector, and possibly SelectedCredentials, stay
            // visible; every remote setting below is hidden.
            UpdateBrowsableAttribute("SelectedMQTTInterface", LocalBroker);
            UpdateBrowsableAttribute("IpPort", !LocalBroker);
            UpdateBrowsableAttribute("IpAddress", !LocalBroker);
            UpdateBrowsableAttribute("UseCredentials", !LocalBroker);
            UpdateBrowsableAttribute("Username", !LocalBroker && UseCredentials);
            UpdateBrowsableAttribute("Password", !LocalBroker && UseCredentials);
            UpdateBrowsableAttribute("SecureTLS", !LocalBroker);
            UpdateBrowsableAttribute("ClientCertificate", SecureTLS && !LocalBroker);
            UpdateBrowsableAttribute("ClientKey", SecureTLS && !LocalBroker);
            UpdateBrowsableAttribute("VerifyServerCertificate", SecureTLS && !LocalBroker);

            // SelectedCredentials is offered only for a local broker whose selected interface
            // requires authentication, and is hidden in every other case.
            if (LocalBroker)
            {
                if (SelectedMQTTInterface?.RequireAuthentication ?? false)
                {
                    UpdateBrowsableAttribute("SelectedCredentials", true);
                }
                else
                {
                    UpdateBrowsableAttribute("SelectedCredentials", false);
                }
            }
            else
            {
                UpdateBrowsableAttribute("SelectedCredentials", false);
            }
            // Redraws the grid so the changed Browsable flags take effect.
            propEditorRefresh();
        }

        /// <summary>
        /// Takes the component's output XML element and the shared communication object list; every
        /// shown path returns true.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement current_xml_object = (XmlElement)oggetto;
            XmlDocument objXmlCfg = oggetto.OwnerDocument;

            if (LocalBroker)
            {
                // Non-null exactly when an interface is selected, since the null-conditional lifts
                // IpPort to a nullable int.
                if (SelectedMQTTInterface?.IpPort != null)
                {
                    _suspendPrompt = true;
                    // Re-reads the current interface list so a port changed on the interface after
                    // selection reaches both the field and the output XML.
                    var interfaces = (Dictionary<string, SysGatewayMQTTServerInterfaces>)GetMqttServerInterfacesDelegate.DynamicInvoke();
                    if (interfaces.ContainsKey(SelectedMQTTInterface.Guid))
                    {
                        _ipPort = interfaces[SelectedMQTTInterface.Guid].IpPort;
                        // The port is written to the output element passed in, not to my_node.
                        current_xml_object.SetAttribute("ip_port", interfaces[SelectedMQTTInterface.Guid].IpPort.ToString());
                    }
                    _suspendPrompt = false;
                }
                var credentials = (Dictionary<string, string>)GetMqttServerCredentials.DynamicInvoke();
                // A null Username means the setters never filled it, so re-applying the stored
                // selection fills Username and Password from the credential table.
                if (Username == null)
                {
                    SelectedCredentials = _selectedCredentials;
                }

                if (Username != null)
                {
                    // The password in the output element comes from the credential table at
                    // generation time, not from the Password field.
                    if (credentials.ContainsKey(Username))
                    {
                        current_xml_object.SetAttribute("password", credentials[Username]);
                    }
                }
            }


            // Each output adds two MQTT-type objects, the main one and the UI one, and keeps their
            // positions in comm_objects as indexes. Outputs come first, then inputs, so reordering
            // the loops changes every index after them.
            foreach (SysGatewayVirtualOutput virtual_output in this.VirtualOutputs.Values)
            {
                // Each add returns the new object's position in comm_objects, which becomes its
                // _index.
                virtual_output._main_comm_object = new CommunicationObject();
                virtual_output._main_comm_object._type = CommunicationObject.ObjType.MQTT;
                virtual_output._main_comm_object._index = comm_objects.Add(virtual_output._main_comm_object);
                virtual_output._ui_comm_obj = new CommunicationObject();
                virtual_output._ui_comm_obj._type = CommunicationObject.ObjType.MQTT;
                virtual_output._ui_comm_obj._index = comm_objects.Add(virtual_output._ui_comm_obj);

                // Cleared first so an object from an earlier run never remains when the gateway
                // group condition fails.
                virtual_output._knx_value_comm_obj = null;

                // Requires the gateway flag and a non-empty first group address; only groups[0] is
                // used, and any later groups are ignored.
                if ((virtual_output.use_gateway) && (virtual_output.knx_value_group != null) &&

                    virtual_output.knx_value_group.groups.Count > 0 && (virtual_output.knx_value_group.groups[0] + "").Length > 0)
                {

                    CommunicationObject obj = null;
                    // Maps the output's value type to a function type for the group object; for
                    // example Float becomes value4byte and bit becomes on_off, while NotExistent
                    // and any type not listed fall to GetState.
                    switch (virtual_output.val_type)
                    {
                        case SysLogValueType.NotExistent:
                        default:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.GetState, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.String:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.Send_value_string, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.bit:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.UBit3:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.dimm, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.UInt4:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.Unsigned_value_DPT_5_4, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.Dec3:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.Dec3, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.Dec6:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.Dec6, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.Float:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.value4byte, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.Byte:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                            (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.SignedInt:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                           (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.Scaling, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.UInt_1byte:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                          (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.Brightness_value_0_255, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.Int_1byte:
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                             (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.Value_DPT_SIGNED_VALUE_3_BYTE, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.UInt_2byte:
                            // 2 byte unsigned
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                          (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.value2byteunsigned, comm_objects, ets_coll, null);
                            break;
                        case SysLogValueType.Int_2byte:
                            // 2 byte signed
                            obj = KnxGroupIntoCommObjExt(this, virtual_output.knx_value_group.groups[0].RawAddress,
                             (virtual_output.knx_value_group.groups[0] + ""), virtual_output._read_at_startup, CommunicationObject.ObjFunctionType.Value_DPT_SIGNED_VALUE, comm_objects, ets_coll, null);
                            break;
                    }

                    // A null result leaves _knx_value_comm_obj at null.
                    if (obj != null)
                    {
                        virtual_output._knx_value_comm_obj = obj;
                    }
                }
            }


            foreach (SysGatewayVirtualInput virtual_input in this.VirtualInputs.Values)
            {
                virtual_input._main_comm_object = new CommunicationObject();
                virtual_input._main_comm_object._type = CommunicationObject.ObjType.MQTT;
                virtual_input._main_comm_object._index = comm_objects.Add(virtual_input._main_comm_object);
                virtual_input._ui_comm_obj = new CommunicationObject();
                virtual_input._ui_comm_obj._type = CommunicationObject.ObjType.MQTT;
                virtual_input._ui_comm_obj._index = comm_objects.Add(virtual_input._ui_comm_obj);

                // Both feedback objects are left null here; the status descriptors refer to them
                // by the field names "_value_fb_comm_obj" and "_string_fb_comm_obj".
                virtual_input._value_fb_comm_obj = null;
                virtual_input._string_fb_comm_obj = null;

            }
            return true;
        }

        /// <summary>
        /// Rebuilds the VirtualOutputs and VirtualInputs children of the given element using
        /// updateNodeForServer, outputs before inputs, replacing whatever those children held.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement current_xml_object = (XmlElement)oggetto;
            XmlDocument objXmlCfg = oggetto.OwnerDocument;

            // Reuses an existing child or appends a new one, then empties it, so repeated calls
            // never duplicate entries.
            XmlNode outputsNode = oggetto["VirtualOutputs"];

            if (outputsNode == null)
            {
                outputsNode = objXmlCfg.CreateElement("VirtualOutputs");
                oggetto.AppendChild(outputsNode);
            }

            outputsNode.RemoveAll();
            foreach (SysGatewayVirtualOutput output in this._VirtualOutputs.Values)
            {
                XmlElement outputNode = objXmlCfg.CreateElement("VirtualOutput");
                output.updateNodeForServer(ref outputNode);
                outputsNode.AppendChild(outputNode);
            }

            XmlNode inputsNode = oggetto["VirtualInputs"];

            if (inputsNode == null)
            {
                inputsNode = objXmlCfg.CreateElement("VirtualInputs");
                oggetto.AppendChild(inputsNode);
            }

            inputsNode.RemoveAll();

            foreach (SysGatewayVirtualInput input in this._VirtualInputs.Values)
            {
                XmlElement inputNode = objXmlCfg.CreateElement("VirtualInput");
                input.updateNodeForServer(ref inputNode);

                inputsNode.AppendChild(inputNode);
            }
        }



        /// <summary>
        /// Registers three status descriptors per virtual input, each bound to one of the input's
        /// communication object fields by name.
        /// </summary>
        public override void generateStatusDescs()
        {
            // Clears first so calling this again, as init and the VirtualInputs setter both do,
            // registers no duplicates.
            removeStatusDescs();

            // The key is the HTML name, "@" and the component index; with an HTML name X and index
            // 3 it is "X@3", and removal uses the same key with the input index.
            string object_html_type = getHtmlName() + "@" + index.ToString();


            GenericStatusDesc tmp;

            foreach (SysGatewayVirtualInput input in VirtualInputs.Values)
            {
                // A String descriptor bound to "_value_fb_comm_obj"; the label is the input name,
                // "-" and a resource text.
                tmp = new GenericStatusDesc("getLastValue", input.name + "-" + sysComponents.Resources.SysGatewayMQTTClient.Get_last_received_value_value + ")", GenericStatusDesc.GenericStatusDescType.String, 0, null, object_html_type, input.index, input, 2, "_value_fb_comm_obj", 10, 161, 0, this, _name, null, sysComponents.Resources.SysGatewayMQTTClient.object_description);
                tmp.SetCategory(1, sysComponents.Resources.SysGatewayMQTTClient.VirtualInputs);
                addStatusToSystem(tmp);


                // A TextLabel descriptor bound to "_string_fb_comm_obj".
                tmp = new GenericStatusDesc("getLastValueString", input.name + "-" + sysComponents.Resources.SysGatewayMQTTClient.Get_last_received_value_string + ")", GenericStatusDesc.GenericStatusDescType.TextLabel, 0, null, object_html_type, input.index, input, 4, "_string_fb_comm_obj", 10, 161, 0, this, _name, null, sysComponents.Resources.SysGatewayMQTTClient.object_description);
                tmp.SetCategory(1, sysComponents.Resources.SysGatewayMQTTClient.VirtualInputs);

                addStatusToSystem(tmp);

                // A ValueBin descriptor bound to "_ui_comm_obj", the object created for each input
                // in generateCommunicationObj.
                tmp = new GenericStatusDesc("getLastValueBin", input.name + "-" + sysComponents.Resources.SysGatewayMQTTClient.Get_last_received_value_lamp + ")", GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, object_html_type, input.index, input, 3, "_ui_comm_obj", 10, 161, 0, this, _name, null, sysComponents.Resources.SysGatewayMQTTClient.object_description);
                tmp.SetCategory(1, sysComponents.Resources.SysGatewayMQTTClient.VirtualInputs);
                addStatusToSystem(tmp);

            }
        }

        /// <summary>
        /// Adds one "send_value" command per virtual output with a single "data_to_send" parameter,
        /// filed under category 0.
        /// </summary>
        public override void generateCommandDescs()
        {
            string object_html_type = getHtmlName() + "@" + index.ToString();

            GenericCommandDesc tmp;


            foreach (SysGatewayVirtualOutput output in VirtualOutputs.Values)
            {
                tmp = new GenericCommandDesc("send_value", output.name + "-" + sysComponents.Resources.SysGatewayMQTTClient.Publish_data, 1, new string[] { sysComponents.Resources.SysGatewayMQTTClient.data_to_send }, new string[] { "data_to_send" }, object_html_type, output.index, output, 1500, 10, 161, 2, this, _name, null, sysComponents.Resources.SysGatewayMQTTClient.object_description);
                tmp.SetCategory(0, sysComponents.Resources.SysGatewayMQTTClient.Virtual_Outputs);
                tmp.addCommandToSystem();
            }

        }

        /// <summary>
        /// Removes commands by component key and output index, so it must run while the old
        /// dictionary is still assigned.
        /// </summary>
        public override void removeCommandDescs()
        {
            string object_html_type = getHtmlName() + "@" + index.ToString();

            foreach (SysGatewayVirtualOutput output in VirtualOutputs.Values)
            {
                removeCommandsFromSystemByObjectHtmlNameAndIndex(object_html_type, output.index);
            }

        }
        /// <summary>
        /// Mirrors removeCommandDescs for status descriptors, walking the inputs currently
        /// assigned.
        /// </summary>
        public override void removeStatusDescs()
        {
            string object_html_type = getHtmlName() + "@" + index.ToString();

            foreach (SysGatewayVirtualInput input in VirtualInputs.Values)
            {
                removeStatusFromSystemByObjectHtmlNameAndIndex(object_html_type, input.index);
            }
        }

        /// <summary>
        /// Same rewrite as the VirtualInputs setter, but under a caller-chosen child name taken
        /// from the given dictionary.
        /// </summary>
        private void SerializeInputs(string nodeName, Dictionary<int, SysGatewayVirtualInput> virtualInputs)
        {
            // Add Inputs
            XmlDocument doc = this.my_node.OwnerDocument;
            XmlNode inputsNode = this.my_node[nodeName];
            if (inputsNode == null)
            {
                inputsNode = doc.CreateElement(nodeName);
                this.my_node.AppendChild(inputsNode);
            }
            inputsNode.RemoveAll();
            foreach (SysGatewayVirtualInput input in virtualInputs.Values)
            {
                XmlElement inputNode = doc.CreateElement("VirtualInput");
                input.UpdateNode(ref inputNode);

                inputsNode.AppendChild(inputNode);
            }
        }

        /// <summary>
        /// Every child node is passed to Init as an input, with no name check, unlike
        /// UnserializeOutputs.
        /// </summary>
        private void UnserializeInputs()
        {
            if (this._virtualInputsXmlNode != null)
            {
                for (int i = 0; i < this._virtualInputsXmlNode.ChildNodes.Count; i++)
                {
                    SysGatewayVirtualInput input = new SysGatewayVirtualInput();
                    input.parent = this;
                    input.Init(this._virtualInputsXmlNode.ChildNodes[i]);
                    // Communication objects are read back from the XML only when this is not the
                    // main project.
                    if (!is_main_project)
                    {
                        input.readMainCommObjFromXml(this._virtualInputsXmlNode.ChildNodes[i]);
                    }

                    // The key is the index read by Init, so two children with the same index make
                    // Add throw.
                    this._VirtualInputs.Add(input.index, input);
                }
            }
        }

        /// <summary>
        /// Same rewrite as the VirtualOutputs setter, under a caller-chosen child name.
        /// </summary>
        private void SerializeOutputs(string nodeName, Dictionary<int, SysGatewayVirtualOutput> virtualOutputs)
        {
            // Add Outputs
            XmlDocument doc = this.my_node.OwnerDocument;
            XmlNode outputsNode = this.my_node[nodeName];
            if (outputsNode == null)
            {
                outputsNode = doc.CreateElement(nodeName);
                this.my_node.AppendChild(outputsNode);
            }
            outputsNode.RemoveAll();
            foreach (SysGatewayVirtualOutput output in virtualOutputs.Values)
            {
                XmlElement outputNode;
                outputNode = doc.CreateElement("VirtualOutput");
                output.UpdateNode(ref outputNode);

                outputsNode.AppendChild(outputNode);
            }
        }

        private void UnserializeOutputs()
        {
            if (this._virtualOutputsXmlNode != null)
            {
                foreach (XmlNode child in this._virtualOutputsXmlNode.ChildNodes)
                {
                    // Only elements named "VirtualOutput" are loaded; other children are skipped.
                    if (child.Name == "VirtualOutput")
                    {
                        SysGatewayVirtualOutput output = new SysGatewayVirtualOutput();
                        output.parent = this;
                        output.Init(child);
                        if (!is_main_project)
                        {
                            output.readMainCommObjFromXml(child);
                        }

                        this._VirtualOutputs.Add(output.index, output);
                    }
                }
            }
        }

        /// <summary>
        /// Changes visibility at run time by writing the private field, named by
        /// commonDefs.BrowsableField, of the property's BrowsableAttribute through reflection.
        /// </summary>
        private void UpdateBrowsableAttribute(string propertyName, bool isVisible)
        {
            PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(this);
            // propertyName must name a property of this class; an unknown name gives a null
            // descriptor here.
            BrowsableAttribute attribute = (BrowsableAttribute)descriptors[propertyName].Attributes[typeof(BrowsableAttribute)];
            FieldInfo fi = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);

            // Writes only when the flag actually changes.
            if ((bool)fi.GetValue(attribute) != isVisible)
                fi.SetValue(attribute, isVisible);
        }
    }

}

/*
 * Holds the settings of one gateway virtual input: web or SNMP polling, a socket listener, or an
 * MQTT topic. It also holds the optional KNX feedback group and the value-logging trigger. Init
 * fills the private fields from an XML element and then calls updateProperties once, because
 * direct field writes skip the property setters. UpdateNode and updateNodeForServer write the same
 * attributes back. The parent and the mode-like setters call updateProperties, which edits the
 * Browsable attribute of each property by reflection, so the property grid shows only the rows
 * that match the current parent, input mode, request type and store trigger.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.DataFormat;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using sysComponents.Resources;
using Utils;
using static sysComponents.VirtualUtils;

namespace sysComponents
{
    /// <summary>
    /// Exposed to the property grid and serialized to JSON. Copies come from Clone, which rebuilds
    /// the fields that the base clone would otherwise share.
    /// </summary>
    public class SysGatewayVirtualInput : CollectibleObject, IVirtualDevice
    {
        #region Properties

        /// <summary>
        /// Excluded from JSON. It is created only by readMainCommObjFromXml, with just its index
        /// set, or by generateCommunicationObjForStatus when that is asked for this field by name.
        /// </summary>
        [JsonIgnore] public CommunicationObject _main_comm_object;
        /// <summary>
        /// Found by generateCommunicationObjForStatus through its field name, so renaming this
        /// field or the next one breaks lookups that pass the old name.
        /// </summary>
        [JsonIgnore] public CommunicationObject _value_fb_comm_obj;
        [JsonIgnore] public CommunicationObject _string_fb_comm_obj;

        /// <summary>
        /// Written by updateNodeForServer as "ui_comm_obj" only when it is non-null.
        /// </summary>
        [JsonIgnore] public CommunicationObject _ui_comm_obj;

        /// <summary>
        /// Chooses which of ChangePercentage and Interval are browsable; see
        /// UpdateSendTriggerProperties.
        /// </summary>
        private SysLogValueStoreTrigger _storeTrigger;
        private DataFormatHolder _dataformat;
        private int _index;

        /// <summary>
        /// Non-null after the constructor and after Init, which builds a new group whether or not
        /// the attribute is present.
        /// </summary>
        private KnxWriteGroup _knx_value_fb_group;

        private string _name;

        private object _parent;

        private string _password;

        private RequestType _requestType;

        private int _timeout;

        private string _topic;

        private string _url;

        private bool _use_gateway;

        private bool _useCredentials;

        private string _username;

        private SysLogValueType _val_type;
        /// <summary>
        /// Init resets this to REQUEST before reading "inputMode", so an element without that
        /// attribute always loads as REQUEST.
        /// </summary>
        private VirtualInputMode _inputMode;
        private VirtualInputListenerMode _ListenerMode;
        private int _ListenerPort;
        private CmdSeparator _separator;
        /// <summary>
        /// A zero char means no separator character: UpdateNode writes an empty attribute for it,
        /// and Init leaves it untouched when that attribute is blank.
        /// </summary>
        private char _SeparatorString;
        private string _SNMPAdress;

        private snmpVersion _SNMPVersion;
        private string _SNMPCommunity;
        private snmpSecurityLevel _SNMPSecurityLevel;
        private snmpAuthMethod _SNMPAuthMethod;
        private string _SNMPAuthPassword;
        private string _SNMPSecurityName;
        private string _SNMPPrivPassword;
        private AuthTypeEnum _AuthType;
        /// <summary>
        /// Kept in step with CustomHeaderString by the CustomHeader setter and by Init; the string
        /// form is the one that gets saved.
        /// </summary>
        private Dictionary<string, string> _CustomHeader;

        /// <summary>
        /// Default logging interval of five minutes, used until Init reads an "interval" attribute
        /// in ticks.
        /// </summary>
        private TimeSpan _interval = new TimeSpan(00, 05, 00);
        /// <summary>
        /// Starting value for a new object; Init reads "change_percentage" over it.
        /// </summary>
        private double _changePercentage = 10;
        /// <summary>
        /// Default polling period of 30 seconds, replaced when Init finds a "refresh_rate"
        /// attribute in ticks.
        /// </summary>
        private TimeSpan _refreshRate = new TimeSpan(00, 00, 30);
        private int _retry = 1;

        /// <summary>
        /// Returns the localized default label for a new instance of this kind.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysGatewayVirtualInput.default_name;
        }

        #endregion

        #region XmlElement

        /// <summary>
        /// Excluded from JSON and hidden. It is reassigned by both Init and UpdateNode, so it
        /// always refers to the element last read from or written to.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        public XmlElement MyXmlElement { get; set; }

        #endregion

        #region index

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get => _index;
            set => _index = value;
        }

        #endregion

        #region label

        /// <summary>
        /// Saved and loaded as the "label" attribute, not "name".
        /// </summary>
        [Browsable(true)]
        public string name
        {
            get => _name;
            set => _name = value;
        }

        #endregion

        #region SNMPAdress

        /// <summary>
        /// Hidden by default; updateProperties shows this and the other SNMP rows only under an
        /// Ethernet gateway in REQUEST mode with RequestType SNMP.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(5)]
        public string SNMPAdress
        {
            get => _SNMPAdress;
            set => _SNMPAdress = value;
        }

        [Browsable(false)]
        [PropertyOrder(5)]
        public snmpVersion SNMPVersion
        {
            get => _SNMPVersion;
            set => _SNMPVersion = value;
        }

        [Browsable(false)]
        [PropertyOrder(5)]
        public string SNMPCommunity
        {
            get => _SNMPCommunity;
            set => _SNMPCommunity = value;
        }

        [Browsable(false)]
        [PropertyOrder(5)]
        public snmpSecurityLevel SNMPSecurityLevel
        {
            get => _SNMPSecurityLevel;
            set => _SNMPSecurityLevel = value;
        }

        [Browsable(false)]
        [PropertyOrder(5)]
        public snmpAuthMethod SNMPAuthMethod
        {
            get => _SNMPAuthMethod;
            set => _SNMPAuthMethod = value;
        }

        [Browsable(false)]
        [PropertyOrder(5)]
        public string SNMPAuthPassword
        {
            get => _SNMPAuthPassword;
            set => _SNMPAuthPassword = value;
        }

        [Browsable(false)]
        [PropertyOrder(5)]
        public string SNMPPrivPassword
        {
            get => _SNMPPrivPassword;
            set => _SNMPPrivPassword = value;
        }

        [Browsable(false)]
        [PropertyOrder(5)]
        public string SNMPSecurityName
        {
            get => _SNMPSecurityName;
            set => _SNMPSecurityName = value;
        }

        #endregion

        #region parent

        /// <summary>
        /// Excluded from JSON and hidden from the grid; most row visibility in updateProperties
        /// depends on its runtime type.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public object parent
        {
            get => _parent;
            set
            {
                // The new parent is stored before the checks below so that updateProperties sees
                // it.
                _parent = value;

                // The exact-type test means only a SysGatewayMQTTClient, not a subclass, drops the
                // first data format while keeping the second. This relies on Dataformat being
                // non-null, which the constructor ensures.
                if (_parent?.GetType() == typeof(SysGatewayMQTTClient) && Dataformat.Dataformat.Item1 != null)
                    Dataformat.Dataformat = new Tuple<DataFormat, DataFormat>(null, Dataformat.Dataformat.Item2);

                // Called on every assignment, including from Clone, so the rows follow the new
                // parent at once.
                updateProperties();
            }
        }

        #endregion

        /// <summary>
        /// Shown only when the parent is not an Ethernet gateway, as in the MQTT case; saved as
        /// "topic".
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(5)]
        public string Topic
        {
            get => _topic;
            set => _topic = value;
        }

        /// <summary>
        /// The setter refreshes visibility because REQUEST and LISTENER show largely disjoint
        /// groups of rows.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(3)]
        public VirtualInputMode InputMode
        {
            get => _inputMode;
            set
            {
                _inputMode = value;
                updateProperties();
            }
        }

        /// <summary>
        /// Made visible only in LISTENER mode; Init defaults it to MANUAL.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(4)]
        public VirtualInputListenerMode ListenerMode
        {
            get => _ListenerMode;
            set => _ListenerMode = value;
        }

        [Browsable(false)]
        [PropertyOrder(5)]
        public int ListenerPort
        {
            get => _ListenerPort;
            set => _ListenerPort = value;
        }

        /// <summary>
        /// The setter refreshes visibility so that SeparatorString appears only when the value is
        /// CmdSeparator.Special.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(6)]
        public CmdSeparator Separator
        {
            get => _separator;
            set
            {
                _separator = value;
                updateProperties();
            }
        }

        [Browsable(false)]
        [PropertyOrder(7)]
        public char SeparatorString
        {
            get => _SeparatorString;
            set => _SeparatorString = value;
        }

        /// <summary>
        /// Shown only for non-SNMP requests under an Ethernet gateway; saved as "url" even while
        /// hidden.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(3)]
        public string Url
        {
            get => _url;
            set => _url = value;
        }

        /// <summary>
        /// The setter refreshes visibility because SNMP swaps the URL, credential and header rows
        /// for the SNMP rows.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(4)]
        public RequestType RequestType
        {
            get => _requestType;
            set
            {
                _requestType = value;
                updateProperties();
            }
        }

        /// <summary>
        /// Persisted as TimeSpan ticks: 30 seconds is saved as 300000000.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(5)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan RefreshRate
        {
            get => _refreshRate;
            set => _refreshRate = value;
        }

        [Browsable(false)]
        [PropertyOrder(6)]
        public int Retry
        {
            get => _retry;
            set => _retry = value;
        }

        /// <summary>
        /// The constructor sets this to 3000, and Init overwrites it from the "timeout" attribute.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(7)]
        public int Timeout
        {
            get => _timeout;
            set => _timeout = value;
        }

        /// <summary>
        /// Besides refreshing the row visibility, this flag decides whether UpdateNode writes
        /// "username" and "password" at all.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        public bool UseCredentials
        {
            get => _useCredentials;
            set
            {
                _useCredentials = value;
                updateProperties();
            }
        }

        [Browsable(false)]
        [PropertyOrder(13)]
        public string Username
        {
            get => _username;
            set => _username = value;
        }

        [Browsable(false)]
        [PropertyOrder(14)]
        public string Password
        {
            get => _password;
            set => _password = value;
        }

        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(15)]
        public AuthTypeEnum AuthType
        {
            get => _AuthType;
            set => _AuthType = value;
        }

        /// <summary>
        /// JSON text of the headers, with a private setter. It is filled by the CustomHeader setter
        /// or by Init from the Base64 "Headers" attribute, and UpdateNode writes it back
        /// Base64-encoded.
        /// </summary>
        [Browsable(false)] public string CustomHeaderString { get; private set; }

        [Browsable(false)]
        [Editor(typeof(SysHeaderEditor), typeof(UITypeEditor))]
        [PropertyOrder(16)]
        public Dictionary<string, string> CustomHeader
        {
            get => _CustomHeader;
            // Assigning null clears the dictionary but leaves CustomHeaderString at its old text,
            // so the old headers would still be saved.
            set
            {
                _CustomHeader = value;

                if (value != null)
                {
                    // Builds one JSON property per entry; for example, a single entry
                    // Accept=text/plain gives a string whose object has one property "Accept" with
                    // value "text/plain".
                    JObject r = new JObject();
                    foreach (KeyValuePair<string, string> header in value)
                    {
                        r[header.Key] = header.Value;
                    }

                    CustomHeaderString = r.ToString();
                }
            }
        }

        /// <summary>
        /// Excluded from JSON; persisted through DataFormat.Serialize and Unserialize on the XML
        /// element instead.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(17)]
        [Editor(typeof(DataFormatUIEditor), typeof(UITypeEditor))]
        [JsonIgnore]
        public DataFormatHolder Dataformat
        {
            get => _dataformat;
            set => _dataformat = value;
        }

        /// <summary>
        /// Constant for this class, so callers can tell virtual inputs from other IVirtualDevice
        /// kinds.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public VirtualType Type => VirtualType.VirtualInput;

        /// <summary>
        /// The setter refreshes only the trigger-dependent rows, not the full set in
        /// updateProperties.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(20)]
        public SysLogValueStoreTrigger StoreTriggrer
        {
            get => _storeTrigger;
            set
            {
                _storeTrigger = value;
                UpdateSendTriggerProperties();
            }
        }

        /// <summary>
        /// Visible for the ChangePercentage and ChangePercentageAndInterval triggers.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(21)]
        public double ChangePercentage
        {
            get => _changePercentage;
            set => _changePercentage = value;
        }

        /// <summary>
        /// Visible for the Fixed_interval and ChangePercentageAndInterval triggers; saved in ticks.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(22)]
        public TimeSpan Interval
        {
            get => _interval;
            set => _interval = value;
        }

        /// <summary>
        /// Controls the visibility of knx_value_fb_group and val_type, and is saved as "1" or "0".
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(30)]
        public bool use_gateway
        {
            get => _use_gateway;
            set
            {
                _use_gateway = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(31)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_value_fb_group
        {
            get => _knx_value_fb_group;
            set => _knx_value_fb_group = value;
        }

        /// <summary>
        /// Init defaults this to UInt_2byte when the "val_type" attribute is missing or not an
        /// integer.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(32)]
        public SysLogValueType val_type
        {
            get => _val_type;
            set => _val_type = value;
        }

        /// <summary>
        /// Dataformat must be created here, before anything else: the parent setter reads it, and
        /// Init writes into it without creating it. The StoreTriggrer assignment at the end then
        /// runs its setter and hides both trigger rows.
        /// </summary>
        [Browsable(false)]
        public SysGatewayVirtualInput()
        {
            _knx_value_fb_group = new KnxWriteGroup(true);

            Timeout = 3000;

            Dataformat = new DataFormatHolder();

            StoreTriggrer = SysLogValueStoreTrigger.Never;
        }

        /// <summary>
        /// Any exception from the resource lookup yields an empty string instead.
        /// </summary>
        public string getDescription()
        {
            try
            {
                return Resources.SysGatewayVirtualInput.object_description;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Assigning parent through its setter re-runs the MQTT data-format rule and
        /// updateProperties on the copy. MyXmlElement stays a shared reference, while the data
        /// format gets a new holder so edits to the copy do not reach the original.
        /// </summary>
        public SysGatewayVirtualInput Clone()
        {
            try
            {
                SysGatewayVirtualInput clone = (SysGatewayVirtualInput) base.Clone();
                clone.parent = parent;
                clone.MyXmlElement = MyXmlElement;
                clone.Dataformat = new DataFormatHolder
                    {Dataformat = Dataformat.Clone()};

                return clone;
            }
            catch
            {
                // If any step above throws, a fresh plain base clone is returned, without the
                // parent, the element or the separate holder.
                return (SysGatewayVirtualInput) base.Clone();
            }
        }

        #region Init

        /// <summary>
        /// Lower-case alias that forwards to Init.
        /// </summary>
        public void init(XmlNode currentVirtualInputXmlNode)
        {
            Init(currentVirtualInputXmlNode);
        }

        /// <summary>
        /// Creates the main communication object, with only its index set, when "main_comm_obj" can
        /// be read as an integer; otherwise the field keeps its current value.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement e = (XmlElement) node;

            int main_comm_obj = -1;
            if (e.GetAttributeAsInt("main_comm_obj", out main_comm_obj))
            {
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = main_comm_obj;
            }
        }

        /// <summary>
        /// The element must be an XmlElement, since the cast throws otherwise. Fields are assigned
        /// directly, so no setter runs until the final updateProperties call.
        /// </summary>
        public void Init(XmlNode currentVirtualInputXmlNode)
        {
            MyXmlElement = (XmlElement) currentVirtualInputXmlNode;

            String sOutputKnxGroup = "";

            XmlElement e = (XmlElement) currentVirtualInputXmlNode;
            // The label and topic are read unconditionally; index and listenerport are passed as
            // out arguments, so GetAttributeAsInt decides their value when the attribute is
            // absent.
            _name = e.GetAttributeAsString("label");
            _topic = e.GetAttributeAsString("topic");
            e.GetAttributeAsInt("index", out _index);
            e.GetAttributeAsInt("listenerport", out _ListenerPort);

            if (e.HasAttribute("SNMPAdress"))
            {
                _SNMPAdress = e.GetAttribute("SNMPAdress");
            }

            string header = e.GetAttributeAsString("Headers");
            // The attribute holds Base64 text of a JSON object. It is decoded, parsed and copied
            // into a new dictionary, and a malformed value makes JObject.Parse throw out of Init.
            if (header.IsValid())
            {
                CustomHeaderString = header.FromBase64String();

                JObject headers = JObject.Parse(CustomHeaderString);
                _CustomHeader = new Dictionary<string, string>();
                foreach (JProperty header_name in headers.Properties())
                {
                    _CustomHeader.Add(header_name.Name, (string) header_name.Value);
                }
            }

            int temp;
            // Each SNMP enum is overwritten only when its attribute exists and parses as an
            // integer; otherwise it keeps its earlier value, such as the enum default on a new
            // object.
            if (e.HasAttribute("SNMPVersion"))
            {
                if (int.TryParse(e.GetAttribute("SNMPVersion"), out temp))
                {
                    _SNMPVersion = (VirtualUtils.snmpVersion) temp;
                }
            }

            if (e.HasAttribute("SNMPCommunity"))
            {
                _SNMPCommunity = e.GetAttribute("SNMPCommunity");
            }

            if (e.HasAttribute("SNMPSecurityLevel"))
            {
                if (int.TryParse(e.GetAttribute("SNMPSecurityLevel"), out temp))
                {
                    _SNMPSecurityLevel = (VirtualUtils.snmpSecurityLevel) temp;
                }
            }

            if (e.HasAttribute("SNMPAuthMethod"))
            {
                if (int.TryParse(e.GetAttribute("SNMPAuthMethod"), out temp))
                {
                    _SNMPAuthMethod = (VirtualUtils.snmpAuthMethod) temp;
                }
            }

            if (e.HasAttribute("SNMPAuthPassword"))
            {
                _SNMPAuthPassword = e.GetAttribute("SNMPAuthPassword");
            }

            if (e.HasAttribute("SNMPPrivPassword"))
            {
                _SNMPPrivPassword = e.GetAttribute("SNMPPrivPassword");
            }

            if (e.HasAttribute("SNMPSecurityName"))
            {
                _SNMPSecurityName = e.GetAttribute("SNMPSecurityName");
            }

            int separator;
            // The separator kind is kept unchanged when the attribute is missing or not an
            // integer.
            if (e.GetAttributeAsInt("separator", out separator))
            {
                _separator = (CmdSeparator) separator;
            }

            string sepString = e.GetAttributeAsString("separatorstring");
            // Only the first character is kept, and a blank or whitespace-only value, including a
            // single space, leaves the field unchanged.
            if (!string.IsNullOrWhiteSpace(sepString))
            {
                _SeparatorString = sepString.FirstOrDefault();
            }

            long refreshRate;
            if (e.GetAttributeAsLong("refresh_rate", out refreshRate))
            {
                // The attribute holds ticks; for example, 600000000 gives a refresh rate of one
                // minute.
                _refreshRate = new TimeSpan(refreshRate);
            }

            _inputMode = VirtualInputMode.REQUEST;
            int temp_mode;
            if (e.GetAttributeAsInt("inputMode", out temp_mode))
            {
                _inputMode = (VirtualInputMode) temp_mode;
            }

            // As with inputMode, a default of MANUAL is set first and then replaced by a valid
            // "listenerMode" attribute.
            _ListenerMode = VirtualInputListenerMode.MANUAL;
            int temp_listener_mode;
            if (e.GetAttributeAsInt("listenerMode", out temp_listener_mode))
            {
                _ListenerMode = (VirtualInputListenerMode) temp_listener_mode;
            }


            // GET is the default request type unless "request_type" gives an integer.
            _requestType = RequestType.GET;
            int temp_request_type;
            if (e.GetAttributeAsInt("request_type", out temp_request_type))
            {
                _requestType = (RequestType) temp_request_type;
            }

            e.GetAttributeAsInt("retry", out _retry);
            e.GetAttributeAsInt("timeout", out _timeout);
            _url = e.GetAttributeAsString("url");
            _username = e.GetAttributeAsString("username");
            _password = e.GetAttributeAsString("password");
            // A missing or unreadable "AuthType" falls back to Basic.
            _AuthType = e.GetAttributeAsEnum("AuthType", AuthTypeEnum.Basic);
            _useCredentials = e.GetAttributeAsBoolean("use_credentials");
            _use_gateway = e.GetAttributeAsBoolean("use_gateway");
            // Writes into the holder that the constructor created; the holder itself is not
            // replaced.
            _dataformat.Dataformat = DataFormat.Unserialize(e);

            // An empty or missing group string still yields a fresh group, so the field is never
            // left with a group from a previous Init.
            sOutputKnxGroup = e.GetAttributeAsString("knx_value_fb_group");
            if (!string.IsNullOrEmpty(sOutputKnxGroup))
                _knx_value_fb_group = new KnxWriteGroup(true, sOutputKnxGroup);
            else
                _knx_value_fb_group = new KnxWriteGroup(true);

            // The temp_request_type variable is reused here only as a parse target for the value
            // type.
            if (e.GetAttributeAsInt("val_type", out temp_request_type))
            {
                _val_type = (SysLogValueType) temp_request_type;
            }
            else
            {
                _val_type = SysLogValueType.UInt_2byte;
            }

            // Set on the field, not through StoreTriggrer, so the trigger rows are refreshed only
            // by the updateProperties call at the end.
            if (e.GetAttributeAsInt("send_trigger", out temp_mode)) _storeTrigger = (SysLogValueStoreTrigger) temp_mode;
            else _storeTrigger = SysLogValueStoreTrigger.Never;

            e.GetAttributeAsDouble("change_percentage", out _changePercentage, 5d);

            long interval;
            // Read as ticks, like refresh_rate; without the attribute the field keeps its
            // five-minute default or its earlier value.
            if (e.GetAttributeAsLong("interval", out interval))
            {
                _interval = new TimeSpan(interval);
            }

            // Needed once all fields are loaded, because none of the direct assignments above
            // triggered a visibility refresh.
            updateProperties();
        }


        /// <summary>
        /// Looks up an instance field of this class, public or not, by its exact name, such as
        /// "_value_fb_comm_obj". If the field is empty, a status object is created, its index is
        /// set to its position from ArrayList.Add, and it is stored back. Returns null when no
        /// field has that name; the field must be of type CommunicationObject or the cast throws.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name,
            System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
            FieldInfo fi = this.GetType().GetField(comm_obj_name,
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (fi != null)
            {
                CommunicationObject comm_obj = (CommunicationObject) fi.GetValue(this);
                if (comm_obj == null)
                {
                    comm_obj = new CommunicationObject();
                    comm_obj._type = CommunicationObject.ObjType.OBJECT_STATUS;
                    comm_obj._index = comm_objects.Add(comm_obj);
                    fi.SetValue(this, comm_obj);
                }

                return comm_obj;
            }

            return null;
        }

        #endregion

        #region Update Node

        /// <summary>
        /// Also makes this element the current MyXmlElement. SetAttribute only adds or overwrites
        /// attributes, so when credentials are off, any "username" and "password" already on the
        /// element are left as they were.
        /// </summary>
        public void UpdateNode(ref XmlElement xmlElement)
        {
            MyXmlElement = xmlElement;

            xmlElement.SetAttribute("label", _name);
            xmlElement.SetAttribute("topic", _topic);
            xmlElement.SetAttribute("index", _index.ToString());
            xmlElement.SetAttribute("inputMode", ((int) _inputMode).ToString());
            xmlElement.SetAttribute("listenerMode", ((int) _ListenerMode).ToString());
            xmlElement.SetAttribute("Headers", CustomHeaderString.ToBase64String());
            xmlElement.SetAttribute("separator", ((int) Separator).ToString());
            xmlElement.SetAttribute("listenerport", _ListenerPort.ToString());
            // A zero separator char is written as an empty string, which Init skips on reload.
            xmlElement.SetAttribute("separatorstring", SeparatorString != 0 ? SeparatorString.ToString() : "");
            // TimeSpans are written as tick counts to match the long parsing in Init.
            xmlElement.SetAttribute("refresh_rate", _refreshRate.Ticks.ToString());
            xmlElement.SetAttribute("retry", _retry.ToString());
            xmlElement.SetAttribute("request_type", ((int) _requestType).ToString());
            xmlElement.SetAttribute("timeout", _timeout.ToString());
            xmlElement.SetAttribute("url", _url);
            xmlElement.SetAttribute("use_credentials", _useCredentials ? "1" : "0");
            xmlElement.SetAttribute("AuthType", ((int) AuthType).ToString());
            if (_useCredentials)
            {
                xmlElement.SetAttribute("username", _username);
                xmlElement.SetAttribute("password", _password);
            }

            xmlElement.SetAttribute("use_gateway", _use_gateway ? "1" : "0");

            // The trigger is saved under "send_trigger", the name Init reads it back from.
            xmlElement.SetAttribute("send_trigger", ((int) _storeTrigger).ToString());
            xmlElement.SetAttribute("change_percentage", _changePercentage.ToString());
            xmlElement.SetAttribute("interval", _interval.Ticks.ToString());

            xmlElement.SetAttribute("SNMPSecurityLevel", ((int) _SNMPSecurityLevel).ToString());
            xmlElement.SetAttribute("SNMPVersion", ((int) _SNMPVersion).ToString());
            xmlElement.SetAttribute("SNMPAdress", _SNMPAdress);
            xmlElement.SetAttribute("SNMPAuthPassword", _SNMPAuthPassword);
            xmlElement.SetAttribute("SNMPPrivPassword", _SNMPPrivPassword);
            xmlElement.SetAttribute("SNMPCommunity", _SNMPCommunity);
            xmlElement.SetAttribute("SNMPSecurityName", _SNMPSecurityName);
            xmlElement.SetAttribute("SNMPAuthMethod", ((int) _SNMPAuthMethod).ToString());

            // The group is written only when present, though the constructor and Init always
            // create one.
            if (_knx_value_fb_group != null)
                xmlElement.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());

            xmlElement.SetAttribute("val_type", ((int) _val_type).ToString());

            // The data format goes last, through DataFormat.Serialize, which is the counterpart of
            // DataFormat.Unserialize in Init.
            DataFormat.Serialize(xmlElement, Dataformat.Dataformat);
        }

        #endregion

        #region Update Node for server

        /// <summary>
        /// Writes everything UpdateNode writes, then the indexes of whichever communication objects
        /// exist; null ones add no attribute.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            UpdateNode(ref node);

            if (_main_comm_object != null) node.SetAttribute("main_comm_obj", _main_comm_object._index.ToString());

            if (_value_fb_comm_obj != null) node.SetAttribute("value_fb_comm_obj", _value_fb_comm_obj._index.ToString());

            if (_string_fb_comm_obj != null)
                node.SetAttribute("string_fb_comm_obj", _string_fb_comm_obj._index.ToString());

            if (_ui_comm_obj != null) node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
        }

        #endregion


        /// <summary>
        /// Recomputes grid visibility from the current state. An Ethernet-gateway parent, including
        /// subclasses, shows the request or listener rows depending on the input mode. Any other
        /// parent, including null, shows only Topic among the connection rows, and that branch does
        /// not touch the SNMP rows. It finishes with the trigger rows.
        /// </summary>
        public void updateProperties()
        {
            // These two rows depend only on use_gateway, whatever the parent is.
            SetBrowsable("knx_value_fb_group", use_gateway);
            SetBrowsable("val_type", use_gateway);

            if (parent is SysEthernetGateway)
            {
                SetBrowsable("Topic", false);
                SetBrowsable("InputMode", true);
                // Input modes other than REQUEST and LISTENER leave the connection rows as they
                // were.
                if (_inputMode == VirtualInputMode.REQUEST)
                {
                    SetBrowsable("Timeout", true);
                    SetBrowsable("RequestType", true);
                    SetBrowsable("RefreshRate", true);
                    SetBrowsable("Retry", true);
                    SetBrowsable("ListenerMode", false);
                    SetBrowsable("ListenerPort", false);
                    SetBrowsable("Separator", false);
                    SetBrowsable("SeparatorString", false);
                    // SNMP polling and web polling share REQUEST; the request type decides
                    // whether the SNMP block or the URL, credential and header block is shown, and
                    // each branch hides the other block so no stale fields remain visible.
                    if (_requestType == RequestType.SNMP)
                    {
                        SetBrowsable("Url", false);
                        SetBrowsable("UseCredentials", false);
                        SetBrowsable("AuthType", false);
                        SetBrowsable("CustomHeader", false);
                        SetBrowsable("Username", false);
                        SetBrowsable("Password", false);

                        SetBrowsable("SNMPAdress", true);
                        SetBrowsable("SNMPVersion", true);
                        SetBrowsable("SNMPCommunity", true);
                        SetBrowsable("SNMPSecurityLevel", true);
                        SetBrowsable("SNMPAuthMethod", true);
                        SetBrowsable("SNMPAuthPassword", true);
                        SetBrowsable("SNMPPrivPassword", true);
                        SetBrowsable("SNMPSecurityName", true);
                    }
                    else
                    {
                        SetBrowsable("Url", true);
                        SetBrowsable("UseCredentials", true);
                        // Username, password and auth type follow the credentials flag, which is
                        // why UseCredentials refreshes visibility in its setter.
                        SetBrowsable("Username", _useCredentials);
                        SetBrowsable("Password", _useCredentials);
                        SetBrowsable("AuthType", _useCredentials);
                        SetBrowsable("CustomHeader", true);
                        SetBrowsable("SNMPAdress", false);
                        SetBrowsable("SNMPVersion", false);
                        SetBrowsable("SNMPCommunity", false);
                        SetBrowsable("SNMPSecurityLevel", false);
                        SetBrowsable("SNMPAuthMethod", false);
                        SetBrowsable("SNMPAuthPassword", false);
                        SetBrowsable("SNMPPrivPassword", false);
                        SetBrowsable("SNMPSecurityName", false);
                    }
                }
                else if (_inputMode == VirtualInputMode.LISTENER)
                {
                    SetBrowsable("Url", false);
                    SetBrowsable("Timeout", false);
                    SetBrowsable("RequestType", false);
                    SetBrowsable("RefreshRate", false);
                    SetBrowsable("Retry", false);
                    SetBrowsable("ListenerMode", true);
                    SetBrowsable("ListenerPort", true);
                    SetBrowsable("Separator", true);
                    // The single separator character only matters when the separator kind is Special,
                    // so the Separator setter calls updateProperties to refresh this row.
                    SetBrowsable("SeparatorString", Separator == CmdSeparator.Special);
                    SetBrowsable("CustomHeader", false);
                    SetBrowsable("UseCredentials", false);
                    SetBrowsable("Username", false);
                    SetBrowsable("Password", false);
                    SetBrowsable("AuthType", false);
                    SetBrowsable("SNMPAdress", false);
                    SetBrowsable("SNMPVersion", false);
                    SetBrowsable("SNMPCommunity", false);
                    SetBrowsable("SNMPSecurityLevel", false);
                    SetBrowsable("SNMPAuthMethod", false);
                    SetBrowsable("SNMPAuthPassword", false);
                    SetBrowsable("SNMPPrivPassword", false);
                    SetBrowsable("SNMPSecurityName", false);
                }
            }
            else
            {
                SetBrowsable("Topic", true);
                SetBrowsable("InputMode", false);
                SetBrowsable("Url", false);
                SetBrowsable("Timeout", false);
                SetBrowsable("RequestType", false);
                SetBrowsable("RefreshRate", false);
                SetBrowsable("Retry", false);
                SetBrowsable("ListenerMode", false);
                SetBrowsable("CustomHeader", false);
                SetBrowsable("ListenerPort", false);
                SetBrowsable("Separator", false);
                SetBrowsable("SeparatorString", false);
                SetBrowsable("Username", false);
                SetBrowsable("Password", false);
                SetBrowsable("UseCredentials", false);
                SetBrowsable("AuthType", false);
            }

            // Runs last so that the store-trigger rows are correct after every full refresh.
            UpdateSendTriggerProperties();
        }

        /// <summary>
        /// Shows ChangePercentage and Interval according to the trigger; any other trigger value
        /// leaves both rows unchanged.
        /// </summary>
        private void UpdateSendTriggerProperties()
        {
            switch (_storeTrigger)
            {
                case SysLogValueStoreTrigger.ChangePercentage:
                    SetBrowsable("ChangePercentage", true);
                    SetBrowsable("Interval", false);
                    break;

                case SysLogValueStoreTrigger.ChangePercentageAndInterval:
                    SetBrowsable("ChangePercentage", true);
                    SetBrowsable("Interval", true);
                    break;

                case SysLogValueStoreTrigger.Fixed_interval:
                    SetBrowsable("ChangePercentage", false);
                    SetBrowsable("Interval", true);
                    break;

                case SysLogValueStoreTrigger.Never:
                    SetBrowsable("ChangePercentage", false);
                    SetBrowsable("Interval", false);
                    break;
            }
        }


        /// <summary>
        /// Gets the BrowsableAttribute of the named property through TypeDescriptor and sets its
        /// non-public field, named by commonDefs.BrowsableField, by reflection. It writes only when
        /// the value differs. The name must match a property of this class exactly.
        /// </summary>
        private void SetBrowsable(string name, bool browserable)
        {
            //get a reference to the attribute you want to edit
            BrowsableAttribute attrib =
                (BrowsableAttribute) TypeDescriptor.GetProperties(this)[name].Attributes[
                    typeof(BrowsableAttribute)];

            //get a reference to the Browsable attribute field/member
            FieldInfo isBrowsable = attrib.GetType()
                .GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);

            //alter the Browsable attribute
            if (attrib.Browsable != browserable) isBrowsable.SetValue(attrib, browserable);
        }
    }
}

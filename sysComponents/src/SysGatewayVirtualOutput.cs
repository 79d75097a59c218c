/*
 * Holds the settings of one outgoing request endpoint, edited in a property grid and stored as
 * attributes of an XML element. A SysEthernetGateway parent uses the URL, credential, header and
 * SNMP settings. An MQTT client parent uses the topic and has its request type forced to PUT. Init
 * reads the element into fields, UpdateNode writes the same attribute names back, and
 * updateNodeForServer adds communication object indexes. The setters of RequestType,
 * UseCredentials, use_gateway and InvoceInputAfterExecution rerun updateProperties to show or hide
 * grid rows, and SysVirtualInputEditor lists the parent's virtual inputs. Both Init and
 * updateProperties branch on the parent, so parent should be assigned before init.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Xml;
using Utils;
using static Utils.Extensions;
using commComponents;
using commComponents.DataFormat;
using static sysComponents.VirtualUtils;

namespace sysComponents
{
    public class SysGatewayVirtualOutput : commComponents.GlobalizedPropertyGrid.CollectibleObject, IVirtualDevice
    {
        /// <summary>
        /// Communication objects are kept out of JSON. updateNodeForServer writes their _index
        /// values as main_comm_obj, knx_value_comm_obj and ui_comm_obj, and readMainCommObjFromXml
        /// restores only the first of them.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _main_comm_object = null;
        [JsonIgnore]
        public CommunicationObject _knx_value_comm_obj = null;
        [JsonIgnore]
        public CommunicationObject _ui_comm_obj = null;
        public bool _read_at_startup = false;

        private DataFormatHolder _dataformat = null;
        /// <summary>
        /// Persisted as the index attribute and read back by Init.
        /// </summary>
        private int _index = 0;
        private SysLogValueStoreTrigger _storeTrigger;
        private KnxReadGroup _knx_value_group = null;
        private string _name;
        private object _parent = null;
        private string _password;
        private TimeSpan _refreshRate;
        private RequestType _requestType;
        private int _timeout = 0;
        private string _topic;
        private string _url;
        private bool _use_gateway = false;
        private bool _useCredentials = false;
        private string _username;
        private SysLogValueType _val_type;
        private bool _InvokeInputAfterExecution = false;
        private int _TimeToWaitBeforeInvocation = 0;
        /// <summary>
        /// The object chosen as the invocation target. Its index, or -1 when none is chosen, is
        /// mirrored in _VirtualInputToInvoce_index, which is what gets persisted as
        /// virtualinput_index; Init turns that index back into the object through the parent's
        /// VirtualInputs.
        /// </summary>
        private SysGatewayVirtualInput _VirtualInputToInvoce = null;
        private int _VirtualInputToInvoce_index;
        private string _SNMPAdress;
        private snmpVersion _SNMPVersion;
        private string _SNMPCommunity = null;
        private snmpSecurityLevel _SNMPSecurityLevel;
        private snmpAuthMethod _SNMPAuthMethod;
        private string _SNMPAuthPassword;
        private string _SNMPSecurityName;
        private snmpDataType _SNMPDataType;
        private string _SNMPPrivPassword;
        private AuthTypeEnum _AuthType;

        public System.Type LocalResource = typeof(sysComponents.Resources.SysGatewayVirtualOutput);

        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysGatewayVirtualOutput.default_name;
        }

        /// <summary>
        /// The format holder and the Parameters list are created up front because Init writes into
        /// _dataformat.Dataformat and appends to Parameters without null checks, and the parent
        /// setter also reads Dataformat.Dataformat.
        /// </summary>
        public SysGatewayVirtualOutput()
        {
            _knx_value_group = new KnxReadGroup(true);
            Timeout = 3000;
            Dataformat = new DataFormatHolder();
            Parameters = new List<Tuple<string, string>>();
        }

        /// <summary>
        /// Gives the copy the same parent and its own DataFormatHolder, built from a clone taken
        /// through this object's holder, so format edits on the copy are not seen here. If any step
        /// throws, a plain base clone is returned without those two adjustments.
        /// </summary>
        public SysGatewayVirtualOutput Clone()
        {
            try
            {
                SysGatewayVirtualOutput virtualOutputToReturn = (SysGatewayVirtualOutput)base.Clone();
                // Assigning through the property runs the parent setter on the copy, which drops
                // the second format from whatever holder the copy has at that moment.
                virtualOutputToReturn.parent = this._parent;
                virtualOutputToReturn.Dataformat = new DataFormatHolder()
                {
                    Dataformat = Dataformat.Clone()
                };
                return virtualOutputToReturn;
            }
            catch
            {
                return (SysGatewayVirtualOutput)base.Clone();
            }
        }

        /// <summary>
        /// Looks up the localized description; any exception from the resource lookup yields an
        /// empty string.
        /// </summary>
        public string getDescription()
        {
            try
            {
                return sysComponents.Resources.SysGatewayVirtualOutput.object_description;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Maps header names to values. It stays null until the CustomHeader setter runs or Init
        /// finds a Headers attribute.
        /// </summary>
        private Dictionary<string, string> _CustomHeader;

        /// <summary>
        /// The default retry count of 1 survives only if Init finds no retry attribute. When the
        /// attribute is present but not an integer, int.TryParse writes 0 here.
        /// </summary>
        private int _retry = 1;

        /// <summary>
        /// Persisted as ticks, so the default of five minutes is written as 5 × 60 × 10,000,000 =
        /// 3,000,000,000 in the interval attribute.
        /// </summary>
        private TimeSpan _interval = TimeSpan.FromMinutes(5);

        /// <summary>
        /// The default change threshold of 10 is shown only for the two change-based store
        /// triggers.
        /// </summary>
        private double _changePercentage = 10;

        /// <summary>
        /// Remembers the element most recently passed to Init or UpdateNode.
        /// </summary>
        [JsonIgnore]
        [Browsable(false)]
        public XmlElement MyXmlElement { get; set; }

        /// <summary>
        /// Gets or sets the data format.
        /// </summary>
        /// <value>The data format.</value>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        [Editor(typeof(DataFormatUIEditor), typeof(UITypeEditor))]
        [JsonIgnore]
        public commComponents.DataFormat.DataFormatHolder Dataformat
        {
            get
            { return _dataformat; }
            set
            { _dataformat = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(1)]
        public string name
        {
            get
            { return _name; }
            set
            { _name = value; }
        }

        /// <summary>
        /// Outputs always report REQUEST; assignments are ignored so the interface can still be
        /// set.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public VirtualInputMode InputMode
        {
            get
            {
                return VirtualInputMode.REQUEST;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get
            { return _index; }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Visible only while use_gateway is on. Init always replaces this group: it parses the
        /// knx_value_group attribute when present, and otherwise builds a group with the same
        /// single true argument the constructor uses.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(81)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_value_group
        {
            get { return _knx_value_group; }
            set
            {
                _knx_value_group = value;
            }
        }

        /// <summary>
        /// Setting a dictionary also rebuilds CustomHeaderString as JSON text, so a single Accept
        /// entry becomes a JSON object with one Accept property. Assigning null leaves
        /// CustomHeaderString as it was.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysHeaderEditor), typeof(UITypeEditor))]
        [GlobalizedPropertyGrid.PropertyOrder(11)]
        public Dictionary<string, string> CustomHeader
        {
            get { return _CustomHeader; }
            set
            {
                _CustomHeader = value;
                if(value != null)
                {
                    JObject jObject = new JObject();
                    foreach (KeyValuePair<string, string> keyValuePair in value)
                    {
                        jObject[keyValuePair.Key] = keyValuePair.Value;
                    }
                    CustomHeaderString = jObject.ToString();
                }
            }
        }

        /// <summary>
        /// JSON form of the headers. UpdateNode stores it base64-encoded in the Headers attribute
        /// and Init decodes it back, so the two methods must use the same encoding.
        /// </summary>
        [Browsable(false)]
        public string CustomHeaderString { get; private set; }

        [Browsable(false)]
        [IgnoreGridView]
        public VirtualType Type
        {
            get
            {
                return VirtualType.VirtualOutput;
            }
        }

        /// <summary>
        /// Name and value pairs read from the request parameters child node. Init appends to this
        /// list rather than replacing it, so each Init call adds its entries again.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public List<Tuple<string, string>> Parameters { get; set; }

        /// <summary>
        /// The SNMP rows start hidden and are shown by updateProperties only for a
        /// SysEthernetGateway parent with RequestType set to SNMP. Their enum settings are
        /// persisted as integers.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public string SNMPAdress
        {
            get { return _SNMPAdress; }
            set
            {
                _SNMPAdress = value;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public snmpDataType SNMPDataType
        {
            get { return _SNMPDataType; }
            set
            {
                _SNMPDataType = value;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public snmpVersion SNMPVersion
        {
            get { return _SNMPVersion; }
            set
            {
                _SNMPVersion = value;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public string SNMPCommunity
        {
            get { return _SNMPCommunity; }
            set
            {
                _SNMPCommunity = value;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public snmpSecurityLevel SNMPSecurityLevel
        {
            get { return _SNMPSecurityLevel; }
            set
            {
                _SNMPSecurityLevel = value;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public snmpAuthMethod SNMPAuthMethod
        {
            get { return _SNMPAuthMethod; }
            set
            {
                _SNMPAuthMethod = value;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public string SNMPAuthPassword
        {
            get { return _SNMPAuthPassword; }
            set
            {
                _SNMPAuthPassword = value;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public string SNMPPrivPassword
        {
            get { return _SNMPPrivPassword; }
            set
            {
                _SNMPPrivPassword = value;
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public string SNMPSecurityName
        {
            get { return _SNMPSecurityName; }
            set
            {
                _SNMPSecurityName = value;
            }
        }

        /// <summary>
        /// The setter clears only the second format of the tuple and keeps the first, whatever the
        /// parent type. It therefore needs Dataformat and Dataformat.Dataformat to be non-null
        /// whenever a parent is assigned.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public object parent
        {
            get { return _parent; }
            set
            {
                _parent = value;

                if (_parent?.GetType() == typeof(SysGatewayMQTTClient))
                {
                    if (Dataformat.Dataformat.Item2 != null)
                    {
                        Dataformat.Dataformat = new Tuple<DataFormat, DataFormat>(Dataformat.Dataformat.Item1, null);
                    }
                }
                else
                {
                    if (Dataformat.Dataformat.Item2 != null)
                    {
                        Dataformat.Dataformat = new Tuple<DataFormat, DataFormat>(Dataformat.Dataformat.Item1, null);
                    }
                }
            }
        }


        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(1)]
        public string Topic
        {
            get { return _topic; }
            set { _topic = value; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(2)]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Changing the request type reruns updateProperties, which switches a gateway parent
        /// between the URL rows and the SNMP rows.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(3)]
        public RequestType RequestType
        {
            get { return _requestType; }
            set
            {
                _requestType = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(4)]
        public int Retry
        {
            get { return _retry; }
            set { _retry = value; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan RefreshRate
        {
            get { return _refreshRate; }
            set { _refreshRate = value; }
        }

        /// <summary>
        /// The constructor sets 3000, and Init keeps that value when the timeout attribute is
        /// missing or not an integer.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(6)]
        public int Timeout
        {
            get { return _timeout; }
            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// Toggling credentials reruns updateProperties. UpdateNode writes username and password
        /// only while this is on.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(7)]
        public bool UseCredentials
        {
            get { return _useCredentials; }
            set
            {
                _useCredentials = value;
                updateProperties();
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(8)]
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(9)]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
        public AuthTypeEnum AuthType
        {
            get { return _AuthType; }
            set { _AuthType = value; }
        }

        /// <summary>
        /// Filled by Init from the first CDATA child of the element.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public string StoredRequest { get; set; }

        /// <summary>
        /// Setting the trigger reruns UpdateSendTriggerProperties, so only the Interval and
        /// ChangePercentage rows that this trigger uses are shown.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        public SysLogValueStoreTrigger StoreTrigger
        {
            get { return _storeTrigger; }
            set
            {
                _storeTrigger = value;
                UpdateSendTriggerProperties();
            }
        }

        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(41)]
        public TimeSpan Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(42)]
        public double ChangePercentage
        {
            get { return _changePercentage; }
            set { _changePercentage = value; }
        }

        /// <summary>
        /// The row is shown only for gateway parents. Turning the flag on reveals
        /// TimeToWaitBeforeInvocation and VirtualInputToInvoce through updateProperties.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        public bool InvoceInputAfterExecution
        {
            get
            {
                return _InvokeInputAfterExecution; 
            }
            set
            {
                _InvokeInputAfterExecution = value;
                updateProperties();
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        public int TimeToWaitBeforeInvocation
        {
            get
            {
                return _TimeToWaitBeforeInvocation;
            }
            set
            {
                _TimeToWaitBeforeInvocation = value;
            }
        }

        /// <summary>
        /// Chosen by name through SysVirtualInputEditor. The setter copies the chosen input's
        /// index, or -1 for null, into the field that UpdateNode persists.
        /// </summary>
        [TypeConverter(typeof(SysVirtualInputEditor))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(52)]
        public SysGatewayVirtualInput VirtualInputToInvoce
        {
            get
            {
                return _VirtualInputToInvoce;
            }
            set
            {
                _VirtualInputToInvoce = value;
                if(_VirtualInputToInvoce == null)
                {
                    _VirtualInputToInvoce_index = -1;
                }
                else
                {
                    _VirtualInputToInvoce_index = _VirtualInputToInvoce.index;
                }
            }
        }

        /// <summary>
        /// Controls whether knx_value_group and val_type are visible. It is persisted as 1 or 0,
        /// and Init also accepts True.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(80)]
        public bool use_gateway
        {
            get
            {
                return _use_gateway;
            }
            set
            {
                _use_gateway = value;
                updateProperties();
            }
        }

        /// <summary>
        /// Init sets Numeric when the val_type attribute is missing, and leaves the current type
        /// unchanged when the attribute is present but not an integer.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(90)]
        public SysLogValueType val_type
        {
            get
            { return _val_type; }
            set
            { _val_type = value; }
        }

        /// <summary>
        /// A null parent does not count as an MQTT client, so the request rows stay visible. For an
        /// MQTT client parent the eight request rows are hidden and the request type is forced to
        /// PUT.
        /// </summary>
        public void HideConfigurationProperties()
        {
            bool showPropery = _parent?.GetType() != typeof(SysGatewayMQTTClient);

            SetPropertyVisibility("Password", showPropery);
            SetPropertyVisibility("RefreshRate", showPropery);
            SetPropertyVisibility("RequestType", showPropery);
            SetPropertyVisibility("Retry", showPropery);
            SetPropertyVisibility("Timeout", showPropery);
            SetPropertyVisibility("Url", showPropery);
            SetPropertyVisibility("UseCredentials", showPropery);
            SetPropertyVisibility("Username", showPropery);
            //If we are in MQTT we force the RequestType
            if (!showPropery)
            {
                // Writes the field rather than the RequestType property, because that setter calls
                // updateProperties, which calls back into this method.
                _requestType = RequestType.PUT;
            }
        }

        /// <summary>
        /// Loading entry point. It reads the attributes and then refreshes row visibility, so the
        /// grid matches the loaded request type, credentials and trigger.
        /// </summary>
        public void init(XmlNode currentVirtualInputXmlNode)
        {
            Init(currentVirtualInputXmlNode);
            updateProperties();
        }

        /// <summary>
        /// Creates a main communication object that carries only the index from main_comm_obj,
        /// matching what updateNodeForServer writes. The field is left untouched when the extension
        /// reports no value.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement currentElement = (XmlElement)node;
            //anche se il main otupt non viene salvato, puo' essere letto in questo caso (modbus, opc)
            int index = -1;
            if (currentElement.GetAttributeAsInt("main_comm_obj", out index, -1))
            {
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = index;
            }
        }

        /// <summary>
        /// Absent attributes leave the current field values alone, with four exceptions:
        /// knx_value_group, val_type and AuthType always receive a value, and the data format is
        /// always unserialized. Some numbers are read with int.Parse or double.Parse, which throw
        /// on malformed text, while others use TryParse, which silently falls back.
        /// </summary>
        public void Init(XmlNode currentVirtualOutputXmlNode)
        {
            MyXmlElement = (XmlElement)currentVirtualOutputXmlNode;
            XmlElement currentElement = (XmlElement)currentVirtualOutputXmlNode;
            string genericAttribute;
            // Headers holds base64 of JSON text, and JObject.Parse throws if the decoded text is
            // not a JSON object.
            genericAttribute = currentElement.GetAttributeAsString("Headers");
            if (genericAttribute.IsValid())
            {
                CustomHeaderString = genericAttribute.FromBase64String();
                JObject headerObject = JObject.Parse(CustomHeaderString);
                _CustomHeader = new Dictionary<string, string>();
                foreach (JProperty property in headerObject.Properties())
                {
                    _CustomHeader.Add(property.Name, (string)property.Value);
                }
            }

            if (currentElement.HasAttribute("label"))
            {
                _name = currentElement.GetAttribute("label");
            }
            if (currentElement.HasAttribute("topic"))
            {
                _topic = currentElement.GetAttribute("topic");
            }

            if (currentElement.HasAttribute("index"))
            {
                // int.TryParse writes 0 into _index when the text is not an integer.
                int.TryParse(currentElement.GetAttribute("index"), out _index);
            }

            if (currentElement.HasAttribute("refresh_rate"))
            {
                // refresh_rate holds ticks, so 600000000 becomes one minute.
                if (long.TryParse(currentElement.GetAttribute("refresh_rate"), out long temp))
                {
                    _refreshRate = new TimeSpan(temp);
                }
            }
            // int.Parse throws FormatException on non-numeric text. The resulting integer is cast
            // to RequestType without a range check, as are the SNMP enums below.
            if (currentElement.HasAttribute("request_type")) { _requestType = (RequestType)int.Parse(currentElement.Attributes["request_type"].Value); }
            if (currentElement.HasAttribute("retry"))
            {
                int.TryParse(currentElement.GetAttribute("retry"), out _retry);
            }
            if (currentElement.HasAttribute("timeout"))
            {
                if (int.TryParse(currentElement.GetAttribute("timeout"), out int temp))
                {
                    _timeout = temp;
                }
            }
            if (currentElement.HasAttribute("url")) _url = currentElement.GetAttribute("url");
            if (currentElement.HasAttribute("username")) _username = currentElement.GetAttribute("username");
            if (currentElement.HasAttribute("SNMPAdress")) _SNMPAdress = currentElement.GetAttribute("SNMPAdress");
            if (currentElement.HasAttribute("SNMPDataType") && int.TryParse(currentElement.GetAttribute("SNMPDataType"), out int dataTypeValue)) _SNMPDataType = (snmpDataType)dataTypeValue;
            if (currentElement.HasAttribute("SNMPVersion") && int.TryParse(currentElement.GetAttribute("SNMPVersion"), out int versionValue)) _SNMPVersion = (snmpVersion)versionValue;
            if (currentElement.HasAttribute("SNMPCommunity")) _SNMPCommunity = currentElement.GetAttribute("SNMPCommunity");
            if (currentElement.HasAttribute("SNMPSecurityLevel") && int.TryParse(currentElement.GetAttribute("SNMPSecurityLevel"), out int securityLevelValue)) _SNMPSecurityLevel = (snmpSecurityLevel)securityLevelValue;
            if (currentElement.HasAttribute("SNMPAuthMethod") && int.TryParse(currentElement.GetAttribute("SNMPAuthMethod"), out int authMethodValue)) _SNMPAuthMethod = (snmpAuthMethod)authMethodValue;
            if (currentElement.HasAttribute("SNMPAuthPassword")) _SNMPAuthPassword = currentElement.GetAttribute("SNMPAuthPassword");
            if (currentElement.HasAttribute("SNMPPrivPassword")) _SNMPPrivPassword = currentElement.GetAttribute("SNMPPrivPassword");
            if (currentElement.HasAttribute("SNMPSecurityName")) _SNMPSecurityName = currentElement.GetAttribute("SNMPSecurityName");
            if (currentElement.HasAttribute("password")) _password = currentElement.GetAttribute("password");
            // Only the exact text 1 turns credentials on; any other value that is present turns
            // them off.
            if (currentElement.HasAttribute("use_credentials")) _useCredentials = currentElement.GetAttribute("use_credentials") == "1" ? true : false;
            // Read on every call, with Basic passed as the default.
            _AuthType = currentElement.GetAttributeAsEnum("AuthType", AuthTypeEnum.Basic);

            if (currentElement.HasAttribute("send_trigger")) _storeTrigger = (SysLogValueStoreTrigger)int.Parse(currentElement.GetAttribute("send_trigger"));
            // double.Parse and UpdateNode's ToString both use the current culture. A value written
            // under a comma-decimal culture therefore reads back correctly only under a
            // comma-decimal culture.
            if (currentElement.HasAttribute("change_percentage")) _changePercentage = double.Parse(currentElement.GetAttribute("change_percentage"));
            if (currentElement.HasAttribute("interval"))
            {
                if (long.TryParse(currentElement.GetAttribute("interval"), out long temp))
                {
                    _interval = new TimeSpan(temp);
                }
            }
            string tempString = "";
            tempString = currentElement.GetAttribute("use_gateway");
            if (!string.IsNullOrEmpty(tempString))
            {
                // Accepts 1, as UpdateNode writes, or True, the text of true.ToString(). The match
                // is case sensitive, so lowercase true reads as false.
                _use_gateway = tempString == "1" || tempString == true.ToString();
            }
            tempString = currentElement.GetAttribute("knx_value_group");
            if (!string.IsNullOrEmpty(tempString))
            {
                _knx_value_group = new KnxReadGroup(true, tempString);
            }
            else
            {
                _knx_value_group = new KnxReadGroup(true);
            }
            tempString = currentElement.GetAttribute("val_type");
            if (!string.IsNullOrEmpty(tempString))
            {
                if (int.TryParse(tempString, out int tempInt))
                {
                    _val_type = (SysLogValueType)tempInt;
                }
            }
            else
            {
                _val_type = SysLogValueType.Numeric;
            }
            // Relies on the holder created in the constructor; the unserialized result replaces
            // the whole format tuple.
            _dataformat.Dataformat = commComponents.DataFormat.DataFormat.Unserialize(currentElement);
            tempString = currentElement.GetAttribute("invoke_virtualinput");
            if (!string.IsNullOrEmpty(tempString))
            {
                _InvokeInputAfterExecution = tempString == "1" || tempString == true.ToString();
            }
            // The target index and wait time are read only when invocation is enabled. Otherwise
            // both fields keep their earlier values.
            if (_InvokeInputAfterExecution)
            {
                _VirtualInputToInvoce_index = -1;
                tempString = currentElement.GetAttribute("virtualinput_index");
                // A failed parse sets the index to 0 and skips the lookup.
                if (!string.IsNullOrEmpty(tempString) && int.TryParse(tempString, out _VirtualInputToInvoce_index))
                {
                    // The lookup needs the parent to be exactly SysEthernetGateway at load time.
                    // If the parent is assigned later, _VirtualInputToInvoce stays null while the
                    // index is kept.
                    if (_VirtualInputToInvoce_index != -1 && parent != null && parent.GetType() == typeof(SysEthernetGateway))
                    {
                        _VirtualInputToInvoce = ((SysEthernetGateway)parent).VirtualInputs[_VirtualInputToInvoce_index];
                    }
                }
                tempString = currentElement.GetAttribute("timebeforeinvoke");
                if (!string.IsNullOrEmpty(tempString))
                {
                    int.TryParse(tempString, out _TimeToWaitBeforeInvocation);
                }
            }
            if (currentVirtualOutputXmlNode.HasChildNodes)
            {
                // Each child of the parameters node needs name and value attributes; a child
                // without them throws NullReferenceException.
                var xmlNode = currentVirtualOutputXmlNode[sysComponents.Resources.SysEthernetGateway.RequestParametersNode];
                if (xmlNode != null)
                {
                    foreach(XmlNode node in xmlNode.ChildNodes)
                    {
                        this.Parameters.Add(Tuple.Create(node.Attributes["name"].Value, node.Attributes["value"].Value));
                    }
                }

                // Only the first CDATA child directly under the element is taken as the stored
                // request text.
                var xmlTextNode = currentVirtualOutputXmlNode.OfType<XmlNode>().FirstOrDefault(xn => xn.NodeType == XmlNodeType.CDATA);
                if(xmlTextNode != null)
                {
                    StoredRequest = xmlTextNode.Value;
                }
            }
        }


        /// <summary>
        /// Updates the node xml
        /// </summary>
        /// <param name="xmlElement">The XmlElement node</param>
        public void UpdateNode(ref XmlElement xmlElement)
        {
            // Writes the attribute names that Init reads back, with enums written as integers and
            // TimeSpans as ticks.
            MyXmlElement = xmlElement;
            xmlElement.SetAttribute("label", _name);
            xmlElement.SetAttribute("topic", _topic);
            xmlElement.SetAttribute("index", _index.ToString());
            xmlElement.SetAttribute("refresh_rate", _refreshRate.Ticks.ToString());
            xmlElement.SetAttribute("retry", _retry.ToString());
            xmlElement.SetAttribute("request_type", ((int)_requestType).ToString());
            xmlElement.SetAttribute("Headers", CustomHeaderString.ToBase64String());
            xmlElement.SetAttribute("SNMPSecurityLevel", ((int)_SNMPSecurityLevel).ToString());
            xmlElement.SetAttribute("SNMPVersion", ((int)_SNMPVersion).ToString());
            xmlElement.SetAttribute("SNMPDataType", ((int)_SNMPDataType).ToString());
            xmlElement.SetAttribute("SNMPAdress", _SNMPAdress);
            xmlElement.SetAttribute("SNMPAuthPassword", _SNMPAuthPassword);
            xmlElement.SetAttribute("SNMPPrivPassword", _SNMPPrivPassword);
            xmlElement.SetAttribute("SNMPCommunity", _SNMPCommunity);
            xmlElement.SetAttribute("SNMPSecurityName", _SNMPSecurityName);
            xmlElement.SetAttribute("SNMPAuthMethod", ((int)_SNMPAuthMethod).ToString());
            xmlElement.SetAttribute("timeout", _timeout.ToString());
            xmlElement.SetAttribute("url", _url);
            xmlElement.SetAttribute("use_credentials", _useCredentials ? "1" : "0");
            xmlElement.SetAttribute("AuthType",((int) AuthType).ToString());
            // When credentials are off, username and password are not written, and any values
            // already on the element are left as they were.
            if (_useCredentials)
            {
                xmlElement.SetAttribute("username", _username);
                xmlElement.SetAttribute("password", _password);
            }

            xmlElement.SetAttribute("send_trigger", ((int)_storeTrigger).ToString());
            xmlElement.SetAttribute("change_percentage", _changePercentage.ToString());
            xmlElement.SetAttribute("interval", _interval.Ticks.ToString());
            xmlElement.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
            if (_knx_value_group != null)
            {
                xmlElement.SetAttribute("knx_value_group", _knx_value_group.ToString());
            }
            xmlElement.SetAttribute("val_type", ((int)_val_type).ToString());
            // Serialize writes the format tuple onto the same element, where Unserialize in Init
            // reads it.
            commComponents.DataFormat.DataFormat.Serialize(xmlElement, Dataformat.Dataformat);

            xmlElement.SetAttribute("invoke_virtualinput", _InvokeInputAfterExecution ? "1" : "0");
            // Here -1 means no input is chosen. The index is written even when invocation is off.
            xmlElement.SetAttribute("virtualinput_index", _VirtualInputToInvoce_index.ToString());
            xmlElement.SetAttribute("timebeforeinvoke", _TimeToWaitBeforeInvocation.ToString());
        }

        /// <summary>
        /// Updates the node for the server project file serialization (binn format)
        /// </summary>
        /// <param name="node">The node.</param>
        public void updateNodeForServer(ref XmlElement node)
        {
            // Runs the normal serialization first, then adds the index of each communication
            // object that is set; objects that are not set add no attribute.
            UpdateNode(ref node);
            if (_main_comm_object != null)
            {
                node.SetAttribute("main_comm_obj", _main_comm_object._index.ToString());
            }
            if (_knx_value_comm_obj != null)
            {
                node.SetAttribute("knx_value_comm_obj", _knx_value_comm_obj._index.ToString());
            }
            if (_ui_comm_obj != null)
            {
                node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
            }
        }

        /// <summary>
        /// Manage the changes made to the UI
        /// </summary>
        private void UpdateCredentialProperties()
        {
            SetPropertyVisibility("Username", _useCredentials);
            SetPropertyVisibility("Password", _useCredentials);

            if (parent is SysEthernetGateway)
            {
                SetPropertyVisibility("Topic", false);
            }
        }

        /// <summary>
        /// Order matters here. RefreshRate is hidden first, but HideConfigurationProperties then
        /// sets it again from the parent type, and the gateway branch afterwards overrides the
        /// Username, Password and Url rows that the MQTT check had set. For example, a gateway with
        /// SNMP and credentials on ends with Url, Username, Password, AuthType and CustomHeader
        /// hidden and the nine SNMP rows shown.
        /// </summary>
        public void updateProperties()
        {
            //Update Properties in main object
            SetPropertyVisibility("RefreshRate", false);
            SetPropertyVisibility("knx_value_group", use_gateway);
            SetPropertyVisibility("val_type", use_gateway);

            HideConfigurationProperties();

            // The is test also matches subclasses of SysEthernetGateway, unlike the exact type
            // check in Init.
            if (parent is SysEthernetGateway)
            {
                SetPropertyVisibility("Topic", false);
                SetPropertyVisibility("InvoceInputAfterExecution", true);
                SetPropertyVisibility("TimeToWaitBeforeInvocation", InvoceInputAfterExecution);
                SetPropertyVisibility("VirtualInputToInvoce", InvoceInputAfterExecution);
                SetPropertyVisibility("Username", _useCredentials && _requestType != RequestType.SNMP);
                SetPropertyVisibility("Password", _useCredentials && _requestType != RequestType.SNMP);
                SetPropertyVisibility("AuthType", _useCredentials && _requestType != RequestType.SNMP);
                SetPropertyVisibility("CustomHeader", _requestType != RequestType.SNMP);

                bool snmp = _requestType == RequestType.SNMP;

                SetPropertyVisibility("Url", !snmp);

                SetPropertyVisibility("SNMPAdress", snmp);
                SetPropertyVisibility("SNMPVersion", snmp);
                SetPropertyVisibility("SNMPCommunity", snmp);
                SetPropertyVisibility("SNMPSecurityLevel", snmp);
                SetPropertyVisibility("SNMPAuthMethod", snmp);
                SetPropertyVisibility("SNMPAuthPassword", snmp);
                SetPropertyVisibility("SNMPPrivPassword", snmp);
                SetPropertyVisibility("SNMPSecurityName", snmp);
                SetPropertyVisibility("SNMPDataType", snmp);
                
            }
            else
            {
                SetPropertyVisibility("Topic", true);
                SetPropertyVisibility("Url", false);
                SetPropertyVisibility("AuthType", false);
                SetPropertyVisibility("CustomHeader", false);
                SetPropertyVisibility("InvoceInputAfterExecution", false);
                SetPropertyVisibility("TimeToWaitBeforeInvocation", false);
                SetPropertyVisibility("VirtualInputToInvoce", false);
                SetPropertyVisibility("SNMPAdress", false);
                SetPropertyVisibility("SNMPVersion", false);
                SetPropertyVisibility("SNMPCommunity", false);
                SetPropertyVisibility("SNMPSecurityLevel", false);
                SetPropertyVisibility("SNMPAuthMethod", false);
                SetPropertyVisibility("SNMPAuthPassword", false);
                SetPropertyVisibility("SNMPPrivPassword", false);
                SetPropertyVisibility("SNMPSecurityName", false);
                SetPropertyVisibility("SNMPDataType", false);

            }

            // Runs last so the trigger-dependent rows are refreshed even when only request
            // settings changed.
            UpdateSendTriggerProperties();            
        }

        /// <summary>
        /// Sudden change shows only ChangePercentage, the thresholded interval trigger shows both
        /// rows, interval with memory shows only Interval, and Manual shows neither. Any other
        /// trigger keeps whatever visibility the two rows already had.
        /// </summary>
        private void UpdateSendTriggerProperties()
        {
            switch (_storeTrigger)
            {
                case SysLogValueStoreTrigger.OnSuddenChange:
                    {
                        SetPropertyVisibility("ChangePercentage", true);
                        SetPropertyVisibility("Interval", false);

                    }
                    break;
                case SysLogValueStoreTrigger.OnIntervaledChangeOverAThreshold:
                    {
                        SetPropertyVisibility("ChangePercentage", true);
                        SetPropertyVisibility("Interval", true);
                    }
                    break;
                case SysLogValueStoreTrigger.OnIntervalWithMemory:
                    {
                        SetPropertyVisibility("ChangePercentage", false);
                        SetPropertyVisibility("Interval", true);
                    }
                    break;
                case SysLogValueStoreTrigger.Manual:
                    {
                        SetPropertyVisibility("ChangePercentage", false);
                        SetPropertyVisibility("Interval", false);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Drop-down of the virtual inputs of the gateway that holds the edited output, by name.
    /// </summary>
    public class SysVirtualInputEditor : TypeConverter
    {
        /// <summary>
        /// GetStandardValues fills this cache and ConvertFrom searches it. Text therefore converts
        /// to an input only after the list has been built on this converter instance.
        /// </summary>
        private List<SysGatewayVirtualInput> inputs = new List<SysGatewayVirtualInput>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Exclusive, so the grid accepts only entries from the list and not typed text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Reads the VirtualInputs property by reflection from the edited output's parent. A
        /// missing parent, or any value other than a Dictionary&lt;int, SysGatewayVirtualInput&gt;,
        /// gives an empty list.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            object parent = (context?.Instance as SysGatewayVirtualOutput)?.parent;
            object list = parent?.GetType().GetProperty("VirtualInputs")?.GetValue(parent, null);
            inputs = list is Dictionary<int, SysGatewayVirtualInput> d ? new List<SysGatewayVirtualInput>(d.Values) : new List<SysGatewayVirtualInput>();
            return new StandardValuesCollection(inputs);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Returns the first input whose name matches exactly, or null when none matches;
            // through the VirtualInputToInvoce setter, null clears the selection and sets the
            // index to -1.
            if (value is string text)
                return inputs.Find(i => i.name == text);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // A null input is shown as an empty string.
            if (destinationType == typeof(string))
                return (value as SysGatewayVirtualInput)?.name ?? "";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

/*
 * Holds the configuration objects for a BACnet gateway: input and output object descriptors,
 * virtual BACnet objects, and gateway elements that link BACnet values to KNX group addresses.
 * Each type writes its settings as XML attributes in updateNode and reads the same attribute names
 * back in init, so the two methods must stay in step. updateNodeForServer adds the indexes of any
 * assigned communication objects. Property-grid visibility depends on flags such as useCOV,
 * use_gateway and value_type, and is recomputed by updateProperties whenever one of those flags
 * changes through its setter or after init assigns the backing fields directly.
 */
using Newtonsoft.Json;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO.BACnet;
using sysComponents.BACNet;
using System.Xml;
using Utils;
using sysComponents.Resources;

namespace sysComponents
{
    /// <summary>
    /// BACnet object descriptor for reading a value, which adds a choice between COV notification
    /// and periodic polling on top of the base descriptor.
    /// </summary>
    public class SysGatewayBACNetObjectDescriptorInput : SysGatewayBACNetObjectDescriptor
    {

        /// <summary>
        /// Defaults to true, so pollPeriod starts hidden in the property grid.
        /// </summary>
        private bool _useCOV = true;
        /// <summary>
        /// Defaults to 60; init falls back to the same 60 when the in_poll attribute is missing.
        /// </summary>
        private int _pollPeriod = 60;
        public SysGatewayBACNetObjectDescriptorInput()
        {
            // Applies the initial visibility rule, hiding pollPeriod because _useCOV starts true.
            updateProperties();
        }
        public SysGatewayBACNetObjectDescriptorInput(BACNetElrivexTransportDescriptor cl, BacnetDevice dev, BacnetObjectId obj_id) : base(cl, dev, obj_id)
        {
            updateProperties();
        }
        /// <summary>
        /// Reads the attributes named prepend plus bacnet_in, in_cov and in_poll, which are the
        /// names updateNode writes. Fields are assigned directly rather than through the useCOV
        /// setter, so updateProperties is not called from here.
        /// </summary>
        public void init(XmlNode node, string prepend)
        {
            XmlElement el = (XmlElement)node;
            // bacnet_in carries the string produced by FullHashString, and PopulateFromHash
            // restores the base descriptor from it.
            string value = el.GetAttributeAsString(prepend + "bacnet_in");
            PopulateFromHash(value);
            _useCOV = el.GetAttributeAsBoolean(prepend + "in_cov", true);
            // The int is written through the out parameter, with 60 as the default value.
            el.GetAttributeAsInt(prepend + "in_poll", out _pollPeriod, 60);
        }

        /// <summary>
        /// Casts the base copy to this type, then copies the two fields declared here; a field
        /// added to this class must also be copied here.
        /// </summary>
        public SysGatewayBACNetObjectDescriptorInput Clone()
        {
            SysGatewayBACNetObjectDescriptorInput el = (SysGatewayBACNetObjectDescriptorInput)base.Clone();
            el._useCOV = _useCOV;
            el._pollPeriod = _pollPeriod;
            return el;
        }

        [Browsable(true)]
        [global::System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(100)]
        public bool useCOV
        {
            get
            {
                return _useCOV;
            }
            set
            {
                _useCOV = value;
                // Recomputes visibility so that pollPeriod appears or disappears as soon as the
                // flag is toggled.
                updateProperties();
            }
        }
        [Browsable(true)]
        [PropertyOrder(110)]
        public int pollPeriod
        {
            get
            {
                return _pollPeriod;
            }
            set
            {
                // No range check is made; any int is stored and later written as in_poll.
                _pollPeriod = value;
            }
        }

        /// <summary>
        /// BrowsableAttribute has no public setter, so this method looks up the attribute on the
        /// pollPeriod descriptor and writes its non-public field by reflection. For example, useCOV
        /// true sets the field to false, which hides pollPeriod, and useCOV false shows it.
        /// </summary>
        public void updateProperties()
        {
            var props = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attr = null;
            attr = (BrowsableAttribute)props["pollPeriod"].Attributes[typeof(BrowsableAttribute)];
            // commonDefs.BrowsableField must name an instance non-public field of
            // BrowsableAttribute; otherwise GetField returns null and the SetValue call throws.
            attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, !(useCOV));
        }

        /// <summary>
        /// Writes the three attributes that init reads back. Booleans are written as "1" or "0",
        /// and node is only modified, never reassigned.
        /// </summary>
        public void updateNode(ref XmlElement node, string prepend)
        {
            node.SetAttribute(prepend + "bacnet_in", this.FullHashString());
            node.SetAttribute(prepend + "in_cov", _useCOV ? "1" : "0");
            node.SetAttribute(prepend + "in_poll", _pollPeriod.ToString());
        }
    }

    /// <summary>
    /// BACnet object descriptor for writing a value, which adds a write-only-on-change flag and a
    /// BACnet write priority to the base descriptor.
    /// </summary>
    public class SysGatewayBACNetObjectDescriptorOutput : SysGatewayBACNetObjectDescriptor
    {

        private bool _writeOnlyOnChange = true;
        /// <summary>
        /// MANUAL_OPERATOR is both the default here and the fallback init uses when w_prio is
        /// absent.
        /// </summary>
        private BacnetWritePriority _writePriority = BacnetWritePriority.MANUAL_OPERATOR;
        public SysGatewayBACNetObjectDescriptorOutput()
        {
        }
        public SysGatewayBACNetObjectDescriptorOutput(BACNetElrivexTransportDescriptor cl, BacnetDevice dev, BacnetObjectId obj_id) : base(cl, dev, obj_id)
        {
        }
        /// <summary>
        /// Mirror of updateNode. It restores the base descriptor from bacnet_out and then the two
        /// output settings, defaulting to true and MANUAL_OPERATOR.
        /// </summary>
        public void init(XmlNode node, string prepend)
        {
            XmlElement el = (XmlElement)node;
            string value = el.GetAttributeAsString(prepend + "bacnet_out");
            PopulateFromHash(value);
            _writeOnlyOnChange = el.GetAttributeAsBoolean(prepend + "out_w_on_chg", true);
            _writePriority = el.GetAttributeAsEnum<BacnetWritePriority>(prepend + "w_prio", BacnetWritePriority.MANUAL_OPERATOR);
        }

        /// <summary>
        /// Copies the two fields declared here onto the cast result of the base copy.
        /// </summary>
        public SysGatewayBACNetObjectDescriptorOutput Clone()
        {
            SysGatewayBACNetObjectDescriptorOutput el = (SysGatewayBACNetObjectDescriptorOutput)base.Clone();
            el._writePriority = _writePriority;
            el._writeOnlyOnChange = _writeOnlyOnChange;
            return el;
        }
        [Browsable(true)]
        [global::System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(100)]
        public bool writeOnlyOnChange
        {
            get
            {
                return _writeOnlyOnChange;
            }
            set
            {
                _writeOnlyOnChange = value;
            }
        }
        [Browsable(true)]
        [PropertyOrder(110)]
        public BacnetWritePriority writePriority
        {
            get
            {
                return _writePriority;
            }
            set
            {
                _writePriority = value;
            }
        }

        public void updateNode(ref XmlElement node, string prepend)
        {
            node.SetAttribute(prepend + "bacnet_out", this.FullHashString());
            node.SetAttribute(prepend + "out_w_on_chg", _writeOnlyOnChange ? "1" : "0");
            // Writes the priority as its numeric enum value, not its name; init parses it back
            // through GetAttributeAsEnum.
            node.SetAttribute(prepend + "w_prio", ((int)writePriority).ToString());
        }
    }

    /// <summary>
    /// Virtual BACnet object that can be readable from BACnet, writable from BACnet, or both, with
    /// an optional KNX group link when use_gateway is set.
    /// </summary>
    public class SysGatewayBACNetVirtualObject : CollectibleObject
    {
        private string _name;
        private int _index;
        private bool _read_from_bacnet = true;
        private bool _write_from_bacnet = true;
        private SysGatewayBACNetVirtualObjectReadType _readType = SysGatewayBACNetVirtualObjectReadType.OBJECT_ANALOG_VALUE;
        private SysGatewayBACNetVirtualObjectWriteType _writeType = SysGatewayBACNetVirtualObjectWriteType.OBJECT_ANALOG_VALUE;
        private bool _use_gateway = false;
        private KnxReadGroup _KNX_group;
        private SysLogValueType _teleType;
        /// <summary>
        /// Only read in this class, where updateNodeForServer emits its _index when it has been
        /// assigned.
        /// </summary>
        public CommunicationObject _knx_group_comm_obj;
        private SysGatewayBACNet _parent;
        public SysGatewayBACNetVirtualObject()
        {
            _name = sysComponents.Resources.SysGatewayBACNetVirtualObject.default_name;
            // Creates an empty KNX group so that KNX_group is non-null from construction onward.
            // This constructor does not call updateProperties.
            _KNX_group = new KnxReadGroup(true);
        }
        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysGatewayBACNetVirtualObject.default_name;
        }

        /// <summary>
        /// Each member equals the numeric value of the matching BacnetObjectTypes member, so the
        /// int written to r_type is the BACnet object type number itself.
        /// </summary>
        public enum SysGatewayBACNetVirtualObjectReadType
        {
            OBJECT_ANALOG_INPUT = (int)BacnetObjectTypes.OBJECT_ANALOG_INPUT,
            OBJECT_ANALOG_VALUE = (int)BacnetObjectTypes.OBJECT_ANALOG_VALUE,
            OBJECT_BINARY_INPUT = (int)BacnetObjectTypes.OBJECT_BINARY_INPUT,
            OBJECT_BINARY_VALUE = (int)BacnetObjectTypes.OBJECT_BINARY_VALUE
        }

        /// <summary>
        /// Uses the same numbering rule as the read enum; the value is written to w_type.
        /// </summary>
        public enum SysGatewayBACNetVirtualObjectWriteType
        {
            OBJECT_ANALOG_OUTPUT = (int)BacnetObjectTypes.OBJECT_ANALOG_OUTPUT,
            OBJECT_ANALOG_VALUE = (int)BacnetObjectTypes.OBJECT_ANALOG_VALUE,
            OBJECT_BINARY_OUTPUT = (int)BacnetObjectTypes.OBJECT_BINARY_OUTPUT,
            OBJECT_BINARY_VALUE = (int)BacnetObjectTypes.OBJECT_BINARY_VALUE
        }

        /// <summary>
        /// Copies the parent reference onto the copy, so the original and the clone both point at
        /// the same gateway.
        /// </summary>
        public SysGatewayBACNetVirtualObject Clone()
        {
            SysGatewayBACNetVirtualObject el = (SysGatewayBACNetVirtualObject)base.Clone();
            el.parent = parent;
            return el;
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index { get{ return _index; } set{ _index = value; } }
        [Browsable(true)]
        [PropertyOrder(40)]
        public string name { get{ return _name; } set{ _name = value; } }

        [Browsable(true)]
        [global::System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(50)]
        public bool read_from_bacnet { get{ return _read_from_bacnet; } set{ _read_from_bacnet = value; updateProperties(); } }
        /// <summary>
        /// Declared non-browsable here; updateProperties shows it only while read_from_bacnet is
        /// true.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(51)]
        [global::System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayBACNetVirtualObjectReadType readType { get{ return _readType; } set{ _readType = value; } }
        [Browsable(true)]
        [global::System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(70)]
        public bool write_from_bacnet { get{ return _write_from_bacnet; } set{ _write_from_bacnet = value; updateProperties(); } }
        /// <summary>
        /// Shown by updateProperties only while write_from_bacnet is true.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(71)]
        [global::System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayBACNetVirtualObjectWriteType writeType { get{ return _writeType; } set{ _writeType = value; } }
        [Browsable(true)]
        [global::System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(100)]
        public bool use_gateway { get{ return _use_gateway; } set{ _use_gateway = value; updateProperties(); } }
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [global::System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(120)]
        public KnxReadGroup KNX_group { get{ return _KNX_group; } set{ _KNX_group = value; } }
        [Browsable(true)]
        [PropertyOrder(121)]
        [global::System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType teleType { get{ return _teleType; } set{ _teleType = value; } }

        /// <summary>
        /// Excluded from JSON so that serialization does not include the owning gateway.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(1000)]
        [global::Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public SysGatewayBACNet parent { get{ return _parent; } set{ _parent = value; } }

        /// <summary>
        /// Visibility rules: readType follows read_from_bacnet, writeType follows
        /// write_from_bacnet, and both KNX_group and teleType follow use_gateway. For example,
        /// use_gateway false with both directions on shows readType and writeType but hides the two
        /// KNX properties.
        /// </summary>
        public virtual void updateProperties()
        {
            SetPropertyVisibility("readType", _read_from_bacnet);
            SetPropertyVisibility("writeType", _write_from_bacnet);
            SetPropertyVisibility("KNX_group", _use_gateway);
            SetPropertyVisibility("teleType", _use_gateway);
        }

        /// <summary>
        /// Writes every setting as an attribute. The KNX_group attribute is skipped only when the
        /// group is null, and enums are written as ints.
        /// </summary>
        public virtual void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("r_from_b", _read_from_bacnet ? "1" : "0");
            node.SetAttribute("r_type", ((int)_readType).ToString());
            node.SetAttribute("w_from_b", _write_from_bacnet ? "1" : "0");
            node.SetAttribute("w_type", ((int)_writeType).ToString());
            node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
            if(_KNX_group != null) node.SetAttribute("KNX_group", _KNX_group.ToString());
            node.SetAttribute("KNX_type", ((int)_teleType).ToString());
        }

        /// <summary>
        /// Writes the normal attributes first, then adds knx_group_comm_obj if a communication
        /// object has been assigned.
        /// </summary>
        public virtual void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if(_knx_group_comm_obj != null) node.SetAttribute("knx_group_comm_obj", _knx_group_comm_obj._index.ToString());
        }
        /// <summary>
        /// label and index are required. GetAttribute returns an empty string for a missing
        /// attribute, and int.Parse then throws a FormatException. Every other attribute has a
        /// default value.
        /// </summary>
        internal virtual void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            _name = el.GetAttribute("label");
            _index = int.Parse(el.GetAttribute("index"));
            _read_from_bacnet  = el.GetAttributeAsBoolean("r_from_b", true);
            _readType = el.GetAttributeAsEnum<SysGatewayBACNetVirtualObjectReadType>("r_type", SysGatewayBACNetVirtualObjectReadType.OBJECT_ANALOG_VALUE);
            _write_from_bacnet = el.GetAttributeAsBoolean("w_from_b", true);
            _writeType = el.GetAttributeAsEnum<SysGatewayBACNetVirtualObjectWriteType>("w_type", SysGatewayBACNetVirtualObjectWriteType.OBJECT_ANALOG_VALUE);
            _use_gateway = el.GetAttributeAsBoolean("use_gateway", false);
            string s = el.GetAttributeAsString("KNX_group");
            // The group is rebuilt from the stored string, or created empty, so it is never null
            // after init.
            if (!string.IsNullOrEmpty(s)) _KNX_group = new KnxReadGroup(true, s);
            else _KNX_group = new KnxReadGroup(true);
            _teleType = el.GetAttributeAsEnum<SysLogValueType>("KNX_type", SysLogValueType.Unknown);
            // The fields were set directly rather than through their setters, so visibility is
            // refreshed once here.
            updateProperties();
        }
    }

    /// <summary>
    /// Base class for gateway elements. It provides the name, the index, the use_gateway flag, the
    /// XML round trip and the communication-object indexes used by the server export.
    /// </summary>
    public class SysGatewayBACNetElement : CollectibleObject
    {
 
        public bool used_in_ui = false;
        private string _name;
        private int _index;
        public const string DEFAULT_NAME = "BACNet Element";
        private bool _use_gateway = false;
        [global::Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _main_comm_object;
        [global::Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _ui_comm_obj;
        private SysGatewayBACNet _parent;
        public SysGatewayBACNetElement()
        {
            // updateProperties is virtual, so a derived override runs here before the derived
            // constructor body, though the derived field initializers have already been applied.
            updateProperties();
        }

        /// <summary>
        /// Returns null at this level; derived elements override it with their resource name.
        /// </summary>
        public override string GetDefaultName()
        {
            return null;
        }
        [Browsable(false)]
        [IgnoreGridView]
        public int index { get{ return _index; } set{ _index = value; } }
        [Browsable(true)]
        [PropertyOrder(40)]
        public string name { get{ return _name; } set{ _name = value; } }
        [Browsable(true)]
        [global::System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(100)]
        public bool use_gateway { get{ return _use_gateway; } set{ _use_gateway = value; updateProperties(); } }
        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(1000)]
        [global::Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public SysGatewayBACNet parent { get{ return _parent; } set{ _parent = value; } }
        public SysGatewayBACNetElement Clone()
        {
            SysGatewayBACNetElement el = (SysGatewayBACNetElement)base.Clone();
            el.parent = parent;
            return el;
        }



        /// <summary>
        /// The base implementation hides or shows nothing; overrides call it first and then apply
        /// their own rules.
        /// </summary>
        public virtual void updateProperties()
        {
            var props = TypeDescriptor.GetProperties(this);
        }

        /// <summary>
        /// Writes label, index and use_gateway in the same form that init reads back.
        /// </summary>
        public virtual void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
        }

        /// <summary>
        /// Adds main_comm_obj and ui_comm_obj only for the communication objects that are assigned.
        /// </summary>
        public virtual void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if(_main_comm_object != null) node.SetAttribute("main_comm_obj", _main_comm_object._index.ToString());
            if (_ui_comm_obj != null) node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
        }

        /// <summary>
        /// Requires numeric label and index values, as in the virtual object. It leaves use_gateway
        /// unchanged when that attribute is missing or empty.
        /// </summary>
        internal virtual void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            _name = el.GetAttribute("label");
            _index = int.Parse(el.GetAttribute("index"));
            string s = "";
            s = el.GetAttribute("use_gateway");
            // Accepts "1" or "True", the result of bool.ToString. Any other text, such as "true"
            // in lowercase, yields false.
            if (!string.IsNullOrEmpty(s)) _use_gateway = s == "1" || s == true.ToString();
            updateProperties();
        }

        /// <summary>
        /// When GetAttributeAsInt returns true, this creates a new CommunicationObject that carries
        /// only the parsed index. Otherwise _main_comm_object keeps its current value.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            int val_sub = -1;
            if (el.GetAttributeAsInt("main_comm_obj", out val_sub, -1))
            {
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = val_sub;
            }
        }
    }

    /// <summary>
    /// Gateway element that ties a BACnet input and/or output descriptor to KNX read and feedback
    /// groups, with value_type choosing which directions are persisted and shown.
    /// </summary>
    public class SysGatewayBACNetElementValue : SysGatewayBACNetElement
    {

        public enum SysGatewayBACNetElementValueType
        {
            OnlyInput,
            OnlyOutput,
            Both
        }
        /// <summary>
        /// The default is Both for new elements, but init falls back to OnlyInput when v_type is
        /// absent.
        /// </summary>
        private SysGatewayBACNetElementValueType _value_type = SysGatewayBACNetElementValueType.Both;
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorInput _bacnet_value_in;
        [JsonIgnore]
        private SysGatewayBACNetObjectDescriptorOutput _bacnet_value_out;
        private SysLogValueType _knx_data_type;
        private KnxReadGroup _knx_value_group;
        private KnxWriteGroup _knx_value_fb_group;
        [JsonIgnore]
        public CommunicationObject _value_comm_obj;

        public SysGatewayBACNetElementValue()
        {
            name = sysComponents.Resources.SysGatewayBACNetElementValue.default_name;
            _knx_value_group = new KnxReadGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
            // Both descriptors are created whatever value_type is, so the editor always has an
            // object to work with.
            _bacnet_value_in = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_value_out = new SysGatewayBACNetObjectDescriptorOutput();
        }
        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysGatewayBACNetElementValue.default_name;
        }

        /// <summary>
        /// The base attributes are read first. A descriptor is rebuilt from XML only for the
        /// directions that value_type includes; the other keeps its existing instance. Both
        /// descriptors use an empty prefix, which is safe because their attribute names (bacnet_in
        /// and bacnet_out, for example) do not overlap.
        /// </summary>
        internal override void init(XmlNode node)
        {
            base.init(node);
            XmlElement el = (XmlElement)node;
            _value_type = el.GetAttributeAsEnum<SysGatewayBACNetElementValueType>("v_type", SysGatewayBACNetElementValueType.OnlyInput);
            if (_value_type == SysGatewayBACNetElementValueType.Both || _value_type == SysGatewayBACNetElementValueType.OnlyInput)
            {
                bacnet_value_in = new SysGatewayBACNetObjectDescriptorInput();
                bacnet_value_in.init(node, "");
            }
            if (_value_type == SysGatewayBACNetElementValueType.Both || _value_type == SysGatewayBACNetElementValueType.OnlyOutput)
            {
                bacnet_value_out = new SysGatewayBACNetObjectDescriptorOutput();
                bacnet_value_out.init(node, "");
            }
            // Any parse failure is swallowed and leaves Unknown; for example, knx_data_type="abc"
            // ends up as Unknown.
            _knx_data_type = SysLogValueType.Unknown;
            try
            {
                if (el.Attributes["knx_data_type"] != null)
                {
                    _knx_data_type = (SysLogValueType)int.Parse(el.GetAttribute("knx_data_type"));
                }
            }
            catch { }
            // Both groups are rebuilt from their strings or created empty, so neither is null
            // after init.
            string s = el.GetAttributeAsString("knx_value_group");
            if (!string.IsNullOrEmpty(s)) _knx_value_group = new KnxReadGroup(true, s);
            else _knx_value_group = new KnxReadGroup(true);
            s = el.GetAttributeAsString("knx_value_fb_group");
            if (!string.IsNullOrEmpty(s)) _knx_value_fb_group = new KnxWriteGroup(true, s);
            else _knx_value_fb_group = new KnxWriteGroup(true);
            // Refreshes visibility after value_type and the other fields were assigned directly.
            updateProperties();
        }

        /// <summary>
        /// Writes the base attributes and v_type first, then only the descriptors that match
        /// value_type, so a descriptor for an unused direction is not persisted.
        /// </summary>
        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);
            node.SetAttribute("v_type", ((int)_value_type).ToString());
            if (value_type == SysGatewayBACNetElementValueType.Both || value_type == SysGatewayBACNetElementValueType.OnlyInput)
            {
                if(_bacnet_value_in != null) { bacnet_value_in.updateNode(ref node, ""); }
            }
            if (value_type == SysGatewayBACNetElementValueType.Both || value_type == SysGatewayBACNetElementValueType.OnlyOutput)
            {
                if(bacnet_value_out != null) { _bacnet_value_out.updateNode(ref node, ""); }
            }
            node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());
            // Also writes a value derived from _knx_data_type by
            // SysReportValue.TelTypeFromLogValue; init does not read this attribute back.
            node.SetAttribute("knx_data_type_knx", ((int)SysReportValue.TelTypeFromLogValue(_knx_data_type)).ToString());
            if(_knx_value_group != null) node.SetAttribute("knx_value_group", _knx_value_group.ToString());
            if(_knx_value_fb_group != null) node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());

        }

        /// <summary>
        /// Adds value_comm_obj to the base server attributes when it is assigned.
        /// </summary>
        public override void updateNodeForServer(ref XmlElement node)
        {
            base.updateNodeForServer(ref node);
            if (_value_comm_obj != null) node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
        }

        /// <summary>
        /// Replaces the descriptor references on the copy with clones made by their own Clone
        /// methods, so editing a descriptor on the copy does not change the original.
        /// </summary>
        public SysGatewayBACNetElementValue Clone()
        {
            SysGatewayBACNetElementValue el = (SysGatewayBACNetElementValue)base.Clone();
            if(_bacnet_value_in != null) el._bacnet_value_in = _bacnet_value_in.Clone();
            if(_bacnet_value_out != null) el._bacnet_value_out = _bacnet_value_out.Clone();
            return el;
        }

        /// <summary>
        /// knx_data_type is visible only while use_gateway is set. The input descriptor pairs with
        /// the feedback group and the output descriptor with the value group. For example,
        /// OnlyOutput with use_gateway true shows bacnet_value_out and knx_value_group and hides
        /// bacnet_value_in and knx_value_fb_group. Both shows both descriptors, with both groups
        /// visible when use_gateway is set.
        /// </summary>
        public override void updateProperties()
        {
            base.updateProperties();
            var props = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attr = null;
            attr = (BrowsableAttribute)props["knx_data_type"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, use_gateway);
            switch (_value_type)
            {
                case SysGatewayBACNetElementValueType.OnlyInput:
                    attr = (BrowsableAttribute)props["bacnet_value_in"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, true);
                    attr = (BrowsableAttribute)props["bacnet_value_out"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);
                    attr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);
                    attr = (BrowsableAttribute)props["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, use_gateway);
                    break;
                case SysGatewayBACNetElementValueType.Both:
                    attr = (BrowsableAttribute)props["bacnet_value_in"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, true);
                    attr = (BrowsableAttribute)props["bacnet_value_out"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, true);
                    attr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, use_gateway);
                    attr = (BrowsableAttribute)props["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, use_gateway);
                    break;
                case SysGatewayBACNetElementValueType.OnlyOutput:
                    attr = (BrowsableAttribute)props["bacnet_value_in"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);
                    attr = (BrowsableAttribute)props["bacnet_value_out"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, true);
                    attr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, use_gateway);
                    attr = (BrowsableAttribute)props["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);
                    break;
            }
        }

        [Browsable(true)]
        [global::System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(50)]
        public SysGatewayBACNetElementValueType value_type { get{ return _value_type; } set{ _value_type = value; updateProperties(); } }
        [JsonIgnore]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(51)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorInput bacnet_value_in { get{ return _bacnet_value_in; } set{ _bacnet_value_in = value; } }
        [JsonIgnore]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(52)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorOutput bacnet_value_out { get{ return _bacnet_value_out; } set{ _bacnet_value_out = value; } }

        [Browsable(true)]
        [PropertyOrder(101)]
        [global::System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType knx_data_type { get{ return _knx_data_type; } set{ _knx_data_type = value; updateProperties(); } }
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(102)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [global::System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_value_group { get{ return _knx_value_group; } set{ _knx_value_group = value; } }
        [Browsable(true)]
        [PropertyOrder(103)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [global::System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_value_fb_group { get{ return _knx_value_fb_group; } set{ _knx_value_fb_group = value; } }
    }
}

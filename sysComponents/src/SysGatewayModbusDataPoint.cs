/*
 * Holds the settings of one Modbus data point: slave and register address, data type, read and
 * write function codes, scaling, and optional KNX group forwarding. init loads it from an XML
 * element, and updateNode writes the same attributes back. updateNodeForServer adds the linked
 * communication objects and the extra fields. The public properties are what the property grid
 * shows, in the order set by their PropertyOrder values. updateProperties shows or hides the KNX,
 * bitmask and coil-count rows by rewriting their Browsable attributes, and the setters of the
 * fields that drive those rules call it again so the grid follows each change.
 */
using System;
using System.Xml;
using commComponents;

namespace sysComponents
{
    public class SysGatewayModbusDataPoint : commComponents.GlobalizedPropertyGrid.CollectibleObject
    {
        private string _name;
        private int _index;
        private byte _slave_address;
        private ushort _data_address;
        private SysGatewayModbusDataType _data_type;
        private SysGatewayModbusFunctionType _function_read;
        private SysGatewayModbusFunctionType _function_write;
        /// <summary>
        /// Starts at -1 for a new point; init overwrites it from the required bit_field attribute.
        /// </summary>
        private int _bit_field=-1;
        /// <summary>
        /// Scaling factor, 1.0 for a new point; init reads it from the required conversion
        /// attribute.
        /// </summary>
        private double _conversion=1.0;
        private bool _reuse;
        private bool _force_rewrite;
        private ushort _bitmask;
        private ushort _num_of_coils;
        private bool _use_knx_gateway;
        private KnxWriteGroup _knx_group;
        private SysLogValueType _knx_data_type;
        private bool _send_on_change;
        private bool _from_knx;
        private bool _from_knx_diff;
        private bool _byte_swap;
        private KnxReadGroup _knx_group_recv;
 
        /// <summary>
        /// Assigned from outside this class; updateNodeForServer writes the _index of each assigned
        /// object and the numeric value of _function.
        /// </summary>
        public CommunicationObject _ui_comm_obj;
        public CommunicationObject _bus_comm_obj;
        public CommunicationObject.ObjFunctionType _function;

        /// <summary>
        /// The Interel_ fields are written only when is_interel is true. Each starts at -1 and is
        /// written as is if never assigned.
        /// </summary>
        public bool is_interel;
        public int Interel_on_off = -1;
        public int Interel_on_off_fb = -1;
        public int Interel_value= -1;
        public int Interel_value_fb= -1;

        /// <summary>
        /// Name offered for new points, taken from the resources.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysGatewayModbusDataPoint.default_name;
        }


        /// <summary>
        /// Creates default KNX groups so both group properties are non-null before init runs.
        /// </summary>
        public SysGatewayModbusDataPoint()
        {
            _knx_group_recv = new KnxReadGroup(true);
            _knx_group = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Reads every attribute that updateNode writes except knx_data_type_knx. Required
        /// attributes go through Parse, and GetAttribute returns an empty string when one is
        /// absent, so a missing or malformed value throws. Optional attributes fall back to
        /// defaults.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;

            _name = el.GetAttribute("label");
            _index = int.Parse(el.GetAttribute("index"));
            _slave_address = byte.Parse(el.GetAttribute("slave_address"));
            _data_address = ushort.Parse(el.GetAttribute("data_address"));
            _data_type = (SysGatewayModbusDataType)int.Parse(el.GetAttribute("data_type"));
            _function_read = (SysGatewayModbusFunctionType)int.Parse(el.GetAttribute("function_read"));
            _function_write = (SysGatewayModbusFunctionType)int.Parse(el.GetAttribute("function_write"));
            _bit_field = int.Parse(el.GetAttribute("bit_field"));
            // Commas become dots before an invariant-culture parse, so "0,5" and "0.5" both load
            // as 0.5.
            _conversion = double.Parse(el.GetAttribute("conversion").Replace(",", "."), 
                                        System.Globalization.CultureInfo.InvariantCulture);
            _reuse = bool.Parse(el.GetAttribute("reuse"));
            // Accepts "1", "0" or any casing of "true"; any other text, or an absent attribute,
            // gives false.
            if (el.Attributes["force_rewrite"] != null)
            {
                if (el.GetAttribute("force_rewrite") == "1")
                {
                    _force_rewrite = true;
                }
                else if (el.GetAttribute("force_rewrite") == "0")
                {
                    _force_rewrite = false;
                }
                else
                {
                    _force_rewrite = el.GetAttribute("force_rewrite").ToLower() == "true";
                }
            }
            else
            {
                _force_rewrite = false;
            }
            XmlAttribute attr;
            attr = el.Attributes["bitmask"];
            if ((attr != null) && (!string.IsNullOrEmpty(attr.Value)))
            {
                // TryParse stores 0 for a bad value such as "70000". An absent or empty attribute
                // leaves the field as it was.
                ushort.TryParse(attr.Value, out _bitmask);
            }

            attr = el.Attributes["num_of_coils"];
            if ((attr != null) && (!string.IsNullOrEmpty(attr.Value)))
            {
                ushort.TryParse(attr.Value, out _num_of_coils);
            }

            // bool.Parse accepts the "True"/"False" text that updateNode writes for this
            // attribute, reuse and send_on_change.
            _use_knx_gateway = bool.Parse(el.GetAttribute("use_knx_gateway"));
            // An empty or absent knx_group gives a default write group instead of parsing address
            // text.
            if (!string.IsNullOrEmpty(el.GetAttribute("knx_group")))
            {
                _knx_group = new KnxWriteGroup(true, el.GetAttribute("knx_group"), null);
            }
            else
            {
                _knx_group = new KnxWriteGroup(true);
            }
            _send_on_change = bool.Parse(el.GetAttribute("send_on_change"));

            // Starts at generic, so a missing knx_data_type, or one whose parse exception is
            // swallowed below, keeps that value.
            _knx_data_type = SysLogValueType.CommObjType_generic;
            try
            {
                if (el.Attributes["knx_data_type"] != null)
                {
                    _knx_data_type = (SysLogValueType)int.Parse(el.GetAttribute("knx_data_type"));
                }
            }
            catch { }

            _from_knx = false; //default value
            _from_knx_diff = false; //default value
            attr = el.Attributes["from_knx"];
            if (attr != null)
            {
                string value = attr.Value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Only "1" or a casing of "true" sets the flag; values such as "yes" or "0"
                    // leave it false.
                    _from_knx = (value == "1" || value.ToLower() == "true");
                }
            }
            attr = el.Attributes["from_knx_diff"];
            if (attr != null)
            {
                string value = attr.Value;
                if (!string.IsNullOrEmpty(value))
                {
                    _from_knx_diff = (value == "1" || value.ToLower() == "true");
                }
            }

            _byte_swap = false; //default value
            attr = el.Attributes["byte_swap"];
            if (attr != null)
            {
                string value = attr.Value;
                if (!string.IsNullOrEmpty(value))
                {
                    _byte_swap = (value == "1" || value.ToLower() == "true");
                }
            }

            if (!string.IsNullOrEmpty(el.GetAttribute("knx_group_recv")))
            {
                _knx_group_recv = new KnxReadGroup(true, el.GetAttribute("knx_group_recv"), null, null);
            }
            else
            {
                _knx_group_recv = new KnxReadGroup(true);
            }

            // Refreshes grid visibility from the flags, data type and write function just loaded.
            updateProperties();
        }

        /// <summary>
        /// Enums are stored as integers. reuse, use_knx_gateway and send_on_change use
        /// bool.ToString, and the other flags use "1"/"0", matching what init parses for each one.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("slave_address", _slave_address.ToString());
            node.SetAttribute("data_address", _data_address.ToString());
            node.SetAttribute("data_type", ((int)_data_type).ToString());
            node.SetAttribute("function_read", ((int)_function_read).ToString());
            node.SetAttribute("function_write", ((int)_function_write).ToString());
            node.SetAttribute("bit_field", _bit_field.ToString());
            // Invariant culture writes a dot as the decimal separator, such as 0.5, whatever the
            // machine's locale.
            node.SetAttribute("conversion", _conversion.ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("reuse", _reuse.ToString());
            node.SetAttribute("force_rewrite", _force_rewrite?"1":"0");
            node.SetAttribute("bitmask", _bitmask.ToString());
            node.SetAttribute("num_of_coils", _num_of_coils.ToString());

            node.SetAttribute("use_knx_gateway", _use_knx_gateway.ToString());
            // A null group is skipped, and init then builds a default group from the missing
            // attribute.
            if (_knx_group != null)
                node.SetAttribute("knx_group", _knx_group.ToString());
            node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());
            // Also stores the value SysReportValue.TelTypeFromLogValue returns for knx_data_type;
            // init does not read it back.
            node.SetAttribute("knx_data_type_knx", ((int)SysReportValue.TelTypeFromLogValue(_knx_data_type)).ToString());
            node.SetAttribute("send_on_change", _send_on_change.ToString());

            node.SetAttribute("from_knx", _from_knx?"1":"0");
            node.SetAttribute("from_knx_diff", _from_knx_diff?"1":"0");
            if (_knx_group_recv != null)
                node.SetAttribute("knx_group_recv", _knx_group_recv.ToString());
            node.SetAttribute("byte_swap", _byte_swap?"1":"0");
        }

        /// <summary>
        /// Writes the normal attributes first, then the assigned communication objects by their
        /// _index, the function type, and the Interel block when is_interel is set.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if (_bus_comm_obj != null)
                node.SetAttribute("bus_comm_obj", _bus_comm_obj._index.ToString());
            if (_ui_comm_obj != null)
                node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
            node.SetAttribute("function_type", ((int)_function).ToString());

            if (is_interel == true)
            {
                node.SetAttribute("is_interel", (true).ToString());
                node.SetAttribute("interel_on_off", Interel_on_off.ToString());
                node.SetAttribute("interel_on_off_fb", Interel_on_off_fb.ToString());
                node.SetAttribute("interel_value", Interel_value.ToString());
                node.SetAttribute("interel_value_fb", Interel_value_fb.ToString());
            }
        }

        /// <summary>
        /// Hidden from the grid and grid view. The collection editor uses it as the dictionary key,
        /// so each point in one collection needs a distinct value.
        /// </summary>
        [IgnoreGridView]
        [System.ComponentModel.Browsable(false)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(30)]
        public byte slave_address
        {
            get { return _slave_address; }
            set { _slave_address = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(31)]
        public ushort data_address
        {
            get { return _data_address; }
            set { _data_address = value; }
        }

        /// <summary>
        /// The setter reruns updateProperties, because bitmask is shown only for _2byte_withMask.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(32)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayModbusDataType data_type
        {
            get { return _data_type; }
            set 
            {
                _data_type = value;
                updateProperties();
            }
        }

        /// <summary>
        /// The converter offers the "t_r_" resource texts here, and setting this property does not
        /// change grid visibility.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(33)]
        [System.ComponentModel.TypeConverter(typeof(SysGatewayModbuFunctionExpandableConverter))]
        public SysGatewayModbusFunctionType function_read
        {
            get { return _function_read; }
            set { _function_read = value; }
        }

        /// <summary>
        /// The converter offers the "t_w_" texts here; the setter reruns updateProperties because
        /// num_of_coils is shown only for Funct15.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(34)]
        [System.ComponentModel.TypeConverter(typeof(SysGatewayModbuFunctionExpandableConverter))]
        public SysGatewayModbusFunctionType function_write
        {
            get { return _function_write; }
            set 
            {
                _function_write = value;
                updateProperties();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(35)]
        public int bit_field
        {
            get { return _bit_field; }
            set { _bit_field = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(40)]
        public double conversion
        {
            get { return _conversion; }
            set { _conversion = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(41)]
        public bool reuse
        {
            get { return _reuse; }
            set { _reuse = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(42)]
        public ushort bitmask
        {
            get { return _bitmask; }
            set { _bitmask = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(43)]
        public ushort num_of_coils
        {
            get { return _num_of_coils; }
            set { _num_of_coils = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(44)]
        [System.ComponentModel.TypeConverter(typeof(commComponents.MyBoolConverter))]
        public bool force_rewrite
        {
            get { return _force_rewrite; }
            set { _force_rewrite = value; }
        }

        /// <summary>
        /// Drives the visibility of every KNX property, so its setter refreshes them all.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(50)]
        public bool use_knx_gateway
        {
            get { return _use_knx_gateway; }
            set 
            { 
                _use_knx_gateway = value;
                updateProperties();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(51)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType knx_data_type
        {
            get { return _knx_data_type; }
            set { _knx_data_type = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(52)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_group
        {
            get { return _knx_group; }
            set { _knx_group = value; }
        }
        
        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(61)]
        [System.ComponentModel.TypeConverter(typeof(commComponents.MyBoolConverter))]
        public bool send_on_change
        {
            get { return _send_on_change; }
            set { _send_on_change = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(70)]
        public bool from_knx
        {
            get { return _from_knx; }
            set 
            { 
                _from_knx = value;
                updateProperties();
            }
        }

        /// <summary>
        /// Together with use_knx_gateway, this decides whether knx_group_recv is shown.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(71)]
        public bool from_knx_diff
        {
            get { return _from_knx_diff; }
            set 
            { 
                _from_knx_diff = value;
                updateProperties();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(72)]
        public bool byte_swap
        {
            get { return _byte_swap; }
            set { _byte_swap = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrderAttribute(73)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_group_recv
        {
            get { return _knx_group_recv; }
            set { _knx_group_recv = value; }
        }

        /// <summary>
        /// TypeDescriptor returns the property descriptors with their BrowsableAttribute instances.
        /// Reflection overwrites the non-public field named by commonDefs.BrowsableField on each
        /// one to show or hide that row. Every property name looked up must exist on this class;
        /// otherwise the indexer gives null and the following access throws.
        /// </summary>
        public void updateProperties()
        {
            System.ComponentModel.PropertyDescriptorCollection attrs = System.ComponentModel.TypeDescriptor.GetProperties(this);
            System.ComponentModel.BrowsableAttribute descr;

            descr = (System.ComponentModel.BrowsableAttribute)attrs["knx_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            descr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(descr, _use_knx_gateway);

            descr = (System.ComponentModel.BrowsableAttribute)attrs["knx_data_type"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            descr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(descr, _use_knx_gateway);

            descr = (System.ComponentModel.BrowsableAttribute)attrs["send_on_change"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            descr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(descr, _use_knx_gateway);

            descr = (System.ComponentModel.BrowsableAttribute)attrs["from_knx"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            descr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(descr, _use_knx_gateway);

            descr = (System.ComponentModel.BrowsableAttribute)attrs["from_knx_diff"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            descr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(descr, _use_knx_gateway);

            descr = (System.ComponentModel.BrowsableAttribute)attrs["knx_group_recv"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            // For example, with the gateway on and from_knx_diff off, the receive group is hidden
            // while the other KNX rows stay visible.
            descr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(descr, _use_knx_gateway && _from_knx_diff);

            descr = (System.ComponentModel.BrowsableAttribute)attrs["bitmask"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            descr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(descr, _data_type == SysGatewayModbusDataType._2byte_withMask);

            descr = (System.ComponentModel.BrowsableAttribute)attrs["num_of_coils"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            descr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(descr, _function_write == SysGatewayModbusFunctionType.Funct15);

        }

        /// <summary>
        /// Returns true when the given group text is found in the write group or the receive group,
        /// checked in that order.
        /// </summary>
        internal bool hasKnxGroup(string knxGroup)
        {
            if (knx_group.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (knx_group_recv.hasKNXGroup(knxGroup))
            {
                return true;
            }
            return false; 
        }

        /// <summary>
        /// Hides the base Clone to return a typed point, which the collection editor uses when it
        /// duplicates each entry.
        /// </summary>
        public new SysGatewayModbusDataPoint Clone()
        {
            return (SysGatewayModbusDataPoint)base.Clone();
        }

    }
}

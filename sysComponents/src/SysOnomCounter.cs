/*
 * Models one meter attached to a metering box and keeps three views of it in step: XML attributes,
 * a localized property grid, and, on the Modbus bus, a set of data points on a Modbus gateway.
 * init fills the fields from an XML element, and updateNode writes the same attributes back.
 * updateAfterSystemLoadFinished then uses parent to turn the stored gateway index into a gateway
 * object. recreateMeterIntoModbus and removeMeterFromModbus need that resolved gateway, a nonzero
 * slave id and a model. updateProperties shows or hides grid rows from the bus and participation
 * flags. Several setters call it, but init does not.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Reflection;
using commComponents;
using Newtonsoft.Json;
using System.Globalization;

namespace sysComponents
{
    public class SysOnomCounter : GlobalizedPropertyGrid.GlobalizedObject
    {
        /// <summary>
        /// The numbers are written to and read from the modbus_counter_model XML attribute as plain
        /// ints. Renumbering a member therefore changes the model of already saved meters. The gaps
        /// (2-4, 6-9) are not members, but init's cast accepts them anyway.
        /// </summary>
        public enum OnomCounterModel
        {
            inepro_PRO380 = 0,
            inepro_PRO1 = 1,

            Multical_403_Energy = 5,
            Multical_603_Energy = 10,
            Multical_603_Liters = 11
        }

        /// <summary>
        /// Register addresses passed as data_address, together with the slave id, when data points
        /// are added to or removed from the gateway. They are used only by the inepro_PRO1
        /// branches.
        /// </summary>
        private const UInt16 PRO1_voltage = 0x5000;
        private const UInt16 PRO1_current = 0x500A;
        private const UInt16 PRO1_total_active_power = 0x5012;
        private const UInt16 PRO1_forward_active_energy = 0x600C;
        private const UInt16 PRO1_reverse_active_energy = 0x6018;

        /// <summary>
        /// Register addresses for the inepro_PRO380 branches. The total power and the two energy
        /// addresses have the same values as their PRO1 counterparts, so both models touch the same
        /// data points at those three addresses.
        /// </summary>
        private const UInt16 PRO380_L1_voltage = 0x5002;
        private const UInt16 PRO380_L2_voltage = 0x5004;
        private const UInt16 PRO380_L3_voltage = 0x5006;
        private const UInt16 PRO380_L1_current = 0x500C;
        private const UInt16 PRO380_L2_current = 0x500E;
        private const UInt16 PRO380_L3_current = 0x5010;
        private const UInt16 PRO380_total_active_power = 0x5012;
        private const UInt16 PRO380_forward_active_energy = 0x600C;
        private const UInt16 PRO380_reverse_active_energy = 0x6018;

        /// <summary>
        /// Not serialized to JSON. It must be set before updateAfterSystemLoadFinished runs on a
        /// Modbus meter, because that method dereferences it without a null check.
        /// </summary>
        [JsonIgnore]
        private SysOnomBox _parent = null;
        /// <summary>
        /// Written and read both directly and through the index property. It must be present in the
        /// XML, because init parses it with int.Parse.
        /// </summary>
        public int _index = 0;
        public string _name;
        private bool _is_also_production = false;
        private double _default_bundle = 0;
        /// <summary>
        /// Left at the enum's zero value when counter_bus is absent or not an integer. It selects
        /// which grid rows updateProperties shows and whether the gateway is resolved after load.
        /// </summary>
        private SysOnomBox.OnomAvailableBuses _counter_bus;
        /// <summary>
        /// After init this is never null, because init creates an empty group even when the
        /// impulse_group attribute is missing.
        /// </summary>
        private KnxReadGroup _impulse_group = null;
        private bool _compute_also_variation = false;

        /// <summary>
        /// Defaults used when the matching XML attributes are absent. Personal participation starts
        /// true and building participation starts false, so a meter with no flags counts only
        /// toward the personal total.
        /// </summary>
        private bool _partecipate_to_building = false;
        private bool _partecipate_to_personal = true;
        private bool _additive_to_building = true;
        private bool _additive_to_personal = true;

        /// <summary>
        /// Stays null until updateAfterSystemLoadFinished finds a matching gateway or the grid
        /// assigns one. While it is null, the Modbus data points are neither created nor removed.
        /// </summary>
        private SysGatewayModbus _modbus_gateway = null;
        /// <summary>
        /// Used only to resolve the gateway after loading. It stays 0 when the attribute is missing
        /// and becomes -1 when the attribute cannot be parsed.
        /// </summary>
        private int _modbus_gateway_index;
        private OnomCounterModel _modbus_counter_model = OnomCounterModel.inepro_PRO380;
        /// <summary>
        /// Modbus slave address of the meter. The value 0 disables recreateMeterIntoModbus and
        /// removeMeterFromModbus.
        /// </summary>
        private byte _modbus_counter_id = 0;

        /// <summary>
        /// Never read from XML by init. It only appears in the output of updateNodeForServer.
        /// </summary>
        public CommunicationObject _main_comm_obj = null;     // solo per SERVER


        public SysOnomCounter()
        {
        }

        /// <summary>
        /// Reads one meter from its XML element. Apart from index, every attribute is optional, and
        /// an absent attribute leaves the field default. The flags are handled in two ways: some
        /// are only ever switched on, while others are assigned the comparison result and so can
        /// also be switched off.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;

            // GetAttribute returns an empty string for a missing attribute, so int.Parse throws
            // FormatException when index is absent or not an integer. No other attribute can make
            // init throw this way.
            _index = int.Parse(el.GetAttribute("index"));
            _name = el.GetAttribute("label").ToString();

            System.Xml.XmlAttribute att;

            // Only the value "1" turns production on. "0", any other text or a missing attribute
            // leaves it false.
            att = el.Attributes["is_production"];
            if (att != null)
            {
                if (att.Value == "1")
                    _is_also_production = true;
            }

            att = el.Attributes["default_bundle"];
            if (att != null)
            {
                string val = att.Value;
                if (!String.IsNullOrEmpty(val))
                {
                    // The invariant culture makes "12.5" parse the same way on every machine
                    // locale, matching the format updateNode writes. If parsing fails, TryParse
                    // stores 0 in the field, so text such as "abc" gives a bundle of 0.
                    Double.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out _default_bundle);
                }
            }

            att = el.Attributes["is_personal"];
            if (att != null)
            {
                // The comparison is assigned directly, so any present value other than "1" (for
                // example "0" or "yes") switches personal participation off. A missing attribute
                // keeps the default of true.
                _partecipate_to_personal = (att.Value == "1");
            }

            att = el.Attributes["add_to_personal"];
            if (att != null)
            {
                _additive_to_personal = (att.Value == "1");
            }

            // Unlike is_personal, this flag can only be turned on here. A present "0" leaves it at
            // its default of false.
            att = el.Attributes["is_building"];
            if (att != null)
            {
                if (att.Value == "1")
                    _partecipate_to_building = true;
            }

            att = el.Attributes["add_to_building"];
            if (att != null)
            {
                _additive_to_building = (att.Value == "1");
            }

            // gestione bus contatore
            att = el.Attributes["counter_bus"];
            if (att != null)
            {
                string val = att.Value;
                if (!String.IsNullOrEmpty(val))
                {
                    int numeric_value = 0;
                    if (Int32.TryParse(val, out numeric_value))
                    {
                        // The cast has no range check, so an integer with no matching bus member
                        // is stored as it is. A value that is not an integer leaves the previous
                        // bus unchanged.
                        _counter_bus = (SysOnomBox.OnomAvailableBuses)numeric_value;
                    }
                }
            }

            // impulso contatore KNX
            _impulse_group = new KnxReadGroup(true);
            // The group was created just above, before the attribute check. This keeps
            // impulse_group non-null when the attribute is missing, and at most one group address
            // is added from the string.
            att = el.Attributes["impulse_group"];
            if (att != null)
            {
                string val = att.Value;
                if (!String.IsNullOrEmpty(val))
                {
                    _impulse_group.groups.Add(KnxGroupBase.GetInstance(val));
                }
            }

            // calcolo variazione
            att = el.Attributes["compute_variation"];
            if (att != null)
            {
                if (att.Value == "1")
                    _compute_also_variation = true;
            }

            // parametri contatore MODBUS
            // indice del gateway
            att = el.Attributes["modbus_gateway"];
            if (att != null)
            {
                string val = att.Value;
                if (!String.IsNullOrEmpty(val))
                {
                    // A value that is not an integer becomes -1. A missing attribute leaves 0,
                    // which can match a gateway whose index is 0.
                    if (! Int32.TryParse(val, out _modbus_gateway_index))
                        _modbus_gateway_index = -1;
                }
            }

            // indirizzo del contatore
            att = el.Attributes["modbus_counter_id"];
            if (att != null)
            {
                string val = att.Value;
                if (!String.IsNullOrEmpty(val))
                {
                    // Byte.TryParse stores 0 on failure, so a value outside 0-255 such as "300"
                    // gives slave id 0. That turns off Modbus registration for this meter.
                    Byte.TryParse(val, out _modbus_counter_id);
                }
            }

            // modello del contatore
            att = el.Attributes["modbus_counter_model"];
            if (att != null)
            {
                string val = att.Value;
                if (!String.IsNullOrEmpty(val))
                {
                    int numeric_value = 0;
                    if (Int32.TryParse(val, out numeric_value))
                    {
                        // The cast does not check the value. A stored "5" gives
                        // Multical_403_Energy, and an undefined number is kept as it is, so
                        // neither switch in this class matches it.
                        _modbus_counter_model = (OnomCounterModel)numeric_value;
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Runs only for Modbus meters. It scans every SysGatewayModbus the parent finds and keeps
        /// the first whose index equals the stored index. If none matches, _modbus_gateway keeps
        /// its current value, which is null right after init.
        /// </summary>
        public void updateAfterSystemLoadFinished()
        {
            if (_counter_bus == SysOnomBox.OnomAvailableBuses.Modbus)
            {
                // _parent must already be set here, otherwise this line throws
                // NullReferenceException.
                List<object> possibili_gateway = _parent.searchObjByType(typeof(SysGatewayModbus), true);
                foreach (SysGatewayModbus g in possibili_gateway)
                {
                    if (g.index == _modbus_gateway_index)
                    {
                        _modbus_gateway = g;
                        break;
                    }
                }
            }
        }

        
        /// <summary>
        /// Writes every persisted field back as an attribute, in the same formats init reads:
        /// booleans as "1" or "0", enums as their int values, and default_bundle in the invariant
        /// culture.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());

            node.SetAttribute("is_production", (_is_also_production ? "1" : "0"));
            node.SetAttribute("is_personal", (_partecipate_to_personal ? "1" : "0"));
            node.SetAttribute("is_building", (_partecipate_to_building ? "1" : "0"));
            node.SetAttribute("add_to_personal", (_additive_to_personal ? "1" : "0"));
            node.SetAttribute("add_to_building", (_additive_to_building ? "1" : "0"));
            node.SetAttribute("default_bundle", _default_bundle.ToString(CultureInfo.InvariantCulture.NumberFormat));
            node.SetAttribute("counter_bus", ((int)_counter_bus).ToString());
            // An empty group removes the attribute instead of writing an empty value, so a reload
            // does not add a group from blank text. When the group is null, any existing attribute
            // is left as it was.
            if (_impulse_group != null)
            {
                if (_impulse_group.groups.Count > 0)
                {
                    node.SetAttribute("impulse_group", _impulse_group.ToString());
                }
                else
                {
                    node.RemoveAttribute("impulse_group");
                }
            }
            node.SetAttribute("compute_variation", (_compute_also_variation?"1":"0"));
            // The gateway attribute is written only when a gateway object is set, and it takes
            // that gateway's _index. When no gateway is set, any existing modbus_gateway attribute
            // on the node is left unchanged.
            if (_modbus_gateway != null)
                node.SetAttribute("modbus_gateway", _modbus_gateway._index.ToString());
            node.SetAttribute("modbus_counter_id", _modbus_counter_id.ToString());
            node.SetAttribute("modbus_counter_model", ((int)_modbus_counter_model).ToString());
        }

        /// <summary>
        /// Produces the same attributes as updateNode and adds main_comm_obj only when a
        /// communication object is set. An old main_comm_obj attribute on the node therefore
        /// survives when the field is null.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            if (_main_comm_obj != null)
                node.SetAttribute("main_comm_obj", _main_comm_obj._index.ToString());
        }

        /// <summary>
        /// Shows or hides grid rows by writing the private field named by commonDefs.BrowsableField
        /// on the BrowsableAttribute instance of each property descriptor. Every name looked up
        /// here must match a property declared below with a [Browsable] attribute. Renaming a
        /// property makes pd null and this method throws.
        /// </summary>
        public void updateProperties()
        {
            // in base al bus del contatore cambio le coppie di variabili visibili
            // gestione bus contatore in KNX
            PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["impulse_group"];
            BrowsableAttribute attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
            FieldInfo isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            // The KNX rows (impulse_group and compute_also_variation) are visible only when the
            // bus is KNX.
            isBrowsable.SetValue(attr, (_counter_bus == SysOnomBox.OnomAvailableBuses.KNX));

            pd = TypeDescriptor.GetProperties(this)["compute_also_variation"];
            attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
            isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            isBrowsable.SetValue(attr, (_counter_bus == SysOnomBox.OnomAvailableBuses.KNX));

            pd = TypeDescriptor.GetProperties(this)["partecipate_to_building"];
            attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
            isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            // These three rows depend on the participation flags. Example: personal=false and
            // building=true shows partecipate_to_building and additive_to_building and hides
            // additive_to_personal. personal=true shows only additive_to_personal.
            isBrowsable.SetValue(attr, (!_partecipate_to_personal));

            pd = TypeDescriptor.GetProperties(this)["additive_to_building"];
            attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
            isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            isBrowsable.SetValue(attr, (!_partecipate_to_personal && _partecipate_to_building));

            pd = TypeDescriptor.GetProperties(this)["additive_to_personal"];
            attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
            isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            isBrowsable.SetValue(attr, (_partecipate_to_personal));

            // modbus
            pd = TypeDescriptor.GetProperties(this)["modbus_counter_id"];
            attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
            isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            // The three Modbus rows (slave id, model and gateway) are visible only when the bus is
            // Modbus.
            isBrowsable.SetValue(attr, (_counter_bus == SysOnomBox.OnomAvailableBuses.Modbus));
            
            pd = TypeDescriptor.GetProperties(this)["modbus_counter_model"];
            attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
            isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            isBrowsable.SetValue(attr, (_counter_bus == SysOnomBox.OnomAvailableBuses.Modbus));

            pd = TypeDescriptor.GetProperties(this)["modbus_gateway"];
            attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];
            isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            isBrowsable.SetValue(attr, (_counter_bus == SysOnomBox.OnomAvailableBuses.Modbus));
        }

        
        /// <summary>
        /// Rebuilds this meter's data points on the gateway. It does nothing unless a gateway is
        /// set and the slave id is nonzero. Only the two inepro models have cases, so a Multical
        /// model leaves the gateway untouched. It must be called again after the name, id, model or
        /// gateway changes, because the setters for those do not call it.
        /// </summary>
        public void recreateMeterIntoModbus()
        {
            if (_modbus_gateway != null)
            {
                if (_modbus_counter_id != 0x00)
                {
                    switch (_modbus_counter_model)
                    {
                        case OnomCounterModel.inepro_PRO1:
                            // First the same slave/address pairs that are added below are removed,
                            // then each one is added again. This order keeps one point per
                            // register for a repeated call, and it renames existing points when
                            // _name has changed.
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_current);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_voltage);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_forward_active_energy);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_reverse_active_energy);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_total_active_power);

                            // Every point is a two-byte unsigned value read with function 03. Its
                            // name is the meter name followed by a suffix, so a meter "Kitchen"
                            // gets "Kitchen - Actual current".
                            SysGatewayModbusDataPoint item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual current";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO1_current;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual voltage";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO1_voltage;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual forward active energy";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO1_forward_active_energy;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual reverse active energy";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO1_reverse_active_energy;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Total active power";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO1_total_active_power;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);
                            break;

                        case OnomCounterModel.inepro_PRO380:
                            // Three-phase layout: nine points in all, one current and one voltage
                            // per phase plus the energy and power registers.
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L1_current);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L2_current);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L3_current);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L1_voltage);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L2_voltage);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L3_voltage);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_forward_active_energy);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_reverse_active_energy);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_total_active_power);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual L1 current";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_L1_current;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual L2 current";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_L2_current;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual L3 current";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_L3_current;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual L1 voltage";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_L1_voltage;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual L2 voltage";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_L2_voltage;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual L3 voltage";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_L3_voltage;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual forward active energy";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_forward_active_energy;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Actual reverse active energy";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_reverse_active_energy;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);

                            item = new SysGatewayModbusDataPoint();
                            item.name = _name + " - Total active power";
                            item.slave_address = _modbus_counter_id;
                            item.data_address = PRO380_total_active_power;
                            item.data_type = SysGatewayModbusDataType._2byte_uint;
                            item.function_read = SysGatewayModbusFunctionType.Funct03;
                            _modbus_gateway.addNewDataPoint(item);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Removes the points at the current slave id and model addresses under the same gateway,
        /// id and model conditions as recreateMeterIntoModbus. It must run before any of those
        /// three values change. Afterwards it targets the new pairs and leaves the old points on
        /// the gateway.
        /// </summary>
        public void removeMeterFromModbus()
        {
            if (_modbus_gateway != null)
            {
                if (_modbus_counter_id != 0x00)
                {
                    switch (_modbus_counter_model)
                    {
                        case OnomCounterModel.inepro_PRO1:
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_current);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_voltage);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_forward_active_energy);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_reverse_active_energy);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO1_total_active_power);

                            break;

                        case OnomCounterModel.inepro_PRO380:
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L1_current);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L2_current);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L3_current);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L1_voltage);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L2_voltage);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_L3_voltage);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_forward_active_energy);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_reverse_active_energy);
                            _modbus_gateway.removeDataPointBySlaveAndAddress(_modbus_counter_id, PRO380_total_active_power);
                            break;
                    }
                }
            }
        }
        

        #region properties

        /// <summary>
        /// Hidden from the grid and excluded from JSON. It provides the object search that gateway
        /// resolution depends on.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        public SysOnomBox parent
        {
            get { return this._parent; }
            set { this._parent = value; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(0)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        [Browsable(false)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        public Double default_bundle
        {
            get { return this._default_bundle; }
            set { this._default_bundle = value; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(60)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool is_also_production
        {
            get { return this._is_also_production; }
            set { this._is_also_production = value; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(65)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool partecipate_to_personal
        {
            get { return this._partecipate_to_personal; }
            // Changing a participation or additive flag refreshes row visibility at once, because
            // the dependent rows follow these flags.
            set { 
                this._partecipate_to_personal = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(66)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool additive_to_personal
        {
            get { return this._additive_to_personal; }
            set { 
                this._additive_to_personal = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(67)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool partecipate_to_building
        {
            get { return this._partecipate_to_building; }
            set { 
                this._partecipate_to_building = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(68)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool additive_to_building
        {
            get { return this._additive_to_building; }
            set { 
                this._additive_to_building = value;
                updateProperties();
            }
        }

        
        // bus del contatore
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(100)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysOnomBox.OnomAvailableBuses counter_bus
        {
            get { return this._counter_bus; }
            // Changing the bus switches between the KNX rows and the Modbus rows. It does not
            // resolve a gateway or create any data points.
            set 
            {
                this._counter_bus = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxReadGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(150)]
        public KnxReadGroup impulse_group
        {
            get { return this._impulse_group; }
            // Assigning null here makes updateNode skip the impulse_group attribute entirely.
            set { this._impulse_group = value; }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(160)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool compute_also_variation
        {
            get { return this._compute_also_variation; }
            // Unlike the participation setters, this one does not call updateProperties, because
            // no visibility rule reads this flag.
            set
            {
                this._compute_also_variation = value;
            }
        }

        
        // parametri MODBUS
        // modello contatore
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(200)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public OnomCounterModel modbus_counter_model
        {
            get { return this._modbus_counter_model; }
            // Changing the model or the id does not touch data points already on the gateway. Call
            // removeMeterFromModbus before the change and recreateMeterIntoModbus after it.
            set 
            {
                this._modbus_counter_model = value;
            }
        }

        // indirizzo contatore
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(210)]
        public byte modbus_counter_id
        {
            get { return this._modbus_counter_id; }
            set
            {
                this._modbus_counter_id = value;
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(220)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus modbus_gateway
        {
            get { return this._modbus_gateway; }
            // A gateway picked in the grid replaces the loaded one directly. updateNode then
            // writes its _index, and _modbus_gateway_index is not updated here.
            set
            {
                this._modbus_gateway = value;
            }
        }


        #endregion
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// An energy, heat or water meter of the Iris box. It is read over KNX (a group carrying the
    /// meter value or its pulses) or over Modbus (a meter model at a slave id on a Modbus gateway,
    /// whose registers are added to that gateway). The box publishes its consumption values as
    /// statuses, whose objects the counter makes on request by field name.
    /// </summary>
    public class SysIrisCounter : GlobalizedObject
    {
        /// <summary>
        /// Saved as its integer value, so inserting or reordering members changes the meaning of
        /// saved projects.
        /// </summary>
        public enum SysIrisCounterType
        {
            OwnConsumption,
            OwnProduction,
            SolarPanel1,
            SolarPanel2,
            SolarPanel3,
            SolarPanel4,
            HeatPump1,
            HeatPump2,
            ElectricHeating1,
            ElectricHeating2,
            ElectricHeating3,
            ElectricHeating4,
            ElectricHeating5,
            Ventilation1,
            Ventilation2,
            Auxiliary,
            Override,
            HeatMeter403_1,
            HeatMeter403_2,
            HeatMeter603_1,
            HeatMeter603_2
        }

        /// <summary>What the KNX group carries: the meter reading itself, or one telegram per pulse.</summary>
        public enum SysIrisCounterKnxMode
        {
            /// <summary>
            /// Saved as its integer value, like the counter type.
            /// </summary>
            absolute_value,
            impulses
        }

        /// <summary>
        /// The parent and the gateway are not serialized; Clone copies both by hand.
        /// </summary>
        [JsonIgnore]
        private SysIrisBox _parent;
        public int _index;
        private string _name;
        private SysIrisCounterType _counter_type = SysIrisCounterType.OwnConsumption;
        private SysIrisBox.SysIrisAvailableBuses _counter_bus = SysIrisBox.SysIrisAvailableBuses.KNX;
        private KnxReadGroup _knx_input_group = new KnxReadGroup(true);
        private SysIrisCounterKnxMode _knx_mode = SysIrisCounterKnxMode.absolute_value;
        private SysLogValueType _knx_data_type = SysLogValueType.UInt_4byte;
        private bool _invert_energy;
        private bool _is_sun_production;
        private bool _compute_also_variation;
        private double _default_bundle;
        /// <summary>
        /// Both default to true, and init keeps true when the attribute is missing. water_bundle
        /// reads as false either way.
        /// </summary>
        private bool _building_bundle = true;
        private bool _personal_bundle = true;
        private bool _water_bundle;
        [JsonIgnore]
        private SysGatewayModbus _modbus_gateway;
        /// <summary>
        /// -1 stands for no gateway.
        /// </summary>
        private int _modbus_gateway_index = -1;
        private byte _modbus_counter_id;
        private SysOnomCounter.OnomCounterModel _modbus_counter_model = SysOnomCounter.OnomCounterModel.inepro_PRO380;

        public CommunicationObject _main_comm_obj;
        public CommunicationObject _knx_input_comm_obj;

        // Status objects, made on request by generateCommunicationObjForStatus from their names.
        public CommunicationObject _meter_actual_val_comm_obj;
        public CommunicationObject _meter_current_day_comm_obj;
        public CommunicationObject _meter_current_week_comm_obj;
        public CommunicationObject _meter_current_month_comm_obj;
        public CommunicationObject _meter_current_year_comm_obj;
        public CommunicationObject _meter_last_day_comm_obj;
        public CommunicationObject _meter_last_week_comm_obj;
        public CommunicationObject _meter_last_month_comm_obj;
        public CommunicationObject _meter_last_year_comm_obj;
        public CommunicationObject _meter_actual_val_flow_comm_obj;
        public CommunicationObject _meter_current_day_flow_comm_obj;
        public CommunicationObject _meter_current_week_flow_comm_obj;
        public CommunicationObject _meter_current_month_flow_comm_obj;
        public CommunicationObject _meter_current_year_flow_comm_obj;
        public CommunicationObject _meter_last_day_flow_comm_obj;
        public CommunicationObject _meter_last_week_flow_comm_obj;
        public CommunicationObject _meter_last_month_flow_comm_obj;
        public CommunicationObject _meter_last_year_flow_comm_obj;

        public SysIrisCounter()
        {
            _name = Resources.SysIrisCounter.default_name;
        }

        /// <summary>"index" is required; the other attributes keep their defaults when missing.</summary>
        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            // index is read with int.Parse, so a missing or non-numeric index throws
            // FormatException.
            _index = int.Parse(el.GetAttribute("index"));
            _name = el.GetAttribute("label");
            int v;
            // The cast is not checked: a number outside the enum is kept as it stands.
            if (int.TryParse(el.GetAttribute("counter_type"), out v)) _counter_type = (SysIrisCounterType)v;
            if (int.TryParse(el.GetAttribute("counter_bus"), out v)) _counter_bus = (SysIrisBox.SysIrisAvailableBuses)v;
            // An empty attribute gives an empty group, so no KNX object is made for it.
            _knx_input_group = string.IsNullOrEmpty(el.GetAttribute("knx_input_group")) ? new KnxReadGroup(true) : new KnxReadGroup(true, el.GetAttribute("knx_input_group"), null, null);
            if (int.TryParse(el.GetAttribute("knx_mode"), out v)) _knx_mode = (SysIrisCounterKnxMode)v;
            if (int.TryParse(el.GetAttribute("knx_data_type"), out v)) _knx_data_type = (SysLogValueType)v;
            _invert_energy = el.GetAttribute("invert_energy") == "1";
            _is_sun_production = el.GetAttribute("is_sun_production") == "1";
            _compute_also_variation = el.GetAttribute("compute_variation") == "1";
            // Invariant culture is used on both read and write, so "0.25" means the same under any
            // locale; an unreadable value gives 0.
            double.TryParse(el.GetAttribute("default_bundle"), NumberStyles.Number, CultureInfo.InvariantCulture, out _default_bundle);
            if (el.HasAttribute("building_bundle")) _building_bundle = el.GetAttribute("building_bundle") == "1";
            if (el.HasAttribute("personal_bundle")) _personal_bundle = el.GetAttribute("personal_bundle") == "1";
            _water_bundle = el.GetAttribute("water_bundle") == "1";
            // A missing or non-numeric gateway gives -1 rather than TryParse's 0, which could
            // match a gateway with index 0.
            if (!int.TryParse(el.GetAttribute("modbus_gateway"), out _modbus_gateway_index)) _modbus_gateway_index = -1;
            // A failed parse gives 0; values above 255, e.g. "300", fail and so read as 0.
            byte.TryParse(el.GetAttribute("modbus_counter_id"), out _modbus_counter_id);
            if (int.TryParse(el.GetAttribute("modbus_counter_model"), out v)) _modbus_counter_model = (SysOnomCounter.OnomCounterModel)v;
            // Runs after counter_bus is read, so the grid shows the settings of the saved bus.
            updateProperties();
        }

        /// <summary>Finds the Modbus gateway saved by index, once every component is loaded.</summary>
        public void updateAfterSystemLoadFinished()
        {
            // Cleared first, so a counter moved to KNX, or whose gateway is gone, holds no
            // reference. The first gateway with the saved index wins.
            _modbus_gateway = null;
            if (_counter_bus != SysIrisBox.SysIrisAvailableBuses.Modbus || _parent == null || _parent.searchObjByType == null) return;
            foreach (object o in _parent.searchObjByType(typeof(SysGatewayModbus), true))
            {
                SysGatewayModbus g = o as SysGatewayModbus;
                if (g != null && g.index == _modbus_gateway_index)
                {
                    _modbus_gateway = g;
                    break;
                }
            }
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("counter_type", ((int)_counter_type).ToString());
            node.SetAttribute("counter_bus", ((int)_counter_bus).ToString());
            node.SetAttribute("knx_input_group", _knx_input_group == null ? "" : _knx_input_group.ToString());
            node.SetAttribute("knx_mode", ((int)_knx_mode).ToString());
            node.SetAttribute("knx_data_type", ((int)_knx_data_type).ToString());
            node.SetAttribute("invert_energy", _invert_energy ? "1" : "0");
            node.SetAttribute("is_sun_production", _is_sun_production ? "1" : "0");
            node.SetAttribute("compute_variation", _compute_also_variation ? "1" : "0");
            node.SetAttribute("default_bundle", _default_bundle.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("building_bundle", _building_bundle ? "1" : "0");
            node.SetAttribute("personal_bundle", _personal_bundle ? "1" : "0");
            node.SetAttribute("water_bundle", _water_bundle ? "1" : "0");
            // A linked gateway's current index is written, so a renumbered gateway is followed.
            // Without a link the saved index, possibly -1, is kept.
            node.SetAttribute("modbus_gateway", (_modbus_gateway != null ? _modbus_gateway.index : _modbus_gateway_index).ToString());
            node.SetAttribute("modbus_counter_id", _modbus_counter_id.ToString());
            node.SetAttribute("modbus_counter_model", ((int)_modbus_counter_model).ToString());
        }

        /// <summary>updateNode, then the index of every object made for this meter, by field name without the underscore.</summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            // Every public CommunicationObject field that holds an object becomes an attribute,
            // e.g. _meter_last_day_comm_obj is written as "meter_last_day_comm_obj". A new public
            // field of that type is written with no change here.
            foreach (FieldInfo f in typeof(SysIrisCounter).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.FieldType != typeof(CommunicationObject)) continue;
                CommunicationObject c = (CommunicationObject)f.GetValue(this);
                if (c != null) node.SetAttribute(f.Name.TrimStart('_'), c._index.ToString());
            }
        }

        /// <summary>
        /// First pass: drops the objects of an earlier generation, makes the meter's own object and,
        /// on KNX, the object of its input group.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Clearing every object first means statuses asked for in this generation get fresh
            // indexes in the current comm_objects, not ones from an earlier list.
            foreach (FieldInfo f in typeof(SysIrisCounter).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType == typeof(CommunicationObject)) f.SetValue(this, null);
            _main_comm_obj = new CommunicationObject();
            _main_comm_obj._type = CommunicationObject.ObjType._INT;
            // The index is the object's position in comm_objects, as ArrayList.Add returns it.
            _main_comm_obj._index = comm_objects.Add(_main_comm_obj);
            if (_counter_bus == SysIrisBox.SysIrisAvailableBuses.KNX && _knx_input_group != null && _knx_input_group.groups.Count > 0)
            {
                // The first group makes the object. The other groups are generated with it passed
                // in, and are skipped when the first gives none.
                CommunicationObject first = GenericComponent.KnxGroupIntoCommObjExt(_parent, _knx_input_group.groups[0].RawAddress, _knx_input_group.groups[0].ToString(), true,
                    CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, null, _knx_input_group.groups.Count > 1);
                _knx_input_comm_obj = first;
                for (int i = 1; i < _knx_input_group.groups.Count && first != null; i++)
                    GenericComponent.KnxGroupIntoCommObjExt(_parent, _knx_input_group.groups[i].RawAddress, _knx_input_group.groups[i].ToString(), true,
                        CommunicationObject.ObjFunctionType.GetStatus, comm_objects, ets_coll, first, true);
            }
        }

        /// <summary>Second pass: nothing is left to make once the statuses have asked for their objects.</summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
        }

        /// <summary>The object held in the field of that exact name, made on first request; null for an unknown name.</summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The name must match the field exactly, underscore included, e.g.
            // "_meter_current_day_comm_obj".
            FieldInfo f = typeof(SysIrisCounter).GetField(comm_obj_name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (f == null || f.FieldType != typeof(CommunicationObject)) return null;
            CommunicationObject c = (CommunicationObject)f.GetValue(this);
            // A repeated request returns the same object, so each status has one index per
            // generation.
            if (c == null)
            {
                c = new CommunicationObject();
                c._type = CommunicationObject.ObjType._INT;
                c._index = comm_objects.Add(c);
                f.SetValue(this, c);
            }
            return c;
        }

        /// <summary>The registers of the meter model, handled as the Onom box's meters handle them.</summary>
        SysOnomCounter ModbusMeter()
        {
            // A new SysOnomCounter is built on each call from the current settings and nothing of
            // it is kept. removeMeterFromModbus therefore acts on the gateway, id and model as
            // they are now, not as they were when the meter was added.
            SysOnomCounter meter = new SysOnomCounter();
            meter._name = _name;
            meter.modbus_gateway = _modbus_gateway;
            meter.modbus_counter_id = _modbus_counter_id;
            meter.modbus_counter_model = _modbus_counter_model;
            return meter;
        }

        public void recreateMeterIntoModbus()
        {
            ModbusMeter().recreateMeterIntoModbus();
        }

        public void removeMeterFromModbus()
        {
            ModbusMeter().removeMeterFromModbus();
        }

        /// <summary>Shows the KNX or the Modbus settings, following the bus.</summary>
        public void updateProperties()
        {
            // Any bus other than KNX shows the Modbus settings.
            bool knx = _counter_bus == SysIrisBox.SysIrisAvailableBuses.KNX;
            SetBrowsable("knx_input_group", knx);
            SetBrowsable("knx_mode", knx);
            SetBrowsable("knx_data_type", knx);
            SetBrowsable("modbus_gateway", !knx);
            SetBrowsable("modbus_counter_id", !knx);
            SetBrowsable("modbus_counter_model", !knx);
        }

        void SetBrowsable(string property, bool visible)
        {
            // Each named property must exist, or the lookup is null and this throws; renaming a
            // property means changing its name here too. Each also needs its own Browsable
            // attribute, as all six have; without one, AttributeCollection hands back the shared
            // default instance and that instance would be changed.
            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)[property].Attributes[typeof(BrowsableAttribute)];
            FieldInfo field = attr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            // When the field is not found, visibility stays as it was, with no error.
            if (field != null) field.SetValue(attr, visible);
        }

        public new SysIrisCounter Clone()
        {
            SysIrisCounter clone = (SysIrisCounter)base.Clone();
            // The clone shares the parent and the gateway with this counter.
            clone._parent = _parent;
            clone._modbus_gateway = _modbus_gateway;
            return clone;
        }

        public override string ToString() { return _name; }

        #region properties

        [Browsable(false)]
        [IgnoreGridView]
        public SysIrisBox parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(true)]
        [PropertyOrder(20)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysIrisCounterType counter_type
        {
            get { return _counter_type; }
            set { _counter_type = value; }
        }

        [Browsable(true)]
        [PropertyOrder(30)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool invert_energy
        {
            get { return _invert_energy; }
            set { _invert_energy = value; }
        }

        [Browsable(true)]
        [PropertyOrder(31)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool is_sun_production
        {
            get { return _is_sun_production; }
            set { _is_sun_production = value; }
        }

        [Browsable(true)]
        [PropertyOrder(32)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool compute_also_variation
        {
            get { return _compute_also_variation; }
            set { _compute_also_variation = value; }
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        public double default_bundle
        {
            get { return _default_bundle; }
            set { _default_bundle = value; }
        }

        [Browsable(true)]
        [PropertyOrder(41)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool building_bundle
        {
            get { return _building_bundle; }
            set { _building_bundle = value; }
        }

        [Browsable(true)]
        [PropertyOrder(42)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool personal_bundle
        {
            get { return _personal_bundle; }
            set { _personal_bundle = value; }
        }

        [Browsable(true)]
        [PropertyOrder(43)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool water_bundle
        {
            get { return _water_bundle; }
            set { _water_bundle = value; }
        }

        [Browsable(true)]
        [PropertyOrder(100)]
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysIrisBox.SysIrisAvailableBuses counter_bus
        {
            get { return _counter_bus; }
            // RefreshProperties.All makes the grid redraw, so the changed visibility shows at
            // once.
            set { _counter_bus = value; updateProperties(); }
        }

        [Browsable(true)]
        [PropertyOrder(110)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_input_group
        {
            get { return _knx_input_group; }
            set { _knx_input_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(111)]
        public SysIrisCounterKnxMode knx_mode
        {
            get { return _knx_mode; }
            set { _knx_mode = value; }
        }

        [Browsable(true)]
        [PropertyOrder(112)]
        public SysLogValueType knx_data_type
        {
            get { return _knx_data_type; }
            set { _knx_data_type = value; }
        }

        [Browsable(true)]
        [PropertyOrder(200)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus modbus_gateway
        {
            get { return _modbus_gateway; }
            // The saved index follows the gateway, and is -1 when the gateway is cleared.
            set { _modbus_gateway = value; _modbus_gateway_index = value == null ? -1 : value.index; }
        }

        [Browsable(true)]
        [PropertyOrder(210)]
        public byte modbus_counter_id
        {
            get { return _modbus_counter_id; }
            set { _modbus_counter_id = value; }
        }

        [Browsable(true)]
        [PropertyOrder(220)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysOnomCounter.OnomCounterModel modbus_counter_model
        {
            get { return _modbus_counter_model; }
            set { _modbus_counter_model = value; }
        }

        #endregion
    }
}

/*
 * Holds the settings of one logged variable inside a database object. These cover where its value
 * comes from (a KNX group, or a data point on a Modbus gateway), when a reading is stored, and how
 * stored data is thinned out over five age bands. A property grid edits the settings: some setters
 * raise intervals to the parent's minimum, and others call updateProperties to show or hide the
 * properties that depend on them. XML carries persistence: init reads attributes into the fields,
 * updateNode writes them back, and updateNodeForServer also writes a communication object index.
 * Modbus links are saved as indices and turned back into object references by
 * updateAfterSystemLoadFinished, which needs parent set and the gateways loaded first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using commComponents;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Inherits Clone and SetPropertyVisibility from CollectibleObject; both are used below. Every
    /// instance gets a fresh _db_id in the constructor, which init replaces when the XML already
    /// carries one.
    /// </summary>
    public class SysDBVariable : GlobalizedPropertyGrid.CollectibleObject
    {
        /// <summary>
        /// Owning database, hidden from the grid and from JSON. The interval setters read its
        /// read_gap_limit, and updateAfterSystemLoadFinished searches it for gateways, so it has to
        /// be assigned before either of them runs.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public SysDatabase parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        /// <summary>
        /// Position number saved as the "index" attribute; init treats that attribute as required
        /// and throws when it is missing or not an integer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Saved in XML under the attribute name "label", not "name".
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(0)]
        public string name
        {
            set { _name = value; }
            get { return _name; }
        }
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(5)]
        public string unit_of_measure
        {
            get { return _unit_of_measure; }
            set { _unit_of_measure = value; }
        }
        /// <summary>
        /// Defaults to 1. It is written to XML with "." as the decimal separator whatever the
        /// current culture, and converted back on reading.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(6)]
        public double conversion_factor
        {
            get { return _conversion_factor; }
            set { _conversion_factor = value; }
        }
        /// <summary>
        /// Assigning a source re-runs updateProperties. KNX shows val_type and KNX_group; any other
        /// value shows gateway and modbus_group instead. When the XML has no "val_source", init
        /// falls back to KNX.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(10)]
        public SysLogValueSource val_source
        {
            get { return _val_source; }
            set 
            { 
                _val_source = value;
                updateProperties();
            }
        }
        /// <summary>
        /// Shown in the grid only while the source is KNX; otherwise updateProperties hides it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(20)]
        public SysLogValueType val_type
        {
            get { return _val_type; }
            set { _val_type = value; }
        }
        /// <summary>
        /// Always holds an object: the constructor and init create a KnxReadGroup even when the XML
        /// has no "KNX_group" attribute.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [GlobalizedPropertyGrid.PropertyOrder(21)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_group
        {
            get { return _KNX_group; }
            set { _KNX_group = value; }
        }
        /// <summary>
        /// Assigning a gateway clears the chosen data point, because data points are looked up in
        /// the selected gateway's data. _modbus_DP_index is not reset here, but updateNode writes
        /// -1 whenever _modbus_DP is null, so the old index is never saved.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        [System.ComponentModel.TypeConverter(typeof(UIGatewayModbusConverter))]
        [Newtonsoft.Json.JsonIgnore]
        public SysGatewayModbus gateway
        {
            get { return _gateway; }
            set
            {
                _gateway = value;
                _modbus_DP = null;
            }
        }
        /// <summary>
        /// Keeps _modbus_DP_index in step with the chosen point: it takes the point's own index, or
        /// -1 when the point is cleared.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(31)]
        [System.ComponentModel.TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        [Newtonsoft.Json.JsonIgnore]
        public SysGatewayModbusDataPoint modbus_group
        {
            get { return _modbus_DP; }
            set
            {
                _modbus_DP = value;
                if (_modbus_DP != null) _modbus_DP_index = _modbus_DP.index;
                else _modbus_DP_index = -1;
            }
        }
        /// <summary>
        /// Decides which of read_gap and change_percentage are visible. updateProperties handles
        /// four values: val, polling, none and val_time.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        public SysLogValueStoreTrigger store_trigger
        {
            get { return _store_trigger; }
            set 
            { 
                _store_trigger = value;
                updateProperties();
            }
        }
        /// <summary>
        /// With no parent, any value is stored as given. With a parent, a value below
        /// read_gap_limit shows a message box and stores the limit instead. Example: with a limit
        /// of 60 s, entering 20 s shows the message and stores 60 s.
        /// </summary>
        [System.ComponentModel.Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(41)]
        public TimeSpan read_gap
        {
            get { return _read_gap; }
            set
            {
                if (_parent == null)
                {
                    _read_gap = value;
                    return;
                }
                if (value < _parent.read_gap_limit)
                {
                    System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "It's not possible to store data with interval smaller than " + _parent.read_gap_limit.TotalSeconds.ToString() + " seconds!");
                    _read_gap = _parent.read_gap_limit;
                    return;
                }
                _read_gap = value;
            }
        }
        /// <summary>
        /// Defaults to 10. Shown only when the store trigger is val or val_time. Saved with "." as
        /// the decimal separator, like conversion_factor.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(42)]
        public double change_percentage
        {
            get { return _change_percentage; }
            set { _change_percentage = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(45)]
        public SysLogValueStoreVal store_val
        {
            get { return _store_val; }
            set { _store_val = value; }
        }
        /// <summary>
        /// Each of the five purge setters re-runs updateProperties. Discard_values and
        /// Assign_random_val hide the matching gap property; any other technique shows it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        public SysLogValuePurgeTechnique after_day_purge
        {
            get { return _after_day_purge; }
            set 
            { 
                _after_day_purge = value;
                updateProperties();
            }
        }
        /// <summary>
        /// Unlike read_gap, this setter drops the value when there is no parent, so the field keeps
        /// its default of 15 minutes or whatever init set. Below read_gap_limit, the value is
        /// raised to the limit after a message box.
        /// </summary>
        [System.ComponentModel.Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        public TimeSpan after_day_gap
        {
            get { return _after_day_gap; }
            set
            {
                if (_parent == null) return;
                if (value < _parent.read_gap_limit)
                {
                    System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "It's not possible to store data with interval smaller than " + _parent.read_gap_limit.TotalSeconds.ToString() + " seconds!");
                    _after_day_gap = _parent.read_gap_limit;
                    return;
                }
                _after_day_gap = value;
            }
        }
        /// <summary>
        /// Defaults to Simple_mean, which keeps after_week_gap visible.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(60)]
        public SysLogValuePurgeTechnique after_week_purge
        {
            get { return _after_week_purge; }
            set 
            { 
                _after_week_purge = value;
                updateProperties();
            }
        }
        /// <summary>
        /// Same rules as after_day_gap: the value is ignored without a parent and raised to
        /// read_gap_limit when smaller.
        /// </summary>
        [System.ComponentModel.Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(61)]
        public TimeSpan after_week_gap
        {
            get { return _after_week_gap; }
            set
            {
                if (_parent == null) return;
                if (value < _parent.read_gap_limit)
                {
                    System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "It's not possible to store data with interval smaller than " + _parent.read_gap_limit.TotalSeconds.ToString() + " seconds!");
                    _after_week_gap = _parent.read_gap_limit;
                    return;
                }
                _after_week_gap = value;
            }
        }
        /// <summary>
        /// Defaults to Simple_mean, like the weekly band.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(70)]
        public SysLogValuePurgeTechnique after_month_purge
        {
            get { return _after_month_purge; }
            set 
            { 
                _after_month_purge = value;
                updateProperties();
            }
        }
        /// <summary>
        /// Defaults to one hour. Ignored without a parent; raised to read_gap_limit when smaller.
        /// </summary>
        [System.ComponentModel.Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(71)]
        public TimeSpan after_month_gap
        {
            get { return _after_month_gap; }
            set
            {
                if (_parent == null) return;
                if (value < _parent.read_gap_limit)
                {
                    System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "It's not possible to store data with interval smaller than " + _parent.read_gap_limit.TotalSeconds.ToString() + " seconds!");
                    _after_month_gap = _parent.read_gap_limit;
                    return;
                }
                _after_month_gap = value;
            }
        }
        /// <summary>
        /// Defaults to Discard_values, so after_6month_gap starts hidden once updateProperties has
        /// run.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(80)]
        public SysLogValuePurgeTechnique after_6month_purge
        {
            get { return _after_6month_purge; }
            set 
            { 
                _after_6month_purge = value;
                updateProperties();
            }
        }
        /// <summary>
        /// Defaults to six hours. Ignored without a parent; raised to read_gap_limit when smaller.
        /// </summary>
        [System.ComponentModel.Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(81)]
        public TimeSpan after_6month_gap
        {
            get { return _after_6month_gap; }
            set
            {
                if (_parent == null) return;
                if (value < _parent.read_gap_limit)
                {
                    System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "It's not possible to store data with interval smaller than " + _parent.read_gap_limit.TotalSeconds.ToString() + " seconds!");
                    _after_6month_gap = _parent.read_gap_limit;
                    return;
                }
                _after_6month_gap = value;
            }
        }
        /// <summary>
        /// Defaults to Discard_values, like the six-month band.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(90)]
        public SysLogValuePurgeTechnique after_year_purge
        {
            get { return _after_year_purge; }
            set 
            { 
                _after_year_purge = value;
                updateProperties();
            }
        }
        /// <summary>
        /// Defaults to 24 hours. Ignored without a parent; raised to read_gap_limit when smaller.
        /// </summary>
        [System.ComponentModel.Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(91)]
        public TimeSpan after_year_gap
        {
            get { return _after_year_gap; }
            set
            {
                if (_parent == null) return;
                if (value < _parent.read_gap_limit)
                {
                    System.Windows.Forms.MessageBox.Show(commonDefs.main_form, "It's not possible to store data with interval smaller than " + _parent.read_gap_limit.TotalSeconds.ToString() + " seconds!");
                    _after_year_gap = _parent.read_gap_limit;
                    return;
                }
                _after_year_gap = value;
            }
        }

        /// <summary>
        /// Kept out of JSON, like the parent property that wraps it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        private SysDatabase _parent;
        /// <summary>
        /// Identifier made by Utilities.GenerateId in the constructor, or read from the "db_id"
        /// attribute in init. It is written back on every updateNode.
        /// </summary>
        public string _db_id;
        public int _index;
        public string _name;
        private string _unit_of_measure;
        private double _conversion_factor = 1;
        private SysLogValueSource _val_source;
        private SysLogValueType _val_type;
        private KnxReadGroup _KNX_group;
        /// <summary>
        /// Gateway index read from "modbusGW_index", or -1 when that attribute is missing. It is
        /// used only to find _gateway in updateAfterSystemLoadFinished.
        /// </summary>
        public int _modbusGW_index;
        /// <summary>
        /// Only the object reference is excluded from JSON. Newtonsoft serializes public fields by
        /// default, so the two index fields still carry the Modbus link in JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public SysGatewayModbus _gateway;
        /// <summary>
        /// Key of the data point within the gateway's data. -1 means no point is chosen.
        /// </summary>
        public int _modbus_DP_index;
        [Newtonsoft.Json.JsonIgnore]
        public SysGatewayModbusDataPoint _modbus_DP;
        private SysLogValueStoreTrigger _store_trigger;
        /// <summary>
        /// Default storage interval of five minutes.
        /// </summary>
        private TimeSpan _read_gap = new TimeSpan(0, 5, 0);
        private double _change_percentage = 10;
        private SysLogValueStoreVal _store_val;
        private SysLogValuePurgeTechnique _after_day_purge;
        /// <summary>
        /// Purge bands get coarser with age: 15 min, 30 min, 1 h, 6 h and 24 h. The week and month
        /// bands average; the six-month and year bands discard.
        /// </summary>
        private TimeSpan _after_day_gap = new TimeSpan(0, 15, 0);
        private SysLogValuePurgeTechnique _after_week_purge = SysLogValuePurgeTechnique.Simple_mean;
        private TimeSpan _after_week_gap = new TimeSpan(0, 30, 0);
        private SysLogValuePurgeTechnique _after_month_purge = SysLogValuePurgeTechnique.Simple_mean;
        private TimeSpan _after_month_gap = new TimeSpan(1, 00, 0);
        private SysLogValuePurgeTechnique _after_6month_purge = SysLogValuePurgeTechnique.Discard_values;
        private TimeSpan _after_6month_gap = new TimeSpan(6, 00, 0);
        private SysLogValuePurgeTechnique _after_year_purge = SysLogValuePurgeTechnique.Discard_values;
        private TimeSpan _after_year_gap = new TimeSpan(24, 00, 0);
        /// <summary>
        /// Set only by readMainCommObjFromXml, as a new object that holds just an index.
        /// updateNodeForServer writes it back, and it is left out of updateNode.
        /// </summary>
        public CommunicationObject _main_comm_obj;
        /// <summary>
        /// New variables start with a fresh identifier and an empty KNX read group. No parent is
        /// set, so the gap setters other than read_gap ignore writes until one is assigned.
        /// </summary>
        public SysDBVariable()
        {
            _db_id = Utils.Utilities.GenerateId();
            _KNX_group = new KnxReadGroup(true);
        }

        /// <summary>
        /// Supplies the localized default name from the SysDBVariable resources.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysDBVariable.default_name;
        }

        /// <summary>
        /// Reads a saved variable from an XML element. "index", "label", "conversion_factor" and
        /// "val_type" are read unconditionally. GetAttribute returns an empty string for a missing
        /// attribute, so missing numeric ones make Parse throw. The later attributes are checked
        /// for presence, and the field keeps its default when one is absent. All values go into
        /// fields directly, so no clamping, message box or updateProperties happens here.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement temp_element = (XmlElement)node;
            _index = Int32.Parse(temp_element.GetAttribute("index"));
            _name = temp_element.GetAttribute("label");
            // When the element has no id, one is generated and written into the element passed in,
            // which changes the caller's XML.
            if (temp_element.Attributes["db_id"] != null)
            {
                _db_id = temp_element.Attributes["db_id"].Value;
            }
            else
            {
                _db_id = Utils.Utilities.GenerateId();
                temp_element.SetAttribute("db_id", _db_id);
            }

            // The number is saved with ".", so "." is swapped for the current culture's separator
            // before parsing. Example: under a culture that uses ",", "2.5" becomes "2,5" and
            // parses as 2.5.
            _conversion_factor = Double.Parse(temp_element.GetAttribute("conversion_factor").Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            _unit_of_measure = temp_element.GetAttribute("unit_of_measure");
            // The saved integer is cast straight to the enum.
            _val_type = (SysLogValueType)Int32.Parse(temp_element.GetAttribute("val_type"));
            // An empty or missing "val_source" falls back to KNX.
            if (!String.IsNullOrEmpty(temp_element.GetAttribute("val_source")))
                _val_source = (SysLogValueSource)Int32.Parse(temp_element.GetAttribute("val_source"));
            else _val_source = SysLogValueSource.KNX;
            // A non-empty "KNX_group" string is handed to the KnxReadGroup constructor; otherwise
            // an empty group is created.
            if (!String.IsNullOrEmpty(temp_element.GetAttribute("KNX_group")))
                _KNX_group = new KnxReadGroup(true, temp_element.GetAttribute("KNX_group"));
            else _KNX_group = new KnxReadGroup(true);

            // Stored only as a number here. The gateway object is found later, once all objects
            // exist.
            if (node.Attributes["modbusGW_index"] != null)
            {
                _modbusGW_index = Int32.Parse(node.Attributes["modbusGW_index"].Value);
            }
            else _modbusGW_index = -1;

            // Only a missing attribute gives -1. A value that does not parse leaves the index at
            // 0, because TryParse writes 0 on failure.
            if (node.Attributes["modbus_group"] != null)
            {
                Int32.TryParse(node.Attributes["modbus_group"].Value, out _modbus_DP_index);
            }
            else _modbus_DP_index = -1;

            // The optional enum settings are cast straight from their saved integers.
            if (node.Attributes["store_trigger"] != null) _store_trigger = (SysLogValueStoreTrigger)Int32.Parse(temp_element.GetAttribute("store_trigger"));
            // Intervals are saved as whole seconds. Example: "900" becomes 15 minutes.
            if (node.Attributes["read_gap"] != null) _read_gap = TimeSpan.FromSeconds((double)Int64.Parse(temp_element.GetAttribute("read_gap")));
            // Uses the same decimal-separator swap as conversion_factor.
            if (node.Attributes["change_percentage"] != null) _change_percentage = Double.Parse(temp_element.GetAttribute("change_percentage").Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            if (node.Attributes["store_val"] != null) _store_val = (SysLogValueStoreVal)Int32.Parse(temp_element.GetAttribute("store_val"));
            if (node.Attributes["after_day_purge"] != null) _after_day_purge = (SysLogValuePurgeTechnique)Int32.Parse(temp_element.GetAttribute("after_day_purge"));
            if (node.Attributes["after_day_gap"] != null) _after_day_gap = TimeSpan.FromSeconds((double)Int64.Parse(temp_element.GetAttribute("after_day_gap")));
            if (node.Attributes["after_week_purge"] != null) _after_week_purge = (SysLogValuePurgeTechnique)Int32.Parse(temp_element.GetAttribute("after_week_purge"));
            if (node.Attributes["after_week_gap"] != null) _after_week_gap = TimeSpan.FromSeconds((double)Int64.Parse(temp_element.GetAttribute("after_week_gap")));
            if (node.Attributes["after_month_purge"] != null) _after_month_purge = (SysLogValuePurgeTechnique)Int32.Parse(temp_element.GetAttribute("after_month_purge"));
            if (node.Attributes["after_month_gap"] != null) _after_month_gap = TimeSpan.FromSeconds((double)Int64.Parse(temp_element.GetAttribute("after_month_gap")));
            if (node.Attributes["after_6month_purge"] != null) _after_6month_purge = (SysLogValuePurgeTechnique)Int32.Parse(temp_element.GetAttribute("after_6month_purge"));
            if (node.Attributes["after_6month_gap"] != null) _after_6month_gap = TimeSpan.FromSeconds((double)Int64.Parse(temp_element.GetAttribute("after_6month_gap")));
            if (node.Attributes["after_year_purge"] != null) _after_year_purge = (SysLogValuePurgeTechnique)Int32.Parse(temp_element.GetAttribute("after_year_purge"));
            if (node.Attributes["after_year_gap"] != null) _after_year_gap = TimeSpan.FromSeconds((double)Int64.Parse(temp_element.GetAttribute("after_year_gap")));
        }
        /// <summary>
        /// Reads "main_comm_obj" as an integer with a default of -1. When the helper reports
        /// success, it creates a communication object that carries only that index.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement temp_element = (XmlElement)node;
            int cm_index = -1;
            if (temp_element.GetAttributeAsInt("main_comm_obj", out cm_index, -1))
            {
                _main_comm_obj = new CommunicationObject();
                _main_comm_obj._index = cm_index;
            }
        }
        /// <summary>
        /// Turns the saved Modbus indices into references. It does nothing for KNX variables and
        /// needs _parent set for Modbus ones. It writes the fields directly, so the gateway
        /// setter's clearing of the data point does not happen.
        /// </summary>
        public void updateAfterSystemLoadFinished()
        {
            if (_val_source == SysLogValueSource.Modbus)
            {
                // Collects every SysGatewayModbus the parent's search returns. The cast in the
                // loop relies on that search returning only that type.
                List<Object> gws = _parent.searchObjByType(typeof(SysGatewayModbus), true);
                foreach (object o in gws)
                {
                    // The first gateway whose index matches wins.
                    if (((SysGatewayModbus)o).index == _modbusGW_index)
                    {
                        _gateway = (SysGatewayModbus)o;
                        break;
                    }
                }
                // When no gateway matched, _gateway keeps its previous value, so the data point
                // lookup runs only against a known gateway.
                if (_gateway != null)
                {
                    // The data point is looked up by its saved key in the gateway's data.
                    _gateway.data.TryGetValue(_modbus_DP_index, out _modbus_DP);
                }
            }
        }

        /// <summary>
        /// Writes every setting back as attributes of the given element, in the format init reads.
        /// The element is changed in place and not replaced.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("db_id", _db_id);
            // Formats in the current culture and then turns its separator into ".". Example: 2,5
            // is saved as "2.5".
            node.SetAttribute("conversion_factor", _conversion_factor.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."));
            node.SetAttribute("unit_of_measure", _unit_of_measure);
            node.SetAttribute("val_type", ((int)_val_type).ToString());
            node.SetAttribute("val_source", ((int)_val_source).ToString());
            // KNX_group is saved as the text of the group's ToString.
            if (_KNX_group != null) node.SetAttribute("KNX_group", _KNX_group.ToString());
            // Without a gateway, "modbusGW_index" is not written, and init then reads -1 for it.
            if (_gateway != null) node.SetAttribute("modbusGW_index", _gateway.index.ToString());
            // A null data point is saved as -1 even if _modbus_DP_index still holds an old key.
            if (_modbus_DP == null) node.SetAttribute("modbus_group", "-1");
            else node.SetAttribute("modbus_group", _modbus_DP_index.ToString());
            node.SetAttribute("store_trigger", ((int)_store_trigger).ToString());
            // Intervals are rounded to whole seconds. Example: 90.6 s is saved as "91".
            node.SetAttribute("read_gap", ((long)Math.Round(_read_gap.TotalSeconds)).ToString());
            node.SetAttribute("change_percentage", _change_percentage.ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."));
            node.SetAttribute("store_val", ((int)_store_val).ToString());
            node.SetAttribute("after_day_purge", ((int)_after_day_purge).ToString());
            node.SetAttribute("after_day_gap", ((long)Math.Round(_after_day_gap.TotalSeconds)).ToString());
            node.SetAttribute("after_week_purge", ((int)_after_week_purge).ToString());
            node.SetAttribute("after_week_gap", ((long)Math.Round(_after_week_gap.TotalSeconds)).ToString());
            node.SetAttribute("after_month_purge", ((int)_after_month_purge).ToString());
            node.SetAttribute("after_month_gap", ((long)Math.Round(_after_month_gap.TotalSeconds)).ToString());
            node.SetAttribute("after_6month_purge", ((int)_after_6month_purge).ToString());
            node.SetAttribute("after_6month_gap", ((long)Math.Round(_after_6month_gap.TotalSeconds)).ToString());
            node.SetAttribute("after_year_purge", ((int)_after_year_purge).ToString());
            node.SetAttribute("after_year_gap", ((long)Math.Round(_after_year_gap.TotalSeconds)).ToString());
        }
        /// <summary>
        /// Writes the same attributes as updateNode and, when a communication object is attached,
        /// its index under "main_comm_obj".
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if (_main_comm_obj != null) node.SetAttribute("main_comm_obj", _main_comm_obj._index.ToString());
        }

        /// <summary>
        /// Shows or hides grid properties to match the current source, store trigger and purge
        /// techniques. Source properties go through the inherited SetPropertyVisibility. The others
        /// are changed by flipping the Browsable attribute instances that TypeDescriptor returns
        /// for this object.
        /// </summary>
        public void updateProperties()
        {
            System.Reflection.BindingFlags flags;
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(this);
            // KNX shows the KNX pair and hides the Modbus pair. Any other source does the reverse.
            if (_val_source == SysLogValueSource.KNX)
            {
                SetPropertyVisibility("val_type", true);
                SetPropertyVisibility("KNX_group", true);
                SetPropertyVisibility("gateway", false);
                SetPropertyVisibility("modbus_group", false);
            }
            else
            {
                SetPropertyVisibility("val_type", false);
                SetPropertyVisibility("KNX_group", false);
                SetPropertyVisibility("gateway", true);
                SetPropertyVisibility("modbus_group", true);
            }

            // val shows only change_percentage, polling only read_gap, none neither, and val_time
            // both. Any other value leaves both as they were.
            switch (_store_trigger)
            {
                case SysLogValueStoreTrigger.val:
                    {
                        // BrowsableAttribute has no public setter, so reflection writes the
                        // non-public instance field named by commonDefs.BrowsableField.
                        System.ComponentModel.BrowsableAttribute attr = (System.ComponentModel.BrowsableAttribute)properties["read_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                        flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                        attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, false);
                        attr = (System.ComponentModel.BrowsableAttribute)properties["change_percentage"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, true);
                        break;
                    }
                case SysLogValueStoreTrigger.polling:
                    {
                        System.ComponentModel.BrowsableAttribute attr = (System.ComponentModel.BrowsableAttribute)properties["read_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                        flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                        attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, true);
                        attr = (System.ComponentModel.BrowsableAttribute)properties["change_percentage"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, false);
                        break;
                    }
                case SysLogValueStoreTrigger.none:
                    {
                        System.ComponentModel.BrowsableAttribute attr = (System.ComponentModel.BrowsableAttribute)properties["read_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                        flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                        attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, false);
                        attr = (System.ComponentModel.BrowsableAttribute)properties["change_percentage"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, false);
                        break;
                    }
                case SysLogValueStoreTrigger.val_time:
                    {
                        System.ComponentModel.BrowsableAttribute attr = (System.ComponentModel.BrowsableAttribute)properties["read_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                        flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                        attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, true);
                        attr = (System.ComponentModel.BrowsableAttribute)properties["change_percentage"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                        attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, true);
                        break;
                    }
            }
            // Reads the purge settings through their properties. A gap is hidden for
            // Discard_values and Assign_random_val and shown for every other technique.
            switch (after_day_purge)
            {
                case SysLogValuePurgeTechnique.Discard_values:
                case SysLogValuePurgeTechnique.Assign_random_val:
                    // This variable is declared in the first case section and is also used in
                    // default, which C# allows within one switch block.
                    System.ComponentModel.BrowsableAttribute attr;
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr = (System.ComponentModel.BrowsableAttribute)properties["after_day_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, false);
                    break;
                default:
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr = (System.ComponentModel.BrowsableAttribute)properties["after_day_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr, true);
                    break;
            }
            // Same rule for the weekly band. It uses its own variable name, because attr is
            // already declared in this method's scope.
            switch (after_week_purge)
            {
                case SysLogValuePurgeTechnique.Discard_values:
                case SysLogValuePurgeTechnique.Assign_random_val:
                    System.ComponentModel.BrowsableAttribute attr2;
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr2 = (System.ComponentModel.BrowsableAttribute)properties["after_week_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr2.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr2, false);
                    break;
                default:
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr2 = (System.ComponentModel.BrowsableAttribute)properties["after_week_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr2.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr2, true);
                    break;
            }
            // Same rule for the monthly band.
            switch (after_month_purge)
            {
                case SysLogValuePurgeTechnique.Discard_values:
                case SysLogValuePurgeTechnique.Assign_random_val:
                    System.ComponentModel.BrowsableAttribute attr3;
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr3 = (System.ComponentModel.BrowsableAttribute)properties["after_month_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr3.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr3, false);
                    break;
                default:
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr3 = (System.ComponentModel.BrowsableAttribute)properties["after_month_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr3.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr3, true);
                    break;
            }
            // Same rule for the six-month band.
            switch (after_6month_purge)
            {
                case SysLogValuePurgeTechnique.Discard_values:
                case SysLogValuePurgeTechnique.Assign_random_val:
                    System.ComponentModel.BrowsableAttribute attr4;
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr4 = (System.ComponentModel.BrowsableAttribute)properties["after_6month_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr4.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr4, false);
                    break;
                default:
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr4 = (System.ComponentModel.BrowsableAttribute)properties["after_6month_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr4.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr4, true);
                    break;
            }
            // Same rule for the yearly band.
            switch (after_year_purge)
            {
                case SysLogValuePurgeTechnique.Discard_values:
                case SysLogValuePurgeTechnique.Assign_random_val:
                    System.ComponentModel.BrowsableAttribute attr5;
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr5 = (System.ComponentModel.BrowsableAttribute)properties["after_year_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr5.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr5, false);
                    break;
                default:
                    flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    attr5 = (System.ComponentModel.BrowsableAttribute)properties["after_year_gap"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    attr5.GetType().GetField(commonDefs.BrowsableField, flags).SetValue(attr5, true);
                    break;
            }
        }

        /// <summary>
        /// Copies the object through the base Clone, then reattaches the parent and Modbus
        /// references through their setters.
        /// </summary>
        public SysDBVariable Clone()
        {
            var res = (SysDBVariable)base.Clone();
            res.parent = this.parent;
            // gateway must be assigned before modbus_group, because the gateway setter clears the
            // data point. Swapping these two lines would leave the clone with no data point.
            res.gateway = this.gateway;
            // The modbus_group setter also sets the clone's _modbus_DP_index from the point, or to
            // -1 when there is none.
            res.modbus_group = this.modbus_group;
            return res;
        }
    }
}

/*
 * Models one logged event source: where its value comes from (a KNX group, a Modbus gateway data
 * point or a system status), when a value is stored, how an event is cleared, and whether push or
 * email notifications go out. init reads the fields from an XML element and keeps links to other
 * objects only as indexes. updateAfterSystemLoadFinished must run after all other objects are
 * loaded, to turn those indexes into the email account, address book, gateway and data point
 * objects. updateNode writes the same attributes back, so it and init must stay in step. The
 * property setters and getters serve a property grid, keep value type, store trigger and clear
 * mode consistent with each other, and call updateProperties to show or hide the dependent fields.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using Newtonsoft.Json;
using UndoMethods;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Linq;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Implements IDynamicHiddenEnum so the grid can hide enum choices whose validity depends on
    /// other fields; see GetDynamicHiddenEnumValues.
    /// </summary>
    public class SysLogEventSource : CollectibleObject, IDynamicHiddenEnum
    {

        public override string GetDefaultName()
        {
            return Resources.SysLogEventSource.default_name;
        }

        /// <summary>
        /// Owning manager. init reads its categories and updateAfterSystemLoadFinished uses its
        /// searchObjByType, so it must be set before either of them is called.
        /// </summary>
        [JsonIgnore]
        private SysLogManager _parent;

        /// <summary>
        /// Key under which the collection editor stores the source in its dictionary; generated in
        /// the constructor, and in init when the element has none.
        /// </summary>
        private string _db_id;
        private int _index;
        private string _name;
        private SysLogCategory _category;
        /// <summary>
        /// One flag per notification type 0 to 3. updateNode writes them as a comma list of the set
        /// positions, so {true,false,true,false} is saved as "0,2".
        /// </summary>
        private bool[] _pushTypes = new bool[4] { true, true, true, true };
        private bool[] _emailTypes = new bool[4] { true, true, true, true };

        private bool _enablePush = false;
        private bool _enableEmail = false;
        /// <summary>
        /// Indexes read by init, or -1 when the attribute is absent, until
        /// updateAfterSystemLoadFinished resolves them into _emailAccount and _emailRecipients.
        /// </summary>
        private int _emailAccount_index;
        private SysEmailAccount _emailAccount = null;
        private int _emailRecipients_index;
        private SysAddressBook _emailRecipients = null;
        /// <summary>
        /// Selects which group of fields supplies the value (KNX group, Modbus data point or system
        /// status); updateProperties shows only that group in the grid.
        /// </summary>
        private SysLogEventValueSource _val_source = SysLogEventValueSource.KNX;

        private SysLogValueType _val_type;
        /// <summary>
        /// Defaults to 1; it is saved with a dot as decimal separator whatever the current culture
        /// is.
        /// </summary>
        private double _conversion_factor = 1;
        private KnxReadGroup _KNX_group;
        /// <summary>
        /// Together these identify the system status used when the source is System; an empty id
        /// and a type id of -1 mean that no status is chosen.
        /// </summary>
        private String _status_from_sys_id;
        private int _status_from_sys_type_id;
        /// <summary>
        /// Saved indexes of the Modbus gateway and its data point, -1 when absent; _gateway and
        /// _modbus_DP hold the objects they resolve to.
        /// </summary>
        public int _modbusGW_index;
        [JsonIgnore]
        public SysGatewayModbus _gateway;
        public int _modbus_DP_index;
        [JsonIgnore]
        public SysGatewayModbusDataPoint _modbus_DP;
        private bool _evaluate_on_change = true;
        /// <summary>
        /// Decides which of _specific_value, _limit_low and _limit_high are shown in the grid.
        /// </summary>
        private SysLogEventValueStoreTrigger _store_trigger = SysLogEventValueStoreTrigger.EveryValue;
        private double _specific_value = 0;
        private double _limit_low = 0;
        private double _limit_high = 0;
        private bool _track_cleareance = false;
        private SysLogEventClearMode _clear_mode = SysLogEventClearMode.auto;
        /// <summary>
        /// Read only by updateNodeForServer, which adds its index to the node when it is set.
        /// </summary>
        public CommunicationObject _main_comm_obj = null;

        public SysLogEventSource()
        {
            // A new source gets a fresh id and an empty KNX read group, built with the same flag
            // init uses when no group is saved.
            _db_id = Utilities.GenerateId();
            _KNX_group = new KnxReadGroup(true);
        }

        public SysLogEventSource ShallowCopy()
        {
            // MemberwiseClone copies field values only, so the copy shares the flag arrays, the
            // parent and all linked objects with this instance.
            return (SysLogEventSource)this.MemberwiseClone();
        }


        /// <summary>
        /// Loads every field from a source element. index, conversion_factor and val_type are
        /// parsed with no fallback, so the element must carry them or parsing throws. Links to
        /// email objects and the Modbus data point stay as indexes until
        /// updateAfterSystemLoadFinished runs.
        /// </summary>
        public void init(System.Xml.XmlNode node)
        {
            XmlElement e = (XmlElement)node;
            _index = Int32.Parse(e.GetAttribute("index"));
            _name = e.GetAttribute("label").ToString();
            // An element without db_id gets a new one written back into it, so later saves and
            // loads keep the same id.
            if (e.Attributes["db_id"] != null)
            {
                _db_id = e.Attributes["db_id"].Value;
            }
            else
            {
                _db_id = Utilities.GenerateId();
                e.SetAttribute("db_id", _db_id);
            }

            // The file stores a dot as decimal separator; it is replaced by the current culture's
            // separator before parsing, so "0.5" still reads as 0.5 in a culture that uses a
            // comma.
            _conversion_factor = Double.Parse(e.GetAttribute("conversion_factor").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            _val_type = (SysLogValueType)Int32.Parse(e.GetAttribute("val_type"));
            // A missing or empty val_source means KNX.
            if (!string.IsNullOrEmpty(e.GetAttribute("val_source")))
            {
                _val_source = (SysLogEventValueSource)Int32.Parse(e.GetAttribute("val_source"));
            }
            else
            {
                _val_source = SysLogEventValueSource.KNX;
            }

            // For a System source the value type is derived from the chosen status and overrides
            // the val_type just parsed.
            if (_val_source == SysLogEventValueSource.System)
            {
                if (e.Attributes["status_from_sys_id"] != null)
                {
                    _status_from_sys_id = e.Attributes["status_from_sys_id"].Value;
                }
                if (e.Attributes["status_from_sys_type_id"] != null)
                {
                    _status_from_sys_type_id = Int32.Parse(e.Attributes["status_from_sys_type_id"].Value);
                }
                else
                {
                    _status_from_sys_type_id = -1;
                }

                // status_from_sys looks the status up from the two fields set just above, so they
                // must be read first.
                GenericStatusDesc status_desc = status_from_sys;
                if (status_desc != null)
                {
                    // ValueBin and Value map to UInt_2byte and threshold to threshold; any other
                    // status type keeps the parsed val_type.
                    switch (status_desc.type)
                    {
                        case (GenericStatusDesc.GenericStatusDescType.ValueBin):
                        case (GenericStatusDesc.GenericStatusDescType.Value):
                            _val_type = SysLogValueType.UInt_2byte;
                            break;
                        case (GenericStatusDesc.GenericStatusDescType.threshold):
                            _val_type = SysLogValueType.threshold;
                            break;
                    }
                    // When the derived type differs from the saved attribute, the element itself
                    // is corrected in place.
                    if (e.Attributes["val_type"] != null)
                    {
                        if (Int32.Parse(e.Attributes["val_type"].Value) != (int)_val_type)
                            e.Attributes["val_type"].Value = ((int)(_val_type)).ToString();
                    }
                }
            }

            // A missing or empty KNX_group yields a new empty read group, never null.
            if (!string.IsNullOrEmpty(e.GetAttribute("KNX_group")))
                _KNX_group = new KnxReadGroup(true, e.GetAttribute("KNX_group"));
            else
                _KNX_group = new KnxReadGroup(true);

            if (node.Attributes["modbusGW_index"] != null)
            {
                _modbusGW_index = Int32.Parse(node.Attributes["modbusGW_index"].Value);
            }
            else
            {
                _modbusGW_index = -1;
            }

            if (node.Attributes["modbus_group"] != null)
            {
                // TryParse leaves 0 in _modbus_DP_index when the attribute is not a number.
                Int32.TryParse(node.Attributes["modbus_group"].Value, out _modbus_DP_index);
            }
            else
            {
                _modbus_DP_index = -1;
            }

            // evaluate_on_change defaults to true; store_trigger keeps its current value,
            // EveryValue on a new object, when the attribute is absent.
            _evaluate_on_change = e.GetAttributeAsBoolean("evaluate_on_change", true);

            if (node.Attributes["store_trigger"] != null)
            {
                _store_trigger = (SysLogEventValueStoreTrigger)int.Parse(e.GetAttribute("store_trigger"));
            }

            // Missing limits and a missing specific value read as 0.
            e.GetAttributeAsDouble("specific_value", out _specific_value, 0);
            e.GetAttributeAsDouble("limit_low", out _limit_low, 0);
            e.GetAttributeAsDouble("limit_high", out _limit_high, 0);

            // The category is taken only if the number parses and the parent has a category with
            // that key; otherwise _category is left unchanged.
            if (node.Attributes["category"] != null)
            {
                int category_id = -1;
                if (int.TryParse(node.Attributes["category"].Value, out category_id))
                {
                    if (_parent.categories.ContainsKey(category_id))
                        _category = _parent.categories[category_id];
                }
            }

            // Clearance tracking defaults to off; clear_mode keeps its current value when the
            // attribute is absent.
            _track_cleareance = e.GetAttributeAsBoolean("track_cleareance", false);
            if (node.Attributes["clear_mode"] != null)
            {
                _clear_mode = (SysLogEventClearMode)int.Parse(e.GetAttribute("clear_mode"));
            }



            _enablePush = e.GetAttributeAsBoolean("enablePush", false);
            // Both flag arrays are rebuilt from scratch. With the attribute present only the
            // listed positions are set, so an empty string leaves all four false; with it absent
            // all four are true. Entries other than 0 to 3 are ignored.
            _pushTypes = new bool[4];
            if (node.Attributes["pushTypes"] != null)
            {
                // A null attribute value is treated as an empty list.
                string attr_value = node.Attributes["pushTypes"].Value == null ? "" : node.Attributes["pushTypes"].Value;
                String[] pushTypes = attr_value.Split(',');
                foreach (String p in pushTypes)
                {

                    switch (p)
                    {
                        case "0":
                            _pushTypes[0] = true;
                            break;
                        case "1":
                            _pushTypes[1] = true;
                            break;
                        case "2":
                            _pushTypes[2] = true;
                            break;
                        case "3":
                            _pushTypes[3] = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                _pushTypes = new bool[4] { true, true, true, true };
            }

            // emailTypes is read with the same rules as pushTypes.
            _enableEmail = e.GetAttributeAsBoolean("enableEmail", false);
            _emailTypes = new bool[4];
            if (node.Attributes["emailTypes"] != null)
            {
                string attr_value = node.Attributes["emailTypes"].Value == null ? "" : node.Attributes["emailTypes"].Value;
                String[] emailTypes = attr_value.Split(',');
                foreach (String p in emailTypes)
                {

                    switch (p)
                    {
                        case "0":
                            _emailTypes[0] = true;
                            break;
                        case "1":
                            _emailTypes[1] = true;
                            break;
                        case "2":
                            _emailTypes[2] = true;
                            break;
                        case "3":
                            _emailTypes[3] = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                _emailTypes = new bool[4] { true, true, true, true };
            }

            // Email links are kept as indexes, -1 when absent, until updateAfterSystemLoadFinished
            // resolves them.
            e.GetAttributeAsInt("emailAccount", out _emailAccount_index, -1);
            e.GetAttributeAsInt("emailRecipients", out _emailRecipients_index, -1);
        }

        /// <summary>
        /// Resolves the saved indexes into objects once the whole system is loaded: the email
        /// account among all SysEmailAccount objects, the recipients in the address book of the
        /// first SysComp found, and, for a Modbus source, the gateway and then its data point. An
        /// index with no match leaves that link as it was.
        /// </summary>
        public void updateAfterSystemLoadFinished()
        {
            if (_emailAccount_index!=-1)
            {
                var email_accs = _parent.searchObjByType.Invoke(typeof(SysEmailAccount), true);
                foreach (SysEmailAccount pemail in email_accs)
                {
                    if (pemail.index == _emailAccount_index)
                    {
                        _emailAccount = pemail;
                        break;
                    }
                }
            }

            if (_emailRecipients_index != -1)
            {
                // Takes the first SysComp returned, so the search must return at least one.
                var comp = ((SysComp)_parent.searchObjByType.Invoke(typeof(SysComp), true)[0]);
                foreach (SysAddressBook contact in comp.address_book)
                {
                    if(contact.index==_emailRecipients_index)
                    {
                        _emailRecipients = contact;
                        break;
                    }
                }
            }
 

            if(_val_source==SysLogEventValueSource.Modbus)
            {
                List<object> gwCompNode = _parent.searchObjByType.Invoke(typeof(SysGatewayModbus), true);
                foreach (SysGatewayModbus gw in gwCompNode)
                {
                    if (gw.index == _modbusGW_index)
                    {
                        _gateway = gw;
                        break;
                    }
                }
                if (_gateway != null)
                {
                    // The data point is looked up by _modbus_DP_index in the gateway's data;
                    // TryGetValue sets _modbus_DP to null when the key is missing.
                    _gateway.data.TryGetValue(_modbus_DP_index, out _modbus_DP);
                }
            }
        }

        /// <summary>
        /// Writes every field back as attributes in the form init reads: numbers use a dot as
        /// decimal separator, and booleans are written as "1" or "0".
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("db_id", _db_id);
            node.SetAttribute("conversion_factor", _conversion_factor.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."));
            node.SetAttribute("val_source", ((int)_val_source).ToString());


            if (_KNX_group != null)
                node.SetAttribute("KNX_group", _KNX_group.ToString());

            // modbusGW_index is written only when a gateway is linked, while modbus_group is
            // always written, as -1 when there is no data point.
            if (_gateway != null)
                node.SetAttribute("modbusGW_index", _gateway.index.ToString());

            if(_modbus_DP==null)
                node.SetAttribute("modbus_group", "-1");
            else
                node.SetAttribute("modbus_group", _modbus_DP.index.ToString());

            // The status ids are saved only for a System source.
            if (_val_source == SysLogEventValueSource.System)
            {
                node.SetAttribute("status_from_sys_id", _status_from_sys_id);
                node.SetAttribute("status_from_sys_type_id", _status_from_sys_type_id.ToString());
            }

            node.SetAttribute("val_type", ((int)_val_type).ToString());
            node.SetAttribute("evaluate_on_change", _evaluate_on_change ? "1" : "0");
            node.SetAttribute("store_trigger", ((int)_store_trigger).ToString());

            node.SetAttribute("specific_value", _specific_value.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."));
            node.SetAttribute("limit_low", _limit_low.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."));
            node.SetAttribute("limit_high", _limit_high.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."));

            node.SetAttribute("track_cleareance", _track_cleareance ? "1" : "0");
            node.SetAttribute("clear_mode", ((int)_clear_mode).ToString());
            // category is omitted when none is set, and init then leaves it unset.
            if (_category != null)
                node.SetAttribute("category", _category.index.ToString());

            node.SetAttribute("enablePush", _enablePush ? "1" : "0");
            // The flags become a comma list of the set positions with the trailing comma trimmed,
            // so {true,true,false,true} gives "0,1,3", and all false gives an empty string, which
            // init reads back as all false.
            string arr = "";
            int c_count = 0;
            if (_pushTypes[0])
            {
                arr = "0,";
                c_count++;
            }
            if (_pushTypes[1])
            {
                arr += "1,";
                c_count++;
            }
            if (_pushTypes[2])
            {
                arr += "2,";
                c_count++;
            }
            if (_pushTypes[3])
            {
                arr += "3,";
                c_count++;
            }
            arr = arr.TrimEnd(',');
            node.SetAttribute("pushTypes", arr);

            node.SetAttribute("enableEmail", _enableEmail ? "1" : "0");
            arr = "";
            c_count = 0;
            if (_emailTypes[0])
            {
                arr = "0,";
                c_count++;
            }
            if (_emailTypes[1])
            {
                arr += "1,";
                c_count++;
            }
            if (_emailTypes[2])
            {
                arr += "2,";
                c_count++;
            }
            if (_emailTypes[3])
            {
                arr += "3,";
                c_count++;
            }
            arr = arr.TrimEnd(',');
            node.SetAttribute("emailTypes", arr);
            // Email links are saved by index and omitted when unset, which init then reads as -1.
            if (_emailAccount != null)
                node.SetAttribute("emailAccount", _emailAccount.index.ToString());
            if (_emailRecipients != null)
                node.SetAttribute("emailRecipients", _emailRecipients.index.ToString());

        }

        public void updateNodeForServer(ref XmlElement node)
        {
            // Writes the same attributes as updateNode, then adds the index of _main_comm_obj when
            // one is set.
            updateNode(ref node);

            if (_main_comm_obj != null)
                node.SetAttribute("main_comm_obj", _main_comm_obj._index.ToString());
        }

        /// <summary>
        /// Shows or hides grid properties to match the current state. The value source picks which
        /// of the KNX, Modbus and system fields appear, the store trigger picks which limits or
        /// specific value appear, and the track, push and email flags show their dependent fields.
        /// Setters that change the layout call it.
        /// </summary>
        public void updateProperties()
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

            switch (_val_source)
            {
                case (SysLogEventValueSource.KNX):
                    this.SetPropertyVisibility("val_type", true);
                    this.SetPropertyVisibility("KNX_group", true);
                    this.SetPropertyVisibility("gateway", false);
                    this.SetPropertyVisibility("modbus_group", false);
                    this.SetPropertyVisibility("status_from_sys", false);
                    break;
                case (SysLogEventValueSource.Modbus):
                    this.SetPropertyVisibility("val_type", false);
                    this.SetPropertyVisibility("KNX_group", false);
                    this.SetPropertyVisibility("gateway", true);
                    this.SetPropertyVisibility("modbus_group", true);
                    this.SetPropertyVisibility("status_from_sys", false);
                    break;
                case (SysLogEventValueSource.System):
                    this.SetPropertyVisibility("val_type", false);
                    this.SetPropertyVisibility("KNX_group", false);
                    this.SetPropertyVisibility("gateway", false);
                    this.SetPropertyVisibility("modbus_group", false);
                    this.SetPropertyVisibility("status_from_sys", true);
                    break;

                default:
                    break;
            }

            // OverThreshold shows only limit_high and UnderThreshold only limit_low; OutOfRange
            // shows both, and every trigger keeps evaluate_on_change visible.
            switch (_store_trigger)
            {
                case SysLogEventValueStoreTrigger.EveryValue:
                    this.SetPropertyVisibility("evaluate_on_change", true);
                    this.SetPropertyVisibility("limit_low", false);
                    this.SetPropertyVisibility("limit_high", false);
                    this.SetPropertyVisibility("specific_value", false);
                    break;
                case SysLogEventValueStoreTrigger.OutOfRange:
                    this.SetPropertyVisibility("evaluate_on_change", true);
                    this.SetPropertyVisibility("limit_low", true);
                    this.SetPropertyVisibility("limit_high", true);
                    this.SetPropertyVisibility("specific_value", false);
                    break;
                case SysLogEventValueStoreTrigger.OverThreshold:
                    this.SetPropertyVisibility("evaluate_on_change", true);
                    this.SetPropertyVisibility("limit_low", false);
                    this.SetPropertyVisibility("limit_high", true);
                    this.SetPropertyVisibility("specific_value", false);
                    break;
                case SysLogEventValueStoreTrigger.UnderThreshold:
                    this.SetPropertyVisibility("evaluate_on_change", true);
                    this.SetPropertyVisibility("limit_low", true);
                    this.SetPropertyVisibility("limit_high", false);
                    this.SetPropertyVisibility("specific_value", false);
                    break;
                case SysLogEventValueStoreTrigger.SpecificValue:
                    this.SetPropertyVisibility("evaluate_on_change", true);
                    this.SetPropertyVisibility("limit_low", false);
                    this.SetPropertyVisibility("limit_high", false);
                    this.SetPropertyVisibility("specific_value", true);
                    break;                
            }

            this.SetPropertyVisibility("clear_mode", _track_cleareance);
            this.SetPropertyVisibility("pushTypes", _enablePush);
            this.SetPropertyVisibility("emailTypes", _enableEmail);
            this.SetPropertyVisibility("emailAccount", _enableEmail);
            this.SetPropertyVisibility("emailRecipients", _enableEmail);
        }

        #region Proprietà

        /// <summary>
        /// Hidden in the grid; the owner sets it, and Clone copies it to the new instance.
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysLogManager parent
        {
            set { _parent = value; }
            get { return _parent; }
        }

        [PropertyOrder(0)]
        [Browsable(true)]
        public String name
        {
            set { _name = value; }
            get { return _name; }
        }

        [Browsable(false)]
        [JsonIgnore]
        public String db_id
        {
            set { _db_id = value; }
            get { return _db_id; }
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            set { _index = value; }
            get { return _index; }
        }

        [Browsable(true)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(SysLogCategoryConverter))]
        public SysLogCategory category
        {
            get { return _category; }
            set { _category = value; }
        }

        [Browsable(true)]
        [PropertyOrder(6)]
        public double conversion_factor
        {
            set { _conversion_factor = value; }
            get { return _conversion_factor; }
        }

        /// <summary>
        /// Changing the source re-runs updateProperties, so the grid switches to that source's
        /// fields.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogEventValueSource val_source
        {
            set {
                _val_source = value;
                updateProperties();
            }
            get { return _val_source; }
        }

        /// <summary>
        /// time_t, integer_t and specific_value_t are hidden from the grid's choices.
        /// </summary>
        [HiddenEnum(new object[] {SysLogValueType.time_t, SysLogValueType.integer_t,SysLogValueType.specific_value_t})]
        [Browsable(true)]
        [PropertyOrder(20)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType val_type
        {
            // A threshold or bit type cannot use the range triggers, so OverThreshold,
            // UnderThreshold and OutOfRange fall back to EveryValue.
            set {
                _val_type = value;
                if (_val_type == SysLogValueType.threshold || _val_type == SysLogValueType.bit)
                {
                    if (_store_trigger == SysLogEventValueStoreTrigger.OverThreshold || _store_trigger == SysLogEventValueStoreTrigger.UnderThreshold || _store_trigger == SysLogEventValueStoreTrigger.OutOfRange )
                        _store_trigger = SysLogEventValueStoreTrigger.EveryValue;
                }
                updateProperties();
            }
            // Reading coerces a hidden type (time_t, integer_t, specific_value_t) to bit and
            // stores the result, so such a loaded value changes on its first read.
            get
            {
                if (_val_type == SysLogValueType.time_t || _val_type == SysLogValueType.integer_t || _val_type == SysLogValueType.specific_value_t)
                    _val_type = SysLogValueType.bit;
                return _val_type;
            }
        }

        /// <summary>
        /// Returns the enum values the grid should hide for a property: the three range triggers
        /// for store_trigger when the type is threshold or bit, and auto for clear_mode when the
        /// trigger is EveryValue. Any other property hides nothing. It reads through the val_type
        /// and store_trigger getters, so their coercions apply.
        /// </summary>
        public IEnumerable<object> GetDynamicHiddenEnumValues(string propertyName)
        {
            if (propertyName == "store_trigger")
            {
                if (val_type == SysLogValueType.threshold || val_type == SysLogValueType.bit)
                {
                    yield return SysLogEventValueStoreTrigger.OverThreshold;
                    yield return SysLogEventValueStoreTrigger.UnderThreshold;
                    yield return SysLogEventValueStoreTrigger.OutOfRange;
                }
            }
            else if (propertyName == "clear_mode")
            {
                if (store_trigger == SysLogEventValueStoreTrigger.EveryValue)
                {
                    yield return SysLogEventClearMode.auto;
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(21)]
        [ReadOnly(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_group
        {
            set
            {
                _KNX_group = value;
            }
            get
            {
                return _KNX_group;
            }
        }

        [Browsable(true)]
        [PropertyOrder(30)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [JsonIgnore]
        public SysGatewayModbus gateway
        {
            // Changing the gateway drops the chosen data point, because data points are looked up
            // in a gateway's own data.
            set {
                _gateway = value;
                _modbus_DP = null;
            }
            get
            {
                return _gateway;
            }
        }

        [Browsable(true)]
        [PropertyOrder(31)]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        [JsonIgnore]
        public SysGatewayModbusDataPoint modbus_group
        {
            // Keeps _modbus_DP_index in step with the object, -1 when cleared.
            set {
                _modbus_DP = value;
                if (_modbus_DP != null)
                    _modbus_DP_index = _modbus_DP.index;
                else
                    _modbus_DP_index = -1;
            }
            get
            {
                return _modbus_DP;
            }
        }

        /// <summary>
        /// The status is not stored as an object. The getter looks it up from the saved id and type
        /// id on every read, and the setter stores those ids and derives val_type from the status
        /// type, threshold for a threshold status and UInt_2byte otherwise. Setting null clears the
        /// ids to "" and -1 and leaves val_type as is.
        /// </summary>
        [JsonIgnore]
        [Browsable(false)]
        [Editor(typeof(GenericStatusDesc.GenericStatusEditor), typeof(UITypeEditor))]
        [PropertyOrder(35)]
        public GenericStatusDesc status_from_sys
        {
            get
            {
                return SysGenericObj.getStatusFromSystem(_status_from_sys_id, _status_from_sys_type_id);
            }
            set
            {
                if (value != null)
                {
                    _val_type = SysLogValueType.UInt_2byte;
                    switch (value.type)
                    {
                        case (GenericStatusDesc.GenericStatusDescType.ValueBin):
                            _val_type = SysLogValueType.UInt_2byte;
                            break;
                        case (GenericStatusDesc.GenericStatusDescType.threshold):
                            _val_type = SysLogValueType.threshold;
                            break;
                        case (GenericStatusDesc.GenericStatusDescType.Value):
                            _val_type = SysLogValueType.UInt_2byte;
                            break;
                    }

                    
                    _status_from_sys_id = value.id;
                    _status_from_sys_type_id = value.status_type_id;
                }
                else
                {
                    _status_from_sys_id = "";
                    _status_from_sys_type_id = -1;
                }
                    
            }
        }

        [PropertyOrder(41)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogEventValueStoreTrigger store_trigger
        {
            // With clearance tracking on, choosing EveryValue forces the clear mode to manually.
            set
            {
                _store_trigger = value;
                if (_track_cleareance && _store_trigger == SysLogEventValueStoreTrigger.EveryValue) {
                    _clear_mode = SysLogEventClearMode.manually;
                }
                updateProperties();
            }
            // Reading applies the same fallback as the val_type setter and stores EveryValue when
            // a range trigger no longer fits the type.
            get {

                if (val_type == SysLogValueType.threshold || val_type == SysLogValueType.bit)
                {
                    if (_store_trigger == SysLogEventValueStoreTrigger.OverThreshold || _store_trigger == SysLogEventValueStoreTrigger.UnderThreshold || _store_trigger == SysLogEventValueStoreTrigger.OutOfRange)
                        _store_trigger = SysLogEventValueStoreTrigger.EveryValue;
                }
                return _store_trigger;
            }
        }

        [Browsable(true)]
        [PropertyOrder(50)]
        public double limit_low
        {
            set { _limit_low = value; }
            get { return _limit_low; }
        }

        [Browsable(true)]
        [PropertyOrder(51)]
        public double limit_high
        {
            set { _limit_high = value; }
            get { return _limit_high; }
        }

        [Browsable(true)]
        [PropertyOrder(52)]
        public double specific_value
        {
            set { _specific_value = value; }
            get { return _specific_value; }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(60)]
        public bool evaluate_on_change
        {
            set { _evaluate_on_change = value; }
            get { return _evaluate_on_change; }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(70)]
        public bool track_cleareance
        {
            set
            {
                _track_cleareance = value;
                updateProperties();
            }
            get { return _track_cleareance; }
        }

        [PropertyOrder(71)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogEventClearMode clear_mode
        {
            // Under EveryValue only manually is accepted; any other value is replaced by manually.
            set
            {
                if (_store_trigger == SysLogEventValueStoreTrigger.EveryValue && value != SysLogEventClearMode.manually)
                {
                    _clear_mode = SysLogEventClearMode.manually;
                }
                else
                {
                    _clear_mode = value;
                }
            }
            // The getter enforces the same rule and stores it, so a loaded auto mode becomes
            // manually on read when the trigger is EveryValue.
            get {
                if (_store_trigger == SysLogEventValueStoreTrigger.EveryValue)
                {
                    _clear_mode = SysLogEventClearMode.manually;
                }
                return _clear_mode;
            }
        }



        [PropertyOrder(80)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool enablePush
        {
            // Toggles the visibility of pushTypes directly instead of going through
            // updateProperties.
            set
            {
                _enablePush = value;
                this.SetPropertyVisibility("pushTypes", value);
            }
            get { return _enablePush; }
        }

        [PropertyOrder(81)]
        [Editor(typeof(NotifyTypesCheckedListBoxUITypeEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(SysLogEventNotifyType))]
        [Browsable(false)]
        [IgnoreSetUndo]
        public bool[] pushTypes
        {
            get { return _pushTypes; }
            // An array with no flag set is replaced by one with only type 0 set, so at least one
            // push type stays selected.
            set
            {
                if (!value.Any(f => f))
                {
                    _pushTypes = new bool[] { true, false, false, false };
                }
                else
                {
                    _pushTypes = value;
                }
            }
        }

        [PropertyOrder(90)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool enableEmail
        {
            // Shows or hides the three email fields together with the flag.
            set {
                _enableEmail = value;
                this.SetPropertyVisibility("emailTypes", value);
                this.SetPropertyVisibility("emailAccount", value);
                this.SetPropertyVisibility("emailRecipients", value);
            }
            get { return _enableEmail; }
        }

        [PropertyOrder(91)]
        [Editor(typeof(NotifyTypesCheckedListBoxUITypeEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(SysLogEventNotifyType))]
        [Browsable(false)]
        [IgnoreSetUndo]
        public bool[] emailTypes
        {
            get { return _emailTypes; }
            set { _emailTypes = value; }
        }

        [PropertyOrder(92)]
        [Browsable(false)]
        [TypeConverter(typeof(SysEmailConverter))]
        [JsonIgnore]
        public SysEmailAccount emailAccount
        {
            get { return _emailAccount; }
            set { _emailAccount = value; }
        }

        [PropertyOrder(93)]
        [Browsable(false)]
        [TypeConverter(typeof(SysAddressBookConverter))]
        [JsonIgnore]
        public SysAddressBook emailRecipients
        {
            get { return _emailRecipients; }
            set { _emailRecipients = value; }
        }

        #endregion

        public SysLogEventSource Clone()
        {
            // base.Clone creates the copy, then the linked objects are assigned through the
            // setters. gateway must be set before modbus_group, because the gateway setter clears
            // the data point and the modbus_group setter restores it together with
            // _modbus_DP_index.
            var clone = (SysLogEventSource)base.Clone();
            clone.gateway = this.gateway;
            clone.parent = this.parent;
            clone.modbus_group = this.modbus_group;
            clone.emailAccount = this.emailAccount;
            clone.emailRecipients = this.emailRecipients;
            return clone;
        }

    }
}

/*
 * Holds the settings of one value logged in a report and edits them in a property grid. Each value
 * is read from XML attributes by init, and readMainCommObjFromXml can add a main communication
 * object index. Once the whole system is loaded, updateAfterSystemLoadFinished turns the stored
 * Modbus gateway and data point indices into object references. The value is written back by
 * updateNode for the editor file or by updateNodeForServer. Setters call updateProperties, which
 * shows either the KNX or the Modbus fields. Two modal collection editors edit a report's
 * receivers and values on clones; the value editor also rebuilds the report's "values" XML node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using System.ComponentModel;
using System.Xml;
using Newtonsoft.Json;
using UndoMethods;
using Utils;
using System.Linq.Expressions;

namespace sysComponents
{
    /// <summary>
    /// Implements IDynamicHiddenEnum so the property grid can hide enum choices depending on this
    /// instance's state; see GetDynamicHiddenEnumValues.
    /// </summary>
    public class SysReportValue : CollectibleObject, commComponents.IDynamicHiddenEnum
    {
        #region attributes

        //i riferimenti al gateway e ai dati di interesse sono salvati a parte al fine di risolvere il problema legato alla necessità di caricare il gateway successivamente rispetto al caricamento dei log values presenti nei report
        [Newtonsoft.Json.JsonIgnore]
        private SysReport _parent;
        /// <summary>
        /// Written to and read from the "index" attribute; it is not shown in the grid.
        /// </summary>
        private int _index;
        private string _name;
        private bool _force_read;
        private SysLogValueStoreTrigger _store_trigger;
        /// <summary>
        /// Parsed and written with the invariant culture; updateProperties shows it only for the
        /// two REFRESH_WITH_CHANGE_THRESHOLD triggers.
        /// </summary>
        private double _change_threshold;
        private string _unit_of_measure;
        private SysLogValueType _val_type;
        private SysLogValueSource _val_source;
        private commComponents.KnxReadGroup _KNX_group;
        [Newtonsoft.Json.JsonIgnore]
        public d_Refresh propEditorRefresh;

        /// <summary>
        /// Must be assigned before updateAfterSystemLoadFinished, which invokes it to list the
        /// SysGatewayModbus objects; Clone copies it to the new instance.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public d_searchObjByType searchObjByType;

        /// <summary>
        /// Gateway index as read from XML, -1 when the attribute is absent; it is matched against
        /// SysGatewayModbus.index once the system is loaded.
        /// </summary>
        public int _modbusGW_index;
        [Newtonsoft.Json.JsonIgnore]
        public SysGatewayModbus _gateway;
        /// <summary>
        /// Data point index within the gateway, -1 for none; the modbus_group setter keeps it in
        /// step with _modbus_DP.
        /// </summary>
        public int _modbus_DP_index;
        [Newtonsoft.Json.JsonIgnore]
        public SysGatewayModbusDataPoint _modbus_DP;
        /// <summary>
        /// Filled only by readMainCommObjFromXml, with a CommunicationObject whose _index is the
        /// only field set here; updateNodeForServer writes that index back.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _main_comm_obj = null;
        #endregion


        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysReportValue.default_name;
        }

        /// <summary>
        /// Gives a new value an empty KNX group, so KNX_group and updateNode have an object to work
        /// on before any XML is read.
        /// </summary>
        public SysReportValue() {
            _KNX_group = new commComponents.KnxReadGroup(true);
        }

        /// <summary>
        /// int.Parse and bool.Parse throw when index, force_read or val_type is missing or
        /// malformed; the optional attributes fall back to defaults. _gateway and _modbus_DP are
        /// not set here, only their indices.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement elem = (XmlElement)node;
            _index = int.Parse(elem.GetAttribute("index"));
            _name = elem.GetAttribute("label").ToString();
            _force_read = bool.Parse(elem.GetAttribute("force_read"));
            // This is parsed with the invariant culture, like change_threshold, falling back to the
            // current culture for files written under it. It is written back with the invariant culture.
            if (!double.TryParse(elem.GetAttribute("conversion_factor"), NumberStyles.Float, CultureInfo.InvariantCulture, out _conversion_factor))
            {
                _conversion_factor = double.Parse(elem.GetAttribute("conversion_factor"));
            }
            _unit_of_measure = elem.GetAttribute("unit_of_measure").ToString();
            // The integer is cast to the enum without a range check, so an unknown number is kept
            // as is.
            _val_type = (commComponents.SysLogValueType)int.Parse(elem.GetAttribute("val_type"));
            // A missing or empty val_source loads as KNX.
            if (!string.IsNullOrEmpty(elem.GetAttribute("val_source")))
            {
                _val_source = (SysLogValueSource)int.Parse(elem.GetAttribute("val_source"));
            }
            else
            {
                _val_source = SysLogValueSource.KNX;
            }
            // When store_trigger or change_threshold is absent, the field keeps its current value,
            // which is the field default on a new instance.
            if (node.Attributes["store_trigger"] != null)
            {
                _store_trigger = (commComponents.SysLogValueStoreTrigger)int.Parse(elem.GetAttribute("store_trigger"));
            }
            if (node.Attributes["change_threshold"] != null)
            {
                _change_threshold = double.Parse(elem.GetAttribute("change_threshold"), CultureInfo.InvariantCulture);
            }

            // An empty or missing KNX_group still yields a group object rather than null.
            if (!string.IsNullOrEmpty(elem.GetAttribute("KNX_group"))){
                _KNX_group = new commComponents.KnxReadGroup(true, elem.GetAttribute("KNX_group"), null, null);
            } else {
                _KNX_group = new commComponents.KnxReadGroup(true);
            }
            if (node.Attributes["modbusGW_index"] != null)
            {
                _modbusGW_index = int.Parse(node.Attributes["modbusGW_index"].Value);
            }
            else
            {
                _modbusGW_index = -1;
            }
            // The -1 default survives only when modbus_group is absent. When it is present,
            // TryParse overwrites the field with its result, which is 0 for a non-numeric value.
            _modbus_DP_index = -1;
            if (node.Attributes["modbus_group"] != null)
            {
                int.TryParse(node.Attributes["modbus_group"].Value, out _modbus_DP_index);
            }

        }

        /// <summary>
        /// Only when the main_comm_obj attribute can be read as an int is a CommunicationObject
        /// created, holding just that index. Otherwise _main_comm_obj stays as it was.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            int main_comm_obj = -1;
            if (((XmlElement)node).GetAttributeAsInt("main_comm_obj", out main_comm_obj, -1))
            {
                _main_comm_obj = new CommunicationObject();
                _main_comm_obj._index = main_comm_obj;
            }
        }

        /// <summary>
        /// Update data associated to referenced HW (gateway modbus or general gateway)
        /// This function updates data after whole system is loaded.
        /// </summary>
        public void updateAfterSystemLoadFinished() {
            List<object> found_objs;

            // The first gateway whose index equals _modbusGW_index is used. With the default -1,
            // no gateway matches unless one has index -1, and _gateway keeps its previous value,
            // null after init.
            found_objs = searchObjByType(typeof(SysGatewayModbus), true);
            if (found_objs!=null) {
                foreach (SysGatewayModbus obj in found_objs) {
                    if(obj.index == _modbusGW_index) {
                        _gateway = obj;
                        break;
                    }
                }
            }
            // The data point is looked up only among the resolved gateway's _data values. For
            // example, with _modbus_DP_index 3, the first point with index 3 is taken. If no
            // gateway was found, both references stay null and updateNode writes modbus_group
            // "-1".
            if (_gateway != null) {
                foreach (SysGatewayModbusDataPoint modbus_DP in _gateway._data.Values) {
                    if(modbus_DP.index == _modbus_DP_index) {
                        _modbus_DP = modbus_DP;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the attributes that init reads back, with conversion_factor and change_threshold
        /// in the invariant culture so the file round-trips under any culture. The stored fields
        /// are written directly, bypassing the coercion done by the val_type and store_trigger
        /// getters.
        /// </summary>
        public void updateNode(ref XmlElement node) {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("force_read", _force_read.ToString());
            node.SetAttribute("conversion_factor", _conversion_factor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("unit_of_measure", _unit_of_measure);
            node.SetAttribute("val_type", ((int)_val_type).ToString());
            node.SetAttribute("val_source", ((int)_val_source).ToString());
            if (_KNX_group != null) {
                node.SetAttribute("KNX_group", _KNX_group.ToString());
            }
            node.SetAttribute("store_trigger", ((int)_store_trigger).ToString());
            node.SetAttribute("change_threshold", _change_threshold.ToString(System.Globalization.CultureInfo.InvariantCulture));
            #region modbus
            // With no gateway the attribute is not written, so on a freshly created element init
            // later reads -1.
            if (_gateway != null) {
                node.SetAttribute("modbusGW_index", _gateway.index.ToString());
            }
            if (_modbus_DP == null) {
                node.SetAttribute("modbus_group", "-1");
            } else {
                node.SetAttribute("modbus_group", _modbus_DP.index.ToString());
            }
            #endregion

        }
        /// <summary>
        /// Differs from updateNode by leaving out modbusGW_index and adding main_comm_obj when one
        /// is set; the other attribute names and formats are the same.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("force_read", _force_read.ToString());
            node.SetAttribute("conversion_factor", _conversion_factor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("unit_of_measure", _unit_of_measure);
            node.SetAttribute("store_trigger", ((int)_store_trigger).ToString());
            node.SetAttribute("change_threshold", _change_threshold.ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("val_type", ((int)_val_type).ToString());
            node.SetAttribute("val_source", ((int)_val_source).ToString());
            if (_KNX_group != null)
            {
                node.SetAttribute("KNX_group", _KNX_group.ToString());
            }
            if (_main_comm_obj != null)
            {
                node.SetAttribute("main_comm_obj", _main_comm_obj._index.ToString());
            }
            if (_modbus_DP == null)
            {
                node.SetAttribute("modbus_group", "-1");
            }
            else
            {
                node.SetAttribute("modbus_group", _modbus_DP.index.ToString());
            }

        }
        /// <summary>
        /// BrowsableAttribute exposes no setter, so its private field, whose name comes from
        /// commonDefs.BrowsableField, is written by reflection. The property names used here must
        /// match the real property names and each must carry a Browsable attribute; otherwise the
        /// indexer returns null and this method throws.
        /// </summary>
        public void updateProperties()
        {
            PropertyDescriptorCollection propDes = TypeDescriptor.GetProperties(this);

            // Any source other than KNX takes the Modbus branch, showing gateway and modbus_group
            // and hiding KNX_group.
            if (_val_source== SysLogValueSource.KNX)
            {
                #region KNX
                BrowsableAttribute KNXBrowsable = (BrowsableAttribute)propDes["KNX_group"].Attributes[typeof(BrowsableAttribute)];
                KNXBrowsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(KNXBrowsable, true);

                BrowsableAttribute gatewayBrowsable = (BrowsableAttribute)propDes["gateway"].Attributes[typeof(BrowsableAttribute)];
                gatewayBrowsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(gatewayBrowsable, false);

                BrowsableAttribute modbusBrowsable = (BrowsableAttribute)propDes["modbus_group"].Attributes[typeof(BrowsableAttribute)];
                modbusBrowsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(modbusBrowsable, false);
                #endregion
            }
            else
            {
                #region modbus
                BrowsableAttribute KNXBrowsable = (BrowsableAttribute)propDes["KNX_group"].Attributes[typeof(BrowsableAttribute)];
                KNXBrowsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(KNXBrowsable, false);

                BrowsableAttribute gatewayBrowsable = (BrowsableAttribute)propDes["gateway"].Attributes[typeof(BrowsableAttribute)];
                gatewayBrowsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(gatewayBrowsable, true);

                BrowsableAttribute modbusBrowsable = (BrowsableAttribute)propDes["modbus_group"].Attributes[typeof(BrowsableAttribute)];
                modbusBrowsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(modbusBrowsable, true);
                #endregion

            }

            // The switch reads the field, not the coercing getter. Fixed_interval and EVENTS hide
            // change_threshold; trigger values with no case leave its visibility as it was.
            switch (_store_trigger)
            {
                case commComponents.SysLogValueStoreTrigger.REFRESH_WITH_CHANGE_THRESHOLD_1:
                case commComponents.SysLogValueStoreTrigger.REFRESH_WITH_CHANGE_THRESHOLD_2:
                    #region refresh
                    // For example, FLOAT_R1 with REFRESH_WITH_CHANGE_THRESHOLD_1 shows the
                    // threshold, while bit or SCANNER with the same trigger hides it.
                    bool refreshBrowsable = _val_type != SysLogValueType.SCANNER && _val_type != SysLogValueType.bit;
                    BrowsableAttribute refreshAttr = (BrowsableAttribute)propDes["change_threshold"].Attributes[typeof(BrowsableAttribute)];
                    refreshAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.Instance).SetValue(refreshAttr, refreshBrowsable);
                    break;
                #endregion

                case commComponents.SysLogValueStoreTrigger.Fixed_interval:
                case commComponents.SysLogValueStoreTrigger.EVENTS:
                    #region notrefresh
                    BrowsableAttribute notRefreshAttr = (BrowsableAttribute)propDes["change_threshold"].Attributes[typeof(BrowsableAttribute)];
                    notRefreshAttr.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.Instance).SetValue(notRefreshAttr, false);
                    break;
                    #endregion


            }
        }

        #region metodi

        /// <summary>
        /// For a SCANNER value this hides REFRESH_WITH_CHANGE_THRESHOLD_2 from the store_trigger
        /// choices, in line with the getter and setter that turn that pair into EVENTS. Other
        /// properties get no extra hidden values. Reading val_type here can itself coerce the
        /// stored type.
        /// </summary>
        public IEnumerable<object> GetDynamicHiddenEnumValues(string propertyName)
        {
            if (propertyName == "store_trigger")
            {
                if (val_type == SysLogValueType.SCANNER)
                {
                    yield return commComponents.SysLogValueStoreTrigger.REFRESH_WITH_CHANGE_THRESHOLD_2;
                }
            }
            yield break;
        }


        /**
            converte un tipo di log value nelll'equivalente tipo di telegramma KNX
		
		@param val_type log value type
         @return KNX telegram type
        */
        public static commComponents.KNXTelegramType TelTypeFromLogValue(commComponents.SysLogValueType log_value) {
            // SCANNER and Modbus both map to WordUnsigned, and any type without a case, such as
            // RPI_CPU_USAGE or GW_UPTIME, falls back to Bit.
            switch (log_value) {
                case SysLogValueType.bit:
                    return commComponents.KNXTelegramType.Bit;
                case SysLogValueType.UBYTE_PCT: //Percentuale senza segno
                    return commComponents.KNXTelegramType.ByteUnsigned;
                case SysLogValueType.BYTE_OBJSTATE:
                    return commComponents.KNXTelegramType.ByteUnsigned;
                case SysLogValueType.UInt_2byte:
                    return commComponents.KNXTelegramType.WordUnsigned;
                case SysLogValueType.FLOAT_R1: //temperatura
                    return commComponents.KNXTelegramType.WordFloat;
                case SysLogValueType.PT_1B_V21:
                    return commComponents.KNXTelegramType.TwoBit;
                case SysLogValueType.UInt_4byte: //count
                    return commComponents.KNXTelegramType.DoubleWordUnsigned;
                case SysLogValueType.TIMED_DATE:
                    return commComponents.KNXTelegramType.date_time;
                case SysLogValueType.GENERIC_STRING:
                    return commComponents.KNXTelegramType.String;
                case SysLogValueType.SCANNER:
                    return commComponents.KNXTelegramType.WordUnsigned;
                case SysLogValueType.Modbus:
                    return commComponents.KNXTelegramType.WordUnsigned;
                default:
                    return commComponents.KNXTelegramType.Bit;

            }

        }
        #endregion

        /// <summary>
        /// After the base copy, the references are reassigned through the properties so the clone
        /// points at the same parent, gateway and data point. gateway must be set before
        /// modbus_group, because the gateway setter clears the data point.
        /// </summary>
        public SysReportValue Clone()
        {
            SysReportValue ret = (SysReportValue)(base.Clone());
            ret.parent = parent;
            ret.gateway = gateway;
            ret.modbus_group = modbus_group;
            ret.searchObjByType = searchObjByType;
            return ret;
        }

        #region proprietà
        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public SysReport parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(true)]
        [PropertyOrder(0)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(true)]
        [PropertyOrder(1)]
        public bool force_read
        {
            get { return _force_read; }
            set { _force_read = value; }
        }


        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(2)]
        public commComponents.SysLogValueStoreTrigger store_trigger
        {
            get
            {
                // Reading the property can change state: a SCANNER value holding
                // REFRESH_WITH_CHANGE_THRESHOLD_2 is switched to EVENTS and keeps that value from
                // then on.
                if (val_type == commComponents.SysLogValueType.SCANNER && _store_trigger == commComponents.SysLogValueStoreTrigger.REFRESH_WITH_CHANGE_THRESHOLD_2)
                {
                    _store_trigger = SysLogValueStoreTrigger.EVENTS;
                }
                return _store_trigger;
            }

            set
            {
                // The value is stored without coercion; the next read applies the SCANNER rule,
                // and updateProperties refreshes the threshold visibility.
                _store_trigger = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [PropertyOrder(3)]
        public double change_threshold
        {
            get { return _change_threshold; }
            set { _change_threshold = value; }
        }

        [Browsable(true)]
        [PropertyOrder(4)]
        public string unit_of_measure
        {
            get { return _unit_of_measure; }
            set { _unit_of_measure = value; }
        }


        private double _conversion_factor = 1;
        [Browsable(true)]
        [PropertyOrder(5)]
        public double conversion_factor
        {
            get { return _conversion_factor; }
            set { _conversion_factor = value; }
        }

        /// <summary>
        /// The three system types are hidden from the editor. If one is loaded, the first read of
        /// this getter replaces it with bit in the field. After that, updateNode writes bit's
        /// integer instead of the loaded one.
        /// </summary>
        [HiddenEnum(commComponents.SysLogValueType.RPI_CPU_USAGE,
                    commComponents.SysLogValueType.RPI_FREE_DISK_SPACE,
                    commComponents.SysLogValueType.GW_UPTIME)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(4)]
        public commComponents.SysLogValueType val_type
        {
            get
            {
                if (_val_type == SysLogValueType.RPI_CPU_USAGE ||
                    _val_type == SysLogValueType.RPI_FREE_DISK_SPACE ||
                    _val_type == SysLogValueType.GW_UPTIME)
                {
                    _val_type = SysLogValueType.bit;
                }

                return _val_type;
            }
            set
            {
                _val_type = value;
                // The same SCANNER rule as the getter is applied before updateProperties, so
                // switching to SCANNER with REFRESH_WITH_CHANGE_THRESHOLD_2 gives EVENTS and hides
                // change_threshold.
                if (_val_type == commComponents.SysLogValueType.SCANNER && _store_trigger == commComponents.SysLogValueStoreTrigger.REFRESH_WITH_CHANGE_THRESHOLD_2)
                {
                    _store_trigger = SysLogValueStoreTrigger.EVENTS;
                }
                updateProperties();
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(5)]
        public  SysLogValueSource val_source {
            get
            {
                return _val_source;
            }
            set
            {
                // Changing the source swaps which of KNX_group, gateway and modbus_group the grid
                // shows.
                _val_source = value;
                updateProperties();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(6)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
        public commComponents.KnxReadGroup KNX_group {
            get { return _KNX_group; }
            set { _KNX_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(7)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [Newtonsoft.Json.JsonIgnore]
        public SysGatewayModbus gateway
        {
            get { return _gateway; }
            set
            {
                // The data point reference is dropped because it was looked up in the previous
                // gateway's data. _modbus_DP_index is left as it was.
                _gateway = value;
                _modbus_DP = null;
            }
        }

        [Browsable(true)]
        [PropertyOrder(8)]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        [Newtonsoft.Json.JsonIgnore]
        public SysGatewayModbusDataPoint modbus_group
        {
            get { return _modbus_DP; }
            set
            {
                // Keeps _modbus_DP_index in step; null stores -1, matching what updateNode writes
                // for no data point.
                _modbus_DP = value;
                if (_modbus_DP != null)
                {
                    _modbus_DP_index = _modbus_DP.index;
                }
                else
                {
                    _modbus_DP_index = -1;
                }

            }
        }

        #endregion
    }


    /// <summary>
    /// Modal editor for a report's receiver list. context.Instance must be the SysReport and the
    /// edited value a non-null List of SysReportReceiver.
    /// </summary>
    public class SysReportReceiverCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysReport parentreport = (SysReport)(context.Instance);
            CollectionEditorPlus collEditor = new CollectionEditorPlus();

            collEditor.SetObjType(typeof(SysReportReceiver));
            collEditor.SetObjParent(parentreport);
            List<SysReportReceiver> l = (List<SysReportReceiver>)value;
            collEditor.getTextDel = getTextForObject;
            UndoRedoManager.Instance().saveStackCondition();
            // The dialog works on clones, so Cancel leaves the original receivers untouched. On OK
            // the property receives the list of edited clones in place of the original objects.
            collEditor.my_list = new List<SysReportReceiver>();
            foreach (SysReportReceiver lv in l)
            {
                SysReportReceiver clone_lv = lv.Clone();
                collEditor.my_list.Add(clone_lv);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            collEditor.Populate();
            collEditor.Text = sysComponents.Resources.SysReportReceiver.ReportReceiverEditorTitle;
            if (collEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = collEditor.my_list;
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Supplies the label shown for each entry; a null or empty name falls back to the generic
        /// receiver text from the resources.
        /// </summary>
        public string getTextForObject(object obj)
        {
            SysReportReceiver lobj = (SysReportReceiver)obj;
            if (lobj.name != null && lobj.name != string.Empty)
            {
                return lobj.name;
            }
            else
            {
                return sysComponents.Resources.SysReportReceiver.ReportReceiver;
            }
        }
    }

    /// <summary>
    /// Like the receiver editor, but for report values, and on OK it also rewrites the report's
    /// XML.
    /// </summary>
    public class SysLogValueCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysReport parentreport = (SysReport)(context.Instance);
            CollectionEditorPlus collEditor = new CollectionEditorPlus();

            collEditor.SetObjType(typeof(SysReportValue));
            collEditor.SetObjParent(parentreport);
            List<SysReportValue> l = (List<SysReportValue>)value;
            collEditor.getTextDel = getTextForObject;
            UndoRedoManager.Instance().saveStackCondition();
            collEditor.my_list = new List<SysReportValue>();
            foreach (SysReportValue lv in l)
            {
                SysReportValue clone_lv = lv.Clone();
                collEditor.my_list.Add(clone_lv);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();
            collEditor.Populate();
            collEditor.Text = sysComponents.Resources.SysReportValue.SysLogValueEditorTitle;
            if (collEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = collEditor.my_list;
                List<SysReportValue> lv = (List<SysReportValue>)value;
                // The report's my_node must belong to a document. A missing "values" child is
                // created, then emptied and refilled with one LogValue element per edited value in
                // list order; for example, three values give three LogValue children. The elements
                // use the editor format from updateNode, not the server format.
                XmlDocument doc= parentreport.my_node.OwnerDocument;

                XmlNode valuesNode=parentreport.my_node["values"];
                if (valuesNode == null) {
                    valuesNode = doc.CreateElement("values");
                    parentreport.my_node.AppendChild(valuesNode);
                }

                valuesNode.RemoveAll();

                foreach (SysReportValue v in lv)
                {              
                    XmlElement newNode = doc.CreateElement("LogValue");
                    v.updateNode(ref newNode);
                    valuesNode.AppendChild(newNode);
                }
            }
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysReportValue lobj = (SysReportValue)obj;
            if (lobj.name != null && lobj.name != string.Empty)
            {
                return lobj.name;
            }
            else
            {
                return sysComponents.Resources.SysReportValue.SysLogValueName;
            }
        }
    }
}

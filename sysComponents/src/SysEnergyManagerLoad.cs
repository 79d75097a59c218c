/*
 * Holds the settings of one energy-manager load: its label, colour, image, nominal power and
 * solar-autostart flag. It also records how the load is switched and read back, over KNX group
 * addresses, Modbus data points, MQTT virtual inputs or a smart-home hub analog channel, plus an
 * optional power meter with the same four choices. Gateway and data-point links are kept as
 * integer indexes (-1 for none) that round-trip through XML via init and UpdateNode. The Refresh
 * methods turn those indexes back into object references by searching the parent, so parent must
 * be set before they run and before Clone. updateProperties shows or hides property-grid rows to
 * match the chosen bus and meter type.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using sysComponents.Resources;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.Drawing.Design;
using Utils;
using Newtonsoft.Json;

namespace sysComponents
{
    /// <summary>
    /// One load entry of a SysEnergyManager; Clone builds on CollectibleObject.Clone and then
    /// re-links gateway references through the parent.
    /// </summary>
    public class SysEnergyManagerLoad : CollectibleObject
    {
        /// <summary>
        /// Marked JsonIgnore, so JSON serialization skips it; it starts as null.
        /// </summary>
        [JsonIgnore] public CommunicationObject _status_comm_obj = null;

        private string _name;
        private int _index;
        /// <summary>
        /// Created in the constructor and replaced in init, so UpdateNode can call ToString on it
        /// without a null check.
        /// </summary>
        private MyColor _LoadControl_Color;
        /// <summary>
        /// Created in the constructor; init changes its flags in place rather than replacing it, so
        /// it must be non-null before init runs.
        /// </summary>
        private UIGraphicState _image;
        private bool _LoadControl_SolarAutostart;
        private double _LoadControl_NominalPower;
        /// <summary>
        /// Chooses which of the KNX, Modbus, MQTT or GW control fields init reads and
        /// updateProperties shows.
        /// </summary>
        private LoadControl_BusType_Enum _LoadControl_Type;
        private KnxWriteGroup _LoadControl_KNX_Command;
        private KnxReadGroup _LoadControl_KNX_Status;
        private SysGatewayModbus _LoadControl_Modbus_Gateway;
        private SysGatewayModbusDataPoint _LoadControl_Modbus_Command;
        private SysGatewayModbusDataPoint _LoadControl_Modbus_Status;
        private SysGatewayMQTTClient _LoadControl_MQTT_Gateway;
        private SysGatewayVirtualInput _LoadControl_MQTT_Command;
        private SysGatewayVirtualInput _LoadControl_MQTT_Status;
        private SysGWSmartHomeHub _LoadControl_GW_Hub;
        private SysGWSmartHomeAnalog _LoadControl_GW_Control;
        /// <summary>
        /// Gates whether init reads any meter attributes and whether updateProperties shows the
        /// meter rows.
        /// </summary>
        private bool _LoadControl_MeterEnabled;
        private LoadControl_MeterType_Enum _LoadControl_Meter_Type;
        private KnxReadGroup _LoadControl_Meter_KNX_Power;
        private SysGatewayModbus _LoadControl_Meter_Modbus_Gateway;
        private SysGatewayModbusDataPoint _LoadControl_Meter_Modbus_Power;
        private SysGatewayMQTTClient _LoadControl_Meter_MQTT_Gateway;
        private SysGatewayVirtualInput _LoadControl_Meter_MQTT_Power;
        private SysGWSmartHomeHub _LoadControl_Meter_GW_Hub;
        private SysGWSmartHomeAnalog _LoadControl_Meter_GW_Control;

        public override string GetDefaultName()
        {
            return Resources.SysEnergyManagerLoad.default_name;
        }

        /// <summary>
        /// Needed by RefreshModbusGateway, RefreshMQTTGateway, RefreshGWGateway and Clone, which
        /// call parent.searchObjByType and fail if it is null. Because it is JsonIgnore, JSON
        /// deserialization does not restore it.
        /// </summary>
        [Browsable(false), JsonIgnore, IgnoreGridView]
        public SysEnergyManager parent { get; set; }

        [Browsable(true), PropertyOrder(0)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Written as the "index" attribute; init falls back to 0 when the attribute is absent.
        /// </summary>
        [Browsable(false), IgnoreGridView, PropertyOrder(1)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// JsonIgnore keeps the colour out of JSON; XML carries it through the LoadControl_Color
        /// attribute.
        /// </summary>
        [Browsable(true), JsonIgnore, PropertyOrder(2), Editor(typeof(RestrictedColorEditor), typeof(UITypeEditor)), TypeConverter(typeof(RgbColorConverter)), DefaultValue(typeof(MyColor), "0,188,212")]
        public MyColor LoadControl_Color
        {
            get { return _LoadControl_Color; }
            set { _LoadControl_Color = value; }
        }

        [Browsable(true), IgnoreGridView, PropertyOrder(3), Editor(typeof(SingleObjImageEditor), typeof(UITypeEditor))]
        public UIGraphicState image
        {
            get { return _image; }
            set { _image = value; }
        }

        [Browsable(true), PropertyOrder(8), TypeConverter(typeof(MyBoolConverter))]
        public bool LoadControl_SolarAutostart
        {
            get { return _LoadControl_SolarAutostart; }
            set { _LoadControl_SolarAutostart = value; }
        }

        /// <summary>
        /// The setter also re-runs updateProperties.
        /// </summary>
        [Browsable(true), PropertyOrder(9)]
        public double LoadControl_NominalPower
        {
            get { return _LoadControl_NominalPower; }
            set { _LoadControl_NominalPower = value; updateProperties(); }
        }

        /// <summary>
        /// The setter re-runs updateProperties so the grid shows only the chosen bus's rows.
        /// Switching type does not clear the other buses' references or indexes, and UpdateNode
        /// still writes them all.
        /// </summary>
        [Browsable(true), PropertyOrder(10), TypeConverter(typeof(MyEnumExpandableConverter))]
        public LoadControl_BusType_Enum LoadControl_Type
        {
            get { return _LoadControl_Type; }
            set { _LoadControl_Type = value; updateProperties(); }
        }

        /// <summary>
        /// Hidden by default and shown by updateProperties only for the KNX type; unlike the
        /// Modbus, MQTT and GW links it is not JsonIgnore.
        /// </summary>
        [Browsable(false), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), PropertyOrder(11), TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup LoadControl_KNX_Command
        {
            get { return _LoadControl_KNX_Command; }
            set { _LoadControl_KNX_Command = value; }
        }

        [Browsable(false), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), PropertyOrder(12), TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup LoadControl_KNX_Status
        {
            get { return _LoadControl_KNX_Status; }
            set { _LoadControl_KNX_Status = value; }
        }

        /// <summary>
        /// Persisted form of the object links below, with -1 meaning unset. UpdateNode writes
        /// these, init reads them, and the Refresh methods use them as lookup keys.
        /// </summary>
        private int _LoadControl_Modbus_Gateway_Index = -1;
        private int _LoadControl_Modbus_Command_Index = -1;
        private int _LoadControl_Modbus_Status_Index = -1;
        private int _LoadControl_MQTT_Gateway_Index = -1;
        private int _LoadControl_MQTT_Command_Index = -1;
        private int _LoadControl_MQTT_Status_Index = -1;
        private int _LoadControl_GW_Hub_Index = -1;
        private int _LoadControl_GW_Control_Index = -1;
        private int _LoadControl_Meter_Modbus_Gateway_Index = -1;
        private int _LoadControl_Meter_Modbus_Power_Index = -1;
        private int _LoadControl_Meter_MQTT_Gateway_Index = -1;
        private int _LoadControl_Meter_MQTT_Power_Index = -1;
        private int _LoadControl_Meter_GW_Hub_Index = -1;
        private int _LoadControl_Meter_GW_Control_Index = -1;

        /// <summary>
        /// The setter keeps the stored index in step with the object; for example, assigning a
        /// gateway whose index is 3 stores 3, and assigning null stores -1. Rows for different
        /// buses share PropertyOrder 11 to 13 because only one bus group is visible at a time.
        /// </summary>
        [Browsable(false), JsonIgnore, PropertyOrder(11), TypeConverter(typeof(UIGatewayModbusConverter))]
        public SysGatewayModbus LoadControl_Modbus_Gateway
        {
            get { return _LoadControl_Modbus_Gateway; }
            set { _LoadControl_Modbus_Gateway = value; _LoadControl_Modbus_Gateway_Index = _LoadControl_Modbus_Gateway == null ? -1 : _LoadControl_Modbus_Gateway.index; }
        }

        /// <summary>
        /// Its index is the key RefreshModbusGateway looks up in the matched gateway's data
        /// collection.
        /// </summary>
        [Browsable(false), JsonIgnore, PropertyOrder(12), TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint LoadControl_Modbus_Command
        {
            get { return _LoadControl_Modbus_Command; }
            set { _LoadControl_Modbus_Command = value; _LoadControl_Modbus_Command_Index = _LoadControl_Modbus_Command == null ? -1 : _LoadControl_Modbus_Command.index; }
        }

        [Browsable(false), JsonIgnore, PropertyOrder(13), TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint LoadControl_Modbus_Status
        {
            get { return _LoadControl_Modbus_Status; }
            set { _LoadControl_Modbus_Status = value; _LoadControl_Modbus_Status_Index = _LoadControl_Modbus_Status == null ? -1 : _LoadControl_Modbus_Status.index; }
        }

        [Browsable(false), JsonIgnore, PropertyOrder(11), TypeConverter(typeof(UIGatewayMQTTConverter))]
        public SysGatewayMQTTClient LoadControl_MQTT_Gateway
        {
            get { return _LoadControl_MQTT_Gateway; }
            set { _LoadControl_MQTT_Gateway = value; _LoadControl_MQTT_Gateway_Index = _LoadControl_MQTT_Gateway == null ? -1 : _LoadControl_MQTT_Gateway.index; }
        }

        /// <summary>
        /// Its index is the key RefreshMQTTGateway looks up in the matched client's VirtualInputs.
        /// </summary>
        [Browsable(false), JsonIgnore, PropertyOrder(12), TypeConverter(typeof(EnergyManagerVirtualInputConverter))]
        public SysGatewayVirtualInput LoadControl_MQTT_Command
        {
            get { return _LoadControl_MQTT_Command; }
            set { _LoadControl_MQTT_Command = value; _LoadControl_MQTT_Command_Index = _LoadControl_MQTT_Command == null ? -1 : _LoadControl_MQTT_Command.index; }
        }

        [Browsable(false), JsonIgnore, PropertyOrder(13), TypeConverter(typeof(EnergyManagerVirtualInputConverter))]
        public SysGatewayVirtualInput LoadControl_MQTT_Status
        {
            get { return _LoadControl_MQTT_Status; }
            set { _LoadControl_MQTT_Status = value; _LoadControl_MQTT_Status_Index = _LoadControl_MQTT_Status == null ? -1 : _LoadControl_MQTT_Status.index; }
        }

        /// <summary>
        /// Matched by index against the hubs of the first SysGWSmartHome found under the parent.
        /// </summary>
        [Browsable(false), JsonIgnore, PropertyOrder(11), TypeConverter(typeof(UIGatewayGWConverter))]
        public SysGWSmartHomeHub LoadControl_GW_Hub
        {
            get { return _LoadControl_GW_Hub; }
            set { _LoadControl_GW_Hub = value; _LoadControl_GW_Hub_Index = _LoadControl_GW_Hub == null ? -1 : _LoadControl_GW_Hub.index; }
        }

        /// <summary>
        /// Its index is the key RefreshGWGateway looks up in the matched hub's analog collection.
        /// </summary>
        [Browsable(false), JsonIgnore, PropertyOrder(12), TypeConverter(typeof(EnergyManagerGWControlConverter))]
        public SysGWSmartHomeAnalog LoadControl_GW_Control
        {
            get { return _LoadControl_GW_Control; }
            set { _LoadControl_GW_Control = value; _LoadControl_GW_Control_Index = _LoadControl_GW_Control == null ? -1 : _LoadControl_GW_Control.index; }
        }

        [Browsable(true), PropertyOrder(20), TypeConverter(typeof(MyBoolConverter))]
        public bool LoadControl_MeterEnabled
        {
            get { return _LoadControl_MeterEnabled; }
            // Re-running updateProperties here shows or hides the meter type and meter source
            // rows.
            set { _LoadControl_MeterEnabled = value; updateProperties(); }
        }

        [Browsable(false), PropertyOrder(21), TypeConverter(typeof(MyEnumExpandableConverter))]
        public LoadControl_MeterType_Enum LoadControl_Meter_Type
        {
            get { return _LoadControl_Meter_Type; }
            // Only matters while the meter is enabled; both init and updateProperties check
            // LoadControl_MeterEnabled first.
            set { _LoadControl_Meter_Type = value; updateProperties(); }
        }

        [Browsable(false), Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)), PropertyOrder(22), TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup LoadControl_Meter_KNX_Power
        {
            get { return _LoadControl_Meter_KNX_Power; }
            set { _LoadControl_Meter_KNX_Power = value; }
        }

        /// <summary>
        /// Kept apart from the control gateway, so the meter may read from the same gateway or a
        /// different one; RefreshModbusGateway checks both in the same loop.
        /// </summary>
        [Browsable(false), JsonIgnore, PropertyOrder(22), TypeConverter(typeof(UIGatewayModbusConverter))]
        public SysGatewayModbus LoadControl_Meter_Modbus_Gateway
        {
            get { return _LoadControl_Meter_Modbus_Gateway; }
            set { _LoadControl_Meter_Modbus_Gateway = value; _LoadControl_Meter_Modbus_Gateway_Index = _LoadControl_Meter_Modbus_Gateway == null ? -1 : _LoadControl_Meter_Modbus_Gateway.index; }
        }

        [Browsable(false), JsonIgnore, PropertyOrder(23), TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint LoadControl_Meter_Modbus_Power
        {
            get { return _LoadControl_Meter_Modbus_Power; }
            set { _LoadControl_Meter_Modbus_Power = value; _LoadControl_Meter_Modbus_Power_Index = _LoadControl_Meter_Modbus_Power == null ? -1 : _LoadControl_Meter_Modbus_Power.index; }
        }

        [Browsable(false), JsonIgnore, PropertyOrder(22), TypeConverter(typeof(UIGatewayMQTTConverter))]
        public SysGatewayMQTTClient LoadControl_Meter_MQTT_Gateway
        {
            get { return _LoadControl_Meter_MQTT_Gateway; }
            set { _LoadControl_Meter_MQTT_Gateway = value; _LoadControl_Meter_MQTT_Gateway_Index = _LoadControl_Meter_MQTT_Gateway == null ? -1 : _LoadControl_Meter_MQTT_Gateway.index; }
        }

        [Browsable(false), JsonIgnore, PropertyOrder(23), TypeConverter(typeof(EnergyManagerVirtualInputConverter))]
        public SysGatewayVirtualInput LoadControl_Meter_MQTT_Power
        {
            get { return _LoadControl_Meter_MQTT_Power; }
            set { _LoadControl_Meter_MQTT_Power = value; _LoadControl_Meter_MQTT_Power_Index = _LoadControl_Meter_MQTT_Power == null ? -1 : _LoadControl_Meter_MQTT_Power.index; }
        }

        [Browsable(false), JsonIgnore, PropertyOrder(22), TypeConverter(typeof(UIGatewayGWConverter))]
        public SysGWSmartHomeHub LoadControl_Meter_GW_Hub
        {
            get { return _LoadControl_Meter_GW_Hub; }
            set { _LoadControl_Meter_GW_Hub = value; _LoadControl_Meter_GW_Hub_Index = _LoadControl_Meter_GW_Hub == null ? -1 : _LoadControl_Meter_GW_Hub.index; }
        }

        [Browsable(false), JsonIgnore, PropertyOrder(23), TypeConverter(typeof(EnergyManagerGWControlConverter))]
        public SysGWSmartHomeAnalog LoadControl_Meter_GW_Control
        {
            get { return _LoadControl_Meter_GW_Control; }
            set { _LoadControl_Meter_GW_Control = value; _LoadControl_Meter_GW_Control_Index = _LoadControl_Meter_GW_Control == null ? -1 : _LoadControl_Meter_GW_Control.index; }
        }

        /// <summary>
        /// Sets defaults: the resource label, a default image and the default colour. It also
        /// creates all three KNX groups, which UpdateNode serializes with no null checks. Every
        /// gateway link starts null with index -1.
        /// </summary>
        public SysEnergyManagerLoad()
        {
            this._name = Resources.SysEnergyManagerLoad.DefaultLabel;
            this._image = new UIGraphicState("IMAGE", false, "commands_21_0");
            this._LoadControl_Color = new MyColor("0, 188, 212");
            this._LoadControl_KNX_Command = new KnxWriteGroup();
            this._LoadControl_KNX_Status = new KnxReadGroup();
            this._LoadControl_Meter_KNX_Power = new KnxReadGroup();
        }

        /// <summary>
        /// Reads back an element in the format UpdateNode writes. node must be an XmlElement;
        /// otherwise the as cast gives null and the first GetAttribute call throws. Only indexes
        /// are loaded here, so a Refresh method must run afterward to resolve the object links.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement item = node as XmlElement;
            // XmlElement.GetAttribute returns an empty string when the attribute is missing, so
            // the name becomes empty rather than null.
            this._name = item.GetAttribute("label");
            if (node.Attributes["index"] != null)
            {
                // int.Parse throws on a non-numeric value.
                this._index = int.Parse(node.Attributes["index"].Value);
            }
            else
            {
                this._index = 0;
            }
            if (node.Attributes["LoadControl_Color"] != null)
            {
                this._LoadControl_Color = new MyColor(item.GetAttribute("LoadControl_Color"));
            }
            else
            {
                this._LoadControl_Color = new MyColor("0,188,212");
            }
            // Accepts "1" or any casing of "true" as a custom image; when the attribute is
            // missing, the constructor's setting stays.
            if (node.Attributes["res_custom_img_0"] != null)
            {
                this._image.hasCustomImg = node.Attributes["res_custom_img_0"].Value == "1" || node.Attributes["res_custom_img_0"].Value.ToLower() == "true";
            }
            if (node.Attributes["res_img_0"] != null)
            {
                this._image.imgRef = node.Attributes["res_img_0"].Value;
            }
            this._LoadControl_SolarAutostart = item.GetAttributeAsBoolean("LoadControl_SolarAutostart", false);
            int tmpVal = -1;
            string tmpStr = "";
            // The type changes only when the helper reports success; otherwise the current value
            // stays. The cast does no range check, so an unknown number becomes an unnamed enum
            // value that falls through to the default case below.
            if (item.GetAttributeAsInt("LoadControl_Type", out tmpVal, -1))
            {
                this._LoadControl_Type = (LoadControl_BusType_Enum)tmpVal;
            }
            // Only the chosen bus's attributes are read. The other buses' fields keep whatever
            // they held before, such as -1 on a fresh object.
            switch (this._LoadControl_Type)
            {
                case LoadControl_BusType_Enum.KNX:
                    tmpStr = item.GetAttributeAsString("LoadControl_KNX_Command");
                    // A non-empty address builds a group from that string, and an empty one builds
                    // a blank group. Since UpdateNode always writes both KNX attributes, a saved
                    // empty group reads back as blank.
                    if (!string.IsNullOrEmpty(tmpStr)) { _LoadControl_KNX_Command = new KnxWriteGroup(true, tmpStr, null); } else { _LoadControl_KNX_Command = new KnxWriteGroup(true); }
                    tmpStr = item.GetAttributeAsString("LoadControl_KNX_Status");
                    if (!string.IsNullOrEmpty(tmpStr)) { _LoadControl_KNX_Status = new KnxReadGroup(true, tmpStr, null, null); } else { _LoadControl_KNX_Status = new KnxReadGroup(true); }
                    break;
                case LoadControl_BusType_Enum.MODBUS:
                    // The out arguments write straight into the index fields, with -1 as the
                    // fallback value.
                    item.GetAttributeAsInt("LoadControl_Modbus_Gateway", out _LoadControl_Modbus_Gateway_Index, -1);
                    item.GetAttributeAsInt("LoadControl_Modbus_Command", out _LoadControl_Modbus_Command_Index, -1);
                    item.GetAttributeAsInt("LoadControl_Modbus_Status", out _LoadControl_Modbus_Status_Index, -1);
                    break;
                case LoadControl_BusType_Enum.MQTT:
                    item.GetAttributeAsInt("LoadControl_MQTT_Gateway", out _LoadControl_MQTT_Gateway_Index, -1);
                    item.GetAttributeAsInt("LoadControl_MQTT_Command", out _LoadControl_MQTT_Command_Index, -1);
                    item.GetAttributeAsInt("LoadControl_MQTT_Status", out _LoadControl_MQTT_Status_Index, -1);
                    break;
                case LoadControl_BusType_Enum.GW:
                    item.GetAttributeAsInt("LoadControl_GW_Hub", out _LoadControl_GW_Hub_Index, -1);
                    item.GetAttributeAsInt("LoadControl_GW_Control", out _LoadControl_GW_Control_Index, -1);
                    break;
                default:
                    break;
            }
            // Nominal power is replaced only when the attribute parses; otherwise it keeps its
            // current value, which is 0 on a new object.
            double tmpDbl = -1.0;
            if (item.GetAttributeAsDouble("LoadControl_NominalPower", out tmpDbl, -1.0))
            {
                this._LoadControl_NominalPower = tmpDbl;
            }
            this._LoadControl_MeterEnabled = item.GetAttributeAsBoolean("LoadControl_MeterEnabled", false);
            // When the meter is disabled, the meter type, KNX group and meter indexes are left as
            // they were, even if the element carries values for them.
            if (_LoadControl_MeterEnabled)
            {
                if (item.GetAttributeAsInt("LoadControl_Meter_Type", out tmpVal, -1))
                {
                    this._LoadControl_Meter_Type = (LoadControl_MeterType_Enum)tmpVal;
                }
                switch (this._LoadControl_Meter_Type)
                {
                    case LoadControl_MeterType_Enum.KNX:
                        tmpStr = item.GetAttributeAsString("LoadControl_Meter_KNX_Power");
                        // Goes through the property setter, which only assigns the field, so this
                        // matches the direct field writes used for the other sources.
                        if (!string.IsNullOrEmpty(tmpStr)) { LoadControl_Meter_KNX_Power = new KnxReadGroup(true, tmpStr, null, null); } else { LoadControl_Meter_KNX_Power = new KnxReadGroup(true); }
                        break;
                    case LoadControl_MeterType_Enum.MODBUS:
                        item.GetAttributeAsInt("LoadControl_Meter_Modbus_Gateway", out _LoadControl_Meter_Modbus_Gateway_Index, -1);
                        item.GetAttributeAsInt("LoadControl_Meter_Modbus_Power", out _LoadControl_Meter_Modbus_Power_Index, -1);
                        break;
                    case LoadControl_MeterType_Enum.MQTT:
                        item.GetAttributeAsInt("LoadControl_Meter_MQTT_Gateway", out _LoadControl_Meter_MQTT_Gateway_Index, -1);
                        item.GetAttributeAsInt("LoadControl_Meter_MQTT_Power", out _LoadControl_Meter_MQTT_Power_Index, -1);
                        break;
                    case LoadControl_MeterType_Enum.GW:
                        item.GetAttributeAsInt("LoadControl_Meter_GW_Hub", out _LoadControl_Meter_GW_Hub_Index, -1);
                        item.GetAttributeAsInt("LoadControl_Meter_GW_Control", out _LoadControl_Meter_GW_Control_Index, -1);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Copies parent, gives the clone its own colour instance and copies all fourteen link
        /// indexes. It then re-resolves the clone's gateway and data-point references from the
        /// parent by those indexes, so parent must be non-null.
        /// </summary>
        public SysEnergyManagerLoad Clone()
        {
            SysEnergyManagerLoad t = (SysEnergyManagerLoad)base.Clone();
            t.parent = this.parent;
            t._LoadControl_Color = new MyColor(this.LoadControl_Color);
            t._LoadControl_Modbus_Gateway_Index = this._LoadControl_Modbus_Gateway_Index;
            t._LoadControl_Modbus_Command_Index = this._LoadControl_Modbus_Command_Index;
            t._LoadControl_Modbus_Status_Index = this._LoadControl_Modbus_Status_Index;
            t._LoadControl_MQTT_Gateway_Index = this._LoadControl_MQTT_Gateway_Index;
            t._LoadControl_MQTT_Command_Index = this._LoadControl_MQTT_Command_Index;
            t._LoadControl_MQTT_Status_Index = this._LoadControl_MQTT_Status_Index;
            t._LoadControl_GW_Hub_Index = this._LoadControl_GW_Hub_Index;
            t._LoadControl_GW_Control_Index = this._LoadControl_GW_Control_Index;
            t._LoadControl_Meter_Modbus_Gateway_Index = this._LoadControl_Meter_Modbus_Gateway_Index;
            t._LoadControl_Meter_Modbus_Power_Index = this._LoadControl_Meter_Modbus_Power_Index;
            t._LoadControl_Meter_MQTT_Gateway_Index = this._LoadControl_Meter_MQTT_Gateway_Index;
            t._LoadControl_Meter_MQTT_Power_Index = this._LoadControl_Meter_MQTT_Power_Index;
            t._LoadControl_Meter_GW_Hub_Index = this._LoadControl_Meter_GW_Hub_Index;
            t._LoadControl_Meter_GW_Control_Index = this._LoadControl_Meter_GW_Control_Index;
            // The three calls are independent of order; each touches only its own bus's control
            // and meter fields.
            t.RefreshModbusGateway();
            t.RefreshMQTTGateway();
            t.RefreshGWGateway();
            return t;
        }

        /// <summary>
        /// Control rows follow LoadControl_Type, the meter-type row follows
        /// LoadControl_MeterEnabled, and meter source rows need both the meter enabled and a
        /// matching meter type. For example, with type MODBUS and a meter enabled on MQTT, it shows
        /// the three Modbus rows, Meter_Type and the two meter MQTT rows and hides the rest. The
        /// strings must match the property names exactly.
        /// </summary>
        public void updateProperties()
        {
            SetPropertyVisibility("LoadControl_KNX_Command", _LoadControl_Type == LoadControl_BusType_Enum.KNX);
            SetPropertyVisibility("LoadControl_KNX_Status", _LoadControl_Type == LoadControl_BusType_Enum.KNX);
            SetPropertyVisibility("LoadControl_Modbus_Gateway", _LoadControl_Type == LoadControl_BusType_Enum.MODBUS);
            SetPropertyVisibility("LoadControl_Modbus_Command", _LoadControl_Type == LoadControl_BusType_Enum.MODBUS);
            SetPropertyVisibility("LoadControl_Modbus_Status", _LoadControl_Type == LoadControl_BusType_Enum.MODBUS);
            SetPropertyVisibility("LoadControl_MQTT_Gateway", _LoadControl_Type == LoadControl_BusType_Enum.MQTT);
            SetPropertyVisibility("LoadControl_MQTT_Command", _LoadControl_Type == LoadControl_BusType_Enum.MQTT);
            SetPropertyVisibility("LoadControl_MQTT_Status", _LoadControl_Type == LoadControl_BusType_Enum.MQTT);
            SetPropertyVisibility("LoadControl_GW_Hub", _LoadControl_Type == LoadControl_BusType_Enum.GW);
            SetPropertyVisibility("LoadControl_GW_Control", _LoadControl_Type == LoadControl_BusType_Enum.GW);
            SetPropertyVisibility("LoadControl_Meter_Type", _LoadControl_MeterEnabled);
            // A meter row is visible only when the meter is enabled and this source is the
            // selected meter type.
            SetPropertyVisibility("LoadControl_Meter_KNX_Power", _LoadControl_MeterEnabled && _LoadControl_MeterEnabled && _LoadControl_Meter_Type == LoadControl_MeterType_Enum.KNX);
            SetPropertyVisibility("LoadControl_Meter_Modbus_Gateway", _LoadControl_MeterEnabled && _LoadControl_MeterEnabled && _LoadControl_Meter_Type == LoadControl_MeterType_Enum.MODBUS);
            SetPropertyVisibility("LoadControl_Meter_Modbus_Power", _LoadControl_MeterEnabled && _LoadControl_MeterEnabled && _LoadControl_Meter_Type == LoadControl_MeterType_Enum.MODBUS);
            SetPropertyVisibility("LoadControl_Meter_MQTT_Gateway", _LoadControl_MeterEnabled && _LoadControl_MeterEnabled && _LoadControl_Meter_Type == LoadControl_MeterType_Enum.MQTT);
            SetPropertyVisibility("LoadControl_Meter_MQTT_Power", _LoadControl_MeterEnabled && _LoadControl_MeterEnabled && _LoadControl_Meter_Type == LoadControl_MeterType_Enum.MQTT);
            SetPropertyVisibility("LoadControl_Meter_GW_Hub", _LoadControl_MeterEnabled && _LoadControl_MeterEnabled && _LoadControl_Meter_Type == LoadControl_MeterType_Enum.GW);
            SetPropertyVisibility("LoadControl_Meter_GW_Control", _LoadControl_MeterEnabled && _LoadControl_MeterEnabled && _LoadControl_Meter_Type == LoadControl_MeterType_Enum.GW);
        }

        /// <summary>
        /// Walks every Modbus gateway found under the parent and binds any whose index matches the
        /// control or meter gateway index; an index of -1 never matches. Fields are written
        /// directly, bypassing the setters, so the stored indexes stay as they are. If no gateway
        /// matches, the existing references are left unchanged.
        /// </summary>
        public void RefreshModbusGateway()
        {
            List<object> gws = parent.searchObjByType(typeof(SysGatewayModbus), true);
            foreach (SysGatewayModbus gw in gws)
            {
                // The control and meter checks are separate ifs, not else-if, so one gateway can
                // serve both.
                if (_LoadControl_Modbus_Gateway_Index > -1 && gw.index == _LoadControl_Modbus_Gateway_Index)
                {
                    _LoadControl_Modbus_Gateway = gw;
                    // The data point is looked up by its stored index. For a standard dictionary,
                    // a missing key outputs null into the field.
                    gw.data.TryGetValue(_LoadControl_Modbus_Command_Index, out _LoadControl_Modbus_Command);
                    gw.data.TryGetValue(_LoadControl_Modbus_Status_Index, out _LoadControl_Modbus_Status);
                }
                if (_LoadControl_Meter_Modbus_Gateway_Index > -1 && gw.index == _LoadControl_Meter_Modbus_Gateway_Index)
                {
                    _LoadControl_Meter_Modbus_Gateway = gw;
                    gw.data.TryGetValue(_LoadControl_Meter_Modbus_Power_Index, out _LoadControl_Meter_Modbus_Power);
                }
            }
        }

        /// <summary>
        /// Same matching as RefreshModbusGateway, except the command, status and meter power links
        /// come from each MQTT client's VirtualInputs.
        /// </summary>
        public void RefreshMQTTGateway()
        {
            List<object> gws = parent.searchObjByType(typeof(SysGatewayMQTTClient), true);
            foreach (SysGatewayMQTTClient gw in gws)
            {
                if (_LoadControl_MQTT_Gateway_Index > -1 && gw.index == _LoadControl_MQTT_Gateway_Index)
                {
                    _LoadControl_MQTT_Gateway = gw;
                    gw.VirtualInputs.TryGetValue(_LoadControl_MQTT_Command_Index, out _LoadControl_MQTT_Command);
                    gw.VirtualInputs.TryGetValue(_LoadControl_MQTT_Status_Index, out _LoadControl_MQTT_Status);
                }
                if (_LoadControl_Meter_MQTT_Gateway_Index > -1 && gw.index == _LoadControl_Meter_MQTT_Gateway_Index)
                {
                    _LoadControl_Meter_MQTT_Gateway = gw;
                    gw.VirtualInputs.TryGetValue(_LoadControl_Meter_MQTT_Power_Index, out _LoadControl_Meter_MQTT_Power);
                }
            }
        }

        /// <summary>
        /// Only the first SysGWSmartHome returned is used; its hubs are matched by index, and the
        /// analog links come from the matched hub. A null or empty search result leaves every GW
        /// field unchanged.
        /// </summary>
        public void RefreshGWGateway()
        {
            List<object> objs = parent.searchObjByType(typeof(SysGWSmartHome), true);
            if (objs != null && objs.Count > 0)
            {
                SysGWSmartHome gw = objs[0] as SysGWSmartHome;
                foreach (SysGWSmartHomeHub hub in gw.hubs.Values)
                {
                    // The control and meter hubs are matched independently, so one hub can supply
                    // both analog channels.
                    if (_LoadControl_GW_Hub_Index > -1 && hub.index == _LoadControl_GW_Hub_Index)
                    {
                        _LoadControl_GW_Hub = hub;
                        hub.analog.TryGetValue(_LoadControl_GW_Control_Index, out _LoadControl_GW_Control);
                    }
                    if (_LoadControl_Meter_GW_Hub_Index > -1 && hub.index == _LoadControl_Meter_GW_Hub_Index)
                    {
                        _LoadControl_Meter_GW_Hub = hub;
                        hub.analog.TryGetValue(_LoadControl_Meter_GW_Control_Index, out _LoadControl_Meter_GW_Control);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every setting, including the links of buses that are not selected, so switching
        /// type in the editor loses nothing on save. Booleans are written as "1"/"0" and enums as
        /// their integer values, which is the form init reads back. Links are saved as indexes; the
        /// setters update those indexes, but assigning the backing fields directly does not.
        /// </summary>
        public void UpdateNode(ref XmlElement newElem)
        {
            newElem.SetAttribute("index", this._index.ToString());
            newElem.SetAttribute("label", this._name);
            // When the image is null, its attributes are left off, and init then keeps the
            // constructor's default image.
            if (this._image != null)
            {
                newElem.SetAttribute("res_custom_img_0", this._image.hasCustomImg ? "1" : "0");
                newElem.SetAttribute("res_img_0", this._image.imgRef);
            }
            newElem.SetAttribute("LoadControl_Color", this._LoadControl_Color.ToString());
            newElem.SetAttribute("LoadControl_SolarAutostart", this._LoadControl_SolarAutostart ? "1" : "0");
            newElem.SetAttribute("LoadControl_Type", ((int)this._LoadControl_Type).ToString());
            // ToString is called on the KNX groups without null checks, so they must never be set
            // to null.
            newElem.SetAttribute("LoadControl_KNX_Command", this._LoadControl_KNX_Command.ToString());
            newElem.SetAttribute("LoadControl_KNX_Status", this._LoadControl_KNX_Status.ToString());
            newElem.SetAttribute("LoadControl_Modbus_Gateway", _LoadControl_Modbus_Gateway_Index.ToString());
            newElem.SetAttribute("LoadControl_Modbus_Command", _LoadControl_Modbus_Command_Index.ToString());
            newElem.SetAttribute("LoadControl_Modbus_Status", _LoadControl_Modbus_Status_Index.ToString());
            newElem.SetAttribute("LoadControl_MQTT_Gateway", _LoadControl_MQTT_Gateway_Index.ToString());
            newElem.SetAttribute("LoadControl_MQTT_Command", _LoadControl_MQTT_Command_Index.ToString());
            newElem.SetAttribute("LoadControl_MQTT_Status", _LoadControl_MQTT_Status_Index.ToString());
            newElem.SetAttribute("LoadControl_GW_Hub", _LoadControl_GW_Hub_Index.ToString());
            newElem.SetAttribute("LoadControl_GW_Control", _LoadControl_GW_Control_Index.ToString());
            newElem.SetAttribute("LoadControl_NominalPower", this._LoadControl_NominalPower.ToString());
            newElem.SetAttribute("LoadControl_MeterEnabled", this._LoadControl_MeterEnabled ? "1" : "0");
            newElem.SetAttribute("LoadControl_Meter_Type", ((int)this._LoadControl_Meter_Type).ToString());
            newElem.SetAttribute("LoadControl_Meter_KNX_Power", this._LoadControl_Meter_KNX_Power.ToString());
            newElem.SetAttribute("LoadControl_Meter_Modbus_Gateway", this._LoadControl_Meter_Modbus_Gateway_Index.ToString());
            newElem.SetAttribute("LoadControl_Meter_Modbus_Power", this._LoadControl_Meter_Modbus_Power_Index.ToString());
            newElem.SetAttribute("LoadControl_Meter_MQTT_Gateway", this._LoadControl_Meter_MQTT_Gateway_Index.ToString());
            newElem.SetAttribute("LoadControl_Meter_MQTT_Power", this._LoadControl_Meter_MQTT_Power_Index.ToString());
            newElem.SetAttribute("LoadControl_Meter_GW_Hub", _LoadControl_Meter_GW_Hub_Index.ToString());
            newElem.SetAttribute("LoadControl_Meter_GW_Control", _LoadControl_Meter_GW_Control_Index.ToString());
        }

        /// <summary>
        /// Writes only identity, colour, autostart, nominal power and image, so the server copy of
        /// the element carries no bus, link or meter settings.
        /// </summary>
        public void UpdateNodeForServer(ref XmlElement newElem)
        {
            newElem.SetAttribute("index", this._index.ToString());
            newElem.SetAttribute("label", this._name);
            newElem.SetAttribute("LoadControl_Color", this._LoadControl_Color.ToString());
            newElem.SetAttribute("LoadControl_SolarAutostart", this._LoadControl_SolarAutostart ? "1" : "0");
            newElem.SetAttribute("LoadControl_NominalPower", this._LoadControl_NominalPower.ToString());
            if (this._image != null)
            {
                newElem.SetAttribute("res_custom_img_0", this._image.hasCustomImg ? "1" : "0");
                newElem.SetAttribute("res_img_0", this._image.imgRef);
            }
        }
    }
}

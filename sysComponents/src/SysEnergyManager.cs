/*
 * Holds the settings of an energy manager with four sections: grid meter, load control, self
 * production and energy storage. Each section reads its values over one of several buses, such as
 * KNX, Modbus, MQTT or a smart-home hub. Every property setter writes its value into the object's
 * XML node, and init reads that node back into fields. init keeps Modbus, MQTT and hub choices
 * only as integer indexes, so updateAfterSystemLoadFinished must run once all system objects exist
 * to turn those indexes into references. Property-grid visibility follows the enable flags and bus
 * types, and the two generateCommunicationObj methods export communication objects and the load
 * list.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Each browsable property pairs one private field with one XML attribute on my_node, so the
    /// object and its saved node change together. The PropertyOrder values cluster by section: grid
    /// meter in the tens, load control from 100, self production from 200 and energy storage from
    /// 300.
    /// </summary>
    [UIComponentPriority(2, 6, true)]
    public class SysEnergyManager : SysGenericObj
    {
        #region FieldsDefinition
        /// <summary>
        /// Energy storage section: an enable flag, a bus choice, and level and status sources for
        /// KNX or Modbus. init reads only the sources that match _EnergyStorage_Type.
        /// </summary>
        private bool _EnergyStorage_Enabled;
        private EnergyStorage_BusType_Enum _EnergyStorage_Type;
        private KnxReadGroup _EnergyStorage_KNX_Level;
        private KnxReadGroup _EnergyStorage_KNX_Status;
        private SysGatewayModbus _EnergyStorage_Modbus_Gateway;
        private SysGatewayModbusDataPoint _EnergyStorage_Modbus_Level;
        private SysGatewayModbusDataPoint _EnergyStorage_Modbus_Status;

        /// <summary>
        /// The chart and report flags start false. For storage and self production, init reads them
        /// from XML only while their section is enabled.
        /// </summary>
        private bool _EnergyStorage_CreateChart = false;
        private bool _EnergyStorage_CreateReport = false;

        /// <summary>
        /// Self production section: the inverter type selects KNX addresses, Modbus points, or a
        /// host and port for the three inverter types that init handles in one shared case.
        /// </summary>
        private bool _SelfProduction_Enabled;
        private SelfProduction_InverterType_Enum _SelfProduction_InverterType;
        private KnxReadGroup _SelfProduction_KNX_Power;
        private KnxReadGroup _SelfProduction_KNX_Energy;
        private SysGatewayModbus _SelfProduction_Modbus_Gateway;
        private SysGatewayModbusDataPoint _SelfProduction_Modbus_Power;
        private SysGatewayModbusDataPoint _SelfProduction_Modbus_Energy;
        private int _SelfProduction_GenericInverter_Port;
        private string _SelfProduction_GenericInverter_Host;
        private SelfProduction_FroniusCommunicationType_Enum _SelfProduction_Fronius_CommunicationType;
        private bool _SelfProduction_CreateChart = false;
        private bool _SelfProduction_CreateReport = false;

        /// <summary>
        /// Load control section. init reads the balancing thresholds, KNX overrides, warning
        /// command and timings only while _LoadControl_Balancing is true; otherwise they keep their
        /// field initialisers.
        /// </summary>
        private bool _LoadControl_Enabled;
        private bool _LoadControl_Balancing;
        private bool _LoadControl_Balancing_ModifyMaxPower;
        private KnxReadGroup _LoadControl_Balancing_KNX_MaxPower;
        private bool _LoadControl_Balancing_ModifyWarningPower;
        private KnxReadGroup _LoadControl_Balancing_KNX_WarningPower;
        /// <summary>
        /// The warning command is kept as a raw id and code rather than as an object. The
        /// LoadControl_Balancing_Warning_command property rebuilds the command from this pair on
        /// every read.
        /// </summary>
        public CommunicationObject _LoadControl_Balancing_Warning_comm_obj;
        public int LoadControl_Balancing_Warning_command_code;
        private string _LoadControl_Balancing_Warning_command_id;
        public string _LoadControl_Balancing_Warning_parameters;
        /// <summary>
        /// Loads are keyed by each load's own index as read in its init. init adds to this
        /// dictionary without clearing it first.
        /// </summary>
        private Dictionary<int, SysEnergyManagerLoad> _LoadControl_Loads;

        /// <summary>
        /// Grid meter section, with one set of fields per bus type. Only the set matching
        /// _GridMeter_Type is read from XML and shown in the grid; the other sets keep their
        /// defaults.
        /// </summary>
        private bool _GridMeter_Enabled;
        private GridMeter_BusType_Enum _GridMeter_Type;
        private KnxReadGroup _GridMeter_KNX_Power;
        private KnxReadGroup _GridMeter_KNX_Consumed;
        private KnxReadGroup _GridMeter_KNX_Delivered;
        private SysGatewayModbus _GridMeter_Modbus_Gateway;
        private SysGatewayModbusDataPoint _GridMeter_Modbus_Power;
        private SysGatewayModbusDataPoint _GridMeter_Modbus_Consumed;
        private SysGatewayModbusDataPoint _GridMeter_Modbus_Delivered;
        /// <summary>
        /// MQTT sources are virtual inputs of an MQTT client gateway, looked up by index in its
        /// VirtualInputs.
        /// </summary>
        private SysGatewayMQTTClient _GridMeter_MQTT_Gateway;
        private SysGatewayVirtualInput _GridMeter_MQTT_Power;
        private SysGatewayVirtualInput _GridMeter_MQTT_Consumed;
        private SysGatewayVirtualInput _GridMeter_MQTT_Delivered;
        /// <summary>
        /// Hub-based source: one hub and one of its analog values, found through the hub's analog
        /// lookup.
        /// </summary>
        private SysGWSmartHomeHub _GridMeter_GW_Hub;
        private SysGWSmartHomeAnalog _GridMeter_GW_Control;

        private bool _GridMeter_CreateChart = false;
        private bool _GridMeter_CreateReport = false;
        /// <summary>
        /// Main communication object. generateCommunicationObj creates it, or init rebuilds it
        /// outside the main project as an object carrying only its index.
        /// </summary>
        public CommunicationObject _main_comm_object;
        #endregion
        #region Properties

        #region EnergyStorageISettings
        /// <summary>
        /// Stores the flag, writes it to XML, raises OnEnergyStorageEnabledChanged and refreshes
        /// visibility. The type, chart, report and source properties appear only while this flag is
        /// true.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(300)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool EnergyStorage_Enabled
        {
            get { return _EnergyStorage_Enabled; }
            set
            {
                _EnergyStorage_Enabled = value;
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_Enabled", _EnergyStorage_Enabled.ToString());
                // Subscribers receive the new value after it is already stored in the field and
                // written to the node.
                EnergyStorageEnabledChanged(_EnergyStorage_Enabled);
                updatePropertyEditorWhenSelected();
            }
        }
        /// <summary>
        /// Delegate shared by both enable-changed events; its argument is the new flag value.
        /// </summary>
        public delegate void EnergySettingChangedDelegate(bool value);
        public event EnergySettingChangedDelegate OnSelfProductionEnabledChanged;
        public event EnergySettingChangedDelegate OnEnergyStorageEnabledChanged;
        /// <summary>
        /// The event is raised only when a handler is attached; with no subscribers the null check
        /// makes this call do nothing.
        /// </summary>
        void SelfProductionEnabledChanged(bool value)
        {
            if(OnSelfProductionEnabledChanged != null)
            {
                OnSelfProductionEnabledChanged(value);
            }
        }
        /// <summary>
        /// Same guarded raise as above, for the energy storage flag.
        /// </summary>
        void EnergyStorageEnabledChanged(bool value)
        {
            if (OnEnergyStorageEnabledChanged != null)
            {
                OnEnergyStorageEnabledChanged(value);
            }
        }

        /// <summary>
        /// Saved in XML as the enum's integer value, which init casts back. Changing the type
        /// refreshes the grid so only the KNX sources or only the Modbus sources are shown.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(303)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public EnergyStorage_BusType_Enum EnergyStorage_Type
        {
            get { return _EnergyStorage_Type; }
            set
            {
                _EnergyStorage_Type = value;
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_Type", ((int)_EnergyStorage_Type).ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Browsable(false) hides it by default; updatePropertyEditorWhenSelected toggles its
        /// visibility for the KNX storage type. The value must be non-null, because the setter
        /// calls ToString on it. The constructor and init always supply at least an empty group.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(310)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup EnergyStorage_KNX_Level
        {
            get { return _EnergyStorage_KNX_Level; }
            set
            {
                _EnergyStorage_KNX_Level = value;
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_KNX_Level", _EnergyStorage_KNX_Level.ToString());
            }
        }

        /// <summary>
        /// Same handling as the level address: a non-null group saved as its ToString text.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(311)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup EnergyStorage_KNX_Status
        {
            get { return _EnergyStorage_KNX_Status; }
            set
            {
                _EnergyStorage_KNX_Status = value;
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_KNX_Status", _EnergyStorage_KNX_Status.ToString());
            }
        }

        /// <summary>
        /// Index of the chosen gateway, or -1 for none. This index is what goes to XML and what
        /// updateAfterSystemLoadFinished uses to find the gateway again.
        /// </summary>
        int _EnergyStorage_Modbus_Gateway_Index = -1;

        /// <summary>
        /// JsonIgnore keeps the object reference out of JSON, and the XML attribute stores only its
        /// index. For example, a gateway whose index is 4 is saved as "4", and null is saved as
        /// "-1".
        /// </summary>
        [Browsable(true), JsonIgnore]
        [PropertyOrder(310)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        public SysGatewayModbus EnergyStorage_Modbus_Gateway
        {
            get { return _EnergyStorage_Modbus_Gateway; }
            set
            {
                _EnergyStorage_Modbus_Gateway = value; 
                _EnergyStorage_Modbus_Gateway_Index = (_EnergyStorage_Modbus_Gateway == null ? -1 : _EnergyStorage_Modbus_Gateway.index);
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_Modbus_Gateway", _EnergyStorage_Modbus_Gateway_Index.ToString());
            }
        }
        /// <summary>
        /// Index of a data point within the chosen gateway's data. It is resolved in
        /// updateAfterSystemLoadFinished only after the gateway itself has been matched.
        /// </summary>
        int _EnergyStorage_Modbus_Level_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(311)]
        [TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint EnergyStorage_Modbus_Level
        {
            get { return _EnergyStorage_Modbus_Level; }
            set
            {
                _EnergyStorage_Modbus_Level = value;
                _EnergyStorage_Modbus_Level_Index = (_EnergyStorage_Modbus_Level == null ? -1 : _EnergyStorage_Modbus_Level.index);
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_Modbus_Level", _EnergyStorage_Modbus_Level_Index.ToString());
            }
        }
        /// <summary>
        /// Same pattern as the level point: a reference plus its index, with -1 when unset.
        /// </summary>
        int _EnergyStorage_Modbus_Status_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(312)]
        [TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint EnergyStorage_Modbus_Status
        {
            get { return _EnergyStorage_Modbus_Status; }
            set
            {
                _EnergyStorage_Modbus_Status = value;
                _EnergyStorage_Modbus_Status_Index = (_EnergyStorage_Modbus_Status == null ? -1 : _EnergyStorage_Modbus_Status.index);
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_Modbus_Status", _EnergyStorage_Modbus_Status_Index.ToString());
            }
        }

        /// <summary>
        /// Chart and report switches refresh the grid after saving, like the other section-level
        /// switches.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(320)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool EnergyStorage_CreateChart
        {
            get { return _EnergyStorage_CreateChart; }
            set
            {
                _EnergyStorage_CreateChart = value;
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_CreateChart", _EnergyStorage_CreateChart.ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        [Browsable(true)]
        [PropertyOrder(321)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool EnergyStorage_CreateReport
        {
            get { return _EnergyStorage_CreateReport; }
            set
            {
                _EnergyStorage_CreateReport = value;
                ((XmlElement)this.my_node).SetAttribute("EnergyStorage_CreateReport", _EnergyStorage_CreateReport.ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        #endregion
        #region SelfProductionSettings

        /// <summary>
        /// Stores the flag, writes it, raises OnSelfProductionEnabledChanged and refreshes the
        /// grid. init reads the rest of this section only while this attribute is true. Turning the
        /// flag off leaves the other attributes in the node, but the next load skips them.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(200)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool SelfProduction_Enabled
        {
            get { return _SelfProduction_Enabled; }
            set
            {
                _SelfProduction_Enabled = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_Enabled", _SelfProduction_Enabled.ToString());
                SelfProductionEnabledChanged(_SelfProduction_Enabled);
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Saved as an integer. The type decides which sources init reads and which properties the
        /// grid shows: KNX shows power and energy addresses, MODBUS shows a gateway and two points,
        /// and the three remaining inverter types show host and port.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(201)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SelfProduction_InverterType_Enum SelfProduction_InverterType
        {
            get { return _SelfProduction_InverterType; }
            set
            {
                _SelfProduction_InverterType = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_InverterType", ((int)_SelfProduction_InverterType).ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Like the other KNX sources, the value must be non-null because the setter calls ToString
        /// on it.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(202)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup SelfProduction_KNX_Power
        {
            get { return _SelfProduction_KNX_Power; }
            set
            {
                _SelfProduction_KNX_Power = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_KNX_Power", _SelfProduction_KNX_Power.ToString());
            }
        }

        [Browsable(false)]
        [PropertyOrder(203)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup SelfProduction_KNX_Energy
        {
            get { return _SelfProduction_KNX_Energy; }
            set
            {
                _SelfProduction_KNX_Energy = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_KNX_Energy", _SelfProduction_KNX_Energy.ToString());
            }
        }

        /// <summary>
        /// Gateway index for self production, or -1 when none is chosen. A single Modbus gateway
        /// may also be chosen by the grid meter or the storage section.
        /// </summary>
        int _SelfProduction_Modbus_Gateway_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(202)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        public SysGatewayModbus SelfProduction_Modbus_Gateway
        {
            get { return _SelfProduction_Modbus_Gateway; }
            set
            {
                _SelfProduction_Modbus_Gateway = value;
                _SelfProduction_Modbus_Gateway_Index = (_SelfProduction_Modbus_Gateway == null ? -1 : _SelfProduction_Modbus_Gateway.index);
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_Modbus_Gateway", _SelfProduction_Modbus_Gateway_Index.ToString());
            }
        }

        /// <summary>
        /// Indexes of the power and energy points inside the chosen gateway's data, or -1 when
        /// unset.
        /// </summary>
        int _SelfProduction_Modbus_Power_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(203)]
        [TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint SelfProduction_Modbus_Power
        {
            get { return _SelfProduction_Modbus_Power; }
            set
            {
                _SelfProduction_Modbus_Power = value;
                _SelfProduction_Modbus_Power_Index = (_SelfProduction_Modbus_Power == null ? -1 : _SelfProduction_Modbus_Power.index);
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_Modbus_Power", _SelfProduction_Modbus_Power_Index.ToString());
            }
        }
        int _SelfProduction_Modbus_Energy_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(204)]
        [TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint SelfProduction_Modbus_Energy
        {
            get { return _SelfProduction_Modbus_Energy; }
            set
            {
                _SelfProduction_Modbus_Energy = value;
                _SelfProduction_Modbus_Energy_Index = (_SelfProduction_Modbus_Energy == null ? -1 : _SelfProduction_Modbus_Energy.index);
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_Modbus_Energy", _SelfProduction_Modbus_Energy_Index.ToString());
            }
        }

        #region GenericInverterParameters

        /// <summary>
        /// Port and host are shared by the three inverter types that init reads in one case. init
        /// passes -1 as the port fallback.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(202)]
        public int SelfProduction_GenericInverter_Port
        {
            get { return _SelfProduction_GenericInverter_Port; }
            set
            {
                _SelfProduction_GenericInverter_Port = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_GenericInverter_Port", _SelfProduction_GenericInverter_Port.ToString());
            }
        }

        /// <summary>
        /// The host text is stored and written exactly as given, with no parsing.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(203)]
        public string SelfProduction_GenericInverter_Host
        {
            get { return _SelfProduction_GenericInverter_Host; }
            set
            {
                _SelfProduction_GenericInverter_Host = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_GenericInverter_Host", _SelfProduction_GenericInverter_Host);
            }
        }

        /// <summary>
        /// Communication type used by just one of the three host-and-port inverter types. init
        /// reads it only for that type, and the grid shows it only then.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(204)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SelfProduction_FroniusCommunicationType_Enum SelfProduction_Fronius_CommunicationType
        {
            get { return _SelfProduction_Fronius_CommunicationType; }
            set
            {
                _SelfProduction_Fronius_CommunicationType = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_Fronius_CommunicationType", ((int)_SelfProduction_Fronius_CommunicationType).ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        #endregion
        /// <summary>
        /// Saving either flag also refreshes the grid, as the storage and grid meter chart and
        /// report setters do.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(220)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool SelfProduction_CreateChart
        {
            get { return _SelfProduction_CreateChart; }
            set
            {
                _SelfProduction_CreateChart = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_CreateChart", _SelfProduction_CreateChart.ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        [Browsable(true)]
        [PropertyOrder(221)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool SelfProduction_CreateReport
        {
            get { return _SelfProduction_CreateReport; }
            set
            {
                _SelfProduction_CreateReport = value;
                ((XmlElement)this.my_node).SetAttribute("SelfProduction_CreateReport", _SelfProduction_CreateReport.ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        #endregion
        #region LoadControl
        /// <summary>
        /// Not written to XML. init sets it to true on every load, so here it only steers which
        /// load control properties are visible.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(100)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool LoadControl_Enabled
        {
            get { return _LoadControl_Enabled; }
            set
            {
                _LoadControl_Enabled = value;
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Master switch for balancing. While it is false, init skips every threshold, KNX
        /// override, warning command and timing attribute, and the grid hides them.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(101)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool LoadControl_Balancing
        {
            get { return _LoadControl_Balancing; }
            set
            {
                _LoadControl_Balancing = value;
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing", _LoadControl_Balancing.ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        /// <summary>
        /// Default maximum power of 3000. init resets the field to this value before parsing, and
        /// writes it to XML when the attribute is missing.
        /// </summary>
        double _LoadControl_Balancing_MaxPower = 3000;
        /// <summary>
        /// The setter writes the value with the current culture's ToString. init replaces commas
        /// with the invariant decimal point and parses with the invariant culture, so "2,5" and
        /// "2.5" both read back as 2.5.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(102)]
        public double LoadControl_Balancing_MaxPower
        {
            get { return _LoadControl_Balancing_MaxPower; }
            set
            {
                _LoadControl_Balancing_MaxPower = value;
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_MaxPower", _LoadControl_Balancing_MaxPower.ToString());
            }
        }
        /// <summary>
        /// Turning this on makes the KNX maximum-power address visible. init builds that group from
        /// XML only while both this flag and balancing are true.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(103)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool LoadControl_Balancing_ModifyMaxPower
        {
            get { return _LoadControl_Balancing_ModifyMaxPower; }
            set
            {
                _LoadControl_Balancing_ModifyMaxPower = value;
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_ModifyMaxPower", _LoadControl_Balancing_ModifyMaxPower.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Hidden unless load control, balancing and ModifyMaxPower are all on. The value must be
        /// non-null because the setter calls ToString on it.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(104)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup LoadControl_Balancing_KNX_MaxPower
        {
            get { return _LoadControl_Balancing_KNX_MaxPower; }
            set
            {
                _LoadControl_Balancing_KNX_MaxPower = value;
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_KNX_MaxPower", _LoadControl_Balancing_KNX_MaxPower.ToString());
            }
        }
        /// <summary>
        /// Default warning threshold of 2700, which is below the 3000 maximum default. Nothing in
        /// this class ties the two values together.
        /// </summary>
        double _LoadControl_Balancing_WarningPower = 2700;
        [Browsable(true)]
        [PropertyOrder(105)]
        public double LoadControl_Balancing_WarningPower
        {
            get { return _LoadControl_Balancing_WarningPower; }
            set
            {
                _LoadControl_Balancing_WarningPower = value;
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_WarningPower", _LoadControl_Balancing_WarningPower.ToString());
            }
        }
        /// <summary>
        /// Same role as ModifyMaxPower, for the warning threshold's KNX address.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(106)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool LoadControl_Balancing_ModifyWarningPower
        {
            get { return _LoadControl_Balancing_ModifyWarningPower; }
            set
            {
                _LoadControl_Balancing_ModifyWarningPower = value;
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_ModifyWarningPower", _LoadControl_Balancing_ModifyWarningPower.ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        [Browsable(false)]
        [PropertyOrder(107)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup LoadControl_Balancing_KNX_WarningPower
        {
            get { return _LoadControl_Balancing_KNX_WarningPower; }
            set
            {
                _LoadControl_Balancing_KNX_WarningPower = value;
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_KNX_WarningPower", _LoadControl_Balancing_KNX_WarningPower.ToString());
            }
        }

        /// <summary>
        /// The getter asks GenericCommandDesc.getCommandFromSystem for the command matching the
        /// saved id and code on every read, so the result follows the system's current command
        /// list. Setting null stores "" and -1, the same values init uses when the attributes are
        /// missing.
        /// </summary>
        [JsonIgnore]
        [Browsable(true)]
        [PropertyOrder(108)]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
        public GenericCommandDesc LoadControl_Balancing_Warning_command
        {
            get
            {
                return GenericCommandDesc.getCommandFromSystem(_LoadControl_Balancing_Warning_command_id, LoadControl_Balancing_Warning_command_code);
            }
            set
            {
                if (value != null)
                {
                    _LoadControl_Balancing_Warning_command_id = value.id;
                    LoadControl_Balancing_Warning_command_code = value.command_code;
                }
                else
                {
                    _LoadControl_Balancing_Warning_command_id = "";
                    LoadControl_Balancing_Warning_command_code = -1;
                }
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_Warning_command_id", _LoadControl_Balancing_Warning_command_id);
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_Warning_command_code", LoadControl_Balancing_Warning_command_code.ToString());
            }
        }
        /// <summary>
        /// Hidden from both the grid and the grid view. The text is stored and written as given,
        /// and init loads it only when balancing is on, using "" when the attribute is absent.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(109)]
        [IgnoreGridView]
        public string LoadControl_Balancing_Warning_parameters
        {
            get { return _LoadControl_Balancing_Warning_parameters; }
            set
            {
                _LoadControl_Balancing_Warning_parameters = value;
                ((XmlElement)this.my_node).SetAttribute("LoadControl_Balancing_Warning_parameters", value);
            }
        }
        /// <summary>
        /// Default 300 s, which is 5 minutes. The setter writes TotalSeconds under the unprefixed
        /// attribute time_before_reconnection, the same name init reads, so 300 s is saved as
        /// "300".
        /// </summary>
        TimeSpan _LoadControl_Balancing_time_before_reconnection = new TimeSpan(0, 0, 300);
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [PropertyOrder(110)]
        public TimeSpan LoadControl_Balancing_time_before_reconnection
        {
            get { return _LoadControl_Balancing_time_before_reconnection; }
            set
            {
                _LoadControl_Balancing_time_before_reconnection = value;
                ((XmlElement)this.my_node).SetAttribute("time_before_reconnection", value.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// Default 30 s, saved as TotalSeconds under time_before_disconnection.
        /// </summary>
        TimeSpan _LoadControl_Balancing_time_before_disconnection = new TimeSpan(0, 0, 30);
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [PropertyOrder(111)]
        public TimeSpan LoadControl_Balancing_time_before_disconnection
        {
            get { return _LoadControl_Balancing_time_before_disconnection; }
            set
            {
                _LoadControl_Balancing_time_before_disconnection = value;
                ((XmlElement)this.my_node).SetAttribute("time_before_disconnection", value.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// Default 15 s between detaching loads, saved as TotalSeconds under
        /// time_between_load_detach.
        /// </summary>
        TimeSpan _LoadControl_Balancing_time_between_load_detach = new TimeSpan(0, 0, 15);
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [PropertyOrder(112)]
        public TimeSpan LoadControl_Balancing_time_between_load_detach
        {
            get { return _LoadControl_Balancing_time_between_load_detach; }
            set
            {
                _LoadControl_Balancing_time_between_load_detach = value;
                ((XmlElement)this.my_node).SetAttribute("time_between_load_detach", value.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// Edited through a dedicated collection editor and excluded from undo. Assigning a new
        /// dictionary runs generateStatusDescs, but changing entries of the current dictionary
        /// through the getter does not. The setter writes nothing to my_node;
        /// generateCommunicationObjPost rebuilds the Loads element from this dictionary.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(120)]
        [Editor(typeof(SysEnergyManagerLoadCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor]
        [GlobalizedPropertyGrid.IgnoreSetUndoAttribute]
        public Dictionary<int, SysEnergyManagerLoad> LoadControl_Loads
        {
            get { return _LoadControl_Loads; }
            set
            {
                _LoadControl_Loads = value;
                generateStatusDescs();
            }
        }

        #endregion
        #region GridMeter
        /// <summary>
        /// Like LoadControl_Enabled, this flag is not saved and init forces it to true; it only
        /// affects visibility.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(10)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool GridMeter_Enabled
        {
            get { return _GridMeter_Enabled; }
            set
            {
                _GridMeter_Enabled = value;
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Saved as an integer. The four bus types reuse PropertyOrder values 12 to 15, because
        /// updatePropertyEditorWhenSelected shows only one bus's set at a time.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(11)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public GridMeter_BusType_Enum GridMeter_Type
        {
            get { return _GridMeter_Type; }
            set
            {
                _GridMeter_Type = value;
                ((XmlElement)this.my_node).SetAttribute("GridMeter_Type", ((int)_GridMeter_Type).ToString());
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Grid meter KNX power address. It must be non-null when set, and it is visible only when
        /// the type is KNX.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(12)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup GridMeter_KNX_Power
        {
            get { return _GridMeter_KNX_Power; }
            set
            {
                _GridMeter_KNX_Power = value;
                ((XmlElement)this.my_node).SetAttribute("GridMeter_KNX_Power", _GridMeter_KNX_Power.ToString());
            }
        }

        [Browsable(false)]
        [PropertyOrder(13)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup GridMeter_KNX_Consumed
        {
            get { return _GridMeter_KNX_Consumed; }
            set
            {
                _GridMeter_KNX_Consumed = value;
                ((XmlElement)this.my_node).SetAttribute("GridMeter_KNX_Consumed", _GridMeter_KNX_Consumed.ToString());
            }
        }

        [Browsable(false)]
        [PropertyOrder(14)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        public KnxReadGroup GridMeter_KNX_Delivered
        {
            get { return _GridMeter_KNX_Delivered; }
            set
            {
                _GridMeter_KNX_Delivered = value;
                ((XmlElement)this.my_node).SetAttribute("GridMeter_KNX_Delivered", _GridMeter_KNX_Delivered.ToString());
            }
        }

        /// <summary>
        /// Index of the grid meter's Modbus gateway, or -1. updateAfterSystemLoadFinished matches
        /// it against every SysGatewayModbus in the system.
        /// </summary>
        int _GridMeter_Modbus_Gateway_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(12)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        public SysGatewayModbus GridMeter_Modbus_Gateway
        {
            get { return _GridMeter_Modbus_Gateway; }
            set
            {
                _GridMeter_Modbus_Gateway = value;
                _GridMeter_Modbus_Gateway_Index = (_GridMeter_Modbus_Gateway == null ? -1 : _GridMeter_Modbus_Gateway.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_Modbus_Gateway", _GridMeter_Modbus_Gateway_Index.ToString());
            }
        }

        
        /// <summary>
        /// Indexes of the power, consumed and delivered points within that gateway's data, or -1
        /// when unset.
        /// </summary>
        int _GridMeter_Modbus_Power_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(13)]
        [TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint GridMeter_Modbus_Power
        {
            get { return _GridMeter_Modbus_Power; }
            set
            {
                _GridMeter_Modbus_Power = value;
                _GridMeter_Modbus_Power_Index = (_GridMeter_Modbus_Power == null ? -1 : _GridMeter_Modbus_Power.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_Modbus_Power", _GridMeter_Modbus_Power_Index.ToString());
            }
        }
        int _GridMeter_Modbus_Consumed_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(14)]
        [TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint GridMeter_Modbus_Consumed
        {
            get { return _GridMeter_Modbus_Consumed; }
            set
            {
                _GridMeter_Modbus_Consumed = value;
                _GridMeter_Modbus_Consumed_Index = (_GridMeter_Modbus_Consumed == null ? -1 : _GridMeter_Modbus_Consumed.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_Modbus_Consumed", _GridMeter_Modbus_Consumed_Index.ToString());
            }
        }
        int _GridMeter_Modbus_Delivered_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(15)]
        [TypeConverter(typeof(EnergyManagerDataPointConverter))]
        public SysGatewayModbusDataPoint GridMeter_Modbus_Delivered
        {
            get { return _GridMeter_Modbus_Delivered; }
            set
            {
                _GridMeter_Modbus_Delivered = value;
                _GridMeter_Modbus_Delivered_Index = (_GridMeter_Modbus_Delivered == null ? -1 : _GridMeter_Modbus_Delivered.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_Modbus_Delivered", _GridMeter_Modbus_Delivered_Index.ToString());
            }
        }



        /// <summary>
        /// Index of the MQTT client gateway. After load it is matched by scanning all
        /// SysGatewayMQTTClient objects, and the three virtual-input indexes are resolved along
        /// with it.
        /// </summary>
        int _GridMeter_MQTT_Gateway_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(12)]
        [TypeConverter(typeof(UIGatewayMQTTConverter))]
        public SysGatewayMQTTClient GridMeter_MQTT_Gateway
        {
            get { return _GridMeter_MQTT_Gateway; }
            set
            {
                _GridMeter_MQTT_Gateway = value;
                _GridMeter_MQTT_Gateway_Index = (_GridMeter_MQTT_Gateway == null ? -1 : _GridMeter_MQTT_Gateway.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_MQTT_Gateway", _GridMeter_MQTT_Gateway_Index.ToString());
            }
        }
        /// <summary>
        /// Key into the chosen gateway's VirtualInputs, or -1 when unset.
        /// </summary>
        int _GridMeter_MQTT_Power_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(13)]
        [TypeConverter(typeof(EnergyManagerVirtualInputConverter))]
        public SysGatewayVirtualInput GridMeter_MQTT_Power
        {
            get { return _GridMeter_MQTT_Power; }
            set
            {
                _GridMeter_MQTT_Power = value;
                _GridMeter_MQTT_Power_Index = (_GridMeter_MQTT_Power == null ? -1 : _GridMeter_MQTT_Power.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_MQTT_Power", _GridMeter_MQTT_Power_Index.ToString());
            }
        }
        int _GridMeter_MQTT_Consumed_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(14)]
        [TypeConverter(typeof(EnergyManagerVirtualInputConverter))]
        public SysGatewayVirtualInput GridMeter_MQTT_Consumed
        {
            get { return _GridMeter_MQTT_Consumed; }
            set
            {
                _GridMeter_MQTT_Consumed = value;
                _GridMeter_MQTT_Consumed_Index = (_GridMeter_MQTT_Consumed == null ? -1 : _GridMeter_MQTT_Consumed.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_MQTT_Consumed", _GridMeter_MQTT_Consumed_Index.ToString());
            }
        }
        int _GridMeter_MQTT_Delivered_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(15)]
        [TypeConverter(typeof(EnergyManagerVirtualInputConverter))]
        public SysGatewayVirtualInput GridMeter_MQTT_Delivered
        {
            get { return _GridMeter_MQTT_Delivered; }
            set
            {
                _GridMeter_MQTT_Delivered = value;
                _GridMeter_MQTT_Delivered_Index = (_GridMeter_MQTT_Delivered == null ? -1 : _GridMeter_MQTT_Delivered.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_MQTT_Delivered", _GridMeter_MQTT_Delivered_Index.ToString());
            }
        }

        /// <summary>
        /// Hub index, matched against the hubs of the first SysGWSmartHome object found after load.
        /// </summary>
        int _GridMeter_GW_Hub_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(12)]
        [TypeConverter(typeof(UIGatewayGWConverter))]
        public SysGWSmartHomeHub GridMeter_GW_Hub
        {
            get { return _GridMeter_GW_Hub; }
            set
            {
                _GridMeter_GW_Hub = value;
                _GridMeter_GW_Hub_Index = (_GridMeter_GW_Hub == null ? -1 : _GridMeter_GW_Hub.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_GW_Hub", _GridMeter_GW_Hub_Index.ToString());
            }
        }
        /// <summary>
        /// Key into the matched hub's analog values, or -1 when unset.
        /// </summary>
        int _GridMeter_GW_Control_Index = -1;
        [Browsable(true), JsonIgnore]
        [PropertyOrder(13)]
        [TypeConverter(typeof(EnergyManagerGWControlConverter))]
        public SysGWSmartHomeAnalog GridMeter_GW_Control
        {
            get { return _GridMeter_GW_Control; }
            set
            {
                _GridMeter_GW_Control = value;
                _GridMeter_GW_Control_Index = (_GridMeter_GW_Control == null ? -1 : _GridMeter_GW_Control.index);
                ((XmlElement)this.my_node).SetAttribute("GridMeter_GW_Control", _GridMeter_GW_Control_Index.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(20)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool GridMeter_CreateChart
        {
            get { return _GridMeter_CreateChart; }
            set
            {
                _GridMeter_CreateChart = value;
                ((XmlElement)this.my_node).SetAttribute("GridMeter_CreateChart", _GridMeter_CreateChart.ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        [Browsable(true)]
        [PropertyOrder(21)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool GridMeter_CreateReport
        {
            get { return _GridMeter_CreateReport; }
            set
            {
                _GridMeter_CreateReport = value;
                ((XmlElement)this.my_node).SetAttribute("GridMeter_CreateReport", _GridMeter_CreateReport.ToString());
                updatePropertyEditorWhenSelected();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Starts with an empty load dictionary and an empty KnxReadGroup for every KNX source, so
        /// those references are non-null before init. Modbus, MQTT and hub references stay null
        /// until updateAfterSystemLoadFinished matches them.
        /// </summary>
        public SysEnergyManager()
        {
            _LoadControl_Loads = new Dictionary<int, SysEnergyManagerLoad>();
            _GridMeter_KNX_Power = new KnxReadGroup(true);
            _GridMeter_KNX_Consumed = new KnxReadGroup(true);
            _GridMeter_KNX_Delivered = new KnxReadGroup(true);
            _LoadControl_Balancing_KNX_MaxPower = new KnxReadGroup(true);
            _LoadControl_Balancing_KNX_WarningPower = new KnxReadGroup(true);
            _SelfProduction_KNX_Power = new KnxReadGroup(true);
            _SelfProduction_KNX_Energy = new KnxReadGroup(true);
            _EnergyStorage_KNX_Level = new KnxReadGroup(true);
            _EnergyStorage_KNX_Status = new KnxReadGroup(true);
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            // Both flags are forced to true on every load and are never read from XML, so their
            // sections are always visible. Setting them through the properties also triggers
            // updatePropertyEditorWhenSelected at this point.
            this.GridMeter_Enabled = true;
            this.LoadControl_Enabled = true;
            string knx_gad;
            XmlElement e = (XmlElement)XmlCfg;
            // From here on, values go straight into fields. Going through the property setters
            // instead would rewrite each attribute on the node and raise the enable-changed
            // events.
            e.GetAttributeAsInt("index", out this._index, -1);
            
            // Grid meter chart and report flags are read unconditionally, since the grid meter has
            // no enable attribute.
            _GridMeter_CreateChart = e.GetAttributeAsBoolean("GridMeter_CreateChart", false);
            _GridMeter_CreateReport = e.GetAttributeAsBoolean("GridMeter_CreateReport", false);
            int tmp_GridMeter_Type;
            // The cast happens only when the helper reports success; otherwise _GridMeter_Type
            // keeps its current value, which is the enum's zero value on a new object. A number
            // with no matching enum member is still cast and then matches no case below.
            if (e.GetAttributeAsInt("GridMeter_Type", out tmp_GridMeter_Type, -1))
            {
                _GridMeter_Type = (GridMeter_BusType_Enum)tmp_GridMeter_Type;
            }

            // Only the chosen bus's sources are read. Index fields for the other buses stay at -1,
            // so updateAfterSystemLoadFinished skips them.
            switch (_GridMeter_Type)
            {
                case GridMeter_BusType_Enum.KNX:
                    // A missing or empty address gives an empty read group instead of null, which
                    // keeps the property non-null for its setter and the grid.
                    knx_gad = e.GetAttributeAsString("GridMeter_KNX_Power");
                    if (!String.IsNullOrEmpty(knx_gad))
                    {
                        _GridMeter_KNX_Power = new KnxReadGroup(true, knx_gad, null, null);
                    }
                    else
                    {
                        _GridMeter_KNX_Power = new KnxReadGroup(true);
                    }
                    knx_gad = e.GetAttributeAsString("GridMeter_KNX_Consumed");
                    if (!String.IsNullOrEmpty(knx_gad))
                    {
                        _GridMeter_KNX_Consumed = new KnxReadGroup(true, knx_gad, null, null);
                    }
                    else
                    {
                        _GridMeter_KNX_Consumed = new KnxReadGroup(true);
                    }
                    knx_gad = e.GetAttributeAsString("GridMeter_KNX_Delivered");
                    if (!String.IsNullOrEmpty(knx_gad))
                    {
                        _GridMeter_KNX_Delivered = new KnxReadGroup(true, knx_gad, null, null);
                    }
                    else
                    {
                        _GridMeter_KNX_Delivered = new KnxReadGroup(true);
                    }
                    break;
                case GridMeter_BusType_Enum.MODBUS:
                    // Only indexes are stored here. The gateway and its data points become objects
                    // later, in updateAfterSystemLoadFinished.
                    e.GetAttributeAsInt("GridMeter_Modbus_Gateway", out _GridMeter_Modbus_Gateway_Index, -1);
                    e.GetAttributeAsInt("GridMeter_Modbus_Power", out _GridMeter_Modbus_Power_Index, -1);
                    e.GetAttributeAsInt("GridMeter_Modbus_Consumed", out _GridMeter_Modbus_Consumed_Index, -1);
                    e.GetAttributeAsInt("GridMeter_Modbus_Delivered", out _GridMeter_Modbus_Delivered_Index, -1);
                    break;
                case GridMeter_BusType_Enum.MQTT:
                    // Same approach for MQTT: a gateway index plus three virtual-input indexes.
                    e.GetAttributeAsInt("GridMeter_MQTT_Gateway", out _GridMeter_MQTT_Gateway_Index, -1);
                    e.GetAttributeAsInt("GridMeter_MQTT_Power", out _GridMeter_MQTT_Power_Index, -1);
                    e.GetAttributeAsInt("GridMeter_MQTT_Consumed", out _GridMeter_MQTT_Consumed_Index, -1);
                    e.GetAttributeAsInt("GridMeter_MQTT_Delivered", out _GridMeter_MQTT_Delivered_Index, -1);
                    break;
                case GridMeter_BusType_Enum.GW:
                    // Hub index and analog index, both resolved after the system has loaded.
                    e.GetAttributeAsInt("GridMeter_GW_Hub", out _GridMeter_GW_Hub_Index, -1);
                    e.GetAttributeAsInt("GridMeter_GW_Control", out _GridMeter_GW_Control_Index, -1);
                    break;
            }

            // The block below runs only when this attribute is true. Otherwise the thresholds and
            // timings keep their initialisers: 3000, 2700, 30 s, 300 s and 15 s.
            _LoadControl_Balancing = e.GetAttributeAsBoolean("LoadControl_Balancing", false);
            if (_LoadControl_Balancing)
            {
                // Reset to the default before parsing, because the attribute may be absent.
                _LoadControl_Balancing_MaxPower = 3000;
                // When the attribute is present, commas are turned into the invariant decimal
                // point before parsing, so "3000,5" reads as 3000.5. double.TryParse assigns its
                // out argument even when it fails, and the field then holds 0. When the attribute
                // is absent, the default is written into XmlCfg.
                if (XmlCfg.Attributes["LoadControl_Balancing_MaxPower"] != null)
                {
                    double.TryParse(XmlCfg.Attributes["LoadControl_Balancing_MaxPower"].Value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), NumberStyles.Any, CultureInfo.InvariantCulture, out _LoadControl_Balancing_MaxPower);
                }
                else
                {
                    ((XmlElement)XmlCfg).SetAttribute("LoadControl_Balancing_MaxPower", _LoadControl_Balancing_MaxPower.ToString());
                }
                _LoadControl_Balancing_ModifyMaxPower = e.GetAttributeAsBoolean("LoadControl_Balancing_ModifyMaxPower", false);
                // Here attribute presence decides, not emptiness, so an attribute with empty text
                // is still passed to the address constructor rather than producing an empty group.
                if (_LoadControl_Balancing_ModifyMaxPower)
                {
                    if (XmlCfg.Attributes["LoadControl_Balancing_KNX_MaxPower"] != null)
                    {
                        _LoadControl_Balancing_KNX_MaxPower = new KnxReadGroup(true, XmlCfg.Attributes["LoadControl_Balancing_KNX_MaxPower"].Value, null, null);
                    }
                    else
                    {
                        _LoadControl_Balancing_KNX_MaxPower = new KnxReadGroup(true);
                    }
                }

                // Same reset-then-parse steps as the maximum, with 2700 as the default.
                _LoadControl_Balancing_WarningPower = 2700;
                if (XmlCfg.Attributes["LoadControl_Balancing_WarningPower"] != null)
                {
                    double.TryParse(XmlCfg.Attributes["LoadControl_Balancing_WarningPower"].Value.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), NumberStyles.Any, CultureInfo.InvariantCulture, out _LoadControl_Balancing_WarningPower);
                }
                else
                {
                    ((XmlElement)XmlCfg).SetAttribute("LoadControl_Balancing_WarningPower", _LoadControl_Balancing_WarningPower.ToString());
                }
                // The warning-power KNX address is read only when this flag is on, using the same
                // presence rule as the maximum-power address.
                _LoadControl_Balancing_ModifyWarningPower = e.GetAttributeAsBoolean("LoadControl_Balancing_ModifyWarningPower", false);
                if (_LoadControl_Balancing_ModifyWarningPower)
                {
                    if (XmlCfg.Attributes["LoadControl_Balancing_KNX_WarningPower"] != null)
                    {
                        _LoadControl_Balancing_KNX_WarningPower = new KnxReadGroup(true, XmlCfg.Attributes["LoadControl_Balancing_KNX_WarningPower"].Value, null, null);
                    }
                    else
                    {
                        _LoadControl_Balancing_KNX_WarningPower = new KnxReadGroup(true);
                    }
                }

                // The warning command id and code are kept raw; the
                // LoadControl_Balancing_Warning_command getter resolves them against the system
                // later.
                if (XmlCfg.Attributes["LoadControl_Balancing_Warning_command_id"] != null)
                {
                    _LoadControl_Balancing_Warning_command_id = XmlCfg.Attributes["LoadControl_Balancing_Warning_command_id"].Value;
                }
                else
                {
                    _LoadControl_Balancing_Warning_command_id = "";
                }

                if (XmlCfg.Attributes["LoadControl_Balancing_Warning_command_code"] != null)
                {
                    // Unlike the TryParse calls nearby, int.Parse raises an exception when the
                    // text is not an integer.
                    LoadControl_Balancing_Warning_command_code = int.Parse(XmlCfg.Attributes["LoadControl_Balancing_Warning_command_code"].Value);
                }
                else
                {
                    LoadControl_Balancing_Warning_command_code = -1;
                }
                if (XmlCfg.Attributes["LoadControl_Balancing_Warning_parameters"] != null)
                {
                    _LoadControl_Balancing_Warning_parameters = XmlCfg.Attributes["LoadControl_Balancing_Warning_parameters"].Value;
                }
                else
                {
                    _LoadControl_Balancing_Warning_parameters = "";
                }
                // Timing attributes hold whole seconds. Each value starts at its default,
                // int.TryParse replaces it when the attribute exists (giving 0 if the text does
                // not parse), and a missing attribute is written back with the default.
                int time_before_disconnection = 30;
                if (XmlCfg.Attributes["time_before_disconnection"] != null)
                {
                    int.TryParse(XmlCfg.Attributes["time_before_disconnection"].Value, out time_before_disconnection);
                }
                else
                {
                    ((XmlElement)XmlCfg).SetAttribute("time_before_disconnection", time_before_disconnection.ToString());
                }
                int time_before_reconnection = 300;
                if (XmlCfg.Attributes["time_before_reconnection"] != null)
                {
                    int.TryParse(XmlCfg.Attributes["time_before_reconnection"].Value, out time_before_reconnection);
                }
                else
                {
                    ((XmlElement)XmlCfg).SetAttribute("time_before_reconnection", time_before_reconnection.ToString());
                }
                int time_between_load_detach = 15;
                if (XmlCfg.Attributes["time_between_load_detach"] != null)
                {
                    int.TryParse(XmlCfg.Attributes["time_between_load_detach"].Value, out time_between_load_detach);
                }
                else
                {
                    ((XmlElement)XmlCfg).SetAttribute("time_between_load_detach", time_between_load_detach.ToString());
                }

                // Seconds become TimeSpans only here; for example, 300 gives 00:05:00 and 15 gives
                // 00:00:15.
                _LoadControl_Balancing_time_before_reconnection = new TimeSpan(0, 0, time_before_reconnection);
                _LoadControl_Balancing_time_before_disconnection = new TimeSpan(0, 0, time_before_disconnection);
                _LoadControl_Balancing_time_between_load_detach = new TimeSpan(0, 0, time_between_load_detach);
            }

            // Loads are read whatever the balancing flag says. Children not named Load are
            // skipped.
            XmlNode loadsdef = XmlCfg["Loads"];
            if (loadsdef != null)
            {
                foreach (XmlNode n in loadsdef.ChildNodes)
                {
                    if (n.Name == "Load")
                    {
                        SysEnergyManagerLoad l = new SysEnergyManagerLoad();
                        // The load's parent is assigned before its own init runs.
                        l.parent = this;
                        l.init(n);
                        // Keyed by the index the load read in its init. Two Load nodes with the
                        // same index make Dictionary.Add throw ArgumentException.
                        _LoadControl_Loads.Add(l.index, l);
                    }
                }
            }

            // Self production loads only when enabled; otherwise its chart, report, type and
            // source fields keep their defaults.
            _SelfProduction_Enabled = e.GetAttributeAsBoolean("SelfProduction_Enabled", false);
            if (_SelfProduction_Enabled)
            {
                _SelfProduction_CreateChart = e.GetAttributeAsBoolean("SelfProduction_CreateChart", false);
                _SelfProduction_CreateReport = e.GetAttributeAsBoolean("SelfProduction_CreateReport", false);
                int tmp_SelfProduction_InverterType;
                // Same guarded cast as the grid meter type: it applies only on success, and an
                // undefined number matches no case.
                if (e.GetAttributeAsInt("SelfProduction_InverterType", out tmp_SelfProduction_InverterType, -1))
                {
                    _SelfProduction_InverterType = (SelfProduction_InverterType_Enum)tmp_SelfProduction_InverterType;
                }
                switch (_SelfProduction_InverterType)
                {
                    case SelfProduction_InverterType_Enum.KNX:
                        knx_gad = e.GetAttributeAsString("SelfProduction_KNX_Power");
                        if (!String.IsNullOrEmpty(knx_gad))
                        {
                            _SelfProduction_KNX_Power = new KnxReadGroup(true, knx_gad, null, null);
                        }
                        else
                        {
                            _SelfProduction_KNX_Power = new KnxReadGroup(true);
                        }
                        knx_gad = e.GetAttributeAsString("SelfProduction_KNX_Energy");
                        if (!String.IsNullOrEmpty(knx_gad))
                        {
                            _SelfProduction_KNX_Energy = new KnxReadGroup(true, knx_gad, null, null);
                        }
                        else
                        {
                            _SelfProduction_KNX_Energy = new KnxReadGroup(true);
                        }
                        break;
                    case SelfProduction_InverterType_Enum.MODBUS:
                        e.GetAttributeAsInt("SelfProduction_Modbus_Gateway", out _SelfProduction_Modbus_Gateway_Index, -1);
                        e.GetAttributeAsInt("SelfProduction_Modbus_Power", out _SelfProduction_Modbus_Power_Index, -1);
                        e.GetAttributeAsInt("SelfProduction_Modbus_Energy", out _SelfProduction_Modbus_Energy_Index, -1);
                        break;
                    case SelfProduction_InverterType_Enum.SMA:
                    // These three inverter types share host and port, and the port falls back to
                    // -1 through the helper's argument.
                    case SelfProduction_InverterType_Enum.Fronius:
                    case SelfProduction_InverterType_Enum.SolarEdge:
                        _SelfProduction_GenericInverter_Host = e.GetAttributeAsString("SelfProduction_GenericInverter_Host");
                        e.GetAttributeAsInt("SelfProduction_GenericInverter_Port", out _SelfProduction_GenericInverter_Port, -1);
                        int tmp_SelfProduction_Fronius_CommunicationType;
                        // The communication type is read for only one of the three types, and is
                        // cast only when the helper reports success.
                        if (_SelfProduction_InverterType == SelfProduction_InverterType_Enum.Fronius && e.GetAttributeAsInt("SelfProduction_Fronius_CommunicationType", out tmp_SelfProduction_Fronius_CommunicationType, -1))
                        {
                            _SelfProduction_Fronius_CommunicationType = (SelfProduction_FroniusCommunicationType_Enum)tmp_SelfProduction_Fronius_CommunicationType;
                        }
                        break;
                }
            }

            // Energy storage follows the same pattern, with only KNX and MODBUS cases.
            _EnergyStorage_Enabled = e.GetAttributeAsBoolean("EnergyStorage_Enabled", false);
            if (_EnergyStorage_Enabled)
            {
                _EnergyStorage_CreateChart = e.GetAttributeAsBoolean("EnergyStorage_CreateChart", false);
                _EnergyStorage_CreateReport = e.GetAttributeAsBoolean("EnergyStorage_CreateReport", false);
                int tmp_EnergyStorage_Type;
                if (e.GetAttributeAsInt("EnergyStorage_Type", out tmp_EnergyStorage_Type, -1))
                {
                    _EnergyStorage_Type = (EnergyStorage_BusType_Enum)tmp_EnergyStorage_Type;
                }
                switch (_EnergyStorage_Type)
                {
                    case EnergyStorage_BusType_Enum.KNX:
                        // Same empty-group fallback as the other KNX sources, so level and status
                        // are never null.
                        knx_gad = e.GetAttributeAsString("EnergyStorage_KNX_Level");
                        if (!String.IsNullOrEmpty(knx_gad))
                        {
                            _EnergyStorage_KNX_Level = new KnxReadGroup(true, knx_gad, null, null);
                        }
                        else
                        {
                            _EnergyStorage_KNX_Level = new KnxReadGroup(true);
                        }
                        knx_gad = e.GetAttributeAsString("EnergyStorage_KNX_Status");
                        if (!String.IsNullOrEmpty(knx_gad))
                        {
                            _EnergyStorage_KNX_Status = new KnxReadGroup(true, knx_gad, null, null);
                        }
                        else
                        {
                            _EnergyStorage_KNX_Status = new KnxReadGroup(true);
                        }
                        break;
                    case EnergyStorage_BusType_Enum.MODBUS:
                        e.GetAttributeAsInt("EnergyStorage_Modbus_Gateway", out _EnergyStorage_Modbus_Gateway_Index, -1);
                        e.GetAttributeAsInt("EnergyStorage_Modbus_Level", out _EnergyStorage_Modbus_Level_Index, -1);
                        e.GetAttributeAsInt("EnergyStorage_Modbus_Status", out _EnergyStorage_Modbus_Status_Index, -1);
                        break;
                }
            }
            // Outside the main project, the main communication object is rebuilt from the
            // main_comm_object attribute that generateCommunicationObj writes, as a new object
            // carrying only that index. In the main project it is left for
            // generateCommunicationObj to create.
            if (!is_main_project)
            {
                int comm_obj = -1;
                if (e.GetAttributeAsInt("main_comm_object", out comm_obj, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = comm_obj;
                }
            }

        }

        /// <summary>
        /// Turns the stored indexes into references once every system object exists. Each section
        /// is matched only if its gateway index is above -1, and its data points are then looked up
        /// inside that gateway. For example, gateway index 3 with power index 7 selects the gateway
        /// whose index is 3, then its data entry 7.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {
            List<object> l1;
            l1 = searchObjByType(typeof(SysGatewayModbus), true);
            // One Modbus gateway can serve several sections, so the loop has no break and all
            // three checks run for every gateway.
            foreach (SysGatewayModbus g in l1)
            {
                if (_GridMeter_Modbus_Gateway_Index > -1 && g.index == _GridMeter_Modbus_Gateway_Index)
                {
                    _GridMeter_Modbus_Gateway = g;
                    _GridMeter_Modbus_Gateway.data.TryGetValue(_GridMeter_Modbus_Power_Index, out _GridMeter_Modbus_Power);
                    _GridMeter_Modbus_Gateway.data.TryGetValue(_GridMeter_Modbus_Consumed_Index, out _GridMeter_Modbus_Consumed);
                    _GridMeter_Modbus_Gateway.data.TryGetValue(_GridMeter_Modbus_Delivered_Index, out _GridMeter_Modbus_Delivered);
                }
                if (_SelfProduction_Modbus_Gateway_Index > -1 && g.index == _SelfProduction_Modbus_Gateway_Index)
                {
                    // Self production and storage assign through their properties, which also
                    // rewrite the gateway attribute and index with the same value. The grid meter
                    // assigns the field directly and leaves the node untouched.
                    SelfProduction_Modbus_Gateway = g;
                    SelfProduction_Modbus_Gateway.data.TryGetValue(_SelfProduction_Modbus_Power_Index, out _SelfProduction_Modbus_Power);
                    SelfProduction_Modbus_Gateway.data.TryGetValue(_SelfProduction_Modbus_Energy_Index, out _SelfProduction_Modbus_Energy);
                }
                if (_EnergyStorage_Modbus_Gateway_Index > -1 && g.index == _EnergyStorage_Modbus_Gateway_Index)
                {
                    EnergyStorage_Modbus_Gateway = g;
                    EnergyStorage_Modbus_Gateway.data.TryGetValue(_EnergyStorage_Modbus_Level_Index, out _EnergyStorage_Modbus_Level);
                    EnergyStorage_Modbus_Gateway.data.TryGetValue(_EnergyStorage_Modbus_Status_Index, out _EnergyStorage_Modbus_Status);
                }
            }
            l1 = searchObjByType(typeof(SysGatewayMQTTClient), true);
            foreach (SysGatewayMQTTClient g in l1)
            {
                // The loop stops at the first MQTT client whose index matches.
                if (_GridMeter_MQTT_Gateway_Index > -1 && g.index == _GridMeter_MQTT_Gateway_Index)
                {
                    _GridMeter_MQTT_Gateway = g;
                    _GridMeter_MQTT_Gateway.VirtualInputs.TryGetValue(_GridMeter_MQTT_Power_Index, out _GridMeter_MQTT_Power);
                    _GridMeter_MQTT_Gateway.VirtualInputs.TryGetValue(_GridMeter_MQTT_Consumed_Index, out _GridMeter_MQTT_Consumed);
                    _GridMeter_MQTT_Gateway.VirtualInputs.TryGetValue(_GridMeter_MQTT_Delivered_Index, out _GridMeter_MQTT_Delivered);
                    break;
                }
            }
            l1 = searchObjByType(typeof(SysGWSmartHome), true);
            // Only the first SysGWSmartHome found is searched. Its hubs are scanned until one has
            // the stored hub index, and the analog value is then looked up in that hub.
            if (l1 != null && l1.Count > 0)
            {
                foreach (SysGWSmartHomeHub hub in (l1[0] as SysGWSmartHome).hubs.Values)
                {
                    if (_GridMeter_GW_Hub_Index > -1 && hub.index == _GridMeter_GW_Hub_Index)
                    {
                        _GridMeter_GW_Hub = hub;
                        _GridMeter_GW_Hub.analog.TryGetValue(_GridMeter_GW_Control_Index, out _GridMeter_GW_Control);
                        break;
                    }
                }
            }
        }
        #region UIMethods

        /// <summary>
        /// Recomputes which properties the grid shows from the current flags and types, then
        /// refreshes the editor. Setters that change a flag or a bus type call this method; setters
        /// for addresses, points, numbers and times do not.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Grid meter: the section properties follow the enable flag, and each bus's sources
            // also need the matching type. For example, type MQTT shows the gateway and three
            // virtual inputs and hides the KNX, Modbus and hub sources.
            base.SetPropertyVisibility("GridMeter_Type", _GridMeter_Enabled);
            base.SetPropertyVisibility("GridMeter_CreateChart", _GridMeter_Enabled);
            base.SetPropertyVisibility("GridMeter_CreateReport", _GridMeter_Enabled);
            base.SetPropertyVisibility("GridMeter_KNX_Power", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.KNX);
            base.SetPropertyVisibility("GridMeter_KNX_Consumed", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.KNX);
            base.SetPropertyVisibility("GridMeter_KNX_Delivered", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.KNX);
            base.SetPropertyVisibility("GridMeter_Modbus_Gateway", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.MODBUS);
            base.SetPropertyVisibility("GridMeter_Modbus_Power", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.MODBUS);
            base.SetPropertyVisibility("GridMeter_Modbus_Consumed", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.MODBUS);
            base.SetPropertyVisibility("GridMeter_Modbus_Delivered", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.MODBUS);
            base.SetPropertyVisibility("GridMeter_MQTT_Gateway", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.MQTT);
            base.SetPropertyVisibility("GridMeter_MQTT_Power", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.MQTT);
            base.SetPropertyVisibility("GridMeter_MQTT_Consumed", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.MQTT);
            base.SetPropertyVisibility("GridMeter_MQTT_Delivered", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.MQTT);
            base.SetPropertyVisibility("GridMeter_GW_Hub", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.GW);
            base.SetPropertyVisibility("GridMeter_GW_Control", _GridMeter_Enabled && _GridMeter_Type == GridMeter_BusType_Enum.GW);


            // Load control: the balancing settings need both load control and balancing on, and
            // each KNX override address also needs its own Modify flag.
            base.SetPropertyVisibility("LoadControl_Balancing", _LoadControl_Enabled);
            base.SetPropertyVisibility("LoadControl_Balancing_MaxPower", _LoadControl_Enabled && _LoadControl_Balancing);
            base.SetPropertyVisibility("LoadControl_Balancing_ModifyMaxPower", _LoadControl_Enabled && _LoadControl_Balancing);
            base.SetPropertyVisibility("LoadControl_Balancing_KNX_MaxPower", _LoadControl_Enabled && _LoadControl_Balancing && _LoadControl_Balancing_ModifyMaxPower);
            base.SetPropertyVisibility("LoadControl_Balancing_WarningPower", _LoadControl_Enabled && _LoadControl_Balancing);
            base.SetPropertyVisibility("LoadControl_Balancing_ModifyWarningPower", _LoadControl_Enabled && _LoadControl_Balancing);
            base.SetPropertyVisibility("LoadControl_Balancing_KNX_WarningPower", _LoadControl_Enabled && _LoadControl_Balancing && _LoadControl_Balancing_ModifyWarningPower);
            base.SetPropertyVisibility("LoadControl_Balancing_Warning_command", _LoadControl_Enabled && _LoadControl_Balancing);
            base.SetPropertyVisibility("LoadControl_Balancing_time_before_reconnection", _LoadControl_Enabled && _LoadControl_Balancing);
            base.SetPropertyVisibility("LoadControl_Balancing_time_before_disconnection", _LoadControl_Enabled && _LoadControl_Balancing);
            base.SetPropertyVisibility("LoadControl_Balancing_time_between_load_detach", _LoadControl_Enabled && _LoadControl_Balancing);
            // The load list depends only on load control, not on balancing.
            base.SetPropertyVisibility("LoadControl_Loads", _LoadControl_Enabled);

            // Self production: host and port appear for any of the three host-and-port inverter
            // types, and the communication type for just one of them.
            base.SetPropertyVisibility("SelfProduction_InverterType", _SelfProduction_Enabled);
            base.SetPropertyVisibility("SelfProduction_CreateChart", _SelfProduction_Enabled);
            base.SetPropertyVisibility("SelfProduction_CreateReport", _SelfProduction_Enabled);
            base.SetPropertyVisibility("SelfProduction_KNX_Energy", _SelfProduction_Enabled && _SelfProduction_InverterType == SelfProduction_InverterType_Enum.KNX);
            base.SetPropertyVisibility("SelfProduction_KNX_Power", _SelfProduction_Enabled && _SelfProduction_InverterType == SelfProduction_InverterType_Enum.KNX);
            base.SetPropertyVisibility("SelfProduction_Modbus_Gateway", _SelfProduction_Enabled && _SelfProduction_InverterType == SelfProduction_InverterType_Enum.MODBUS);
            base.SetPropertyVisibility("SelfProduction_Modbus_Power", _SelfProduction_Enabled && _SelfProduction_InverterType == SelfProduction_InverterType_Enum.MODBUS);
            base.SetPropertyVisibility("SelfProduction_Modbus_Energy", _SelfProduction_Enabled && _SelfProduction_InverterType == SelfProduction_InverterType_Enum.MODBUS);
            base.SetPropertyVisibility("SelfProduction_GenericInverter_Host", _SelfProduction_Enabled && (_SelfProduction_InverterType == SelfProduction_InverterType_Enum.SMA || _SelfProduction_InverterType == SelfProduction_InverterType_Enum.Fronius || _SelfProduction_InverterType == SelfProduction_InverterType_Enum.SolarEdge));
            base.SetPropertyVisibility("SelfProduction_GenericInverter_Port", _SelfProduction_Enabled && (_SelfProduction_InverterType == SelfProduction_InverterType_Enum.SMA || _SelfProduction_InverterType == SelfProduction_InverterType_Enum.Fronius || _SelfProduction_InverterType == SelfProduction_InverterType_Enum.SolarEdge));
            base.SetPropertyVisibility("SelfProduction_Fronius_CommunicationType", _SelfProduction_Enabled && _SelfProduction_InverterType == SelfProduction_InverterType_Enum.Fronius);

            // Energy storage: KNX shows the level and status addresses, and MODBUS shows the
            // gateway and two points.
            base.SetPropertyVisibility("EnergyStorage_Type", _EnergyStorage_Enabled);
            base.SetPropertyVisibility("EnergyStorage_CreateChart", _EnergyStorage_Enabled);
            base.SetPropertyVisibility("EnergyStorage_CreateReport", _EnergyStorage_Enabled);
            base.SetPropertyVisibility("EnergyStorage_KNX_Level", _EnergyStorage_Enabled && _EnergyStorage_Type == EnergyStorage_BusType_Enum.KNX);
            base.SetPropertyVisibility("EnergyStorage_KNX_Status", _EnergyStorage_Enabled && _EnergyStorage_Type == EnergyStorage_BusType_Enum.KNX);
            base.SetPropertyVisibility("EnergyStorage_Modbus_Gateway", _EnergyStorage_Enabled && _EnergyStorage_Enabled && _EnergyStorage_Type == EnergyStorage_BusType_Enum.MODBUS);
            base.SetPropertyVisibility("EnergyStorage_Modbus_Level", _EnergyStorage_Enabled && _EnergyStorage_Enabled && _EnergyStorage_Type == EnergyStorage_BusType_Enum.MODBUS);
            base.SetPropertyVisibility("EnergyStorage_Modbus_Status", _EnergyStorage_Enabled && _EnergyStorage_Enabled && _EnergyStorage_Type == EnergyStorage_BusType_Enum.MODBUS);

            // Applied after all visibility flags above are set.
            propEditorRefresh();

        }

        #endregion
        /// <summary>
        /// Creates the main communication object with type HVAC and appends it to comm_objects. Its
        /// position becomes its index and is saved in main_comm_object, which init reads back
        /// outside the main project. Then, for each load with at least one KNX status group, the
        /// first group becomes the load's status communication object, and the remaining groups are
        /// registered with that object passed along.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement el = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            this._main_comm_object = new CommunicationObject();
            this._main_comm_object._type = CommunicationObject.ObjType.HVAC;
            // ArrayList.Add returns the zero-based position of the new entry; for example, with 12
            // objects already in the list, the index is 12.
            this._main_comm_object._index = comm_objects.Add(this._main_comm_object);
            el.SetAttribute("main_comm_object", this._main_comm_object._index.ToString());
            foreach (SysEnergyManagerLoad l in _LoadControl_Loads.Values)
            {
                if (l.LoadControl_KNX_Status != null && l.LoadControl_KNX_Status.groups.Count > 0)
                {
                    // The last argument is true when the load has more than one status group. The
                    // result is stored on the load only when it is not null.
                    CommunicationObject c = GenericComponent.KnxGroupIntoCommObjExt(this, l.LoadControl_KNX_Status.groups[0].RawAddress, l.LoadControl_KNX_Status.groups[0].ToString(),
                        true, CommunicationObject.ObjFunctionType.EnergyManager_power_load_status, comm_objects, ets_coll, null, (l.LoadControl_KNX_Status.groups.Count > 1));
                    if (c != null)
                    {
                        l._status_comm_obj = c;
                    }
                    // Each group from index 1 onward is passed c, the first group's object, with
                    // true as the last argument.
                    for (int i = 1; i < l.LoadControl_KNX_Status.groups.Count; i++)
                    {
                        GenericComponent.KnxGroupIntoCommObjExt(this, l.LoadControl_KNX_Status.groups[i].RawAddress, l.LoadControl_KNX_Status.groups[i].ToString(),
                            true, CommunicationObject.ObjFunctionType.EnergyManager_power_load_status, comm_objects, ets_coll, c, true);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the Loads child of oggetto from the current load dictionary. It creates the
        /// element if missing or empties it, then appends one Load element per load, filled by that
        /// load's UpdateNodeForServer. Emptying first means loads removed from the dictionary
        /// disappear from the node, and running this again adds no duplicates.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement el = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            XmlNode nloads = oggetto["Loads"];
            if (nloads == null)
            {
                nloads = doc.CreateElement("Loads");
                oggetto.AppendChild(nloads);
            }
            else
            {
                // XmlNode.RemoveAll drops the element's children and attributes but keeps the
                // Loads element itself in place.
                nloads.RemoveAll();
            }

            foreach (SysEnergyManagerLoad l in _LoadControl_Loads.Values)
            {
                XmlElement n = doc.CreateElement("Load");
                // UpdateNodeForServer receives the new element by ref, so the element appended is
                // whichever one n refers to after the call.
                l.UpdateNodeForServer(ref n);
                nloads.AppendChild(n);
            }
        }

        public override void generateCommandDescs()
        {
            
        }
        /// <summary>
        /// Removes the system commands registered for this object, found by its HTML name together
        /// with its index.
        /// </summary>
        public override void removeCommandDescs()
        {
            string htmlName = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(htmlName, this.index);
        }
    }
}

/*
 * Holds the state of a comfort (thermostat) UI component and creates its KNX groups. It stores
 * configuration flags, setpoint ranges and fan settings alongside KNX write and read groups,
 * Modbus data points, and references to several other gateways, each kept with an integer index
 * field. The only behaviour here is the constructor: it sets the trend-line type and creates every
 * KNX group field, so none of them is null after construction. The gateway objects, data points
 * and devices are not assigned here and stay null until other code sets them.
 */
using commComponents;
using commComponents.CustomAttributes;
using sysComponents;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UIComponents.Resources;

namespace UIComponents
{
    [UIComponentPriority(0, 10)]
    public partial class UIComfort : UIflashObj
    {
        private UIComfortSource _source;

        /// <summary>
        /// This flag and the voice, group and comfortsys fields are public, so code outside the
        /// class can read or change them directly, unlike the private fields around them.
        /// </summary>
        public bool _use_extended_interface;
        private bool _use_chrono;
        private SysChronoTermo _m_chrono;
        private int _chrono_termo_index;
        private bool _setpointrange_override_chrono;
        private bool _setpointrange_custom;
        /// <summary>
        /// The minimum temperature and range fields for winter and summer are plain ints with no
        /// initialiser, so each starts at 0 until it is configured.
        /// </summary>
        private int _setpointrange_mintemp_winter;
        private int _setpointrange_range_winter;
        private bool _setpointrange_seasonable;
        private int _setpointrange_mintemp_summer;
        private int _setpointrange_range_summer;
        private bool _create_chart;

        private KnxReadGroup _actual_temp_group;


        private bool _showPowerButton;
        private bool _use_enable_bit;
        private KnxWriteGroup _enable_dis_group;
        private KnxReadGroup _enable_dis_fb_group;

        private UIComfortSetpointType _setpoint_type;
        private KnxWriteGroup _setpoint_temp_group;
        private KnxReadGroup _setpoint_temp_fb_group;
        private KnxReadGroup _setpoint_base_fb_group;
        private KnxWriteGroup _setpoint_diff_group;
        private KnxWriteGroup _mode_group;
        private KnxReadGroup _status_group;

        private UIComfortValveType _valve_type;
        private UIComfortValveDataType _valve_data_type;
        private KnxReadGroup _out_for_cool_group;
        private KnxReadGroup _out_for_heat_group;
        private KnxReadGroup _out_for_valve_group;

        private KnxReadGroup _heating_cooling_group;

        /// <summary>
        /// Each Modbus index sits next to a data point field of the same name, but the two are
        /// stored separately and nothing here keeps them in step.
        /// </summary>
        private int _modbusGW_index;
        private int _actual_temp_index;
        private int _setpoint_temp_index;
        private int _setpoint_temp_fb_index;
        private int _status_index;
        private int _out_for_cool_index;
        private int _out_for_heat_index;
        private SysGatewayModbus _gateway;
        private SysGatewayModbusDataPoint _actual_temp_DP;
        private SysGatewayModbusDataPoint _setpoint_temp_DP;
        private SysGatewayModbusDataPoint _setpoint_temp_fb_DP;
        private SysGatewayModbusDataPoint _status_DP;
        private SysGatewayModbusDataPoint _out_for_cool_DP;
        private SysGatewayModbusDataPoint _out_for_heat_DP;

        private bool _fan_enabled;
        /// <summary>
        /// This is the only fan flag that starts as true; the other fan flags start as false.
        /// </summary>
        private bool _fan_off_enabled = true;
        private UIComfortFanDataType _fan_data_type;
        private List<UIComfortFanLevel> _fan_levels;

        private KnxWriteGroup _fan_command_group;
        private KnxReadGroup _fan_fb_group;
        private KnxWriteGroup _fan_mode_group;
        private KnxReadGroup _fan_mode_fb_group;

        private bool _fan_mode_inverted;
        private bool _fan_mode_feedback_inverted;
        private CommunicationObject _fan_comm_obj;

        /// <summary>
        /// This starts as true, while _showPowerButton is left at its default of false.
        /// </summary>
        private bool _showPowerButtonExtended = true;
        /// <summary>
        /// The slider step and the setpoint difference step both default to 0.5 and can be set
        /// independently.
        /// </summary>
        private double _setpoint_slider_step = 0.5;
        private double _setpoint_diff_step = 0.5;

        private SysGatewayTiemme _tiemme_gw;
        private int _tiemmeGW_index;
        private SysGatewayTiemmeDevice _tiemme_dev;
        private int _tiemmeDev_index;

        private bool _use_standard_mode_value;

        //BACNET
        private int _bacnetGW_index;
        private SysGatewayBACNet _bacnetGW;
        private SysGatewayBACNetElementThermostat _bacnet_thermo;
        private int _bacnet_thermo_index;

        //ZWAVE
        private UIComfortStatusFBType _status_type;
        private int _zwaveGW_index;
        private SysZWaveController _zwaveCtrl;
        private SysZWaveController.SysZWaveNode _zwave_node;
        private SysZWaveController.SysZWaveCommandInstance _zwave_instance_setpoint;
        private SysZWaveController.SysZWaveCommandInstance _zwave_instance_actual;
        private SysZWaveController.SysZWaveCommandInstance _zwave_instance_mode;
        private SysZWaveController.SysZWaveCommandInstance _zwave_instance_on_off;

        //MYHOME
        private SysGatewayMyHome _myHomeGW;
        private int _myHomeGW_index;
        private SysGatewayMyHome.SysGatewayMyHomeHeating _myHomeTZone;
        private int _myHomeTZone_index;

        //DuoTecno
        private int _duoTecnoGW_index;
        private SysGatewayDuoTecno _gatewayDuoTecno;
        private SysGatewayDuoTecno.SysGatewayDuoTecnoHeating _duoTecno_heating;
        private int _duoTecno_heating_index;

        //DORVADOR ENERGIA
        private int _dorvadorGW_index;
        private SysDorvadorDevice _gatewayDorvador;
        private SysDorvadorDevice.SysDorvadorHVAC _dorvadorHVAC;
        private int _dorvador_hvac_index;

        //Smart Home
        private SysGWSmartHomeHub _GWSmartHomeHub;
        private int _GWSmartHomeHub_index;
        private SysGWSmartHomeThermostat _GWSmartHome_thermostat;
        private int _GWSmartHome_thermostat_index;
        /// <summary>
        /// A three-entry array with every entry true by default; each entry starts enabled until it
        /// is set otherwise.
        /// </summary>
        private bool[] _modes = { true, true, true };

        private ElrivexMultiSite _site;
        private int _site_index;
        private UIComfortMultiSite _site_thermo;
        private string _site_thermo_guid;

        //Voice Control
        public SysVoiceCThermo _voiceControlElement;
        public SysGroupThermo _groupedControlElement;
        // UIComfortSys
        public UIComfortSys comfortsys;

        /// <summary>
        /// The base setpoint defaults to 20 and is public, so other code can read or replace it
        /// without going through a property.
        /// </summary>
        public double _setpoint_base_default = 20;
        /// <summary>
        /// The mode write values default to 1 for comfort, 2 for standby, 3 for night and 4 for
        /// frost.
        /// </summary>
        private int _mode_val_for_comfort = 1;
        private int _mode_val_for_standby = 2;
        private int _mode_val_for_night = 3;
        private int _mode_val_for_frost = 4;
        /// <summary>
        /// The feedback values are kept apart from the write values above. They start equal (1 to
        /// 4), but each can be changed on its own, so a written mode and its feedback do not have
        /// to use the same number.
        /// </summary>
        private int _mode_val_for_comfort_fb = 1;
        private int _mode_val_for_standby_fb = 2;
        private int _mode_val_for_night_fb = 3;
        private int _mode_val_for_frost_fb = 4;

        public UIComfort()
        {
            // Sets the type used for this component's trend line to UIComfortTrendLine.
            TypeForTrendLine = typeof(UIComfortTrendLine);

            // Each KNX group is created with the same true argument. All 17 read and write group
            // fields are set here, so code that runs after construction can use them without a
            // null check.
            _enable_dis_group = new KnxWriteGroup(true);
            _enable_dis_fb_group = new KnxReadGroup(true);
            _actual_temp_group = new KnxReadGroup(true);

            _setpoint_temp_group = new KnxWriteGroup(true);
            _setpoint_temp_fb_group = new KnxReadGroup(true);
            _setpoint_base_fb_group = new KnxReadGroup(true);
            _setpoint_diff_group = new KnxWriteGroup(true);
            _mode_group = new KnxWriteGroup(true);
            _status_group = new KnxReadGroup(true);

            _out_for_cool_group = new KnxReadGroup(true);
            _out_for_heat_group = new KnxReadGroup(true);
            _out_for_valve_group = new KnxReadGroup(true);

            _heating_cooling_group = new KnxReadGroup(true);

            _fan_command_group = new KnxWriteGroup(true);
            _fan_fb_group = new KnxReadGroup(true);
            _fan_mode_group = new KnxWriteGroup(true);
            _fan_mode_fb_group = new KnxReadGroup(true);
        }
    }
}

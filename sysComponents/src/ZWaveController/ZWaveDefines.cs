namespace sysComponents.ZWaveController
{
    /// <summary>
    /// Each value packs two bytes: high byte is the generic device class, low byte the specific
    /// type within it, e.g. 0x1101 = generic 0x11, specific 0x01.
    /// </summary>
    public enum DeviceSpecificType : ushort
    {
        /// <summary>
        /// Zero means no specific type; keep it distinct from every real code so an unset value
        /// never matches a device.
        /// </summary>
        NOT_USED = (ushort)0x0000,


        //Portable Controller (242*) and Portable Scene Controller (243*)
        PORTABLE_REMOTE_CONTROLLER = (ushort)0x0101,
        PORTABLE_SCENE_CONTROLLER = (ushort)0x0102,
        PORTABLE_INSTALLER_TOOL = (ushort)0x0103,
        //Static Controller (244*) and Static Scene Controller (245*)
        PC_CONTROLLER = (ushort)0x0201,
        SCENE_CONTROLLER = (ushort)0x0202,
        INSTALLER_TOOL = (ushort)0x0203,
        //AV Control Point (Portable 0x02nn and Static 0x03nn devices)
        SATELLITE_RECEIVER = (ushort)0x0304,
        SATELLITE_RECEIVER_V2 = (ushort)0x0311,
        DOORBELL = (ushort)0x0312,
        //Display (Portable 0x03nn and Static 0x04nn devices)
        SIMPLE_DISPLAY = (ushort)0x0601,

        //Thermostat (Portable 0x04nn and Static 0x05nn devices)
        THERMOSTAT_HEATING = (ushort)0x0801,
        THERMOSTAT_GENERAL = (ushort)0x0802,
        SETBACK_SCHEDULE_THERMOSTAT = (ushort)0x0803,
        SETPOINT_THERMOSTAT = (ushort)0x0804,
        SETBACK_THERMOSTAT = (ushort)0x0805,
        THERMOSTAT_GENERAL_V2 = (ushort)0x0806,

        //Window Covering (Portable 0x05nn and Static 0x06nn devices)
        SIMPLE_WINDOW_COVERING = (ushort)0x0901,
        //Repeater Slave (Portable 0x2Fnn and Static 0x1Fnn devices)
        BASIC_REPEATER_SLAVE = (ushort)0x0F01,
        //Binary Switch (Portable 0x10nn and Static 0x10nn devices)
        POWER_SWITCH_BINARY_A = (ushort)0x1000,
        POWER_SWITCH_BINARY = (ushort)0x1001,
        SCENE_SWITCH_BINARY_DISCONTINUED = (ushort)0x1002,
        SCENE_SWITCH_BINARY = (ushort)0x1003,
        SIREN_SWITCH_BINARY = (ushort)0x1005,
        //Multilevel Switch (Portable 0x11nn and Static 0x11nn devices)
        POWER_SWITCH_MULTILEVEL = (ushort)0x1101,
        SCENE_SWITCH_MULTILEVEL_DISCONTINUED = (ushort)0x1102,
        MOTOR_MULTIPOSITION = (ushort)0x1103,
        SCENE_SWITCH_MULTILEVEL = (ushort)0x1104,
        MOTOR_CONTROL_CLASS_A = (ushort)0x1105,
        MOTOR_CONTROL_CLASS_B = (ushort)0x1106,
        MOTOR_CONTROL_CLASS_C = (ushort)0x1107,
        //Remote Switch (Portable 0x12nn and Static 0x12nn devices)
        SWITCH_REMOTE_BINARY = (ushort)0x1201,
        SWITCH_REMOTE_MULTILEVEL = (ushort)0x1202,
        SWITCH_REMOTE_TOGGLE_BINARY = (ushort)0x1203,
        SWITCH_REMOTE_TOGGLE_MULTILEVEL = (ushort)0x1204,
        //Toggle Switch (Portable 0x13nn and Static 0x13nn devices)
        SWITCH_REMOTE2_MULTILEVEL = (ushort)0x1801,
        SWITCH_TOGGLE_BINARY = (ushort)0x1301,
        SWITCH_TOGGLE_MULTILEVEL = (ushort)0x1302,
        //Z/IP Gateway (Portable 0x14nn and Static 0x14nn devices)
        Z_IP_TUNNELING_GATEWAY = (ushort)0x1401,
        Z_IP_ADVANCED_GATEWAY = (ushort)0x1402,
        //Z/IP Node (Portable 0x15nn and Static 0x15nn devices)
        Z_IP_TUNNELING_NODE = (ushort)0x1501,
        Z_IP_ADVANCED_NODE = (ushort)0x1502,
        //Ventilation (Portable 0x16nn and Static 0x16nn devices)
        RESIDENTIAL_HEAT_RECOVERY_VENTILATION = (ushort)0x1601,
        //Routing Sensor (Portable 0x20nn and Static 0x20nn devices)
        ROUTING_SENSOR_BINARY = (ushort)0x2001,
        ROUTING_SENSOR_MULTILEVEL = (ushort)0x2101,
        //Meter (0x22nn)
        SIMPLE_METER = (ushort)0x3101,
        //Entry Control (0x40nn)
        SIMPLE_GARAGE_DOOR = (ushort)0x0701,
        DOOR_LOCK = (ushort)0x4001,
        ADVANCED_DOOR_LOCK = (ushort)0x4002,
        SECURE_KEYPAD_DOOR_LOCK = (ushort)0x4003,
        SECURE_BARRIER = (ushort)0x4007,
        // Energy Producton (0x50nn) = used for energy producing units (like home wind power turbines or photo voltaic solar panels)
        ENERGY_PRODUCTION = (ushort)0x5001,
        //Notification Sensor (0xA1nn)
        ALARM_SENSOR_ROUTING_BASIC                  = 0xA101,
        ALARM_SENSOR_ROUTING                        = 0xA102,
        ALARM_SENSOR_ZENSOR_BASIC                   = 0xA103,
        ALARM_SENSOR_ZENSOR                         = 0xA104,
        ALARM_SENSOR_ZENSOR_ADVANCED                = 0xA105,
        SMOKE_SENSOR_ROUTING_BASIC                  = 0xA106,
        SMOKE_SENSOR_ROUTING                        = 0xA107,
        SMOKE_SENSOR_ZENSOR_BASIC                   = 0xA108,
        SMOKE_SENSOR_ZENSOR                         = 0xA109,
        SMOKE_SENSOR_ZENSOR_ADVANCED                = 0xA10A
    }

    /// <summary>
    /// Byte values compared against command class identifiers reported by a node; adding a class
    /// here declares it supported.
    /// </summary>
    public enum SupportedCommandClass :byte
    {
        /// <summary>
        /// Basic is the fallback class most nodes accept when no more specific class is handled.
        /// </summary>
        SysZWaveCommandInstanceBasic                = 0x20,
        SysZWaveCommandInstanceSwitchBinary         = 0x25,
        SysZWaveCommandInstanceSwitchMultilevel     = 0x26,
        SysZWaveCommandInstanceSensorBinary         = 0x30,
        SysZWaveCommandInstanceSensorMultilevel     = 0x31,
        SysZWaveCommandInstanceMeter                = 0x32,
        SysZWaveCommandInstanceColor                = 0x33,
        SysZWaveCommandInstanceThermostatMode       = 0x40,
        SysZWaveCommandInstanceThermostatSetpoint   = 0x43,
        SysZWaveCommandInstanceCentralScene         = 0x5B,
        /// <summary>
        /// Battery reports level rather than control, so it applies to sleeping devices of any type
        /// above.
        /// </summary>
        SysZWaveCommandInstanceBattery              = 0x80

    }
}

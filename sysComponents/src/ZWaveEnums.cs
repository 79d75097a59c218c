/*
 * Gives fixed numbers to sensor measurement kinds and to device basic and generic classes. The
 * sensor list uses int values from 1 to 65, with -1 for unknown. The two device-class enums are
 * byte-based, so a raw byte can be cast straight to them. Any byte casts without error, including
 * bytes that no member names.
 */
namespace sysComponents
{
    /// <summary>
    /// No member has the value 0, so a default or zeroed field is neither Unknown nor a real
    /// sensor; Enum.IsDefined returns false for it and ToString gives "0".
    /// </summary>
    public enum ZWaveSensorParameter
    {
        //adding a new item here is dangerous because we want to keep our ids for sensor
        Unknown = -1,
        /// <summary>
        /// The members run from 1 to 65 with no gaps, so the test 1 &lt;= value &lt;= 65 matches
        /// exactly the named sensors.
        /// </summary>
        Temperature = 1,
        GeneralPurposeValue = 2,
        Luminance = 3,
        Power = 4,
        RelativeHumidity = 5,
        Velocity = 6,
        Direction = 7,
        AtmosphericPressure = 8,
        BarometricPressure = 9,
        SolarRadiation = 10,
        DewPoint = 11,
        RainRate = 12,
        TideLevel = 13,
        Weight = 14,
        Voltage = 15,
        Current = 16,
        Co2Level = 17,
        AirFlow = 18,
        TankCapacity = 19,
        Distance = 20,
        AnglePosition = 21,
        Rotation = 22,
        WaterTemperature = 23,
        SoilTemperature = 24,
        SeismicIntesity = 25,
        SeismicMagnitude = 26,
        Ultraviolet = 27,
        ElectricalResistivity = 28,
        ElectricalConductivity = 29,
        Loudness = 30,
        Moisture = 31,
        Frequency = 32,
        Time = 33,
        TargetTemperature = 34,
        PM2_5 = 35,
        Formaldehyde_CH2O = 36,
        Radon = 37,
        Methane_CH4 = 38,
        VolatileOrganicCL = 39,
        CarbonMonoxide_CO = 40,
        SoilHumidity = 41,
        SoilReactivity = 42,
        SoilSalinity = 43,
        HeartRate = 44,
        BloodPressure = 45,
        MuscleMass = 46,
        FatMass = 47,
        BoneMass = 48,
        TotalBodyWater = 49,
        BasisMetabolicRate = 50,
        BodyMassIndex = 51,
        Acceleration_X = 52,
        Acceleration_Y = 53,
        Acceleration_Z = 54,
        SmokeDensity = 55,
        WaterFlow = 56,
        WaterPressure = 57,
        RFSignalStrength = 58,
        ParticulateMatter_PM10 = 59,
        RespiratoryRate = 60,
        RelativeModulationLevel = 61,
        BoilerWaterTemperature = 62,
        DomesticHotWaterTemperature = 63,
        OutsideTemperature = 64,
        ExhaustTemperature = 65,
    }
}

namespace sysComponents.ZWaveController
{
    #region ZWaveController
    /// <summary>
    /// This enum is byte-backed with values 0 to 4; NOT_KNOWN is 0, which is the value of a zeroed
    /// byte.
    /// </summary>
    public enum DeviceBasicType : byte
    {
        NOT_KNOWN = 0x00,
        CONTROLLER = 0x01,
        STATIC_CONTROLLER = 0x02,
        SLAVE = 0x03,
        ROUTING_SLAVE = 0x04
    }

    /// <summary>
    /// The values skip ranges such as 0x0A–0x0E, 0x19–0x1F and 0x23–0x2F, so check an incoming byte
    /// with Enum.IsDefined before relying on a member name; an undefined byte still casts and
    /// prints as a number.
    /// </summary>
    public enum DeviceGenericType : byte
    {
        NOT_KNOWN = 0x00,
        GENERIC_TYPE_GENERIC_CONTROLLER = 0x01,
        GENERIC_TYPE_STATIC_CONTROLLER = 0x02,
        GENERIC_TYPE_AV_CONTROL_POINT = 0x03,
        GENERIC_TYPE_DISPLAY = 0x04,
        GENERIC_TYPE_NETWORK_EXTENDER = 0x05,
        GENERIC_TYPE_APPLIANCE = 0x06,
        GENERIC_TYPE_SENSOR_NOTIFICATION = 0x07,
        GENERIC_TYPE_THERMOSTAT = 0x08,
        GENERIC_TYPE_WINDOW_COVERING = 0x09,
        GENERIC_TYPE_REPEATER_SLAVE = 0x0F,
        GENERIC_TYPE_SWITCH_BINARY = 0x10,
        GENERIC_TYPE_SWITCH_MULTILEVEL = 0x11,
        GENERIC_TYPE_SWITCH_REMOTE = 0x12,
        GENERIC_TYPE_SWITCH_TOGGLE = 0x13,
        GENERIC_TYPE_ZIP_GATEWAY = 0x14,
        GENERIC_TYPE_ZIP_NODE = 0x15,
        GENERIC_TYPE_VENTILATION = 0x16,
        GENERIC_TYPE_SECURITY_PANEL = 0x17,
        GENERIC_TYPE_WALL_CONTROLLER = 0x18,
        GENERIC_TYPE_SENSOR_BINARY = 0x20,
        GENERIC_TYPE_SENSOR_MULTILEVEL = 0x21,
        WATER_CONTROL = 0x22,
        GENERIC_TYPE_METER_PULSE = 0x30,
        GENERIC_TYPE_METER = 0x31,
        GENERIC_TYPE_ENTRY_CONTROL = 0x40,
        GENERIC_TYPE_SEMI_INTEROPERABLE = 0x50,
        GENERIC_TYPE_SENSOR_ALARM = 0xA1,
        GENERIC_TYPE_NON_INTEROPERABLE = 0xFF
    }
    #endregion
}

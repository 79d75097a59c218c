/*
 * Names node types as one unbroken run from 0 to 0x18, so every number in that range maps to a
 * member, and NO_TYPE, at 0, is the default. These numbers reappear in NodeTypeWithSubtype as the
 * bits above the low six, so a type value times 64 gives its base entry there where one exists, as
 * 2 * 64 = 0x80 for ROLLER_SHUTTER.
 */
namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for node types.
    /// </summary>
    public enum NodeType
    {
        NO_TYPE = 0x00,
        VENETIAN_BLIND = 0x01,
        ROLLER_SHUTTER = 0x02,
        AWNING = 0x03,
        WINDOW_OPENER = 0x04,
        GARAGE_OPENER = 0x05,
        LIGHT = 0x06,
        GATE_OPENER = 0x07,
        ROLLING_DOOR_OPENER = 0x08,
        LOCK = 0x09,
        BLIND = 0x0a,
        SECURE_CONFIGURATION_DEVICE = 0x0b,
        BEACON = 0x0c,
        DUAL_SHUTTER = 0x0d,
        HEATING_TEMPERATURE_INTERFACE = 0x0e,
        ON_OFF_SWITCH = 0x0f,
        HORIZONTAL_AWNING = 0x10,
        EXTERNAL_VENETIAN_BLIND = 0x11,
        LOUVRE_BLINT = 0x12,
        CURTAIN_TRACK = 0x13,
        VENTILATION_POINT = 0x14,
        EXTERIOR_HEATING = 0x15,
        HEAT_PUMP = 0x16,
        INTRUSION_ALARM = 0x17,
        SWINGING_SHUTTER = 0x18
    }
}

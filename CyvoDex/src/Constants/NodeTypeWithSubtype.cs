/*
 * Names node types together with a subtype, packing both into one number: the value is the
 * NodeType number times 64 plus a subtype in the low six bits. For example 0x82 is 130; 130 / 64 =
 * 2, ROLLER_SHUTTER in NodeType, and 130 % 64 = 2 picks a roller shutter variant, while 0x17a,
 * 378, splits into type 5 and subtype 58. Only the listed combinations have names, and several
 * types have just a base entry with subtype 0.
 */
namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for node types with subtypes.
    /// </summary>
    public enum NodeTypeWithSubtype
    {
        NO_TYPE = 0x00, // 0
        INTERIOR_VENETIAN_BLIND = 0x40, // 64
        ROLLER_SHUTTER = 0x80, // 128
        ADJUSTABLE_SLUTS_ROLLING_SHUTTER = 0x81, // 129
        ADJUSTABLE_SLUTS_ROLLING_SHUTTER_WITH_PROJECTION = 0x82, // 130
        VERTICAL_EXTERIOR_AWNING = 0xC0, // 192
        WINDOW_OPENER = 0x100, // 256
        WINDOW_OPENER_WITH_RAIN_SENSOR = 0x101, // 257
        GARAGE_DOOR_OPENER = 0x140, // 320
        LINAR_ANGULAR_POSITION_OF_GARAGE_DOOR = 0x17a, // 378
        LIGHT = 0x180, // 384
        LIGHT_ON_OFF = 0x1ba, // 442
        GATE_OPENER = 0x1c0, // 448
        GATE_OPENER_ANGULAR_POSITION = 0x1fa, // 506
        DOOR_LOCK = 0x240, // 576
        WINDOW_LOCK = 0x241, // 577
        VERTICAL_INTERIOR_BLINDS = 0x280, // 640
        DUAL_ROLLER_SHUTTER = 0x340, // 832
        ON_OFF_SWITCH = 0x3c0, // 960
        HORIZONTAL_AWNING = 0x400, // 1024
        HORIZONTAL_AWNING2 = 0x401, // 1025
        EXTERIOR_VENETIAN_BLIND = 0x440, // 1088
        LOUVER_BLIND = 0x480, // 1152
        CURTAIN_TRACK = 0x4c0, // 1216
        VENTILATION_POINT = 0x500, // 1280
        VENTILATION_POINT_AIR_INLET = 0x501, // 1281
        VENTILATION_POINT_AIR_TRANSFER = 0x502, // 1282
        VENTILATION_POINT_AIR_OUTLET = 0x503, // 1283
        EXTERIOR_HEATING = 0x540, // 1344
        SWINGING_SHUTTERS = 0x600, // 1536
        SWINGING_SHUTTER_WITH_INDEPENDENT_LEAVES = 0x601, // 1537
        /// <summary>
        /// 1856 / 64 = 29, a type number NodeType does not name; the tilt entries below continue at
        /// 30 to 35.
        /// </summary>
        BLADE_OPENER = 0x740, // 1856
        /// <summary>
        /// Tilting types that sysComponents lists with an extra slat or curtain entry; they take
        /// the next free type numbers, 30 to 35.
        /// </summary>
        TILT_SIDE_BY_SIDE = 0x780, // 1920
        DUALRELAY_WITH_TILT = 0x7c0, // 1984
        OPENING_WINDOW_WITH_TILT = 0x800, // 2048
        VERTICAL_TILT = 0x840, // 2112
        VENETIAN_BLIND_WITH_TILT = 0x880, // 2176
        OPENING_NOTTILT = 0x8c0, // 2240
    }
}

/*
 * Reply codes for a command or status request, each small enough to fit in one byte. Codes 0x00 to
 * 0x1E run without gaps, and the information and limitation block starts at 0xDF.
 */
namespace CyvoDex.Constants
{
    public enum StatusReply
    {
        /// <summary>
        /// Zero is the enum's default, so an uninitialised StatusReply reads as this member.
        /// </summary>
        UNKNOWN_STATUS_REPLY = 0x00,
        COMMAND_COMPLETED_OK = 0x01,
        NO_CONTACT = 0x02,
        MANUALLY_OPERATED = 0x03, // Blocked by regular user switch/actuator
        BLOCKED = 0x04,
        WRONG_SYSTEMKEY = 0x05,
        PRIORITY_LEVEL_LOCKED = 0x06,
        REACHED_WRONG_POSITION = 0x07,
        ERROR_DURING_EXECUTION = 0x08,
        NO_EXECUTION = 0x09,
        CALIBRATING = 0x0A,
        POWER_CONSUMPTION_TOO_HIGH = 0x0B,
        POWER_CONSUMPTION_TOO_LOW = 0x0C,
        LOCK_POSITION_OPEN = 0x0D,
        MOTION_TIME_TOO_LONG__COMMUNICATION_ENDED = 0x0E,
        THERMAL_PROTECTION = 0x0F,
        PRODUCT_NOT_OPERATIONAL = 0x10,
        FILTER_MAINTENANCE_NEEDED = 0x11, // Needed for some windows
        BATTERY_LEVEL = 0x12,
        TARGET_MODIFIED = 0x13,
        MODE_NOT_IMPLEMENTED = 0x14,
        COMMAND_INCOMPATIBLE_TO_MOVEMENT = 0x15,
        USER_ACTION = 0x16,
        DEAD_BOLT_ERROR = 0x17,
        AUTOMATIC_CYCLE_ENGAGED = 0x18,
        WRONG_LOAD_CONNECTED = 0x19,
        COLOUR_NOT_REACHABLE = 0x1A,
        TARGET_NOT_REACHABLE = 0x1B,
        BAD_INDEX_RECEIVED = 0x1C,
        COMMAND_OVERRULED = 0x1D,
        NODE_WAITING_FOR_POWER = 0x1E, // Or the user doesn't reply on the activation request
        // INFORMATION AND ERROR CODES
        INFORMATION_CODE = 0xDF,
        /// <summary>
        /// Limitation codes span 0xE0 to 0xEE but skip 0xE5, 0xE8 and 0xE9, so casting those bytes
        /// gives values with no name.
        /// </summary>
        PARAMETER_LIMITED = 0xE0,
        LIMITATION_BY_LOCAL_USER = 0xE1,
        LIMITATION_BY_USER = 0xE2,
        LIMITATION_BY_RAIN = 0xE3,
        LIMITATION_BY_TIMER = 0xE4, // Aka timer automatically changing shutter heigth
        LIMITATION_BY_UPS = 0xE6,
        LIMITATION_BY_UNKNOWN_DEVICE = 0xE7,
        LIMITATION_BY_SAAC = 0xEA,
        LIMITATION_BY_WIND = 0xEB,
        LIMITATION_BY_MYSELF = 0xEC,
        LIMITATION_BY_AUTOMATIC_CYCLE = 0xED,
        /// <summary>
        /// This is the highest defined code, so Enum.IsDefined returns false for any byte above it
        /// or in a gap.
        /// </summary>
        LIMITATION_BY_EMERGENCY = 0xEE
    }
}

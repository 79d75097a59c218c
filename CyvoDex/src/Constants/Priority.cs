using System.Linq;

namespace CyvoDex.Constants
{
    /// <summary>
    /// Products decide on which level to add or remove a target from
    /// The system's internal policy:
    /// Always act on PROTECTION_HUMAN if available; otherwise
    /// act on PROTECTION_ENVIRONMENT if available; otherwise
    /// act on USER_LEVEL_1 if available; otherwise
    /// act on USER_LEVEL_2 if available; otherwise
    /// act on COMFORT_LEVEL_1 if available; otherwise
    /// act on COMFORT_LEVEL_2 if available; otherwise
    /// act on COMFORT_LEVEL_3 if available; otherwise
    /// act on COMFORT_LEVEL_4 if available; otherwise
    /// use DEFAULT value
    /// </summary>
    public enum Priority
    {
        /// <summary>
        /// If this priority level receives an emergency stop, it will ignore it
        /// </summary>
        PROTECTION_HUMAN = 0x00,
        /// <summary>
        /// If this priority level receives an emergency stop, it will ignore it
        /// </summary>
        PROTECTION_ENVIRONMENT = 0x01,
        /// <summary>
        /// Lower numeric value means higher priority, so 0x00 outranks 0x07; reordering members
        /// changes which level wins.
        /// </summary>
        USER_LEVEL_1 = 0x02,
        USER_LEVEL_2 = 0x03,
        /// <summary>
        /// Comfort levels 0x04 to 0x07 are the last tried before the DEFAULT value is used.
        /// </summary>
        COMFORT_LEVEL_1 = 0x04,
        COMFORT_LEVEL_2 = 0x05,
        COMFORT_LEVEL_3 = 0x06,
        COMFORT_LEVEL_4 = 0x07
    }
}

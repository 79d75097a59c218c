namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for limitation timers.
    /// </summary>
    public enum LimitationTimer
    {
        /// <summary>
        /// The top values 0xFD-0xFF are reserved for special meanings, apart from the time-based
        /// value 1.
        /// </summary>
        BY_SECONDS = 0x01, // 1
        UNLIMITED = 0xFD, // 253
        CLEAR_MASTER = 0xFE, // 254
        CLEAR_ALL = 0xFF // 255
    }
}

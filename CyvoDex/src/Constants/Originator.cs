namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for the originator category.
    /// </summary>
    public enum Originator
    {
        /// <summary>
        /// The values are not contiguous; 4, 6, 7 and 10 have no member. EMERGENCY uses 0xFF.
        /// </summary>
        USER = 0x01, // 1 
        RAIN = 0x02, // 2
        TIMER = 0x03, // 3
        UPS = 0x05, // 5
        SAAC = 0x08, // 8
        WIND = 0x09, // 9
        LOAD_SHEDDING = 0x0B, // 11
        LOCAL_LIGHT = 0x0C, // 12
        UNSPECIFIC_ENVIRONMENT_SENSOR = 0x0D, // 13
        EMERGENCY = 0xFF, // 255
    }
}

namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for group types.
    /// </summary>
    public enum GroupType
    {
        /// <summary>
        /// The values run from 0 to 3 with no gaps.
        /// </summary>
        USER_GROUP = 0x00, // 0
        ROOM = 0x01, // 1
        HOUSE = 0x02, // 2
        ALL_GROUP = 0x03, // 3
    }
}

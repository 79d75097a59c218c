namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for discover statuses.
    /// </summary>
    public enum DiscoverStatus
    {
        /// <summary>
        /// OK_PARTIALLY is 6 and sits between two failure codes, so success cannot be tested with a
        /// range check.
        /// </summary>
        OK = 0x00, // 0
        FAILED_CSNOTREADY = 0x05, // 5
        OK_PARTIALLY = 0x06, // 6
        FAILED_CSBUSY = 0x07, // 7
    }
}

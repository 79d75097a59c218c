namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for controller copy statuses.
    /// </summary>
    public enum ControllerCopyStatus
    {
        /// <summary>
        /// The values are not contiguous; 2, 3 and 6-10 have no member.
        /// </summary>
        OK = 0x00, // 0
        FAILED_TRANSFER = 0x01, // 1
        CANCELLED = 0x04, // 4
        FAILED_TIMEOUT = 0x05, // 5
        FAILED_NOTREADY = 0x0B // 11
    }
}

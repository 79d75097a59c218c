namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for confirmation status.
    /// </summary>
    public enum LeaveLearnStateConfirmationStatus
    {
        /// <summary>
        /// 0 means failed and 1 means successful, the reverse of the 0-means-OK convention used by
        /// the status enums.
        /// </summary>
        FAILED = 0x00, // 0
        SUCCESSFUL = 0x01 // 1
    }
}

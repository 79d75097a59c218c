namespace System.IO.BACnet
{
    /// <summary>
    /// BacnetPointStatusFlag defines how the generic BacnetClientObject applies the point's StatusFlag logic
    /// </summary>
    [Flags]
    public enum BacnetStatusFlags
    {
        /// <summary>
        /// Each member is a single bit, so several statuses can be combined in one value.
        /// </summary>
        STATUS_FLAG_IN_ALARM = 0x1,
        STATUS_FLAG_FAULT = 0x2,
        STATUS_FLAG_OVERRIDDEN = 0x4,
        STATUS_FLAG_OUT_OF_SERVICE = 0x8,
    }

    /// <summary>
    /// BacnetSegmentations describes how a BACnet object supports segmentation
    /// </summary>
    public enum BacnetSegmentations
    {
        /// <summary>
        /// These are not bit flags: BOTH is 0 and NONE is 3, so compare values for equality rather
        /// than masking them.
        /// </summary>
        SEGMENTATION_BOTH = 0,
        SEGMENTATION_TRANSMIT = 1,
        SEGMENTATION_RECEIVE = 2,
        SEGMENTATION_NONE = 3
    }

    // PTP Disconnect Reasons
    public enum BacnetPtpDisconnectReasons : byte
    {
        PTP_DISCONNECT_NO_MORE_DATA = 0,
        PTP_DISCONNECT_PREEMPTED = 1,
        PTP_DISCONNECT_INVALID_PASSWORD = 2,
        PTP_DISCONNECT_OTHER = 3
    }

    // Reasons for Device halted
    public enum BacnetReasonForHalt
    {
        NORMAL = 0,
        LOAD_FAILED = 1,
        INTERNAL = 2,
        PROGRAM = 3,
        OTHER = 4
    }

    //Timestamp tag
    public enum BacnetTimestampTags
    {
        /// <summary>
        /// -1 lies outside the 0 to 2 tag values and marks a timestamp with no choice set.
        /// </summary>
        TIME_STAMP_NONE = -1,
        TIME_STAMP_TIME = 0,
        TIME_STAMP_SEQUENCE = 1,
        TIME_STAMP_DATETIME = 2,
    }

    [Flags]
    //Status Bits
    public enum BacnetResultFlags
    {
        NONE = 0,
        FIRST_ITEM = 1, // set if item is the first 
        LAST_ITEM = 2, // set if the item is the last
        MORE_ITEMS = 4, // set if there are more item available after this one
    }
}

namespace System.IO.BACnet.Serialize
{
    public enum BacnetReadRangeRequestTypes
    {
        RR_BY_POSITION = 1,
        RR_BY_SEQUENCE = 2,
        RR_BY_TIME = 4,
        RR_READ_ALL = 8,
    }

    [Flags]
    public enum EncodeResult
    {
        /// <summary>
        /// Good is 0, so a result is good only when no flag bit is set.
        /// </summary>
        Good = 0, // encoding performed without error
        NotEnoughBuffer = 1 // buffer wasnt large enough for the message being encoded 
    }
}

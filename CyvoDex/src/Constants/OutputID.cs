namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum with all the output custom values of a channel
    /// </summary>
    public enum OutputID
    {
        /// <summary>
        /// 0 means no output is sent. Values 1-5 map directly to pulse ports 1-5.
        /// </summary>
        DONT_SEND = 0x00, // 0
        PULSE_PORT_1 = 0x01, // 1
        PULSE_PORT_2 = 0x02, // 2
        PULSE_PORT_3 = 0x03, // 3
        PULSE_PORT_4 = 0x04, // 4
        PULSE_PORT_5 = 0x05 // 5
    }
}

namespace CyvoDex.Constants
{
    /// <summary>
    /// Defines what the job shall do
    /// </summary>
    public enum PgcJobType
    {
        /// <summary>
        /// PGC can receive but shall not distribute to other PGCs
        /// </summary>
        RECEIVE_ONLY = 0x00,
        /// <summary>
        /// PGC can receive and distribute to other PGCs
        /// </summary>
        RECEIVE_DISTRIBUTE = 0x01,
        /// <summary>
        /// Sends to other PGCs; the values 0x00 to 0x03 are the job role byte, so renumbering
        /// changes what is sent.
        /// </summary>
        TRANSMIT = 0x02,
        /// <summary>
        /// Do not receive
        /// </summary>
        GENERATE = 0x03
    }
}

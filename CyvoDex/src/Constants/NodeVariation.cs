namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for node variations.
    /// </summary>
    public enum NodeVariation
    {
        NOT_SET = 0x00, // 0
        TOPHUNG = 0x01, // 1
        KIP = 0x02, // 2
        /// <summary>
        /// FLAT_ROOT and SKY_LIGHT share the value 3, so a received 3 maps to both names and
        /// converting it to a string returns only one of them.
        /// </summary>
        FLAT_ROOT = 0x03, // 3
        SKY_LIGHT = 0x03, // 3
    }
}

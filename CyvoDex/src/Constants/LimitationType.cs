namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different values available for limitation types.
    /// </summary>
    public enum LimitationType
    {
        /// <summary>
        /// 0 selects the minimum limit and 1 the maximum.
        /// </summary>
        MIN_LIMITATION = 0x00, // 0
        MAX_LIMITATION = 0x01, // 1
    }
}

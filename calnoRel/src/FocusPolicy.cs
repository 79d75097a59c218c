/*
 * Focus policies as bit values, where larger ones contain smaller ones' bits.
 */
namespace calnoRel
{
    public enum FocusPolicy
    {
        ClickFocus = 2,
        NoFocus = 0,
        /// <summary>
        /// 11 holds the TabFocus (1) and ClickFocus (2) bits plus 8.
        /// </summary>
        StrongFocus = 11,
        TabFocus = 1,
        /// <summary>
        /// 15 is StrongFocus (11) with the 4 bit added.
        /// </summary>
        WheelFocus = 15
    }
}

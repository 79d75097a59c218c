/*
 * Lists named focus settings, each pinned to an explicit integer value.
 */
namespace fentaTo
{
    public enum FocusPolicy
    {
        NoFocus = 0,
        TabFocus = 1,
        ClickFocus = 2,
        StrongFocus = 11,
        WheelFocus = 15
    }
}

/*
 * Wink time codes, with two values at each end of the byte range.
 */
namespace CyvoDex.Constants
{
    public enum WinkTime
    {
        STOP = 0x00, BY_SECONDS = 0x01, BY_MANUFACTUERER = 0xFE, FOREVER = 0xFF
    }
}

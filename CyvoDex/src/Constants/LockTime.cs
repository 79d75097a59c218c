/*
 * Names two lock time values, 1 (BY_SECONDS) and 255 (UNLIMITED).
 */
namespace CyvoDex.Constants
{
    public enum LockTime
    {
        BY_SECONDS = 0x01, // 1
        UNLIMITED = 0xFF // 255
    }
}

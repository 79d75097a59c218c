/*
 * Names three lock priority levels, 0 to 2; NO is the default.
 */
namespace CyvoDex.Constants
{
    public enum LockPriorityLevel
    {
        NO = 0x00, // 0
        MIN30 = 0x01, // 1
        FOREVER = 0x02, // 2
    }
}

/*
 * Names operating states 0 to 5 plus UNKNOWN at 0xFF; NON_EXECUTING, at 0, is the default.
 */
namespace CyvoDex.Constants
{
    public enum OperatingState
    {
        NON_EXECUTING = 0x00, // 0
        ERROR_EXECUTING = 0x01, // 1
        NOT_USED = 0x02, // 2
        WAIT_FOR_POWER = 0x03, // 3
        EXECUTING = 0x04, // 4
        DONE = 0x05, // 5
        UNKNOWN = 0xFF, // 255
    }
}

/*
 * Names gateway error numbers; UNDEFINED holds 0, so default(ErrorNumber) is UNDEFINED.
 */
namespace CyvoDex.Constants
{
    public enum ErrorNumber
    {
        UNDEFINED = 0x00,// 0
        WRONG_COMMAND = 0x01,// 1
        FRAME_ERROR = 0x02,// 2
        BUSY = 0x07,// 7
        BAD_SYSTABLE_INDEX = 0x08,// 8
        NO_AUTH = 0x0c//12
    }
}

/*
 * Kinds of status request, as sequential byte codes 0x00 to 0x03.
 */
namespace CyvoDex.Constants
{
    public enum StatusType
    {
        REQUEST_TARGET_POSITION = 0x00,
        REQUEST_CURRENT_POSITION = 0x01,
        REQUEST_REMAINING_TIME = 0x02,
        REQUEST_MAIN_INFO = 0x03
    }
}

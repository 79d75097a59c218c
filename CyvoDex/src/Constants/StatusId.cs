/*
 * Status sources as explicit byte codes that skip 0x04, 0x06 and 0x07, so casting those numbers
 * gives unnamed members.
 */
namespace CyvoDex.Constants
{
    public enum StatusId
    {
        STATUS_USER = 0x01,
        STATUS_RAIN = 0x02,
        STATUS_TIMER = 0x03,
        STATUS_UPS = 0x05,
        STATUS_PROGRAM = 0x08,
        STATUS_WIND = 0x09,
        STATUS_MYSELF = 0x0A,
        STATUS_AUTOMATIC_CYCLE = 0x0B,
        STATUS_EMERGENCY = 0x0C,
        STATUS_UNKNOWN = 0xFF
    }
}

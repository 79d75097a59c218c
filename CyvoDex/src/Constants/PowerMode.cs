/*
 * Two power modes, stored as the explicit byte codes 0x00 and 0x01.
 */
namespace CyvoDex.Constants
{
    public enum PowerMode
    {
        ALWAYS_ALIVE = 0x00, LOW_POWER_MODE = 0x01
    }
}

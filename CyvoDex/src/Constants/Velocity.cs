/*
 * Velocity codes, with 0xFF set apart from the sequential 0x00 to 0x02.
 */
namespace CyvoDex.Constants
{
    public enum Velocity
    {
        DEFAULT = 0x00, SILENT = 0x01, FAST = 0x02, NOT_AVAILABLE = 0xFF
    }
}

/*
 * Names Pgc job states 0 to 2; STARTED, at 0, is the default.
 */
namespace CyvoDex.Constants
{
    public enum PgcJobState
    {
        STARTED = 0x00, // 0
        ENDED = 0x01, // 1
        CS_BUSY = 0x02 // 2
    }
}

/*
 * Names Pgc job results 0 to 3; OK, at 0, is the default.
 */
namespace CyvoDex.Constants
{
    public enum PgcJobStatus
    {
        OK = 0x00, // 0
        OK_PARTIALLY = 0x01, // 1
        FAILED_PGCCS = 0x02, // 2
        FAILED = 0x03 // 3
    }
}

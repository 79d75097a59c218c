/*
 * Run outcomes as byte codes: completed, failed or still active.
 */
namespace CyvoDex.Constants
{
    public enum RunStatus
    {
        EXECUTION_COMPLETED = 0x00,
        EXECUTION_FAILED = 0x01,
        EXECUTION_ACTIVE = 0x02
    }
}

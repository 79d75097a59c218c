/*
 * Status codes with fixed, non-contiguous numeric values, split into OK_ outcomes and FAILED_
 * outcomes.
 */
namespace CyvoDex.Constants
{
    public enum ChangeKeyStatus
    {
        OK_CONTROLLER = 0,
        OK_ALL = 2,
        OK_PARTIALLY = 3,
        OK_RECEIVED = 5,
        FAILED_NOTDISABLED = 7,
        FAILED_NOCONTROLLER = 9,
        FAILED_DTSNOTREADY = 10,
        FAILED_DTSERROR = 11,
        FAILED_CSNOTREADY = 16
    }
}

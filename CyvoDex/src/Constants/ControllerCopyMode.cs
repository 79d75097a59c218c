/*
 * Names the two controller copy modes, TCM and RCM, as 0 and 1.
 */
namespace CyvoDex.Constants
{
    public enum ControllerCopyMode
    {
        TCM = 0x00, // 0
        RCM = 0x01, // 1
    }
}

namespace Zenbeto.Zigbee.Models
{
    /// <summary>
    /// Status byte of a ZCL response record; other codes are kept as their numeric value.
    /// </summary>
    public enum ZCLStatus : byte
    {
        SUCCESS = 0x00,
    }
}

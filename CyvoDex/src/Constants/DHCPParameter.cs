namespace CyvoDex.Constants
{
    /// <summary>
    /// Emun containing the parameters to active or disable the DHCP configuration on the network.
    /// </summary>
    public enum DHCPParameter
    {
        /// <summary>
        /// The wire value is 0 to disable and 1 to enable.
        /// </summary>
        DISABLE = 0x00, // 0
        ENABLE = 0x01, // 1
    }
}

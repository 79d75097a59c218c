namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// FFD is value 0, so an uninitialized capability reads as FFD.
    /// </summary>
    public enum ZigbeeDeviceCapabilities
    {
        FFD, //  Full Functional Device  Dispositivo full-duplex
        RFD  //   Reduced Functional Device // Dispositivo half-duplex
    }
}

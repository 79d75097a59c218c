/*
 * Lists the transport kinds and serial speeds for BACnet links; each baud member's number is the
 * rate itself, so _19200 is 19200.
 */
using commComponents;


namespace sysComponents.BACNet
{
    public enum BACNetElrivexTransportType
    {
        MSTP = 0,
        PTP = 1,

        UDP = 2,
        ETHERNET = 3,

        WEBSOCKET = 4
    }

    
    public enum BACNetElrivexSerialBaudrate
    {
        _9600 = 9600,
        _19200 = 19200,
        _38400 = 38400,
        _76800 = 76800,
    }
}

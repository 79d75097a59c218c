using System.Net.Sockets;

namespace System.IO.BACnet
{
    /// <summary>
    /// Only the msg_length bytes starting at offset belong to the received message.
    /// </summary>
    public delegate void MessageRecievedHandler(IBacnetTransport sender, byte[] buffer, int offset, int msg_length, BacnetAddress remote_address);
}

using CyvoDex;

namespace LogicCalculator.Network
{
    /// <summary>
    /// Receives the bytes buffered so far for a client.
    /// </summary>
    internal delegate void d_LineReceivedClient(ClientConnection client, SerialBuffer buffer);

    internal delegate void d_preprocessData(ClientConnection client, SerialBuffer buffer);
}

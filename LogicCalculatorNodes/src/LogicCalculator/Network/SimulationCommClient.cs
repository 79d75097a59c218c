/*
 * Opens a TLS connection to a logic engine and writes one connect packet. The constructor only
 * stores the address, and StartEngine connects, authenticates, sends and keeps the stream.
 */
using System.Net.Security;
using System.Net.Sockets;

namespace LogicCalculator.Network
{
    /// <summary>
    /// Link from the editor to a logic engine at ip:port: a TLS connection opened with a connect
    /// packet.
    /// </summary>
    public class SimulationCommClient
    {
        private readonly string ip;
        private readonly short port;
        private SslStream stream;

        public SimulationCommClient(string ip, short port)
        {
            this.ip = ip;
            this.port = port;
        }

        public void StartEngine()
        {
            TcpClient client = new TcpClient(ip, port);
            // The server certificate is checked by ClientConnection.remoteCerVerification. Passing
            // false means disposing the SslStream also closes the TCP stream.
            stream = new SslStream(client.GetStream(), false, ClientConnection.remoteCerVerification);
            // The ip text is the host name the certificate is matched against.
            stream.AuthenticateAsClient(ip);
            LogicConnectionPacket connect = new LogicConnectionPacket(0);
            connect.maj_funct_code = LogicConnectionPacket.CMD_MAJ_CONN_MANAGEMENT;
            connect.min_funct_code = LogicConnectionPacket.CMD_MIN_01_CONNECT;
            stream.Write(connect.content, 0, connect.content.Length);
            stream.Flush();
        }
    }
}

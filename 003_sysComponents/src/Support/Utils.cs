using System.Net.Sockets;

namespace sysComponents.Support
{
    public static class Utils
    {
        /// <summary>
        /// True when a TCP connection to host:port opens within timeout milliseconds; a server is
        /// probed this way before each call.
        /// </summary>
        public static bool CheckTCPPort(string host, int port, int timeout = 1500)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    var connect = client.BeginConnect(host, port, null, null);
                    if (!connect.AsyncWaitHandle.WaitOne(timeout))
                        return false;
                    client.EndConnect(connect);
                    return client.Connected;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}

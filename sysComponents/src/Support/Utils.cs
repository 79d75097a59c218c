using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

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

        /// <summary>GET; the body, or null when the device does not answer within timeout seconds.</summary>
        public static string HttpGet(Uri uri, string username, string password, int timeout)
        {
            return HttpRequest(uri, username, password, timeout, "GET", null);
        }

        /// <summary>
        /// Sends data (if any) with the method given and returns the body, or null when the device
        /// does not answer within timeout seconds.
        /// </summary>
        public static string HttpRequest(Uri uri, string username, string password, int timeout, string method, string data)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = method;
                request.Timeout = request.ReadWriteTimeout = timeout * 1000;
                if (username != null)
                    request.Credentials = new NetworkCredential(username, password);
                if (data != null)
                {
                    byte[] body = Encoding.UTF8.GetBytes(data);
                    request.ContentType = "application/json";
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}

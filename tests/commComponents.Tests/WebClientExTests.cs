/*
 * Starts a local HTTP listener that answers /old with a redirect to /new on the same scheme and
 * port, and checks that WebClientEx returns the target's body, not the redirect's own body.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace commComponents.Tests
{
    public class WebClientExTests
    {
        [Fact]
        public void DownloadMovedOnTheSameScheme_GetsTheTargetsContent()
        {
            // Binding to port 0 lets the system pick a free port, and stopping the probe frees it
            // for the HttpListener.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start(); int port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
            string baseUrl = "http://127.0.0.1:" + port + "/";
            HttpListener http = new HttpListener();
            http.Prefixes.Add(baseUrl);
            http.Start();
            // The background thread serves requests until the listener closes; GetContext then
            // throws and the thread returns.
            new Thread(() =>
            {
                while (http.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = http.GetContext(); } catch { return; }
                    byte[] body = Encoding.UTF8.GetBytes(ctx.Request.Url.AbsolutePath == "/new" ? "target" : "moved");
                    // The redirect response still carries the body "moved", so getting "target"
                    // proves the redirect was followed.
                    if (ctx.Request.Url.AbsolutePath == "/old") ctx.Response.Redirect(baseUrl + "new");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            try
            {
                Assert.Equal("target", new WebClientEx().DownloadString(baseUrl + "old"));
            }
            finally
            {
                // Closing the listener in finally also ends the server thread.
                http.Close();
            }
        }
    }
}

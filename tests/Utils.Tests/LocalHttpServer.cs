using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Utils.Tests
{
    /// <summary>HTTP listener on 127.0.0.1 whose replies a test writes.</summary>
    internal sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public LocalHttpServer(Func<HttpListenerRequest, string, HttpListenerResponse, string> handle, int port = 0)
        {
            // HttpListener needs an explicit port, so a free one is found by binding to port 0 and
            // releasing it.
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Requests are served one at a time. Closing the listener makes GetContextAsync throw,
            // which ends the loop.
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = await _listener.GetContextAsync(); } catch { return; }
                    string body;
                    // The body is read in full before the handler runs. The handler can set status
                    // and cookies because nothing is written until after it returns.
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    // A null reply sends an empty body.
                    var reply = Encoding.UTF8.GetBytes(handle(ctx.Request, body, ctx.Response) ?? "");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                }
            });
        }

        public string Url { get; }

        public void Dispose() => _listener.Close();
    }
}

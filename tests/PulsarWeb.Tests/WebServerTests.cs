using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace PulsarWeb.Tests
{
    public class WebServerTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "pulsarweb_" + Path.GetRandomFileName());
        readonly int port;
        readonly WebServer server;

        public WebServerTests()
        {
            Directory.CreateDirectory(root);
            // Port 0 lets the OS pick a free port; the probe is stopped so the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // As the configurator starts it: the project folder, the project zip as default file.
            server = new WebServer(root + Path.DirectorySeparatorChar, "project.zip", port, false);
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts and kills its own server.
        /// </summary>
        public void Dispose() => server.KillServer();

        (string header, byte[] body) Get(string path)
        {
            using (var client = new TcpClient("127.0.0.1", port))
            {
                var stream = client.GetStream();
                byte[] request = Encoding.ASCII.GetBytes("GET " + path + " HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                stream.Write(request, 0, request.Length);
                var reply = new MemoryStream();
                // Reads until the server closes the connection, so every reply must end with a
                // close.
                stream.CopyTo(reply);
                byte[] all = reply.ToArray();
                // ASCII decoding gives one character per byte, so the index of the blank line is
                // also the byte offset where the body starts.
                string text = Encoding.ASCII.GetString(all);
                int end = text.IndexOf("\r\n\r\n");
                if (end < 0) return ("", all);
                // The body starts 4 bytes after the blank line, past "\r\n\r\n".
                return (text.Substring(0, end), all.Skip(end + 4).ToArray());
            }
        }

        static long ContentLength(string header) =>
            long.Parse(header.Split('\n').First(l => l.StartsWith("Content-Length:")).Substring(15).Trim());

        [Fact]
        public void ServesTheProjectZipWithProgressEvents()
        {
            // 200000 bytes, each (i * 7) truncated to a byte, so the pattern wraps every 256
            // values.
            byte[] zip = Enumerable.Range(0, 200000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(root, "project.zip"), zip);
            var connected = new List<string>();
            var completed = new List<string>();
            double last = 0;
            server.onClientConnected += ip => connected.Add(ip);
            server.onClientDownloadCompleted += ip => completed.Add(ip);
            server.onDownloadPercentageChanged += p => last = p;

            var (header, body) = Get("/");

            Assert.Contains("Content-Type: application/zip", header);
            Assert.Equal(zip.Length, ContentLength(header));
            Assert.Equal(zip, body);
            Assert.Contains("127.0.0.1", connected);
            // Completion must be raised exactly once per download, and the last progress value
            // must reach 100.
            Assert.Equal(new[] { "127.0.0.1" }, completed);
            Assert.Equal(100.0, last);
        }

        [Fact]
        public void RoutesCommandsToTheirDelegates()
        {
            File.WriteAllText(Path.Combine(root, "index.html"), "");
            string[] actions = null;
            server.get_status = () => "status";
            server.get_fields_status = () => "fields";
            server.cmd_routine = a => actions = a;

            Assert.Equal("status", Encoding.UTF8.GetString(Get("/index.html?cmd=connect").body));
            Assert.Equal("status", Encoding.UTF8.GetString(Get("/index.html?cmd=updateAll").body));
            Assert.Equal("fields", Encoding.UTF8.GetString(Get("/index.html?cmd=fieldsStatus").body));
            // The do value is split on '|' into the arguments given to cmd_routine, and the reply
            // is "OK".
            Assert.Equal("OK", Encoding.UTF8.GetString(Get("/index.html?cmd=action&do=light1|on").body));
            Assert.Equal(new[] { "light1", "on" }, actions);
        }

        [Fact]
        public void UpdateFromANewClientGetsTheStatusWithItsUtf8Length()
        {
            File.WriteAllText(Path.Combine(root, "index.html"), "");
            // "°" takes two bytes in UTF-8, so the 19-character text is 20 bytes, and
            // Content-Length must count the bytes.
            server.get_status = () => "Temperatura 21,5 °C";

            var (header, body) = Get("/index.html?cmd=update&id=0");

            Assert.Equal("Temperatura 21,5 °C", Encoding.UTF8.GetString(body));
            Assert.Equal(body.Length, ContentLength(header));
        }

        [Fact]
        public void HtmlPagesHaveTheirTemplateVariablesReplaced()
        {
            // Both template variables become "1", and "è" makes the byte length differ from the
            // character count.
            File.WriteAllText(Path.Combine(root, "page.html"), "<p>Stato: <TMPL_VAR luce> è <TMPL_VAR porta></p>");

            var (header, body) = Get("/page.html");

            Assert.Equal("<p>Stato: 1 è 1</p>", Encoding.UTF8.GetString(body));
            Assert.Equal(body.Length, ContentLength(header));
        }

        [Fact]
        public void MissingFileGets404()
        {
            var (header, _) = Get("/missing.zip");

            Assert.Contains("404 Not Found", header);
        }
    }
}

// Stand-in for a panel, a device that can't be had here: on the address and port given (its
// provisioning port, 6060) it takes "$$mustcfgprjupdate|<host>:<port>%%%", downloads its package
// from http://<host>:<port>/, keeps it in the file it names and reports "$$endeddownload%%%", or
// "$$errordownload%%%" when the download fails.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PanelStandIn
{
    public class Panel : IDisposable
    {
        public const int ProvisioningPort = 6060;
        private readonly TcpListener listener;
        /// <summary>The last command received, and the package it downloaded (null before one is).</summary>
        public string Command;
        public byte[] Package;
        public readonly string PackageFile = Path.Combine(Path.GetTempPath(), "PanelStandIn", "package.zip");

        public Panel(string address, int port)
        {
            listener = new TcpListener(IPAddress.Parse(address), port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    string received = "";
                    byte[] buffer = new byte[1024];
                    int read = 1;
                    while (!received.Contains("%%%") && read > 0)
                        received += Encoding.ASCII.GetString(buffer, 0, read = stream.Read(buffer, 0, buffer.Length));
                    Command = received;
                    byte[] report = Encoding.ASCII.GetBytes(Download(received) ? "$$endeddownload%%%" : "$$errordownload%%%");
                    stream.Write(report, 0, report.Length);
                    // Closed once the program has read the report and closed its side.
                    client.ReceiveTimeout = 10000;
                    try { while (stream.Read(buffer, 0, buffer.Length) > 0) { } }
                    catch (IOException) { }
                }
            }
        }

        private bool Download(string command)
        {
            int start = command.IndexOf("$$mustcfgprjupdate|"), end = command.IndexOf("%%%");
            if (start < 0 || end < start)
                return false;
            string server = command.Substring(start + 19, end - start - 19);
            try
            {
                byte[] package = new WebClient().DownloadData("http://" + server + "/");
                Directory.CreateDirectory(Path.GetDirectoryName(PackageFile));
                File.WriteAllBytes(PackageFile, package);
                Package = package;
                Console.WriteLine("Package of " + package.Length + " bytes from " + server + " kept in " + PackageFile);
                return true;
            }
            catch (Exception e) when (e is WebException || e is UriFormatException)
            {
                Console.WriteLine("No package from '" + server + "': " + e.Message);
                return false;
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    public static class Program
    {
        /// <summary>PanelStandIn [address] [port]: serves until Enter is pressed (defaults 127.0.0.1 6060).</summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : Panel.ProvisioningPort;
            using (var panel = new Panel(address, port))
            {
                panel.Start();
                Console.WriteLine("Panel stand-in on " + address + ":" + port);
                Console.ReadLine();
            }
        }
    }
}

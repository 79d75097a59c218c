// Stand-in for the gateway's answer to the server manager's search (a device that can't be had here):
// it takes the search datagram (0xaa 0xbb 0xcc, sent to UDP port 68 as a broadcast) and answers its
// sender on port 120 with a 500-byte reply, 0x44 0x55 0x66 then "&&"-separated fields: a count of the
// answers, the serial given, the stand-in's address with the mask, gateway and DNS servers of the
// interface that holds it, and the DHCP flag (false: the address is given).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmartHomeServerStandIn
{
    public class Discovery : IDisposable
    {
        public const int SearchPort = 68;
        public const int ReplyPort = 120;
        private readonly string address;
        private readonly string serial;
        private readonly UdpClient socket = new UdpClient(AddressFamily.InterNetwork);
        /// <summary>Who searched: the sender of each search answered.</summary>
        public readonly List<IPEndPoint> Searches = new List<IPEndPoint>();

        public Discovery(string address, string serial)
        {
            this.address = address;
            this.serial = serial;
            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // Every address: the search comes as a broadcast.
            socket.Client.Bind(new IPEndPoint(IPAddress.Any, SearchPort));
            socket.EnableBroadcast = true;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] search = socket.Receive(ref from);
                    if (search.Length < 3 || search[0] != 0xaa || search[1] != 0xbb || search[2] != 0xcc)
                        continue;
                    int count;
                    lock (Searches)
                    {
                        Searches.Add(from);
                        count = Searches.Count;
                    }
                    byte[] reply = Reply(count);
                    socket.Send(reply, reply.Length, new IPEndPoint(from.Address, ReplyPort));
                    Console.WriteLine("Search from " + from + " answered as " + serial + " at " + address);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private byte[] Reply(int count)
        {
            string[] network = { "", "", "", "" };
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                IPInterfaceProperties properties = nic.GetIPProperties();
                UnicastIPAddressInformation own = properties.UnicastAddresses.FirstOrDefault(u => u.Address.ToString() == address);
                if (own == null) continue;
                List<string> dns = properties.DnsAddresses.Where(d => d.AddressFamily == AddressFamily.InterNetwork).Select(d => d.ToString()).ToList();
                network = new[] { own.IPv4Mask?.ToString() ?? "", properties.GatewayAddresses.Select(g => g.Address.ToString()).FirstOrDefault() ?? "",
                    dns.ElementAtOrDefault(0) ?? "", dns.ElementAtOrDefault(1) ?? "" };
            }
            string text = "&&" + count + "&&" + serial + "&&" + address + "&&" + string.Join("&&", network) + "&&False";
            byte[] frame = new byte[500];
            frame[0] = 0x44; frame[1] = 0x55; frame[2] = 0x66;
            Encoding.ASCII.GetBytes(text, 0, text.Length, frame, 3);
            return frame;
        }

        public void Dispose()
        {
            socket.Close();
        }
    }
}

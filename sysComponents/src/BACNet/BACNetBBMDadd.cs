/*
 * A small dialog asks for a remote BBMD host name or address and a port, and resolves the host
 * through DNS. The Register button keeps the first address whose family matches the client's
 * transport, stores it with the port in the public IP and port fields, and closes the form. The
 * Who-Is handler resolves the host the same way and sends a remote Who-Is through the client
 * instead.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.IO.BACnet;
using System.Net.Sockets;

namespace sysComponents.BACNet
{
    public partial class BACNetBBMDadd : Form
    {
        /// <summary>
        /// Supplies the transport type used to choose between IPv4 and IPv6 results, and sends the
        /// remote Who-Is.
        /// </summary>
        BacnetClient client;
        public IPAddress IP;
        public int port;

        public BACNetBBMDadd(BacnetClient client)
        {
            this.client = client;
            InitializeComponent();
        }

        /// <summary>
        /// Text that fails to parse or parses to zero falls back to 47808. For example, "abc" gives
        /// 47808 and "47809" gives 47809.
        /// </summary>
        private int PortNumber()
        {
            int p;
            int.TryParse(this.BBMD_Port.Text, out p);
            if (p != 0) return p;
            return 47808;
        }

        /// <summary>
        /// Any failure is swallowed, including a failed lookup or First finding no address of the
        /// wanted family. In that case the form stays open and IP and port keep their earlier
        /// values.
        /// </summary>
        private void sendFDR_Click(object sender, EventArgs e)
        {
            try
            {
                // Try to query the IP address (maybe URL)
                IPAddress[] ips = Dns.GetHostAddresses(this.BBMD_IP.Text);
                // IPv4 transports take the first IPv4 result; every other transport takes the
                // first IPv6 result.
                if (client.Transport is BacnetIpUdpProtocolTransport)
                    this.IP = ips.First(o => o.AddressFamily == AddressFamily.InterNetwork);
                else // if IPV6 or other
                    this.IP = ips.First(o => o.AddressFamily == AddressFamily.InterNetworkV6);
                port = PortNumber();
                this.Close();
            }
            catch { }
        }

        /// <summary>
        /// The -1, -1 pair is passed as the low and high instance limits of the Who-Is.
        /// </summary>
        private void SendWhois_Click(object sender, EventArgs e)
        {
            try
            {
                // Try to query the IP address (maybe URL)
                IPAddress[] ips = Dns.GetHostAddresses(this.BBMD_IP.Text);
                IPAddress dstIp;
                if (client.Transport is BacnetIpUdpProtocolTransport)
                    dstIp = ips.First(o => o.AddressFamily == AddressFamily.InterNetwork);
                else // if IPV6 or other
                    dstIp = ips.First(o => o.AddressFamily == AddressFamily.InterNetworkV6);
                client.RemoteWhoIs(dstIp.ToString(), PortNumber(), -1, -1);
            }
            catch { }
        }
    }
}

using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ServerMgr;
using SmartHomeServerStandIn;
using Xunit;

namespace ServerMgr.Tests
{
    public class DiscoveryTests
    {
        private static byte[] Reply(string text)
        {
            // A 500-byte frame with three fixed leading bytes and the ASCII text from offset 3;
            // the rest stays zero.
            byte[] frame = new byte[500];
            frame[0] = 0x44; frame[1] = 0x55; frame[2] = 0x66;
            Encoding.ASCII.GetBytes(text, 0, text.Length, frame, 3);
            return frame;
        }

        [Fact]
        public void Discovery_ReplyOnLoopback_FillsTheServerTable()
        {
            ServerMgrForm form = new ServerMgrForm("1.0");
            try
            {
                // The table is static and shared between tests, so it is emptied first.
                ServerMgrForm.SharedServerTable.Clear();
                // The worker that SearchServers starts, without the broadcast rounds.
                form.elaborationThreadBack = new BackgroundWorker { WorkerSupportsCancellation = true };
                // ElaborateAnswers is private, so the delegate is bound to it by name.
                form.elaborationThreadBack.DoWork += (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), form, "ElaborateAnswers");
                form.StartReceivers();

                using (Discovery gateway = new Discovery("127.0.0.1", "000123-1720-11"))
                using (UdpClient searcher = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    IPEndPoint listener = new IPEndPoint(IPAddress.Loopback, ServerMgrForm.MulticastPort);
                    // A reply with only serial and address fields; it must not end up in the
                    // table.
                    byte[] shortReply = Reply("&&8&&999999-1720-11&&10.1.2.9");
                    searcher.Send(shortReply, shortReply.Length, listener);
                    // Gives the receiver time to take the short reply before the real one arrives.
                    Thread.Sleep(300);
                    // The search datagram, as the search rounds send it; the gateway answers on the listener's port.
                    byte[] search = new byte[200];
                    search[0] = 0xaa; search[1] = 0xbb; search[2] = 0xcc;
                    searcher.Send(search, search.Length, new IPEndPoint(IPAddress.Loopback, Discovery.SearchPort));
                    // Polls for at most 50 × 100 ms = 5 seconds.
                    for (int i = 0; i < 50 && !ServerMgrForm.SharedServerTable.Contains("000123-1720-11"); i++)
                        Thread.Sleep(100);
                    searcher.Send(new byte[200], 200, listener);
                    Thread.Sleep(300);
                }

                ServerData data = (ServerData)ServerMgrForm.SharedServerTable["000123-1720-11"];
                Assert.NotNull(data);
                Assert.Equal("1", data.trans_id);
                Assert.Equal("127.0.0.1", data.ip);
                Assert.Equal("255.0.0.0", data.mask);
                Assert.False(data.use_dhcp);
                Assert.False(ServerMgrForm.SharedServerTable.Contains("999999-1720-11"));
            }
            finally
            {
                form.StopReceivers();
                form.Dispose();
            }
        }

        [Fact]
        public void Discovery_RepliesQueuedTogether_AreAllParsed()
        {
            ServerMgrForm form = new ServerMgrForm("1.0");
            try
            {
                ServerMgrForm.SharedServerTable.Clear();
                // The handler is private and is called directly three times before any answer is
                // processed, so three replies wait together and must all be parsed in one pass.
                System.Reflection.MethodInfo handle = typeof(ServerMgrForm).GetMethod("HandleDiscoveryDatagram", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                for (int i = 1; i <= 3; i++)
                    handle.Invoke(form, new object[] { Reply("&&" + i + "&&00000" + i + "-1720-11&&10.0.0." + i + "&&255.0.0.0&&10.0.0.254&&&&&&False&&"), null });
                BackgroundWorker worker = new BackgroundWorker();
                typeof(ServerMgrForm).GetMethod("ElaborateAnswers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { worker, new DoWorkEventArgs(null) });

                for (int i = 1; i <= 3; i++)
                    Assert.Equal("10.0.0." + i, ((ServerData)ServerMgrForm.SharedServerTable["00000" + i + "-1720-11"])?.ip);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void IpChange_Validate_NamesTheWrongField()
        {
            // Validate returns null when valid, or the resource key of the first wrong field. An
            // empty first DNS entry is accepted, and with DHCP on nothing is checked.
            Assert.Null(IPChangeDlg.Validate(false, "192.168.1.20", "255.255.255.0", "192.168.1.1", "", "8.8.8.8"));
            Assert.Null(IPChangeDlg.Validate(true, "", "", "", "", ""));
            Assert.Equal("IPChg_Invalid_Ip", IPChangeDlg.Validate(false, "192.168.1", "255.255.255.0", "192.168.1.1", "", ""));
            // A mask whose one bits are not contiguous is rejected.
            Assert.Equal("IPChg_Invalid_Mask", IPChangeDlg.Validate(false, "192.168.1.20", "255.0.255.0", "192.168.1.1", "", ""));
            Assert.Equal("IPChg_Gateway_Out_Of_Subnet", IPChangeDlg.Validate(false, "192.168.1.20", "255.255.255.0", "192.168.2.1", "", ""));
            Assert.Equal("IPChg_Invalid_Dns2", IPChangeDlg.Validate(false, "192.168.1.20", "255.255.255.0", "192.168.1.1", "", "dns"));
        }
    }
}

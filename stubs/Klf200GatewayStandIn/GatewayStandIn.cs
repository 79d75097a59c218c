// Stand-in for the KLF-200 gateway, a device that can't be had here: a TLS server on the address and
// port given that keeps the nodes and groups it is started with and computes its replies from the
// SLIP frames it receives (login, state, node and group lists, node commands that move the nodes, reboot).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CyvoDex.Constants;
using CyvoDex.Frames;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Klf200GatewayStandIn
{
    public class GatewayStandIn : IDisposable
    {
        public class Node
        {
            public byte Id;
            public string Name;
            public NodeTypeWithSubtype Type;
            public ushort Position;
            public ushort Target;
        }

        public class Group
        {
            public byte Id;
            public string Name;
            public byte[] NodeIds;
        }

        public readonly List<Node> Nodes = new List<Node>();
        public readonly List<Group> Groups = new List<Group>();
        public readonly List<Command> Received = new List<Command>();
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        private readonly string password;
        private readonly TcpListener listener;
        private readonly Certificate certificate;
        private readonly AsymmetricKeyParameter privateKey;

        /// <summary>Port 0 takes a free port.</summary>
        public GatewayStandIn(string address, int port, string password)
        {
            this.password = password;
            var keyGenerator = new RsaKeyPairGenerator();
            keyGenerator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair keys = keyGenerator.GenerateKeyPair();
            var certificateGenerator = new X509V3CertificateGenerator();
            certificateGenerator.SetSerialNumber(BigInteger.One);
            certificateGenerator.SetIssuerDN(new X509Name("CN=gateway"));
            certificateGenerator.SetSubjectDN(new X509Name("CN=gateway"));
            certificateGenerator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            certificateGenerator.SetNotAfter(DateTime.UtcNow.AddDays(1));
            certificateGenerator.SetPublicKey(keys.Public);
            X509Certificate cert = certificateGenerator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private));
            certificate = new Certificate(new[] { cert.CertificateStructure });
            privateKey = keys.Private;
            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // listener stopped
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                var tls = new TlsServerProtocol(client.GetStream(), new SecureRandom());
                tls.Accept(new Server(certificate, privateKey));
                bool loggedIn = false;
                var pending = new List<byte>();
                var buffer = new byte[1024];
                int n;
                while ((n = tls.Stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.AddRange(buffer.Take(n));
                    int end;
                    while (pending.Count > 1 && pending[0] == 0xC0 && (end = pending.IndexOf(0xC0, 1)) > 0)
                    {
                        byte[] frame = Unescape(pending.Skip(1).Take(end - 1).ToList());
                        pending.RemoveRange(0, end + 1);
                        foreach (byte[] reply in Answer(frame, ref loggedIn))
                        {
                            tls.Stream.Write(reply, 0, reply.Length);
                        }
                        if (loggedIn && frame[2] == 0 && frame[3] == (byte)Command.GW_REBOOT_REQ)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the client closed the link
            }
            finally
            {
                client.Close();
            }
        }

        private static byte[] Unescape(List<byte> escaped)
        {
            var plain = new List<byte>();
            for (int i = 0; i < escaped.Count; i++)
            {
                if (escaped[i] == 0xDB)
                {
                    plain.Add(escaped[++i] == 0xDC ? (byte)0xC0 : (byte)0xDB);
                }
                else
                {
                    plain.Add(escaped[i]);
                }
            }
            return plain.ToArray();
        }

        /// <summary>
        /// frame is 00 | len | command | data | checksum; a frame with a wrong checksum or length
        /// is dropped, and only the login is answered before a right password.
        /// </summary>
        private IEnumerable<byte[]> Answer(byte[] frame, ref bool loggedIn)
        {
            var replies = new List<byte[]>();
            if (frame.Length < 5 || frame[1] != frame.Length - 2 || frame.Take(frame.Length - 1).Aggregate(0, (x, b) => x ^ b) != frame[frame.Length - 1])
            {
                return replies;
            }
            var command = (Command)((frame[2] << 8) + frame[3]);
            byte[] data = frame.Skip(4).Take(frame.Length - 5).ToArray();
            lock (Received)
            {
                Received.Add(command);
            }
            if (command != Command.GW_GET_STATE_REQ)
            {
                Console.WriteLine(command);
            }
            if (command == Command.GW_PASSWORD_ENTER_REQ)
            {
                loggedIn = Encoding.UTF8.GetString(data).TrimEnd('\0') == password;
                replies.Add(Reply(Command.GW_PASSWORD_ENTER_CFM, (byte)(loggedIn ? 0 : 1)));
                return replies;
            }
            if (!loggedIn)
            {
                return replies;
            }
            switch (command)
            {
                case Command.GW_GET_STATE_REQ:
                    replies.Add(Reply(Command.GW_GET_STATE_CFM, (byte)(Nodes.Count > 0 ? GatewayState.GATEWAY_MODE_WITH_ACTUATORS : GatewayState.GATEWAY_MODE_NO_ACTUATOR),
                        (byte)GatewaySubState.IDLE, 0, 0, 0, 0));
                    break;
                case Command.GW_REBOOT_REQ:
                    replies.Add(Reply(Command.GW_REBOOT_CFM));
                    break;
                case Command.GW_HOUSE_STATUS_MONITOR_ENABLE_REQ:
                    replies.Add(Reply(Command.GW_HOUSE_STATUS_MONITOR_ENABLE_CFM));
                    break;
                case Command.GW_GET_ALL_NODES_INFORMATION_REQ:
                    replies.Add(Reply(Command.GW_GET_ALL_NODES_INFORMATION_CFM, 0, (byte)Nodes.Count));
                    replies.AddRange(Nodes.Select(NodeInformation));
                    replies.Add(Reply(Command.GW_GET_ALL_NODES_INFORMATION_FINISHED_NTF));
                    break;
                case Command.GW_GET_ALL_GROUPS_INFORMATION_REQ:
                    replies.Add(Reply(Command.GW_GET_ALL_GROUPS_INFORMATION_CFM, 0, (byte)Groups.Count));
                    replies.AddRange(Groups.Select(GroupInformation));
                    replies.Add(Reply(Command.GW_GET_ALL_GROUPS_INFORMATION_FINISHED_NTF));
                    break;
                case Command.GW_COMMAND_SEND_REQ:
                    // session(2) originator priority active FPI1 FPI2 | MP FP1..FP16 | count | ids(20)
                    // a position above 0xC800 (stop, target, ignore...) leaves the node where it is
                    ushort position = (ushort)((data[7] << 8) + data[8]);
                    replies.Add(Reply(Command.GW_COMMAND_SEND_CFM, data[0], data[1], 1));
                    foreach (Node node in Nodes.Where(nd => data.Skip(42).Take(data[41]).Contains(nd.Id)))
                    {
                        // Nodes reach their target at once here and get a single notification,
                        // while on the gateway the position changes as the actuator moves.
                        ushort now = node.Position = node.Target = position <= 0xC800 ? position : node.Position;
                        // These notifications are sent whether or not the house status monitor was
                        // enabled.
                        replies.Add(Reply(Command.GW_NODE_STATE_POSITION_CHANGED_NTF, node.Id, (byte)OperatingState.DONE,
                            (byte)(now >> 8), (byte)now, (byte)(now >> 8), (byte)now));
                    }
                    replies.Add(Reply(Command.GW_SESSION_FINISHED_NTF, data[0], data[1]));
                    break;
            }
            return replies;
        }

        private static byte[] NodeInformation(Node node)
        {
            var data = new byte[124];
            data[0] = node.Id;
            Encoding.UTF8.GetBytes(node.Name).CopyTo(data, 4);
            data[69] = (byte)((ushort)node.Type >> 8);
            data[70] = (byte)node.Type;
            data[84] = (byte)OperatingState.DONE;
            data[85] = (byte)(node.Position >> 8);
            data[86] = (byte)node.Position;
            data[87] = (byte)(node.Target >> 8);
            data[88] = (byte)node.Target;
            return Reply(Command.GW_GET_ALL_NODES_INFORMATION_NTF, data);
        }

        private static byte[] GroupInformation(Group group)
        {
            var data = new byte[99];
            data[0] = group.Id;
            Encoding.UTF8.GetBytes(group.Name).CopyTo(data, 4);
            data[70] = (byte)GroupType.USER_GROUP;
            data[71] = (byte)group.NodeIds.Length;
            foreach (byte id in group.NodeIds)
            {
                data[72 + id / 8] |= (byte)(1 << (id % 8));
            }
            return Reply(Command.GW_GET_ALL_GROUPS_INFORMATION_NTF, data);
        }

        private static byte[] Reply(Command command, params byte[] data)
        {
            return new ReplyFrame(command, data).GetRequets();
        }

        private class ReplyFrame : FrameBase
        {
            private readonly byte[] data;

            public ReplyFrame(Command command, byte[] data) : base(command)
            {
                this.data = data;
            }

            public override byte[] get_payload()
            {
                return data;
            }
        }

        /// <summary>
        /// Klf200GatewayStandIn [address] [port] [password] [node:ID:TYPE:NAME | group:ID:ID+ID:NAME]...
        /// (default 127.0.0.1 51200, empty password); TYPE is a NodeTypeWithSubtype name.
        /// </summary>
        public static void Main(string[] args)
        {
            using (var gateway = new GatewayStandIn(args.Length > 0 ? args[0] : "127.0.0.1", args.Length > 1 ? int.Parse(args[1]) : 51200, args.Length > 2 ? args[2] : ""))
            {
                foreach (string[] item in args.Skip(3).Select(a => a.Split(new[] { ':' }, 4)))
                {
                    if (item[0] == "node")
                    {
                        gateway.Nodes.Add(new Node { Id = byte.Parse(item[1]), Type = (NodeTypeWithSubtype)Enum.Parse(typeof(NodeTypeWithSubtype), item[2]), Name = item[3] });
                    }
                    else
                    {
                        gateway.Groups.Add(new Group { Id = byte.Parse(item[1]), NodeIds = item[2].Split('+').Select(byte.Parse).ToArray(), Name = item[3] });
                    }
                }
                Console.WriteLine("KLF-200 gateway stand-in on " + (args.Length > 0 ? args[0] : "127.0.0.1") + ":" + gateway.Port + ", " + gateway.Nodes.Count + " nodes, " + gateway.Groups.Count + " groups");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        private class Server : DefaultTlsServer
        {
            private readonly Certificate certificate;
            private readonly AsymmetricKeyParameter privateKey;

            public Server(Certificate certificate, AsymmetricKeyParameter privateKey)
            {
                this.certificate = certificate;
                this.privateKey = privateKey;
            }

            protected override TlsSignerCredentials GetRsaSignerCredentials()
            {
                return new DefaultTlsSignerCredentials(mContext, certificate, privateKey,
                    new SignatureAndHashAlgorithm(HashAlgorithm.sha256, SignatureAlgorithm.rsa));
            }
        }
    }
}

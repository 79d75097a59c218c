// Stand-in for the System.IO.BACnet library's transports: BACnet/IP over UDP (BVLC with
// original-unicast, original-broadcast, distribute-broadcast-to-network and forwarded NPDUs).
// The serial MS/TP transports are a device line this machine lacks: they are built but can't start.
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace System.IO.BACnet
{
    public interface IBacnetTransport : IDisposable
    {
        event MessageRecievedHandler MessageRecieved;
        BacnetAddressTypes Type { get; }
        void Start();
        /// <summary>Sends one NPDU (network header and APDU) to the station, or broadcasts it when the address is null.</summary>
        int Send(byte[] npdu, int offset, int length, BacnetAddress address);
    }

    public interface IBacnetSerialTransport : IDisposable
    {
    }

    public class BacnetIpUdpProtocolTransport : IBacnetTransport
    {
        public const byte BVLL_TYPE_BACNET_IP = 0x81;
        public const byte BVLC_FORWARDED_NPDU = 0x04;
        public const byte BVLC_DISTRIBUTE_BROADCAST_TO_NETWORK = 0x09;
        public const byte BVLC_ORIGINAL_UNICAST_NPDU = 0x0A;
        public const byte BVLC_ORIGINAL_BROADCAST_NPDU = 0x0B;

        readonly int _port;
        readonly bool _exclusive;
        readonly bool _dontFragment;
        readonly int _maxPayload;
        readonly string _localIp;
        Socket _exclusiveSocket;
        Socket _sharedSocket;

        public event MessageRecievedHandler MessageRecieved;

        /// <summary>
        /// The socket opens on Start. With an exclusive socket the transport sends and receives on
        /// the BACnet port itself; otherwise it sends from a port of its own and also listens on the
        /// shared BACnet port for broadcasts, where the system lets it share that port.
        /// </summary>
        public BacnetIpUdpProtocolTransport(int port, bool useExclusivePort = false, bool dontFragment = false, int maxPayload = 1472, string localEndpointIp = "")
        {
            _port = port;
            _exclusive = useExclusivePort;
            _dontFragment = dontFragment;
            _maxPayload = maxPayload;
            _localIp = localEndpointIp;
        }

        public virtual BacnetAddressTypes Type { get { return BacnetAddressTypes.IP; } }

        protected virtual AddressFamily Family { get { return AddressFamily.InterNetwork; } }

        public int SharedPort { get { return _port; } }

        public IPEndPoint LocalEndPoint
        {
            get
            {
                if (_exclusiveSocket != null) return (IPEndPoint)_exclusiveSocket.LocalEndPoint;
                return new IPEndPoint(LocalAddress, _port);
            }
        }

        IPAddress LocalAddress
        {
            get
            {
                IPAddress ip;
                if (!string.IsNullOrEmpty(_localIp) && IPAddress.TryParse(_localIp, out ip)) return ip;
                return Family == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any;
            }
        }

        public void Start()
        {
            _exclusiveSocket = Open(_exclusive ? _port : 0, false);
            if (!_exclusive)
            {
                try { _sharedSocket = Open(_port, true); }
                catch (SocketException) { _sharedSocket = null; }
            }
        }

        Socket Open(int port, bool shared)
        {
            Socket s = new Socket(Family, SocketType.Dgram, ProtocolType.Udp);
            if (shared) s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            if (Family == AddressFamily.InterNetwork)
            {
                s.EnableBroadcast = true;
                s.DontFragment = _dontFragment;
            }
            s.Bind(new IPEndPoint(LocalAddress, port));
            Thread t = new Thread(() => ReceiveLoop(s)) { IsBackground = true, Name = "BACnet/IP receive" };
            t.Start();
            return s;
        }

        void ReceiveLoop(Socket s)
        {
            byte[] buffer = new byte[_maxPayload + 64];
            while (true)
            {
                EndPoint from = new IPEndPoint(Family == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
                int len;
                try { len = s.ReceiveFrom(buffer, ref from); }
                catch (SocketException) { continue; }
                catch (ObjectDisposedException) { return; }
                if (len < 4 || buffer[0] != BVLL_TYPE_BACNET_IP || ((buffer[2] << 8) | buffer[3]) != len) continue;
                BacnetAddress remote = new BacnetAddress((IPEndPoint)from);
                int offset = 4;
                switch (buffer[1])
                {
                    case BVLC_FORWARDED_NPDU:
                        // The original sender's address and port follow the header.
                        if (len < 10) continue;
                        remote = new BacnetAddress(Type, 0, new byte[] { buffer[4], buffer[5], buffer[6], buffer[7], buffer[8], buffer[9] });
                        offset = 10;
                        break;
                    case BVLC_ORIGINAL_UNICAST_NPDU:
                    case BVLC_ORIGINAL_BROADCAST_NPDU:
                    case BVLC_DISTRIBUTE_BROADCAST_TO_NETWORK:
                        break;
                    default:
                        continue; // BBMD and foreign-device management messages
                }
                MessageRecievedHandler h = MessageRecieved;
                if (h != null) h(this, buffer, offset, len - offset, remote);
            }
        }

        /// <summary>The local network's broadcast: on the loopback network it stays on loopback.</summary>
        public virtual IPEndPoint BroadcastEndPoint
        {
            get
            {
                IPAddress local = LocalEndPoint.Address;
                if (IPAddress.IsLoopback(local)) return new IPEndPoint(IPAddress.Parse("127.255.255.255"), _port);
                return new IPEndPoint(IPAddress.Broadcast, _port);
            }
        }

        public int Send(byte[] npdu, int offset, int length, BacnetAddress address)
        {
            if (address == null)
                return Send(npdu, offset, length, BroadcastEndPoint, BVLC_ORIGINAL_BROADCAST_NPDU);
            return Send(npdu, offset, length, address.ToEndPoint(), BVLC_ORIGINAL_UNICAST_NPDU);
        }

        /// <summary>Sends one NPDU under a BVLC header with the given function.</summary>
        public int Send(byte[] npdu, int offset, int length, IPEndPoint to, byte function)
        {
            if (_exclusiveSocket == null) throw new InvalidOperationException("The transport is not started.");
            byte[] frame = new byte[length + 4];
            frame[0] = BVLL_TYPE_BACNET_IP;
            frame[1] = function;
            frame[2] = (byte)(frame.Length >> 8);
            frame[3] = (byte)frame.Length;
            Array.Copy(npdu, offset, frame, 4, length);
            return _exclusiveSocket.SendTo(frame, to);
        }

        public void Dispose()
        {
            if (_exclusiveSocket != null) _exclusiveSocket.Close();
            if (_sharedSocket != null) _sharedSocket.Close();
        }
    }

    /// <summary>
    /// The IPv6 transport of the stand-in carries the same BVLC frames as the IPv4 one over IPv6
    /// sockets; broadcasts go to the link-local all-nodes group.
    /// </summary>
    public class BacnetIpV6UdpProtocolTransport : BacnetIpUdpProtocolTransport
    {
        public BacnetIpV6UdpProtocolTransport(int port, int deviceId, bool useExclusivePort = false, bool dontFragment = false, int maxPayload = 1472, string localEndpointIp = "")
            : base(port, useExclusivePort, dontFragment, maxPayload, localEndpointIp)
        {
        }

        public override BacnetAddressTypes Type { get { return BacnetAddressTypes.IPV6; } }

        protected override AddressFamily Family { get { return AddressFamily.InterNetworkV6; } }

        public override IPEndPoint BroadcastEndPoint { get { return new IPEndPoint(IPAddress.Parse("ff02::1"), SharedPort); } }
    }

    /// <summary>A named pipe standing for a serial port (a port number of 1000 and more).</summary>
    public class BacnetPipeTransport : IBacnetSerialTransport
    {
        public readonly string Name;
        public readonly bool IsServer;

        public BacnetPipeTransport(string name, bool isServer)
        {
            Name = name;
            IsServer = isServer;
        }

        public void Dispose() { }
    }

    /// <summary>
    /// MS/TP on an RS-485 line: the line is a device this machine lacks, so Start refuses.
    /// </summary>
    public class BacnetMstpProtocolTransport : IBacnetTransport
    {
        public readonly string PortName;
        public readonly int BaudRate;
        public readonly short SourceAddress;
        public readonly byte MaxMaster;
        public readonly byte MaxInfoFrames;

        public event MessageRecievedHandler MessageRecieved;

        public BacnetMstpProtocolTransport(IBacnetSerialTransport transport, short sourceAddress, byte maxMaster, byte maxInfoFrames)
            : this((transport as BacnetPipeTransport)?.Name, 0, sourceAddress, maxMaster, maxInfoFrames)
        {
        }

        public BacnetMstpProtocolTransport(string portName, int baudRate, short sourceAddress, byte maxMaster, byte maxInfoFrames)
        {
            PortName = portName;
            BaudRate = baudRate;
            SourceAddress = sourceAddress;
            MaxMaster = maxMaster;
            MaxInfoFrames = maxInfoFrames;
        }

        public BacnetAddressTypes Type { get { return BacnetAddressTypes.MSTP; } }

        public void Start()
        {
            throw new NotSupportedException("MS/TP needs a serial line (" + PortName + "), which this stand-in does not drive.");
        }

        public int Send(byte[] npdu, int offset, int length, BacnetAddress address)
        {
            throw new NotSupportedException("MS/TP needs a serial line, which this stand-in does not drive.");
        }

        public void Dispose() { }
    }
}

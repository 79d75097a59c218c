// Stand-in for a BACnet device, a device that can't be had here: on the UDP address and port given
// (BACnet/IP) it answers who-is with i-am and read-property of its object list, object names and
// present values, from the frames it receives and the objects it is started with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BacnetDeviceStandIn
{
public sealed class Device : IDisposable
{
    readonly UdpClient _udp;
    readonly uint _deviceId;
    // object (type, instance) -> (name, present value as a REAL)
    public readonly Dictionary<(int type, uint instance), (string name, float value)> Objects = new Dictionary<(int, uint), (string, float)>();
    public int Port => ((IPEndPoint)_udp.Client.LocalEndPoint).Port;

    /// <summary>Port 0 takes a free port.</summary>
    public Device(string address, int port, uint deviceId)
    {
        _deviceId = deviceId;
        // The device holds its port alone, as a device does: a client on this machine sharing the
        // BACnet port would otherwise take the requests sent to it.
        _udp = new UdpClient(AddressFamily.InterNetwork);
        _udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
        _udp.Client.Bind(new IPEndPoint(IPAddress.Parse(address), port));
        new Thread(Loop) { IsBackground = true }.Start();
    }

    void Loop()
    {
        while (true)
        {
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            byte[] f;
            try { f = _udp.Receive(ref from); } catch { return; }
            if (f.Length < 8 || f[0] != 0x81) continue;
            int p = 4 + 2; // BVLC, NPDU version and control (no routing here)
            byte[] answer = null;
            if (f[p] == 0x10 && f[p + 1] == 8) // who-is
            {
                var b = new List<byte> { 0x10, 0x00, 0xC4 };
                b.AddRange(Be((8u << 22) | _deviceId));
                b.AddRange(new byte[] { 0x22, 0x05, 0xC4, 0x91, 0x03, 0x21, 0x2A }); // 1476, no segmentation, vendor 42
                answer = b.ToArray();
            }
            else if ((f[p] >> 4) == 0 && f[p + 3] == 12) // read-property
            {
                byte invoke = f[p + 2];
                uint oid = (uint)((f[p + 5] << 24) | (f[p + 6] << 16) | (f[p + 7] << 8) | f[p + 8]);
                int propLen = f[p + 9] & 7; uint prop = 0;
                for (int i = 0; i < propLen; i++) prop = (prop << 8) | f[p + 10 + i];
                var type = (int)(oid >> 22); var inst = oid & 0x3FFFFF;
                var vals = new List<byte>();
                if (type == 8 && inst == _deviceId && prop == 76)
                    foreach (var k in Objects.Keys) { vals.Add(0xC4); vals.AddRange(Be(((uint)k.type << 22) | k.instance)); }
                else if (type == 8 && inst == _deviceId && prop == 77) Str(vals, "Device " + _deviceId);
                else if (Objects.TryGetValue((type, inst), out var o) && prop == 77) Str(vals, o.name);
                else if (Objects.TryGetValue((type, inst), out o) && prop == 85) { vals.Add(0x44); var fb = BitConverter.GetBytes(o.value); Array.Reverse(fb); vals.AddRange(fb); }
                if (vals.Count == 0) answer = new byte[] { 0x50, invoke, 12, 0x91, 1, 0x91, 31 }; // error: object, unknown object
                else
                {
                    var b = new List<byte> { 0x30, invoke, 12, 0x0C };
                    b.AddRange(Be(oid)); b.Add(0x19); b.Add((byte)prop); b.Add(0x3E); b.AddRange(vals); b.Add(0x3F);
                    answer = b.ToArray();
                }
            }
            if (answer == null) continue;
            var frame = new List<byte> { 0x81, 0x0A, 0, 0, 0x01, 0x00 };
            frame.AddRange(answer);
            frame[2] = (byte)(frame.Count >> 8); frame[3] = (byte)frame.Count;
            _udp.Send(frame.ToArray(), frame.Count, from);
        }
    }

    static void Str(List<byte> b, string s)
    {
        byte[] t = Encoding.UTF8.GetBytes(s);
        b.Add(0x75); b.Add((byte)(t.Length + 1)); b.Add(0); b.AddRange(t);
    }

    static byte[] Be(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

    public void Dispose() => _udp.Close();

    /// <summary>
    /// BacnetDeviceStandIn [address] [port] [device id] [TYPE:INSTANCE:VALUE:NAME]... (default 127.0.0.1 47808 1);
    /// TYPE is the object type's number (0 analog input, 1 analog output, 2 analog value, 3 binary input...).
    /// </summary>
    public static void Main(string[] args)
    {
        using (Device device = new Device(args.Length > 0 ? args[0] : "127.0.0.1", args.Length > 1 ? int.Parse(args[1]) : 47808, args.Length > 2 ? uint.Parse(args[2]) : 1))
        {
            foreach (string[] o in args.Skip(3).Select(a => a.Split(new[] { ':' }, 4)))
                device.Objects[(int.Parse(o[0]), uint.Parse(o[1]))] = (o[3], float.Parse(o[2], System.Globalization.CultureInfo.InvariantCulture));
            Console.WriteLine("BACnet device " + device._deviceId + " stand-in on " + device._udp.Client.LocalEndPoint + " with " + device.Objects.Count + " objects");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
}

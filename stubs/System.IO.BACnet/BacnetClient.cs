// Stand-in for the System.IO.BACnet library's client: who-is (local or through a BBMD), the i-am
// answers, and read-property as a confirmed request with timeout and retries. Only the members the
// project calls; the APDU and tag encoding follow the BACnet standard.
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace System.IO.BACnet
{
    public class BacnetClient : IDisposable
    {
        public delegate void IamHandler(BacnetClient sender, BacnetAddress adr, uint device_id, uint max_apdu, BacnetSegmentations segmentation, ushort vendor_id);

        const byte SERVICE_UNCONFIRMED_I_AM = 0;
        const byte SERVICE_UNCONFIRMED_WHO_IS = 8;
        const byte SERVICE_CONFIRMED_READ_PROPERTY = 12;

        class Pending
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public byte[] Apdu;
            public bool Ok;
        }

        readonly Dictionary<byte, Pending> _pending = new Dictionary<byte, Pending>();
        byte _invokeId;

        public IBacnetTransport Transport { get; private set; }
        public int Timeout { get; set; }
        public int Retries { get; set; }

        public event IamHandler OnIam;

        public BacnetClient(IBacnetTransport transport, int timeout = 1000, int retries = 3)
        {
            Transport = transport;
            Timeout = timeout;
            Retries = retries;
        }

        public void Start()
        {
            Transport.MessageRecieved += OnRecieve;
            Transport.Start();
        }

        /// <summary>Broadcasts a who-is; a limit of -1 asks every device.</summary>
        public void WhoIs(int low_limit = -1, int high_limit = -1)
        {
            byte[] npdu = WhoIsNpdu(low_limit, high_limit);
            Transport.Send(npdu, 0, npdu.Length, null);
        }

        /// <summary>
        /// Asks the BBMD at ip:port to broadcast a who-is on its own network (distribute-broadcast-to-network).
        /// </summary>
        public void RemoteWhoIs(string ip, int port = 47808, int low_limit = -1, int high_limit = -1)
        {
            BacnetIpUdpProtocolTransport udp = Transport as BacnetIpUdpProtocolTransport;
            if (udp == null) throw new NotSupportedException("A remote who-is needs a BACnet/IP transport.");
            byte[] npdu = WhoIsNpdu(low_limit, high_limit);
            udp.Send(npdu, 0, npdu.Length, new IPEndPoint(IPAddress.Parse(ip), port), BacnetIpUdpProtocolTransport.BVLC_DISTRIBUTE_BROADCAST_TO_NETWORK);
        }

        static byte[] WhoIsNpdu(int low, int high)
        {
            List<byte> b = new List<byte>();
            Npdu(b, null, false);
            b.Add(0x10); // unconfirmed request
            b.Add(SERVICE_UNCONFIRMED_WHO_IS);
            if (low >= 0 && high >= 0)
            {
                ContextUnsigned(b, 0, (uint)low);
                ContextUnsigned(b, 1, (uint)high);
            }
            return b.ToArray();
        }

        /// <summary>
        /// Reads one property of one object; false when the device answers with an error, reject or
        /// abort, or not at all within the timeout and retries.
        /// </summary>
        public bool ReadPropertyRequest(BacnetAddress adr, BacnetObjectId objectId, BacnetPropertyIds propertyId, out IList<BacnetValue> value_list)
        {
            value_list = null;
            Pending p = new Pending();
            byte id;
            lock (_pending)
            {
                id = _invokeId++;
                _pending[id] = p;
            }
            try
            {
                List<byte> b = new List<byte>();
                Npdu(b, adr, true);
                b.Add(0x00); // confirmed request, unsegmented
                b.Add(0x05); // accepts up to 1476 bytes
                b.Add(id);
                b.Add(SERVICE_CONFIRMED_READ_PROPERTY);
                Tag(b, 0, true, 4);
                Add32(b, ObjectIdValue(objectId));
                ContextUnsigned(b, 1, (uint)propertyId);
                byte[] npdu = b.ToArray();
                for (int attempt = 0; attempt <= Retries && !p.Done.WaitOne(0); attempt++)
                {
                    Transport.Send(npdu, 0, npdu.Length, adr);
                    if (p.Done.WaitOne(Timeout)) break;
                }
                // An error, reject or abort gives false here, whereas the library's
                // ReadPropertyRequest throws the device's error.
                if (!p.Done.WaitOne(0) || !p.Ok) return false;
                value_list = DecodeReadPropertyAck(p.Apdu);
                return value_list != null;
            }
            finally
            {
                lock (_pending) _pending.Remove(id);
            }
        }

        static IList<BacnetValue> DecodeReadPropertyAck(byte[] apdu)
        {
            int pos = 3;
            int tag; bool context; uint lvt;
            // object identifier [0], property identifier [1], optional array index [2]
            while (pos < apdu.Length)
            {
                DecodeTag(apdu, ref pos, out tag, out context, out lvt);
                if (context && tag == 3 && lvt == 6) break; // opening tag of the value
                if (!context || lvt > 4) return null;
                pos += (int)lvt;
            }
            List<BacnetValue> values = new List<BacnetValue>();
            while (pos < apdu.Length)
            {
                DecodeTag(apdu, ref pos, out tag, out context, out lvt);
                if (context && tag == 3 && lvt == 7) return values; // closing tag
                if (context) return null;
                values.Add(new BacnetValue((BacnetApplicationTags)tag, DecodeApplicationValue(apdu, ref pos, tag, lvt)));
            }
            return null;
        }

        void OnRecieve(IBacnetTransport sender, byte[] buffer, int offset, int msg_length, BacnetAddress remote_address)
        {
            try
            {
                int pos = offset, end = offset + msg_length;
                if (msg_length < 2 || buffer[pos] != 0x01) return;
                byte control = buffer[pos + 1];
                pos += 2;
                if ((control & 0x20) != 0) pos += 3 + buffer[pos + 2]; // destination network and address
                BacnetAddress source = remote_address;
                if ((control & 0x08) != 0)
                {
                    ushort snet = (ushort)((buffer[pos] << 8) | buffer[pos + 1]);
                    byte[] sadr = new byte[buffer[pos + 2]];
                    Array.Copy(buffer, pos + 3, sadr, 0, sadr.Length);
                    pos += 3 + sadr.Length;
                    source = new BacnetAddress(remote_address.type, snet, sadr) { RoutedSource = remote_address };
                }
                if ((control & 0x20) != 0) pos++; // hop count
                if ((control & 0x80) != 0 || pos >= end) return; // network layer message
                byte[] apdu = new byte[end - pos];
                Array.Copy(buffer, pos, apdu, 0, apdu.Length);
                switch (apdu[0] >> 4)
                {
                    case 1: // unconfirmed request
                        if (apdu.Length > 1 && apdu[1] == SERVICE_UNCONFIRMED_I_AM) OnIamApdu(source, apdu);
                        break;
                    case 3: // complex ack
                        // The library reassembles segmented complex acks, but in this stub a
                        // segmented answer fails the request.
                        Complete(apdu[1], apdu, (apdu[0] & 0x08) == 0); // a segmented answer is not assembled
                        break;
                    case 2: // simple ack
                    case 5: // error
                    case 6: // reject
                    case 7: // abort
                        Complete(apdu[1], apdu, false);
                        break;
                }
            }
            catch (IndexOutOfRangeException) { } // a short or malformed frame
            catch (ArgumentException) { }
        }

        void Complete(byte invokeId, byte[] apdu, bool ok)
        {
            Pending p;
            lock (_pending)
                if (!_pending.TryGetValue(invokeId, out p)) return;
            p.Apdu = apdu;
            p.Ok = ok;
            p.Done.Set();
        }

        void OnIamApdu(BacnetAddress source, byte[] apdu)
        {
            int pos = 2;
            int tag; bool context; uint lvt;
            object[] fields = new object[4];
            for (int i = 0; i < 4; i++)
            {
                DecodeTag(apdu, ref pos, out tag, out context, out lvt);
                if (context) return;
                fields[i] = DecodeApplicationValue(apdu, ref pos, tag, lvt);
            }
            if (!(fields[0] is BacnetObjectId) || ((BacnetObjectId)fields[0]).type != BacnetObjectTypes.OBJECT_DEVICE) return;
            IamHandler h = OnIam;
            if (h != null)
                h(this, source, ((BacnetObjectId)fields[0]).instance, Convert.ToUInt32(fields[1]), (BacnetSegmentations)Convert.ToInt32(fields[2]), Convert.ToUInt16(fields[3]));
        }

        #region encoding
        static void Npdu(List<byte> b, BacnetAddress dest, bool expectingReply)
        {
            bool routed = dest != null && dest.RoutedSource != null;
            b.Add(0x01);
            b.Add((byte)((routed ? 0x20 : 0) | (expectingReply ? 0x04 : 0)));
            if (routed)
            {
                b.Add((byte)(dest.net >> 8));
                b.Add((byte)dest.net);
                b.Add((byte)dest.adr.Length);
                b.AddRange(dest.adr);
                b.Add(0xFF); // hop count
            }
        }

        static void Tag(List<byte> b, int tagNumber, bool context, uint lvt)
        {
            byte first = (byte)((tagNumber << 4) | (context ? 0x08 : 0));
            if (lvt <= 4) { b.Add((byte)(first | lvt)); return; }
            b.Add((byte)(first | 5));
            if (lvt <= 253) b.Add((byte)lvt);
            else { b.Add(254); b.Add((byte)(lvt >> 8)); b.Add((byte)lvt); }
        }

        static void ContextUnsigned(List<byte> b, int tagNumber, uint value)
        {
            int len = value < 0x100 ? 1 : value < 0x10000 ? 2 : value < 0x1000000 ? 3 : 4;
            Tag(b, tagNumber, true, (uint)len);
            for (int i = len - 1; i >= 0; i--) b.Add((byte)(value >> (8 * i)));
        }

        static void Add32(List<byte> b, uint value)
        {
            for (int i = 3; i >= 0; i--) b.Add((byte)(value >> (8 * i)));
        }

        static uint ObjectIdValue(BacnetObjectId id)
        {
            return ((uint)id.type << 22) | (id.instance & 0x3FFFFF);
        }

        static void DecodeTag(byte[] buf, ref int pos, out int tagNumber, out bool context, out uint lvt)
        {
            byte first = buf[pos++];
            tagNumber = first >> 4;
            if (tagNumber == 15) tagNumber = buf[pos++];
            context = (first & 0x08) != 0;
            lvt = (uint)(first & 0x07);
            if (lvt == 5)
            {
                lvt = buf[pos++];
                if (lvt == 254) { lvt = (uint)((buf[pos] << 8) | buf[pos + 1]); pos += 2; }
                else if (lvt == 255) { lvt = (uint)((buf[pos] << 24) | (buf[pos + 1] << 16) | (buf[pos + 2] << 8) | buf[pos + 3]); pos += 4; }
            }
        }

        static object DecodeApplicationValue(byte[] buf, ref int pos, int tag, uint lvt)
        {
            int len = (int)lvt;
            if (tag == (int)BacnetApplicationTags.BACNET_APPLICATION_TAG_BOOLEAN) return lvt != 0;
            if (pos + len > buf.Length) throw new IndexOutOfRangeException();
            int start = pos;
            pos += len;
            switch ((BacnetApplicationTags)tag)
            {
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL:
                    return null;
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT:
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED:
                    uint u = 0;
                    for (int i = 0; i < len; i++) u = (u << 8) | buf[start + i];
                    return u;
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_SIGNED_INT:
                    int s = len > 0 && (buf[start] & 0x80) != 0 ? -1 : 0;
                    for (int i = 0; i < len; i++) s = (s << 8) | buf[start + i];
                    return s;
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_REAL:
                    return BitConverter.ToSingle(BigEndian(buf, start, 4), 0);
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_DOUBLE:
                    return BitConverter.ToDouble(BigEndian(buf, start, 8), 0);
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING:
                    // first byte: character set (0 is UTF-8, 4 is UCS-2, 5 is ISO 8859-1)
                    Encoding enc = buf[start] == 4 ? Encoding.BigEndianUnicode : buf[start] == 5 ? Encoding.GetEncoding(28591) : Encoding.UTF8;
                    return enc.GetString(buf, start + 1, len - 1);
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_OBJECT_ID:
                    uint v = (uint)((buf[start] << 24) | (buf[start + 1] << 16) | (buf[start + 2] << 8) | buf[start + 3]);
                    return new BacnetObjectId((BacnetObjectTypes)(v >> 22), v & 0x3FFFFF);
                // The library gives a BacnetBitString for a bit string and a DateTime for a date
                // or time, whereas this stub returns the raw bytes.
                default: // octet and bit strings, date and time: the raw bytes
                    byte[] raw = new byte[len];
                    Array.Copy(buf, start, raw, 0, len);
                    return raw;
            }
        }

        static byte[] BigEndian(byte[] buf, int start, int len)
        {
            byte[] r = new byte[len];
            Array.Copy(buf, start, r, 0, len);
            if (BitConverter.IsLittleEndian) Array.Reverse(r);
            return r;
        }
        #endregion

        public void Dispose()
        {
            Transport.MessageRecieved -= OnRecieve;
            Transport.Dispose();
        }
    }
}

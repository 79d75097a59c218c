// Stand-in for the System.IO.BACnet library's value types (addresses, object ids, values and the
// enums the project names): only the members the project calls. Numbers follow the BACnet standard.
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace System.IO.BACnet
{
    public enum BacnetAddressTypes
    {
        None = 0,
        IP = 1,
        MSTP = 2,
        Ethernet = 3,
        PTP = 4,
        IPV6 = 5,
        SC = 6
    }

    public enum BacnetObjectTypes
    {
        OBJECT_ANALOG_INPUT = 0,
        OBJECT_ANALOG_OUTPUT = 1,
        OBJECT_ANALOG_VALUE = 2,
        OBJECT_BINARY_INPUT = 3,
        OBJECT_BINARY_OUTPUT = 4,
        OBJECT_BINARY_VALUE = 5,
        OBJECT_DEVICE = 8,
        /// <summary>Object types take 10 bits, so this lies past every real type.</summary>
        MAX_BACNET_OBJECT_TYPE = 1024
    }

    public enum BacnetApplicationTags
    {
        BACNET_APPLICATION_TAG_NULL = 0,
        BACNET_APPLICATION_TAG_BOOLEAN = 1,
        BACNET_APPLICATION_TAG_UNSIGNED_INT = 2,
        BACNET_APPLICATION_TAG_SIGNED_INT = 3,
        BACNET_APPLICATION_TAG_REAL = 4,
        BACNET_APPLICATION_TAG_DOUBLE = 5,
        BACNET_APPLICATION_TAG_OCTET_STRING = 6,
        BACNET_APPLICATION_TAG_CHARACTER_STRING = 7,
        BACNET_APPLICATION_TAG_BIT_STRING = 8,
        BACNET_APPLICATION_TAG_ENUMERATED = 9,
        BACNET_APPLICATION_TAG_DATE = 10,
        BACNET_APPLICATION_TAG_TIME = 11,
        BACNET_APPLICATION_TAG_OBJECT_ID = 12
    }

    public enum BacnetPropertyIds : uint
    {
        PROP_DESCRIPTION = 28,
        PROP_OBJECT_LIST = 76,
        PROP_OBJECT_NAME = 77,
        PROP_PRESENT_VALUE = 85
    }

    public enum BacnetWritePriority
    {
        MANUAL_LIFE_SAFETY = 1,
        AUTOMATIC_LIFE_SAFETY = 2,
        CRITICAL_EQUIPMENT_CONTROL = 5,
        MINIMUM_ON_OFF = 6,
        MANUAL_OPERATOR = 8
    }

    /// <summary>
    /// A BACnet station: on IP, adr is the 4 address bytes and the port (big-endian); net is the
    /// remote network number when the station sits behind the router in RoutedSource.
    /// </summary>
    public class BacnetAddress
    {
        public BacnetAddressTypes type;
        public ushort net;
        public byte[] adr;
        public BacnetAddress RoutedSource;

        public BacnetAddress() { }

        public BacnetAddress(BacnetAddressTypes type, ushort net, byte[] adr)
        {
            this.type = type;
            this.net = net;
            this.adr = adr ?? new byte[0];
        }

        /// <summary>An IP station from its end point, "a.b.c.d:port" or "[v6]:port".</summary>
        public BacnetAddress(IPEndPoint ep)
            : this(ep.AddressFamily == Net.Sockets.AddressFamily.InterNetworkV6 ? BacnetAddressTypes.IPV6 : BacnetAddressTypes.IP, 0, null)
        {
            byte[] ip = ep.Address.GetAddressBytes();
            adr = new byte[ip.Length + 2];
            Array.Copy(ip, adr, ip.Length);
            adr[ip.Length] = (byte)(ep.Port >> 8);
            adr[ip.Length + 1] = (byte)ep.Port;
        }

        /// <summary>The IP end point of this station, or of the router it is reached through.</summary>
        public IPEndPoint ToEndPoint()
        {
            if (RoutedSource != null) return RoutedSource.ToEndPoint();
            if (adr == null || (adr.Length != 6 && adr.Length != 18)) return null;
            byte[] ip = new byte[adr.Length - 2];
            Array.Copy(adr, ip, ip.Length);
            return new IPEndPoint(new IPAddress(ip), (adr[adr.Length - 2] << 8) | adr[adr.Length - 1]);
        }

        /// <summary>"type:net:hexbytes", then "/" and the router's hash for a routed station.</summary>
        public string FullHashString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append((int)type).Append(':').Append(net).Append(':');
            if (adr != null)
                foreach (byte b in adr) sb.Append(b.ToString("X2"));
            if (RoutedSource != null) sb.Append('/').Append(RoutedSource.FullHashString());
            return sb.ToString();
        }

        /// <summary>Reverse of FullHashString; null when the text is not one.</summary>
        public static BacnetAddress fromFullHashString(string hash)
        {
            if (string.IsNullOrEmpty(hash)) return null;
            int slash = hash.IndexOf('/');
            string own = slash < 0 ? hash : hash.Substring(0, slash);
            string[] parts = own.Split(':');
            int type;
            ushort net;
            if (parts.Length != 3 || !int.TryParse(parts[0], out type) || !ushort.TryParse(parts[1], out net) || parts[2].Length % 2 != 0)
                return null;
            byte[] adr = new byte[parts[2].Length / 2];
            for (int i = 0; i < adr.Length; i++)
                if (!byte.TryParse(parts[2].Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out adr[i]))
                    return null;
            BacnetAddress a = new BacnetAddress((BacnetAddressTypes)type, net, adr);
            if (slash >= 0)
            {
                a.RoutedSource = fromFullHashString(hash.Substring(slash + 1));
                if (a.RoutedSource == null) return null;
            }
            return a;
        }

        public override bool Equals(object obj)
        {
            BacnetAddress o = obj as BacnetAddress;
            return o != null && o.FullHashString() == FullHashString();
        }

        public override int GetHashCode() { return FullHashString().GetHashCode(); }

        public override string ToString()
        {
            if (RoutedSource != null)
                return net + ":" + BitConverter.ToString(adr ?? new byte[0]).Replace("-", "") + " via " + RoutedSource;
            IPEndPoint ep = ToEndPoint();
            return ep != null ? ep.ToString() : FullHashString();
        }
    }

    public struct BacnetObjectId
    {
        public BacnetObjectTypes type;
        public uint instance;

        public BacnetObjectId(BacnetObjectTypes type, uint instance)
        {
            this.type = type;
            this.instance = instance;
        }

        public string FullHashString() { return (int)type + ":" + instance; }

        /// <summary>Reverse of FullHashString; text that is not one gives the unset id.</summary>
        public static BacnetObjectId ParseHash(string hash)
        {
            BacnetObjectId id = new BacnetObjectId(BacnetObjectTypes.MAX_BACNET_OBJECT_TYPE, 0);
            string[] parts = (hash ?? "").Split(':');
            int type;
            uint instance;
            if (parts.Length == 2 && int.TryParse(parts[0], out type) && uint.TryParse(parts[1], out instance))
                id = new BacnetObjectId((BacnetObjectTypes)type, instance);
            return id;
        }

        public override string ToString() { return type + ":" + instance; }
    }

    public struct BacnetValue
    {
        public BacnetApplicationTags Tag;
        public object Value;

        public BacnetValue(BacnetApplicationTags tag, object value)
        {
            Tag = tag;
            Value = value;
        }

        public override string ToString() { return Value == null ? "null" : Value.ToString(); }
    }

    public struct BacnetPropertyValue
    {
        public BacnetPropertyIds property;
        public IList<BacnetValue> value;
    }
}

/*
 * Zigbee device model: a ZigbeeHADevice has an address and endpoints, each endpoint has clusters,
 * scenes and group memberships, and each cluster has attributes that may carry a reporting
 * configuration. ZigbeeRecipient identifies one attribute target and has full value equality,
 * while ZigbeeAddress compares by IEEE only. ZigbeeEndpoint.CreateRef turns an endpoint into a
 * path reference by locating its device in the hub's device list. ZigbeeSetting exposes a Zigbee
 * attribute's name and value through the Setting type.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using Zenbeto.HappyHome20.Attributes;
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public class ZigbeeRecipient : IEquatable<ZigbeeRecipient>
    {
        public ushort AttributeId;

        public ushort ClusterId;

        public byte Endpoint;

        public string FunctionalChannelName;

        public string IEEE;

        public bool IsGroup;

        public ushort MfgCode;

        public string PropertyName;

        public ushort ShortAddress;

        /// <summary>
        /// Compares all nine fields; strings use ordinal ==, so casing matters. other == null is a
        /// reference check, because the class defines no == operator.
        /// </summary>
        public bool Equals(ZigbeeRecipient other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return IsGroup == other.IsGroup
                && PropertyName == other.PropertyName
                && FunctionalChannelName == other.FunctionalChannelName
                && ShortAddress == other.ShortAddress
                && Endpoint == other.Endpoint
                && ClusterId == other.ClusterId
                && AttributeId == other.AttributeId
                && MfgCode == other.MfgCode
                && IEEE == other.IEEE;
        }

        /// <summary>
        /// The GetType comparison means a derived ZigbeeRecipient never equals a base one, even
        /// when all fields match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((ZigbeeRecipient)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 and XOR chain wrap on overflow instead of
            // throwing in a checked build, and null strings contribute 0. The fields are public
            // and mutable, so changing one after insertion into a hash set breaks lookups.
            unchecked
            {
                var hashCode = this.IsGroup.GetHashCode();

                hashCode = (hashCode * 397) ^ (this.PropertyName != null ? this.PropertyName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.FunctionalChannelName != null ? this.FunctionalChannelName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ShortAddress.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Endpoint.GetHashCode();
                hashCode = (hashCode * 397) ^ this.ClusterId.GetHashCode();
                hashCode = (hashCode * 397) ^ this.AttributeId.GetHashCode();
                hashCode = (hashCode * 397) ^ this.MfgCode.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.IEEE != null ? this.IEEE.GetHashCode() : 0);

                return hashCode;
            }
        }

        public override string ToString()
        {
            // Example: short 0x1A2B, endpoint 1, cluster 6, attribute 0 and MfgCode 0 give
            // 0x1A2B.1.0x0006.0x0000. With MfgCode 0x1234 the attribute part becomes
            // 0x1234/0x0000, and a group address gets a G: prefix. The endpoint prints in decimal.
            var groupPrefix = this.IsGroup ? "G:" : string.Empty;
            var mfgPrefix = this.MfgCode != 0 ? $"{this.MfgCode:X4}/0x" : string.Empty;
            return $"{groupPrefix}0x{this.ShortAddress:X4}.{this.Endpoint}.0x{this.ClusterId:X4}.0x{mfgPrefix}{this.AttributeId:X4}";
        }
    }

    public class ZigbeeAddress
    {
        public bool IsGroup { get; set; }
        public ushort Short { get; set; }
        public string IEEE { get; set; }

        /// <summary>
        /// Only IEEE is compared and hashed; IsGroup and Short are ignored, so two addresses with
        /// null IEEE are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ZigbeeAddress other = obj as ZigbeeAddress;
            return other != null && this.IEEE == other.IEEE;
        }

        public override int GetHashCode()
        {
            return -1671886067 + EqualityComparer<string>.Default.GetHashCode(this.IEEE);
        }

        /// <summary>
        /// Returns IEEE unchanged, which may be null; IndividualAddress embeds this string.
        /// </summary>
        public override string ToString()
        {
            return this.IEEE;
        }
    }

    public class ZigbeeBinding
    {
        public ushort ClusterID;

        public ZigbeeHADevice ContainingDevice;

        public byte LocalEP;

        public byte RemoteEP;

        public ZigbeeAddress RemotePeer;
    }

    public class ReportAttributeConfig
    {
        public ZigbeeAttribute ContainingAttribute;

        public ushort MaxPeriod;

        public ushort MinPeriod;

        public object Threshold;
    }

    [ExcludeFromJson]
    public struct ZigbeeVirtualAttribute
    {
        public byte Endpoint;
        public ushort Cluster;
        public ClusterDirection Direction;
        public ushort AttributeId;
        public ushort MfgCode;

        /// <summary>
        /// Parameters come in the order endpoint, cluster, attribute id, then the optional
        /// manufacturer code (default 0) and direction (default Server). This differs from the
        /// field order.
        /// </summary>
        public ZigbeeVirtualAttribute(byte ep, ushort clu, ushort attrId, ushort mfgCode = 0, ClusterDirection dir = ClusterDirection.Server)
        {
            Endpoint = ep;
            Cluster = clu;
            AttributeId = attrId;
            MfgCode = mfgCode;
            Direction = dir;
        }
    }

    [ExcludeFromJson]
    public struct ZigbeeVirtualAttributeContent
    {
        public byte ZigbeeType;
        public object Content;

        public ZigbeeVirtualAttributeContent(byte t, object c)
        {
            ZigbeeType = t;
            Content = c;
        }
    }

    public class ZigbeeAttribute
    {
        public ushort Id;

        public bool IsReportable;

        public bool IsSetting;

        public ushort MfgCode;

        public string Name;

        public ReportAttributeConfig ReportingConfig;

        public ushort Type;

        public object Value;
    }

    public class ZigbeeCluster
    {
        public List<ZigbeeAttribute> Attributes;

        public ZigbeeEndpoint ContainingEndpoint;

        public ClusterDirection Direction;

        public ushort Id;

        public ushort MfgCode;

        public string Name;

        public override string ToString()
        {
            // The direction is shown as the first letter of its enum name; Id 6, Name Lamp and
            // Server give 0x0006: Lamp [S].
            return $"0x{this.Id:X4}: {this.Name} [{this.Direction.ToString()[0]}]";
        }
    }

    public class ZigbeeEndpoint
    {
        public byte Id { get; set; }

        public List<ZigbeeScene> Scenes { get; set; }

        public Ref<FunctionChannel> RelatedFunctionChannel { get; set; }

        public List<ZigbeeCluster> Clusters { get; set; }

        public List<ZigbeeGroup> GroupMembership { get; set; }
        public int ProfileId { get; set; }
        public int DeviceId { get; set; }

        /// <summary>
        /// Returns null when the endpoint has no related channel. Otherwise it finds the channel's
        /// containing device in hub.Devices, casts it to ZigbeeHADevice, and locates this endpoint
        /// among its EndPoints by default equality. Since ZigbeeEndpoint does not override Equals,
        /// that is reference identity. Device index 2 and endpoint index 0 yield
        /// /devices/2/endPoints/0.
        /// </summary>
        public static Ref<ZigbeeEndpoint> CreateRef(GWHub hub, ZigbeeEndpoint zbEndpoint)
        {
            if(zbEndpoint.RelatedFunctionChannel == null)
            {
                return null;
            }

            var deviceIndex = hub.Devices.IndexOf(zbEndpoint.RelatedFunctionChannel.Obj.ContainingDevice.Obj);
            // EndPoints is an IEnumerable, so it is copied into a list on each call to obtain an
            // index.
            var endpointIndex = ((ZigbeeHADevice)hub.Devices[deviceIndex]).EndPoints.ToList().IndexOf(zbEndpoint);

            return new Ref<ZigbeeEndpoint>
            {
                Path = $"/devices/{deviceIndex}/endPoints/{endpointIndex}",
                Obj = zbEndpoint
            };
        }
    }

    [DomoticBus("Zigbee")]
    public class ZigbeeHADevice : HADevice
    {
        public ZigbeeHADevice() : base()
        {
        }

        public ZigbeeAddress Address { get; set; }

        public IEnumerable<ZigbeeEndpoint> EndPoints { get; set; }

        public bool RxOnWhenIdle { get; set; }

        /// <summary>
        /// An Address whose IEEE is X gives ZB:X; a null Address or null IEEE gives ZB: alone,
        /// because interpolation renders null as empty.
        /// </summary>
        public override string IndividualAddress
        {
            get { return $"ZB:{Address}"; }
        }

        public ZigbeeDeviceCapabilities capabilities { get; set; }
    }

    public class ZigbeeSetting : Setting
    {
        public ZigbeeAttribute CorrespondingAttribute { get; private set; }

        /// <summary>
        /// Name and Value are read straight from CorrespondingAttribute, so both require it to be
        /// set, and it can only be assigned inside this class.
        /// </summary>
        public override string Name
        {
            get => CorrespondingAttribute.Name;
        }

        public override object Value
        {
            get => CorrespondingAttribute.Value;
        }
    }

    public class ZigbeeScene
    {
        public byte EndpointId { get; set; }
        public byte SceneId { get; set; }
        public byte GroupId { get; set; }
        public string SceneName { get; set; }
        public int TransitionTime { get; set; }
        /// <summary>
        /// Extensions starts as an empty list, so a new scene's Extensions is never null unless
        /// null is assigned.
        /// </summary>
        public List<ZigbeeSceneExtension> Extensions { get; set; } = new List<ZigbeeSceneExtension>();
    }
}

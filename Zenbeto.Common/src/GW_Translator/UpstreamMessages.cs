/*
 * Models messages that arrive from a hub as plain data holders. Every class derives from
 * UpstreamMessage, which keeps the hub identifier. Each constructor only copies its arguments into
 * fields, and the only code that reads those fields is ToString. Each subclass overrides ToString
 * to join the hub identifier and its own fields with colons. The type name is dropped from that
 * text, so a JoinReponse and a CommandReponse with the same rid produce strings that differ only
 * in their last field.
 */
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.Common;
using Zenbeto.HappyHome20.Hardware.AlsavanVirtual.Proto.ToMiniGw;

namespace GW_Translator
{
    /// <summary>
    /// Base type of every upstream message; its identifier field is protected so that subclass
    /// ToString overrides can print it first.
    /// </summary>
    public class UpstreamMessage
    {
        protected string hubIdentifier;

        public UpstreamMessage(string hubIdentifier)
        {
            this.hubIdentifier = hubIdentifier;
        }

        /// <summary>
        /// Used only when the runtime type does not override ToString; every subclass shown here
        /// overrides it and drops this prefix.
        /// </summary>
        public override string ToString()
        {
            return "UpstreamMessage:" + hubIdentifier;
        }
    }

    /// <summary>
    /// Of its fields, srcEndpoint, attrId, attrValue and propertyName are protected, while
    /// clusterId, macAddress and mfgCode are private and stay hidden from any subclass.
    /// </summary>
    public class AttributeReported : UpstreamMessage
    {
        protected byte srcEndpoint;
        private ushort clusterId;
        protected ushort attrId;
        protected object attrValue;
        protected string propertyName;
        private string macAddress;
        private ushort mfgCode;

        public AttributeReported(string hubIdentifier, string macAddress,
            byte srcEndpoint, ushort mfgCode, ushort clusterId, ushort attrId, 
            object attrValue, string propertyName) : base(hubIdentifier)
        {
            this.macAddress = macAddress;
            this.mfgCode = mfgCode;
            this.srcEndpoint = srcEndpoint;
            this.clusterId = clusterId;
            this.attrId = attrId;
            this.attrValue = attrValue;
            this.propertyName = propertyName;
        }

        public override string ToString()
        {
            // attrValue is an object and is formatted through its own ToString, and a null value
            // prints as an empty field. For example, hub "H1", mac "m", endpoint 1, mfgCode 0,
            // cluster 6, attr 0, value true and name "on" give "H1:m:1:0:6:0:True:on".
            return $"{hubIdentifier}:{macAddress}:{srcEndpoint}:{mfgCode}:{clusterId}:{attrId}:{attrValue}:{propertyName}";
        }
    }

    /// <summary>
    /// Its fields have no access modifier, so they are private and are read only by ToString.
    /// </summary>
    public class AlarmCommandReported : UpstreamMessage
    {
        string macAddress;
        ushort mfgCode;

        byte srcEndpoint;
        ushort clusterId;
        int alarmCode;
        string commandName;
        string type;
        bool armed;

        public AlarmCommandReported(string hubIdentifier, string macAddress, 
            byte srcEndpoint, ushort mfgCode, ushort clusterId, 
            int alarmCode, string commandName, string type, bool armed) : base(hubIdentifier)
        {
            this.macAddress = macAddress;
            this.mfgCode = mfgCode;
            this.srcEndpoint = srcEndpoint;
            this.clusterId = clusterId;
            this.alarmCode = alarmCode;
            this.commandName = commandName;
            this.type = type;
            this.armed = armed;
        }

        public override string ToString()
        {
            // The two interpolated parts are concatenated into one colon-separated line; armed
            // prints as True or False.
            return $"{hubIdentifier}:{macAddress}:{srcEndpoint}:{mfgCode}:{clusterId}:{alarmCode}:" +
                $"{commandName}:{type}:{armed}";
        }
    }

    public class CommandReported : UpstreamMessage
    {
        private byte srcEndpoint;
        private ushort clusterId;
        private byte commandId;
        private string commandName;
        private string macAddress;
        private ushort mfgCode;

        public CommandReported(string hubIdentifier, string macAddress, 
            byte srcEndpoint, ushort mfgCode, 
            ushort clusterId, byte commandId, string commandName) : base(hubIdentifier)
        {
            this.macAddress = macAddress;
            this.mfgCode = mfgCode;
            this.srcEndpoint = srcEndpoint;
            this.clusterId = clusterId;
            this.commandId = commandId;
            this.commandName = commandName;
        }

        public override string ToString()
        {
            // Same field order as the constructor except that mfgCode comes right after
            // srcEndpoint, matching AttributeReported.
            return $"{hubIdentifier}:{macAddress}:{srcEndpoint}:{mfgCode}:" +
                $"{clusterId}:{commandId}:{commandName}";
        }
    }

    namespace ZigbeeObject
    {
        /// <summary>
        /// ping the server
        /// </summary>
        public class PingRequest : UpstreamMessage
        {
            string message;
            string fw;
            bool qos1;
            bool pollControl;
            bool batch;
            public PingRequest(string hubIdentifier, string message, string fw,
                bool qos1, bool pollControl, bool batch) : base(hubIdentifier)
            {
                this.message = message;
                this.fw = fw;
                this.qos1 = qos1;
                this.pollControl = pollControl;
                this.batch = batch;
            }

            public override string ToString()
            {
                // The three flags print as True or False, so
                // PingRequest("H1","hi","1.2",true,false,true) yields "H1:hi:1.2:True:False:True".
                return $"{hubIdentifier}:{message}:{fw}:{qos1}:{pollControl}:{batch}";
            }
        }

        public class AnnouncedDeviceReponse : UpstreamMessage
        {
            int rid;
            ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult[] devices;
            public AnnouncedDeviceReponse(string hubIdentifier, int rid,
                ZCAnnouncedDevicesResponse.Types.AnnouncedDevicesResult[] devices) : base(hubIdentifier)
            {
                this.rid = rid;
                this.devices = devices;
            }

            public override string ToString()
            {
                // Prints only the number of announced devices, not their contents, and reads
                // devices.Length, so the array passed in must not be null.
                return $"{hubIdentifier}:DEVICES_COUNT:{devices.Length}:{rid}";
            }
        }

        public class LeftDevicesReponse : UpstreamMessage
        {
            int rid;
            LeftDevice[] devices;
            public LeftDevicesReponse(string hubIdentifier, int rid, LeftDevice[] devices) : base(hubIdentifier)
            {
                this.rid = rid;
                this.devices = devices;
            }

            public override string ToString()
            {
                // Like AnnouncedDeviceReponse, it prints the count of left devices before the rid,
                // so an empty array gives "H1:LEFT_DEVICES_COUNT:0:5" for rid 5.
                return $"{hubIdentifier}:LEFT_DEVICES_COUNT:{devices.Length}:{rid}";
            }
        }

        /// <summary>
        /// response from the hub about the join request
        /// </summary>
        public class JoinReponse : UpstreamMessage
        {
            int rid;
            uint joinedPanID;
            public JoinReponse(string hubIdentifier, int rid, uint joinedPanID) : base(hubIdentifier)
            {
                this.rid = rid;
                this.joinedPanID = joinedPanID;
            }
            public override string ToString()
            {
                // For example, hub "H1", rid 7 and PAN 4660 give "H1:7:4660".
                return $"{hubIdentifier}:{rid}:{joinedPanID}";
            }
        }

        public class CommandReponse : UpstreamMessage
        {
            int rid;
            bool success;
            public CommandReponse(string hubIdentifier, int rid, bool success) : base(hubIdentifier)
            {
                this.rid = rid;
                this.success = success;
            }

            public override string ToString()
            {
                // success prints as True or False after the rid.
                return $"{hubIdentifier}:{rid}:{success}";
            }
        }
    }
}

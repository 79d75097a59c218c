namespace sysComponents.BACNet.Resources {

    /// <summary>
    /// User settings of the BACnet transports: the local address a UDP transport binds to when the
    /// transport names none, the device id the client uses, and the UDP socket options.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// One instance for the whole program, wrapped by Synchronized so that calls from several
        /// threads are serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.0.0.0")]
        public string DefaultUdpIp {
            get { return ((string)(this["DefaultUdpIp"])); }
            set { this["DefaultUdpIp"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IPv6_Support {
            get { return ((bool)(this["IPv6_Support"])); }
            set { this["IPv6_Support"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int YabeDeviceId {
            get { return ((int)(this["YabeDeviceId"])); }
            set { this["YabeDeviceId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Udp_ExclusiveUseOfSocket {
            get { return ((bool)(this["Udp_ExclusiveUseOfSocket"])); }
            set { this["Udp_ExclusiveUseOfSocket"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Udp_DontFragment {
            get { return ((bool)(this["Udp_DontFragment"])); }
            set { this["Udp_DontFragment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1472")]
        public int Udp_MaxPayload {
            get { return ((int)(this["Udp_MaxPayload"])); }
            set { this["Udp_MaxPayload"] = value; }
        }
    }
}

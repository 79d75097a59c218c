namespace sysComponents.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class SysHotelManagerStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SysHotelManagerStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("sysComponents.Resources.SysHotelManagerStrings", typeof(SysHotelManagerStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Room.
        /// </summary>
        internal static string col_room {
            get {
                return ResourceManager.GetString("col_room", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lights.
        /// </summary>
        internal static string col_light {
            get {
                return ResourceManager.GetString("col_light", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shutters.
        /// </summary>
        internal static string col_shutter {
            get {
                return ResourceManager.GetString("col_shutter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thermostats.
        /// </summary>
        internal static string col_thermostat {
            get {
                return ResourceManager.GetString("col_thermostat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string col_status {
            get {
                return ResourceManager.GetString("col_status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lights without a group: {0}.
        /// </summary>
        internal static string lightReport_message {
            get {
                return ResourceManager.GetString("lightReport_message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shutters without a group: {0}.
        /// </summary>
        internal static string shutterReport_message {
            get {
                return ResourceManager.GetString("shutterReport_message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thermostats without a group: {0}.
        /// </summary>
        internal static string thermostatReport_message {
            get {
                return ResourceManager.GetString("thermostatReport_message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update KNX groups.
        /// </summary>
        internal static string updateKnxGroupsButtonTitle {
            get {
                return ResourceManager.GetString("updateKnxGroupsButtonTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The KNX group addresses of the rooms are updated from the ETS project when the configuration is saved..
        /// </summary>
        internal static string updateKnxGroupsButtonMsgboxText {
            get {
                return ResourceManager.GetString("updateKnxGroupsButtonMsgboxText", resourceCulture);
            }
        }
    }
}

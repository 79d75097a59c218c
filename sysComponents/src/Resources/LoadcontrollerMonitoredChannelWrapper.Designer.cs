namespace sysComponents.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class LoadcontrollerMonitoredChannelWrapper {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LoadcontrollerMonitoredChannelWrapper() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("sysComponents.Resources.LoadcontrollerMonitoredChannelWrapper", typeof(LoadcontrollerMonitoredChannelWrapper).Assembly);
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
        ///   Looks up a localized string similar to Monitored channel.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Monitored channels.
        /// </summary>
        internal static string editor_title {
            get {
                return ResourceManager.GetString("editor_title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        internal static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nominal consumption of the load (W).
        /// </summary>
        internal static string LoadNominalConsumptionDescription {
            get {
                return ResourceManager.GetString("LoadNominalConsumptionDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Hue.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class HueStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal HueStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("sysComponents.Hue.Resources.HueStrings", typeof(HueStrings).Assembly);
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
        ///   Looks up a localized string similar to Authorized.
        /// </summary>
        internal static string HB_authorized {
            get {
                return ResourceManager.GetString("HB_authorized", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not authorized.
        /// </summary>
        internal static string HB_not_auth {
            get {
                return ResourceManager.GetString("HB_not_auth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not connected.
        /// </summary>
        internal static string HB_not_connected {
            get {
                return ResourceManager.GetString("HB_not_connected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bridges.
        /// </summary>
        internal static string HF_main_node {
            get {
                return ResourceManager.GetString("HF_main_node", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lights.
        /// </summary>
        internal static string HF_lights {
            get {
                return ResourceManager.GetString("HF_lights", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Groups.
        /// </summary>
        internal static string HF_groups {
            get {
                return ResourceManager.GetString("HF_groups", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Searching....
        /// </summary>
        internal static string HF_searching {
            get {
                return ResourceManager.GetString("HF_searching", resourceCulture);
            }
        }
    }
}

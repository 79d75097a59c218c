namespace NetworkModel.Nodes.Analog.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class ThermostatSetpointViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Analog.Resources.ThermostatSetpointViewModel", typeof(ThermostatSetpointViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Input.
        /// </summary>
        internal static string input_label {
            get {
                return ResourceManager.GetString("input_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        internal static string output_label {
            get {
                return ResourceManager.GetString("output_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comfort.
        /// </summary>
        internal static string comfort_label {
            get {
                return ResourceManager.GetString("comfort_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Standby.
        /// </summary>
        internal static string standby_label {
            get {
                return ResourceManager.GetString("standby_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Economy.
        /// </summary>
        internal static string economy_label {
            get {
                return ResourceManager.GetString("economy_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protection.
        /// </summary>
        internal static string protection_label {
            get {
                return ResourceManager.GetString("protection_label", resourceCulture);
            }
        }
    }
}

namespace NetworkModel.Nodes.Logic.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class PRelayViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Logic.Resources.PRelayViewModel", typeof(PRelayViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        internal static string trigger_label {
            get {
                return ResourceManager.GetString("trigger_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set.
        /// </summary>
        internal static string set_label {
            get {
                return ResourceManager.GetString("set_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        internal static string reset_label {
            get {
                return ResourceManager.GetString("reset_label", resourceCulture);
            }
        }
    }
}

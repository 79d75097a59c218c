namespace NetworkModel.Nodes.Analog.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class RangeVerifViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Analog.Resources.RangeVerifViewModel", typeof(RangeVerifViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minimum override.
        /// </summary>
        internal static string t_min_override {
            get {
                return ResourceManager.GetString("t_min_override", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Maximum override.
        /// </summary>
        internal static string t_max_override {
            get {
                return ResourceManager.GetString("t_max_override", resourceCulture);
            }
        }
    }
}

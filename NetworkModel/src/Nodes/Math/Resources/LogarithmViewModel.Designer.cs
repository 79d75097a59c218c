namespace NetworkModel.Nodes.Math.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class LogarithmViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Math.Resources.LogarithmViewModel", typeof(LogarithmViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Base.
        /// </summary>
        internal static string base_label {
            get {
                return ResourceManager.GetString("base_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Argument.
        /// </summary>
        internal static string exponent_label {
            get {
                return ResourceManager.GetString("exponent_label", resourceCulture);
            }
        }
    }
}

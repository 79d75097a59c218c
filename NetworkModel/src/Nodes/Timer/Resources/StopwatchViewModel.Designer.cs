namespace NetworkModel.Nodes.Timer.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class StopwatchViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Timer.Resources.StopwatchViewModel", typeof(StopwatchViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        internal static string output_total_label {
            get {
                return ResourceManager.GetString("output_total_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lap.
        /// </summary>
        internal static string output_lap_label {
            get {
                return ResourceManager.GetString("output_lap_label", resourceCulture);
            }
        }
    }
}

namespace NetworkModel.Nodes.Counter.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class UpDownCounterViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Counter.Resources.UpDownCounterViewModel", typeof(UpDownCounterViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Increment.
        /// </summary>
        internal static string increment_label {
            get {
                return ResourceManager.GetString("increment_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Decrement.
        /// </summary>
        internal static string decrement_label {
            get {
                return ResourceManager.GetString("decrement_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pulse rate.
        /// </summary>
        internal static string pulserate_label {
            get {
                return ResourceManager.GetString("pulserate_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start date.
        /// </summary>
        internal static string startdate_label {
            get {
                return ResourceManager.GetString("startdate_label", resourceCulture);
            }
        }
    }
}

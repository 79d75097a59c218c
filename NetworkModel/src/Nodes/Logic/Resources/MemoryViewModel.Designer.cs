namespace NetworkModel.Nodes.Logic.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class MemoryViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Logic.Resources.MemoryViewModel", typeof(MemoryViewModel).Assembly);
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
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string save_trigger {
            get {
                return ResourceManager.GetString("save_trigger", resourceCulture);
            }
        }
    }
}

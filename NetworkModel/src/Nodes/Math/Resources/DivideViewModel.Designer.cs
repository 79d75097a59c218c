namespace NetworkModel.Nodes.Math.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class DivideViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Math.Resources.DivideViewModel", typeof(DivideViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dividend.
        /// </summary>
        internal static string dividend_label {
            get {
                return ResourceManager.GetString("dividend_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Divisor.
        /// </summary>
        internal static string divisor_label {
            get {
                return ResourceManager.GetString("divisor_label", resourceCulture);
            }
        }
    }
}

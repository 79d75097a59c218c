namespace NetworkModel.Nodes.Logic.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class IfViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Logic.Resources.IfViewModel", typeof(IfViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Condition.
        /// </summary>
        internal static string condition_input {
            get {
                return ResourceManager.GetString("condition_input", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value if true.
        /// </summary>
        internal static string truevalue_input {
            get {
                return ResourceManager.GetString("truevalue_input", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value if false.
        /// </summary>
        internal static string falsevalue_input {
            get {
                return ResourceManager.GetString("falsevalue_input", resourceCulture);
            }
        }
    }
}

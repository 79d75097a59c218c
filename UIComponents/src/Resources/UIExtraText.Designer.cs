namespace UIComponents.Resources {
    // Strongly typed resource class for the UIComponents.Resources.UIExtraText table.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIExtraText {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal UIExtraText() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIExtraText", typeof(UIExtraText).Assembly);
                    resourceMan = temp;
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

        internal static string DefaultCommandLabel {
            get {
                return ResourceManager.GetString("DefaultCommandLabel", resourceCulture);
            }
        }

        internal static string DefaultStateLabel {
            get {
                return ResourceManager.GetString("DefaultStateLabel", resourceCulture);
            }
        }

        internal static string DefaultXmlLabel {
            get {
                return ResourceManager.GetString("DefaultXmlLabel", resourceCulture);
            }
        }
    }
}

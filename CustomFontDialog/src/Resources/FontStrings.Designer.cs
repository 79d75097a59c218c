namespace CustomFontDialog.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings: the labels of the
    ///   family list's headers and of the style list's faces.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class FontStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal FontStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CustomFontDialog.Resources.FontStrings", typeof(FontStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project fonts.
        /// </summary>
        public static string app {
            get {
                return ResourceManager.GetString("app", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bold.
        /// </summary>
        public static string bold {
            get {
                return ResourceManager.GetString("bold", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Italic.
        /// </summary>
        public static string italic {
            get {
                return ResourceManager.GetString("italic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        public static string Font_Loading {
            get {
                return ResourceManager.GetString("Font_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regular.
        /// </summary>
        public static string regular {
            get {
                return ResourceManager.GetString("regular", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to System fonts.
        /// </summary>
        public static string system {
            get {
                return ResourceManager.GetString("system", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unsupported fonts.
        /// </summary>
        public static string unsupported {
            get {
                return ResourceManager.GetString("unsupported", resourceCulture);
            }
        }
    }
}

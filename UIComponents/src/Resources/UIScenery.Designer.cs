namespace UIComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIScenery {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIScenery() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIScenery", typeof(UIScenery).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string file_for_button {
            get {
                return ResourceManager.GetString("file_for_button", resourceCulture);
            }
        }
        
        internal static string file_for_buttonCat {
            get {
                return ResourceManager.GetString("file_for_buttonCat", resourceCulture);
            }
        }
        
        internal static string file_for_buttonDescription {
            get {
                return ResourceManager.GetString("file_for_buttonDescription", resourceCulture);
            }
        }
        
        internal static string force_cfg_name {
            get {
                return ResourceManager.GetString("force_cfg_name", resourceCulture);
            }
        }
        
        internal static string force_cfg_nameCat {
            get {
                return ResourceManager.GetString("force_cfg_nameCat", resourceCulture);
            }
        }
        
        internal static string force_cfg_nameDescription {
            get {
                return ResourceManager.GetString("force_cfg_nameDescription", resourceCulture);
            }
        }
        
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }

        internal static string scenery
        {
            get {
                return ResourceManager.GetString("scenery", resourceCulture);
            }
        }
        
        internal static string sceneryCat {
            get {
                return ResourceManager.GetString("sceneryCat", resourceCulture);
            }
        }
        
        internal static string sceneryDescription {
            get {
                return ResourceManager.GetString("sceneryDescription", resourceCulture);
            }
        }
        
        internal static string use_custom_graphic {
            get {
                return ResourceManager.GetString("use_custom_graphic", resourceCulture);
            }
        }
        
        internal static string use_custom_graphicCat {
            get {
                return ResourceManager.GetString("use_custom_graphicCat", resourceCulture);
            }
        }
        
        internal static string use_custom_graphicDescription {
            get {
                return ResourceManager.GetString("use_custom_graphicDescription", resourceCulture);
            }
        }
    }
}

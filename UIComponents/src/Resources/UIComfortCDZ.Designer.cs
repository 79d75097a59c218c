namespace UIComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIComfortCDZ {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIComfortCDZ() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIComfortCDZ", typeof(UIComfortCDZ).Assembly);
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
        
        internal static string cdzController {
            get {
                return ResourceManager.GetString("cdzController", resourceCulture);
            }
        }
        
        internal static string cdzControllerCat {
            get {
                return ResourceManager.GetString("cdzControllerCat", resourceCulture);
            }
        }
        
        internal static string cdzControllerDescription {
            get {
                return ResourceManager.GetString("cdzControllerDescription", resourceCulture);
            }
        }
        
        internal static string cdzDevice {
            get {
                return ResourceManager.GetString("cdzDevice", resourceCulture);
            }
        }
        
        internal static string cdzDeviceCat {
            get {
                return ResourceManager.GetString("cdzDeviceCat", resourceCulture);
            }
        }
        
        internal static string cdzDeviceDescription {
            get {
                return ResourceManager.GetString("cdzDeviceDescription", resourceCulture);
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
        
        internal static string max_temp {
            get {
                return ResourceManager.GetString("max_temp", resourceCulture);
            }
        }
        
        internal static string max_tempCat {
            get {
                return ResourceManager.GetString("max_tempCat", resourceCulture);
            }
        }
        
        internal static string max_tempDescription {
            get {
                return ResourceManager.GetString("max_tempDescription", resourceCulture);
            }
        }
        
        internal static string min_temp {
            get {
                return ResourceManager.GetString("min_temp", resourceCulture);
            }
        }
        
        internal static string min_tempCat {
            get {
                return ResourceManager.GetString("min_tempCat", resourceCulture);
            }
        }
        
        internal static string min_tempDescription {
            get {
                return ResourceManager.GetString("min_tempDescription", resourceCulture);
            }
        }
        
        internal static string mode_c {
            get {
                return ResourceManager.GetString("mode_c", resourceCulture);
            }
        }
        
        internal static string mode_d {
            get {
                return ResourceManager.GetString("mode_d", resourceCulture);
            }
        }
        
        internal static string mode_f {
            get {
                return ResourceManager.GetString("mode_f", resourceCulture);
            }
        }
        
        internal static string mode_h {
            get {
                return ResourceManager.GetString("mode_h", resourceCulture);
            }
        }
        
        internal static string Modes {
            get {
                return ResourceManager.GetString("Modes", resourceCulture);
            }
        }
        
        internal static string ModesCat {
            get {
                return ResourceManager.GetString("ModesCat", resourceCulture);
            }
        }
        
        internal static string ModesDescription {
            get {
                return ResourceManager.GetString("ModesDescription", resourceCulture);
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
        
        internal static string step {
            get {
                return ResourceManager.GetString("step", resourceCulture);
            }
        }
        
        internal static string stepCat {
            get {
                return ResourceManager.GetString("stepCat", resourceCulture);
            }
        }
        
        internal static string stepDescription {
            get {
                return ResourceManager.GetString("stepDescription", resourceCulture);
            }
        }
    }
}

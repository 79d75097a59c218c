namespace sysComponents.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysMatrixVideo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysMatrixVideo() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysMatrixVideo", typeof(SysMatrixVideo).Assembly);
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
        
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string device {
            get {
                return ResourceManager.GetString("device", resourceCulture);
            }
        }
        
        internal static string deviceCat {
            get {
                return ResourceManager.GetString("deviceCat", resourceCulture);
            }
        }
        
        internal static string deviceDescription {
            get {
                return ResourceManager.GetString("deviceDescription", resourceCulture);
            }
        }
        
        internal static string host {
            get {
                return ResourceManager.GetString("host", resourceCulture);
            }
        }
        
        internal static string hostCat {
            get {
                return ResourceManager.GetString("hostCat", resourceCulture);
            }
        }
        
        internal static string hostDescription {
            get {
                return ResourceManager.GetString("hostDescription", resourceCulture);
            }
        }
        
        internal static string input_number {
            get {
                return ResourceManager.GetString("input_number", resourceCulture);
            }
        }
        
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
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
        
        internal static string output_number {
            get {
                return ResourceManager.GetString("output_number", resourceCulture);
            }
        }
        
        internal static string setAllOutputOff {
            get {
                return ResourceManager.GetString("setAllOutputOff", resourceCulture);
            }
        }
        
        internal static string setInputForOutput {
            get {
                return ResourceManager.GetString("setInputForOutput", resourceCulture);
            }
        }
        
        internal static string setOutputOff {
            get {
                return ResourceManager.GetString("setOutputOff", resourceCulture);
            }
        }
        
        internal static string tcp_port {
            get {
                return ResourceManager.GetString("tcp_port", resourceCulture);
            }
        }
        
        internal static string tcp_portCat {
            get {
                return ResourceManager.GetString("tcp_portCat", resourceCulture);
            }
        }
        
        internal static string tcp_portDescription {
            get {
                return ResourceManager.GetString("tcp_portDescription", resourceCulture);
            }
        }
        
        internal static string use_comm_port {
            get {
                return ResourceManager.GetString("use_comm_port", resourceCulture);
            }
        }
        
        internal static string use_comm_portCat {
            get {
                return ResourceManager.GetString("use_comm_portCat", resourceCulture);
            }
        }
        
        internal static string use_comm_portDescription {
            get {
                return ResourceManager.GetString("use_comm_portDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysMatrixVideoDevice {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysMatrixVideoDevice() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysMatrixVideoDevice", typeof(SysMatrixVideoDevice).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string t_AtlonaHDMI {
            get {
                return ResourceManager.GetString("t_AtlonaHDMI", resourceCulture);
            }
        }
        
        internal static string t_AtlonaUHDPRO3 {
            get {
                return ResourceManager.GetString("t_AtlonaUHDPRO3", resourceCulture);
            }
        }
        
        internal static string t_Blustream4x4 {
            get {
                return ResourceManager.GetString("t_Blustream4x4", resourceCulture);
            }
        }
        
        internal static string t_Blustream6x6 {
            get {
                return ResourceManager.GetString("t_Blustream6x6", resourceCulture);
            }
        }
        
        internal static string t_Blustream8x8 {
            get {
                return ResourceManager.GetString("t_Blustream8x8", resourceCulture);
            }
        }
        
        internal static string t_CAT5HDMI {
            get {
                return ResourceManager.GetString("t_CAT5HDMI", resourceCulture);
            }
        }
        
        internal static string t_DBXZonePro {
            get {
                return ResourceManager.GetString("t_DBXZonePro", resourceCulture);
            }
        }
        
        internal static string t_ExtronMVX {
            get {
                return ResourceManager.GetString("t_ExtronMVX", resourceCulture);
            }
        }
        
        internal static string t_FoxunSX_MX88 {
            get {
                return ResourceManager.GetString("t_FoxunSX_MX88", resourceCulture);
            }
        }
        
        internal static string t_GefenHDMI {
            get {
                return ResourceManager.GetString("t_GefenHDMI", resourceCulture);
            }
        }
        
        internal static string t_HDAnywheremHub {
            get {
                return ResourceManager.GetString("t_HDAnywheremHub", resourceCulture);
            }
        }
        
        internal static string t_KramerProtocol2000 {
            get {
                return ResourceManager.GetString("t_KramerProtocol2000", resourceCulture);
            }
        }
    }
}

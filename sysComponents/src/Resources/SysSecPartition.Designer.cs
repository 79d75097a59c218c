namespace sysComponents.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysSecPartition {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSecPartition() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSecPartition", typeof(SysSecPartition).Assembly);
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
        
        internal static string central_index {
            get {
                return ResourceManager.GetString("central_index", resourceCulture);
            }
        }
        
        internal static string central_indexCat {
            get {
                return ResourceManager.GetString("central_indexCat", resourceCulture);
            }
        }
        
        internal static string central_indexDescription {
            get {
                return ResourceManager.GetString("central_indexDescription", resourceCulture);
            }
        }
        
        internal static string dis_from_KNX {
            get {
                return ResourceManager.GetString("dis_from_KNX", resourceCulture);
            }
        }
        
        internal static string dis_from_KNXCat {
            get {
                return ResourceManager.GetString("dis_from_KNXCat", resourceCulture);
            }
        }
        
        internal static string dis_from_KNXDescription {
            get {
                return ResourceManager.GetString("dis_from_KNXDescription", resourceCulture);
            }
        }
        
        internal static string ins_from_KNX {
            get {
                return ResourceManager.GetString("ins_from_KNX", resourceCulture);
            }
        }
        
        internal static string ins_from_KNXCat {
            get {
                return ResourceManager.GetString("ins_from_KNXCat", resourceCulture);
            }
        }
        
        internal static string ins_from_KNXDescription {
            get {
                return ResourceManager.GetString("ins_from_KNXDescription", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_1 {
            get {
                return ResourceManager.GetString("KNX_group_cmd_1", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_1Cat {
            get {
                return ResourceManager.GetString("KNX_group_cmd_1Cat", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_1Description {
            get {
                return ResourceManager.GetString("KNX_group_cmd_1Description", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_2 {
            get {
                return ResourceManager.GetString("KNX_group_cmd_2", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_2Cat {
            get {
                return ResourceManager.GetString("KNX_group_cmd_2Cat", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_2Description {
            get {
                return ResourceManager.GetString("KNX_group_cmd_2Description", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_3 {
            get {
                return ResourceManager.GetString("KNX_group_cmd_3", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_3Cat {
            get {
                return ResourceManager.GetString("KNX_group_cmd_3Cat", resourceCulture);
            }
        }
        
        internal static string KNX_group_cmd_3Description {
            get {
                return ResourceManager.GetString("KNX_group_cmd_3Description", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_1 {
            get {
                return ResourceManager.GetString("KNX_group_status_1", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_1Cat {
            get {
                return ResourceManager.GetString("KNX_group_status_1Cat", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_1Description {
            get {
                return ResourceManager.GetString("KNX_group_status_1Description", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_2 {
            get {
                return ResourceManager.GetString("KNX_group_status_2", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_2Cat {
            get {
                return ResourceManager.GetString("KNX_group_status_2Cat", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_2Description {
            get {
                return ResourceManager.GetString("KNX_group_status_2Description", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_3 {
            get {
                return ResourceManager.GetString("KNX_group_status_3", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_3Cat {
            get {
                return ResourceManager.GetString("KNX_group_status_3Cat", resourceCulture);
            }
        }
        
        internal static string KNX_group_status_3Description {
            get {
                return ResourceManager.GetString("KNX_group_status_3Description", resourceCulture);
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
        
        internal static string special_funct {
            get {
                return ResourceManager.GetString("special_funct", resourceCulture);
            }
        }
        
        internal static string special_functCat {
            get {
                return ResourceManager.GetString("special_functCat", resourceCulture);
            }
        }
        
        internal static string special_functDescription {
            get {
                return ResourceManager.GetString("special_functDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysReportReceiver {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysReportReceiver() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysReportReceiver", typeof(SysReportReceiver).Assembly);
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
        
        internal static string add_obj {
            get {
                return ResourceManager.GetString("add_obj", resourceCulture);
            }
        }
        
        internal static string add_objCat {
            get {
                return ResourceManager.GetString("add_objCat", resourceCulture);
            }
        }
        
        internal static string add_objDescription {
            get {
                return ResourceManager.GetString("add_objDescription", resourceCulture);
            }
        }
        
        internal static string add_text {
            get {
                return ResourceManager.GetString("add_text", resourceCulture);
            }
        }
        
        internal static string add_textCat {
            get {
                return ResourceManager.GetString("add_textCat", resourceCulture);
            }
        }
        
        internal static string add_textDescription {
            get {
                return ResourceManager.GetString("add_textDescription", resourceCulture);
            }
        }
        
        internal static string email {
            get {
                return ResourceManager.GetString("email", resourceCulture);
            }
        }
        
        internal static string emailCat {
            get {
                return ResourceManager.GetString("emailCat", resourceCulture);
            }
        }
        
        internal static string emailDescription {
            get {
                return ResourceManager.GetString("emailDescription", resourceCulture);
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
        
        internal static string ReportReceiver {
            get {
                return ResourceManager.GetString("ReportReceiver", resourceCulture);
            }
        }
        
        internal static string ReportReceiverEditorTitle {
            get {
                return ResourceManager.GetString("ReportReceiverEditorTitle", resourceCulture);
            }
        }
        
        internal static string send_gap {
            get {
                return ResourceManager.GetString("send_gap", resourceCulture);
            }
        }
        
        internal static string send_gapCat {
            get {
                return ResourceManager.GetString("send_gapCat", resourceCulture);
            }
        }
        
        internal static string send_gapDescription {
            get {
                return ResourceManager.GetString("send_gapDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

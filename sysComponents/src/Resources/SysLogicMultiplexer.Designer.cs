namespace sysComponents.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysLogicMultiplexer {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysLogicMultiplexer() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysLogicMultiplexer", typeof(SysLogicMultiplexer).Assembly);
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
        
        internal static string control_status_at_startup {
            get {
                return ResourceManager.GetString("control_status_at_startup", resourceCulture);
            }
        }
        
        internal static string control_status_at_startupCat {
            get {
                return ResourceManager.GetString("control_status_at_startupCat", resourceCulture);
            }
        }
        
        internal static string control_status_at_startupDescription {
            get {
                return ResourceManager.GetString("control_status_at_startupDescription", resourceCulture);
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
        
        internal static string gate_for_0 {
            get {
                return ResourceManager.GetString("gate_for_0", resourceCulture);
            }
        }
        
        internal static string gate_for_0Cat {
            get {
                return ResourceManager.GetString("gate_for_0Cat", resourceCulture);
            }
        }
        
        internal static string gate_for_0Description {
            get {
                return ResourceManager.GetString("gate_for_0Description", resourceCulture);
            }
        }
        
        internal static string gate_for_1 {
            get {
                return ResourceManager.GetString("gate_for_1", resourceCulture);
            }
        }
        
        internal static string gate_for_1Cat {
            get {
                return ResourceManager.GetString("gate_for_1Cat", resourceCulture);
            }
        }
        
        internal static string gate_for_1Description {
            get {
                return ResourceManager.GetString("gate_for_1Description", resourceCulture);
            }
        }
        
        internal static string gate_mode_inverted {
            get {
                return ResourceManager.GetString("gate_mode_inverted", resourceCulture);
            }
        }
        
        internal static string gate_mode_invertedCat {
            get {
                return ResourceManager.GetString("gate_mode_invertedCat", resourceCulture);
            }
        }
        
        internal static string gate_mode_invertedDescription {
            get {
                return ResourceManager.GetString("gate_mode_invertedDescription", resourceCulture);
            }
        }
        
        internal static string gate_status_at_startup {
            get {
                return ResourceManager.GetString("gate_status_at_startup", resourceCulture);
            }
        }
        
        internal static string gate_status_at_startupCat {
            get {
                return ResourceManager.GetString("gate_status_at_startupCat", resourceCulture);
            }
        }
        
        internal static string gate_status_at_startupDescription {
            get {
                return ResourceManager.GetString("gate_status_at_startupDescription", resourceCulture);
            }
        }
        
        internal static string KNX_gate_group {
            get {
                return ResourceManager.GetString("KNX_gate_group", resourceCulture);
            }
        }
        
        internal static string KNX_gate_groupCat {
            get {
                return ResourceManager.GetString("KNX_gate_groupCat", resourceCulture);
            }
        }
        
        internal static string KNX_gate_groupDescription {
            get {
                return ResourceManager.GetString("KNX_gate_groupDescription", resourceCulture);
            }
        }
        
        internal static string KNX_group_a {
            get {
                return ResourceManager.GetString("KNX_group_a", resourceCulture);
            }
        }
        
        internal static string KNX_group_aCat {
            get {
                return ResourceManager.GetString("KNX_group_aCat", resourceCulture);
            }
        }
        
        internal static string KNX_group_aDescription {
            get {
                return ResourceManager.GetString("KNX_group_aDescription", resourceCulture);
            }
        }
        
        internal static string KNX_group_b {
            get {
                return ResourceManager.GetString("KNX_group_b", resourceCulture);
            }
        }
        
        internal static string KNX_group_bCat {
            get {
                return ResourceManager.GetString("KNX_group_bCat", resourceCulture);
            }
        }
        
        internal static string KNX_group_bDescription {
            get {
                return ResourceManager.GetString("KNX_group_bDescription", resourceCulture);
            }
        }
        
        internal static string KNX_group_control {
            get {
                return ResourceManager.GetString("KNX_group_control", resourceCulture);
            }
        }
        
        internal static string KNX_group_controlCat {
            get {
                return ResourceManager.GetString("KNX_group_controlCat", resourceCulture);
            }
        }
        
        internal static string KNX_group_controlDescription {
            get {
                return ResourceManager.GetString("KNX_group_controlDescription", resourceCulture);
            }
        }
        
        internal static string KNX_group_i {
            get {
                return ResourceManager.GetString("KNX_group_i", resourceCulture);
            }
        }
        
        internal static string KNX_group_iCat {
            get {
                return ResourceManager.GetString("KNX_group_iCat", resourceCulture);
            }
        }
        
        internal static string KNX_group_iDescription {
            get {
                return ResourceManager.GetString("KNX_group_iDescription", resourceCulture);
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
        
        internal static string send_mode {
            get {
                return ResourceManager.GetString("send_mode", resourceCulture);
            }
        }
        
        internal static string send_modeCat {
            get {
                return ResourceManager.GetString("send_modeCat", resourceCulture);
            }
        }
        
        internal static string send_modeDescription {
            get {
                return ResourceManager.GetString("send_modeDescription", resourceCulture);
            }
        }
        
        internal static string use_gate_function {
            get {
                return ResourceManager.GetString("use_gate_function", resourceCulture);
            }
        }
        
        internal static string use_gate_functionCat {
            get {
                return ResourceManager.GetString("use_gate_functionCat", resourceCulture);
            }
        }
        
        internal static string use_gate_functionDescription {
            get {
                return ResourceManager.GetString("use_gate_functionDescription", resourceCulture);
            }
        }
        
        internal static string val_type {
            get {
                return ResourceManager.GetString("val_type", resourceCulture);
            }
        }
        
        internal static string val_typeCat {
            get {
                return ResourceManager.GetString("val_typeCat", resourceCulture);
            }
        }
        
        internal static string val_typeDescription {
            get {
                return ResourceManager.GetString("val_typeDescription", resourceCulture);
            }
        }
    }
}

namespace UIComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UICitofonoButton {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UICitofonoButton() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UICitofonoButton", typeof(UICitofonoButton).Assembly);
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
        
        internal static string caller_id {
            get {
                return ResourceManager.GetString("caller_id", resourceCulture);
            }
        }
        
        internal static string caller_idCat {
            get {
                return ResourceManager.GetString("caller_idCat", resourceCulture);
            }
        }
        
        internal static string caller_idDescription {
            get {
                return ResourceManager.GetString("caller_idDescription", resourceCulture);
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
        
        internal static string graphic_type {
            get {
                return ResourceManager.GetString("graphic_type", resourceCulture);
            }
        }
        
        internal static string graphic_typeCat {
            get {
                return ResourceManager.GetString("graphic_typeCat", resourceCulture);
            }
        }
        
        internal static string graphic_typeDescription {
            get {
                return ResourceManager.GetString("graphic_typeDescription", resourceCulture);
            }
        }
        
        internal static string group_for_close {
            get {
                return ResourceManager.GetString("group_for_close", resourceCulture);
            }
        }
        
        internal static string group_for_closeCat {
            get {
                return ResourceManager.GetString("group_for_closeCat", resourceCulture);
            }
        }
        
        internal static string group_for_closeDescription {
            get {
                return ResourceManager.GetString("group_for_closeDescription", resourceCulture);
            }
        }
        
        internal static string group_for_ring {
            get {
                return ResourceManager.GetString("group_for_ring", resourceCulture);
            }
        }
        
        internal static string group_for_ringCat {
            get {
                return ResourceManager.GetString("group_for_ringCat", resourceCulture);
            }
        }
        
        internal static string group_for_ringDescription {
            get {
                return ResourceManager.GetString("group_for_ringDescription", resourceCulture);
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
        
        internal static string show_ui {
            get {
                return ResourceManager.GetString("show_ui", resourceCulture);
            }
        }
        
        internal static string show_uiCat {
            get {
                return ResourceManager.GetString("show_uiCat", resourceCulture);
            }
        }
        
        internal static string show_uiDescription {
            get {
                return ResourceManager.GetString("show_uiDescription", resourceCulture);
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
        
        internal static string use_sys_pbx {
            get {
                return ResourceManager.GetString("use_sys_pbx", resourceCulture);
            }
        }
        
        internal static string use_sys_pbxCat {
            get {
                return ResourceManager.GetString("use_sys_pbxCat", resourceCulture);
            }
        }
        
        internal static string use_sys_pbxDescription {
            get {
                return ResourceManager.GetString("use_sys_pbxDescription", resourceCulture);
            }
        }
    }
}

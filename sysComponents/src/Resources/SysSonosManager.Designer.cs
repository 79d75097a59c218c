namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysSonosManager {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSonosManager() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSonosManager", typeof(SysSonosManager).Assembly);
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
        internal static string mute_all_group {
            get {
                return ResourceManager.GetString("mute_all_group", resourceCulture);
            }
        }
        internal static string mute_all_groupCat {
            get {
                return ResourceManager.GetString("mute_all_groupCat", resourceCulture);
            }
        }
        internal static string mute_all_groupDescription {
            get {
                return ResourceManager.GetString("mute_all_groupDescription", resourceCulture);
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
        internal static string PA_coordinator {
            get {
                return ResourceManager.GetString("PA_coordinator", resourceCulture);
            }
        }
        internal static string PA_coordinatorCat {
            get {
                return ResourceManager.GetString("PA_coordinatorCat", resourceCulture);
            }
        }
        internal static string PA_coordinatorDescription {
            get {
                return ResourceManager.GetString("PA_coordinatorDescription", resourceCulture);
            }
        }
        internal static string PA_group {
            get {
                return ResourceManager.GetString("PA_group", resourceCulture);
            }
        }
        internal static string PA_groupCat {
            get {
                return ResourceManager.GetString("PA_groupCat", resourceCulture);
            }
        }
        internal static string PA_groupDescription {
            get {
                return ResourceManager.GetString("PA_groupDescription", resourceCulture);
            }
        }
        internal static string players {
            get {
                return ResourceManager.GetString("players", resourceCulture);
            }
        }
        internal static string playersCat {
            get {
                return ResourceManager.GetString("playersCat", resourceCulture);
            }
        }
        internal static string playersDescription {
            get {
                return ResourceManager.GetString("playersDescription", resourceCulture);
            }
        }
        internal static string stop_all_group {
            get {
                return ResourceManager.GetString("stop_all_group", resourceCulture);
            }
        }
        internal static string stop_all_groupCat {
            get {
                return ResourceManager.GetString("stop_all_groupCat", resourceCulture);
            }
        }
        internal static string stop_all_groupDescription {
            get {
                return ResourceManager.GetString("stop_all_groupDescription", resourceCulture);
            }
        }
        internal static string topologies {
            get {
                return ResourceManager.GetString("topologies", resourceCulture);
            }
        }
        internal static string topologiesCat {
            get {
                return ResourceManager.GetString("topologiesCat", resourceCulture);
            }
        }
        internal static string topologiesDescription {
            get {
                return ResourceManager.GetString("topologiesDescription", resourceCulture);
            }
        }
    }
}

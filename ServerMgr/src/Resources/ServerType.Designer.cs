// In Properties beside Resources: a namespace ServerMgr.Resources would hide the Resources class
// from every file of namespace ServerMgr. The manifest name below stays as it is.
namespace ServerMgr.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ServerType {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ServerType() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ServerMgr.Resources.ServerType", typeof(ServerType).Assembly);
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

        internal static string t_BrickBox {
            get {
                return ResourceManager.GetString("t_BrickBox", resourceCulture);
            }
        }

        internal static string t_Compact {
            get {
                return ResourceManager.GetString("t_Compact", resourceCulture);
            }
        }

        internal static string t_Compact20 {
            get {
                return ResourceManager.GetString("t_Compact20", resourceCulture);
            }
        }

        internal static string t_Desktop {
            get {
                return ResourceManager.GetString("t_Desktop", resourceCulture);
            }
        }

        internal static string t_Micro {
            get {
                return ResourceManager.GetString("t_Micro", resourceCulture);
            }
        }

        internal static string t_RackMount {
            get {
                return ResourceManager.GetString("t_RackMount", resourceCulture);
            }
        }

        internal static string t_TouchScreen {
            get {
                return ResourceManager.GetString("t_TouchScreen", resourceCulture);
            }
        }
    }
}

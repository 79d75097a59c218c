namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysEmailAccount {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysEmailAccount() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysEmailAccount", typeof(SysEmailAccount).Assembly);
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
        internal static string content {
            get {
                return ResourceManager.GetString("content", resourceCulture);
            }
        }
        internal static string recipient {
            get {
                return ResourceManager.GetString("recipient", resourceCulture);
            }
        }
        internal static string sendEmailTo {
            get {
                return ResourceManager.GetString("sendEmailTo", resourceCulture);
            }
        }
        internal static string sendEmailToGroup {
            get {
                return ResourceManager.GetString("sendEmailToGroup", resourceCulture);
            }
        }
        internal static string subject {
            get {
                return ResourceManager.GetString("subject", resourceCulture);
            }
        }
    }
}

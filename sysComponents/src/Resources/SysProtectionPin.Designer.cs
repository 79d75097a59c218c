namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysProtectionPin {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysProtectionPin() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysProtectionPin", typeof(SysProtectionPin).Assembly);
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
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
        internal static string editor_title {
            get {
                return ResourceManager.GetString("editor_title", resourceCulture);
            }
        }
        internal static string grace_period {
            get {
                return ResourceManager.GetString("grace_period", resourceCulture);
            }
        }
        internal static string grace_periodCat {
            get {
                return ResourceManager.GetString("grace_periodCat", resourceCulture);
            }
        }
        internal static string grace_periodDescription {
            get {
                return ResourceManager.GetString("grace_periodDescription", resourceCulture);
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
        internal static string retrigger {
            get {
                return ResourceManager.GetString("retrigger", resourceCulture);
            }
        }
        internal static string retriggerCat {
            get {
                return ResourceManager.GetString("retriggerCat", resourceCulture);
            }
        }
        internal static string retriggerDescription {
            get {
                return ResourceManager.GetString("retriggerDescription", resourceCulture);
            }
        }
        internal static string use_grace_time {
            get {
                return ResourceManager.GetString("use_grace_time", resourceCulture);
            }
        }
        internal static string use_grace_timeCat {
            get {
                return ResourceManager.GetString("use_grace_timeCat", resourceCulture);
            }
        }
        internal static string use_grace_timeDescription {
            get {
                return ResourceManager.GetString("use_grace_timeDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysSunTimesEvents {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSunTimesEvents() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSunTimesEvents", typeof(SysSunTimesEvents).Assembly);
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
        internal static string t_CivilDawn {
            get {
                return ResourceManager.GetString("t_CivilDawn", resourceCulture);
            }
        }
        internal static string t_CivilDusk {
            get {
                return ResourceManager.GetString("t_CivilDusk", resourceCulture);
            }
        }
        internal static string t_Noon {
            get {
                return ResourceManager.GetString("t_Noon", resourceCulture);
            }
        }
        internal static string t_SunRise {
            get {
                return ResourceManager.GetString("t_SunRise", resourceCulture);
            }
        }
        internal static string t_Sunset {
            get {
                return ResourceManager.GetString("t_Sunset", resourceCulture);
            }
        }
    }
}

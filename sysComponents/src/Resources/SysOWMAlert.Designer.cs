namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysOWMAlert {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysOWMAlert() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysOWMAlert", typeof(SysOWMAlert).Assembly);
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
        
        internal static string Condition {
            get {
                return ResourceManager.GetString("Condition", resourceCulture);
            }
        }
        
        internal static string ConditionCat {
            get {
                return ResourceManager.GetString("ConditionCat", resourceCulture);
            }
        }
        
        internal static string ConditionDescription {
            get {
                return ResourceManager.GetString("ConditionDescription", resourceCulture);
            }
        }
        
        internal static string InAlertValue {
            get {
                return ResourceManager.GetString("InAlertValue", resourceCulture);
            }
        }
        
        internal static string InAlertValueCat {
            get {
                return ResourceManager.GetString("InAlertValueCat", resourceCulture);
            }
        }
        
        internal static string InAlertValueDescription {
            get {
                return ResourceManager.GetString("InAlertValueDescription", resourceCulture);
            }
        }
        
        internal static string knx_alert_group {
            get {
                return ResourceManager.GetString("knx_alert_group", resourceCulture);
            }
        }
        
        internal static string knx_alert_groupCat {
            get {
                return ResourceManager.GetString("knx_alert_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_alert_groupDescription {
            get {
                return ResourceManager.GetString("knx_alert_groupDescription", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string NameCat {
            get {
                return ResourceManager.GetString("NameCat", resourceCulture);
            }
        }
        
        internal static string NameDescription {
            get {
                return ResourceManager.GetString("NameDescription", resourceCulture);
            }
        }
        
        internal static string OffAlertValue {
            get {
                return ResourceManager.GetString("OffAlertValue", resourceCulture);
            }
        }
        
        internal static string OffAlertValueCat {
            get {
                return ResourceManager.GetString("OffAlertValueCat", resourceCulture);
            }
        }
        
        internal static string OffAlertValueDescription {
            get {
                return ResourceManager.GetString("OffAlertValueDescription", resourceCulture);
            }
        }
        
        internal static string Theshold {
            get {
                return ResourceManager.GetString("Theshold", resourceCulture);
            }
        }
        
        internal static string ThesholdCat {
            get {
                return ResourceManager.GetString("ThesholdCat", resourceCulture);
            }
        }
        
        internal static string ThesholdDescription {
            get {
                return ResourceManager.GetString("ThesholdDescription", resourceCulture);
            }
        }
        
        internal static string ValueToCheck {
            get {
                return ResourceManager.GetString("ValueToCheck", resourceCulture);
            }
        }
        
        internal static string ValueToCheckCat {
            get {
                return ResourceManager.GetString("ValueToCheckCat", resourceCulture);
            }
        }
        
        internal static string ValueToCheckDescription {
            get {
                return ResourceManager.GetString("ValueToCheckDescription", resourceCulture);
            }
        }
        
        internal static string WhenCheckValue {
            get {
                return ResourceManager.GetString("WhenCheckValue", resourceCulture);
            }
        }
        
        internal static string WhenCheckValueCat {
            get {
                return ResourceManager.GetString("WhenCheckValueCat", resourceCulture);
            }
        }
        
        internal static string WhenCheckValueDescription {
            get {
                return ResourceManager.GetString("WhenCheckValueDescription", resourceCulture);
            }
        }
        
        internal static string WhenCheckValueDetail {
            get {
                return ResourceManager.GetString("WhenCheckValueDetail", resourceCulture);
            }
        }
        
        internal static string WhenCheckValueDetailCat {
            get {
                return ResourceManager.GetString("WhenCheckValueDetailCat", resourceCulture);
            }
        }
        
        internal static string WhenCheckValueDetailDescription {
            get {
                return ResourceManager.GetString("WhenCheckValueDetailDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

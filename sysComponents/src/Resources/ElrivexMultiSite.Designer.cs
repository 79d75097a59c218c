namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ElrivexMultiSite {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ElrivexMultiSite() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.ElrivexMultiSite", typeof(ElrivexMultiSite).Assembly);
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
        
        internal static string client_code {
            get {
                return ResourceManager.GetString("client_code", resourceCulture);
            }
        }
        
        internal static string client_codeCat {
            get {
                return ResourceManager.GetString("client_codeCat", resourceCulture);
            }
        }
        
        internal static string client_codeDescription {
            get {
                return ResourceManager.GetString("client_codeDescription", resourceCulture);
            }
        }
        
        internal static string cloud_automatic_connection {
            get {
                return ResourceManager.GetString("cloud_automatic_connection", resourceCulture);
            }
        }
        
        internal static string cloud_automatic_connectionCat {
            get {
                return ResourceManager.GetString("cloud_automatic_connectionCat", resourceCulture);
            }
        }
        
        internal static string cloud_automatic_connectionDescription {
            get {
                return ResourceManager.GetString("cloud_automatic_connectionDescription", resourceCulture);
            }
        }
        
        internal static string cloud_enabled {
            get {
                return ResourceManager.GetString("cloud_enabled", resourceCulture);
            }
        }
        
        internal static string cloud_enabledCat {
            get {
                return ResourceManager.GetString("cloud_enabledCat", resourceCulture);
            }
        }
        
        internal static string cloud_enabledDescription {
            get {
                return ResourceManager.GetString("cloud_enabledDescription", resourceCulture);
            }
        }
        
        internal static string connection_policy {
            get {
                return ResourceManager.GetString("connection_policy", resourceCulture);
            }
        }
        
        internal static string connection_policyCat {
            get {
                return ResourceManager.GetString("connection_policyCat", resourceCulture);
            }
        }
        
        internal static string connection_policyDescription {
            get {
                return ResourceManager.GetString("connection_policyDescription", resourceCulture);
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
        
        internal static string override_connection {
            get {
                return ResourceManager.GetString("override_connection", resourceCulture);
            }
        }
        
        internal static string override_connectionCat {
            get {
                return ResourceManager.GetString("override_connectionCat", resourceCulture);
            }
        }
        
        internal static string override_connectionDescription {
            get {
                return ResourceManager.GetString("override_connectionDescription", resourceCulture);
            }
        }
        
        internal static string override_ip {
            get {
                return ResourceManager.GetString("override_ip", resourceCulture);
            }
        }
        
        internal static string override_ipCat {
            get {
                return ResourceManager.GetString("override_ipCat", resourceCulture);
            }
        }
        
        internal static string override_ipDescription {
            get {
                return ResourceManager.GetString("override_ipDescription", resourceCulture);
            }
        }
        
        internal static string override_policy {
            get {
                return ResourceManager.GetString("override_policy", resourceCulture);
            }
        }
        
        internal static string override_policyCat {
            get {
                return ResourceManager.GetString("override_policyCat", resourceCulture);
            }
        }
        
        internal static string override_policyDescription {
            get {
                return ResourceManager.GetString("override_policyDescription", resourceCulture);
            }
        }
        
        internal static string override_port {
            get {
                return ResourceManager.GetString("override_port", resourceCulture);
            }
        }
        
        internal static string override_portCat {
            get {
                return ResourceManager.GetString("override_portCat", resourceCulture);
            }
        }
        
        internal static string override_portDescription {
            get {
                return ResourceManager.GetString("override_portDescription", resourceCulture);
            }
        }
        
        internal static string override_type {
            get {
                return ResourceManager.GetString("override_type", resourceCulture);
            }
        }
        
        internal static string override_typeCat {
            get {
                return ResourceManager.GetString("override_typeCat", resourceCulture);
            }
        }
        
        internal static string override_typeDescription {
            get {
                return ResourceManager.GetString("override_typeDescription", resourceCulture);
            }
        }
        
        internal static string port {
            get {
                return ResourceManager.GetString("port", resourceCulture);
            }
        }
        
        internal static string portCat {
            get {
                return ResourceManager.GetString("portCat", resourceCulture);
            }
        }
        
        internal static string portDescription {
            get {
                return ResourceManager.GetString("portDescription", resourceCulture);
            }
        }
        
        internal static string private_ip {
            get {
                return ResourceManager.GetString("private_ip", resourceCulture);
            }
        }
        
        internal static string private_ipCat {
            get {
                return ResourceManager.GetString("private_ipCat", resourceCulture);
            }
        }
        
        internal static string private_ipDescription {
            get {
                return ResourceManager.GetString("private_ipDescription", resourceCulture);
            }
        }
        
        internal static string project {
            get {
                return ResourceManager.GetString("project", resourceCulture);
            }
        }
        
        internal static string project_path {
            get {
                return ResourceManager.GetString("project_path", resourceCulture);
            }
        }
        
        internal static string project_pathCat {
            get {
                return ResourceManager.GetString("project_pathCat", resourceCulture);
            }
        }
        
        internal static string project_pathDescription {
            get {
                return ResourceManager.GetString("project_pathDescription", resourceCulture);
            }
        }
        
        internal static string projectCat {
            get {
                return ResourceManager.GetString("projectCat", resourceCulture);
            }
        }
        
        internal static string projectDescription {
            get {
                return ResourceManager.GetString("projectDescription", resourceCulture);
            }
        }
        
        internal static string public_ip {
            get {
                return ResourceManager.GetString("public_ip", resourceCulture);
            }
        }
        
        internal static string public_ipCat {
            get {
                return ResourceManager.GetString("public_ipCat", resourceCulture);
            }
        }
        
        internal static string public_ipDescription {
            get {
                return ResourceManager.GetString("public_ipDescription", resourceCulture);
            }
        }
        
        internal static string serial {
            get {
                return ResourceManager.GetString("serial", resourceCulture);
            }
        }
        
        internal static string serialCat {
            get {
                return ResourceManager.GetString("serialCat", resourceCulture);
            }
        }
        
        internal static string serialDescription {
            get {
                return ResourceManager.GetString("serialDescription", resourceCulture);
            }
        }
        
        internal static string site_name {
            get {
                return ResourceManager.GetString("site_name", resourceCulture);
            }
        }
        
        internal static string site_nameCat {
            get {
                return ResourceManager.GetString("site_nameCat", resourceCulture);
            }
        }
        
        internal static string site_nameDescription {
            get {
                return ResourceManager.GetString("site_nameDescription", resourceCulture);
            }
        }
    }
}

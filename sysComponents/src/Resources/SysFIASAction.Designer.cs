namespace sysComponents.Resources {
    /// <summary>
    ///  A strongly-typed resource class, created by StronglyTypedResourceBuilder.
    ///</summary>
    // Questo file di supporto e' stato generato da StronglyTypedResourceBuilder mediante classe StronglyTypedResourceBuilder.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione RESX, eseguire nuovamente ResGen
    // (con l'opzione /str) oppure rigenerare questo progetto di Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), 
     global::System.Diagnostics.DebuggerNonUserCodeAttribute(), 
     global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysFIASAction {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysFIASAction() {
        }
        
        /// <summary>
        ///  Restituisce l' istanza memorizzata nella cache di ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysFIASAction", typeof(SysFIASAction).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  Esegue l' override della proprietà CurrentUICulture del thread corrente per tutte le ricerche di risorse utilizzando la classe System.Resources.ResourceManager.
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
        
        internal static string cmd_params {
            get {
                return ResourceManager.GetString("cmd_params", resourceCulture);
            }
        }
        
        internal static string cmd_paramsCat {
            get {
                return ResourceManager.GetString("cmd_paramsCat", resourceCulture);
            }
        }
        
        internal static string cmd_paramsDescription {
            get {
                return ResourceManager.GetString("cmd_paramsDescription", resourceCulture);
            }
        }
        
        internal static string command {
            get {
                return ResourceManager.GetString("command", resourceCulture);
            }
        }
        
        internal static string commandCat {
            get {
                return ResourceManager.GetString("commandCat", resourceCulture);
            }
        }
        
        internal static string commandDescription {
            get {
                return ResourceManager.GetString("commandDescription", resourceCulture);
            }
        }
        
        internal static string default_label {
            get {
                return ResourceManager.GetString("default_label", resourceCulture);
            }
        }
        
        internal static string enable_group {
            get {
                return ResourceManager.GetString("enable_group", resourceCulture);
            }
        }
        
        internal static string enable_groupCat {
            get {
                return ResourceManager.GetString("enable_groupCat", resourceCulture);
            }
        }
        
        internal static string enable_groupDescription {
            get {
                return ResourceManager.GetString("enable_groupDescription", resourceCulture);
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
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///  A strongly-typed resource class, created by StronglyTypedResourceBuilder.
    ///</summary>
    // Questo file di supporto e' stato generato da StronglyTypedResourceBuilder mediante classe StronglyTypedResourceBuilder.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione RESX, eseguire nuovamente ResGen
    // (con l'opzione /str) oppure rigenerare questo progetto di Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0"), 
     global::System.Diagnostics.DebuggerNonUserCodeAttribute(), 
     global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayBACNetElementValue {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayBACNetElementValue() {
        }
        
        /// <summary>
        ///  Restituisce l' istanza memorizzata nella cache di ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayBACNetElementValue", typeof(SysGatewayBACNetElementValue).Assembly);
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
        
        internal static string bacnet_value_in {
            get {
                return ResourceManager.GetString("bacnet_value_in", resourceCulture);
            }
        }
        
        internal static string bacnet_value_inCat {
            get {
                return ResourceManager.GetString("bacnet_value_inCat", resourceCulture);
            }
        }
        
        internal static string bacnet_value_inDescription {
            get {
                return ResourceManager.GetString("bacnet_value_inDescription", resourceCulture);
            }
        }
        
        internal static string bacnet_value_out {
            get {
                return ResourceManager.GetString("bacnet_value_out", resourceCulture);
            }
        }
        
        internal static string bacnet_value_outCat {
            get {
                return ResourceManager.GetString("bacnet_value_outCat", resourceCulture);
            }
        }
        
        internal static string bacnet_value_outDescription {
            get {
                return ResourceManager.GetString("bacnet_value_outDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
        
        internal static string editor_value {
            get {
                return ResourceManager.GetString("editor_value", resourceCulture);
            }
        }
        
        internal static string knx_data_type {
            get {
                return ResourceManager.GetString("knx_data_type", resourceCulture);
            }
        }
        
        internal static string knx_data_typeCat {
            get {
                return ResourceManager.GetString("knx_data_typeCat", resourceCulture);
            }
        }
        
        internal static string knx_data_typeDescription {
            get {
                return ResourceManager.GetString("knx_data_typeDescription", resourceCulture);
            }
        }
        
        internal static string knx_value_fb_group {
            get {
                return ResourceManager.GetString("knx_value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_value_group {
            get {
                return ResourceManager.GetString("knx_value_group", resourceCulture);
            }
        }
        
        internal static string knx_value_groupCat {
            get {
                return ResourceManager.GetString("knx_value_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_value_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_groupDescription", resourceCulture);
            }
        }
        
        internal static string value_type {
            get {
                return ResourceManager.GetString("value_type", resourceCulture);
            }
        }
        
        internal static string value_typeCat {
            get {
                return ResourceManager.GetString("value_typeCat", resourceCulture);
            }
        }
        
        internal static string value_typeDescription {
            get {
                return ResourceManager.GetString("value_typeDescription", resourceCulture);
            }
        }
    }
}

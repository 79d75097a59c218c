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
    internal class SysLogManager {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysLogManager() {
        }
        
        /// <summary>
        ///  Restituisce l' istanza memorizzata nella cache di ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysLogManager", typeof(SysLogManager).Assembly);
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
        
        internal static string categories {
            get {
                return ResourceManager.GetString("categories", resourceCulture);
            }
        }
        
        internal static string categoriesCat {
            get {
                return ResourceManager.GetString("categoriesCat", resourceCulture);
            }
        }
        
        internal static string categoriesDescription {
            get {
                return ResourceManager.GetString("categoriesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string log_access_control_events {
            get {
                return ResourceManager.GetString("log_access_control_events", resourceCulture);
            }
        }
        
        internal static string log_access_control_eventsCat {
            get {
                return ResourceManager.GetString("log_access_control_eventsCat", resourceCulture);
            }
        }
        
        internal static string log_access_control_eventsDescription {
            get {
                return ResourceManager.GetString("log_access_control_eventsDescription", resourceCulture);
            }
        }
        
        internal static string log_cloud_events {
            get {
                return ResourceManager.GetString("log_cloud_events", resourceCulture);
            }
        }
        
        internal static string log_cloud_eventsCat {
            get {
                return ResourceManager.GetString("log_cloud_eventsCat", resourceCulture);
            }
        }
        
        internal static string log_cloud_eventsDescription {
            get {
                return ResourceManager.GetString("log_cloud_eventsDescription", resourceCulture);
            }
        }
        
        internal static string log_connection_events {
            get {
                return ResourceManager.GetString("log_connection_events", resourceCulture);
            }
        }
        
        internal static string log_connection_eventsCat {
            get {
                return ResourceManager.GetString("log_connection_eventsCat", resourceCulture);
            }
        }
        
        internal static string log_connection_eventsDescription {
            get {
                return ResourceManager.GetString("log_connection_eventsDescription", resourceCulture);
            }
        }
        
        internal static string log_security_events {
            get {
                return ResourceManager.GetString("log_security_events", resourceCulture);
            }
        }
        
        internal static string log_security_eventsCat {
            get {
                return ResourceManager.GetString("log_security_eventsCat", resourceCulture);
            }
        }
        
        internal static string log_security_eventsDescription {
            get {
                return ResourceManager.GetString("log_security_eventsDescription", resourceCulture);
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
        
        internal static string openLogAtCategoryCommandClientSpecificDesc {
            get {
                return ResourceManager.GetString("openLogAtCategoryCommandClientSpecificDesc", resourceCulture);
            }
        }
        
        internal static string openLogAtCategoryCommandDesc {
            get {
                return ResourceManager.GetString("openLogAtCategoryCommandDesc", resourceCulture);
            }
        }
        
        internal static string openLogAtCategoryParam1Desc {
            get {
                return ResourceManager.GetString("openLogAtCategoryParam1Desc", resourceCulture);
            }
        }
        
        internal static string openLogCommandClientSpecificDesc {
            get {
                return ResourceManager.GetString("openLogCommandClientSpecificDesc", resourceCulture);
            }
        }
        
        internal static string openLogCommandDesc {
            get {
                return ResourceManager.GetString("openLogCommandDesc", resourceCulture);
            }
        }
        
        internal static string sources {
            get {
                return ResourceManager.GetString("sources", resourceCulture);
            }
        }
        
        internal static string sourcesCat {
            get {
                return ResourceManager.GetString("sourcesCat", resourceCulture);
            }
        }
        
        internal static string sourcesDescription {
            get {
                return ResourceManager.GetString("sourcesDescription", resourceCulture);
            }
        }
        
        internal static string variables {
            get {
                return ResourceManager.GetString("variables", resourceCulture);
            }
        }
        
        internal static string variablesCat {
            get {
                return ResourceManager.GetString("variablesCat", resourceCulture);
            }
        }
        
        internal static string variablesDescription {
            get {
                return ResourceManager.GetString("variablesDescription", resourceCulture);
            }
        }
        
        internal static string VariablesEditorTitle {
            get {
                return ResourceManager.GetString("VariablesEditorTitle", resourceCulture);
            }
        }
    }
}

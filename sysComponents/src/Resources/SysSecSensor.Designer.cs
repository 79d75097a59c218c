namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca delle stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysSecSensor {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSecSensor() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSecSensor", typeof(SysSecSensor).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite tramite questa classe di risorse fortemente tipizzata.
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
        
        internal static string central_index {
            get {
                return ResourceManager.GetString("central_index", resourceCulture);
            }
        }
        
        internal static string central_indexCat {
            get {
                return ResourceManager.GetString("central_indexCat", resourceCulture);
            }
        }
        
        internal static string central_indexDescription {
            get {
                return ResourceManager.GetString("central_indexDescription", resourceCulture);
            }
        }
        
        internal static string KNX_group {
            get {
                return ResourceManager.GetString("KNX_group", resourceCulture);
            }
        }
        
        internal static string KNX_groupCat {
            get {
                return ResourceManager.GetString("KNX_groupCat", resourceCulture);
            }
        }
        
        internal static string KNX_groupDescription {
            get {
                return ResourceManager.GetString("KNX_groupDescription", resourceCulture);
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
        
        internal static string send_all_transitions {
            get {
                return ResourceManager.GetString("send_all_transitions", resourceCulture);
            }
        }
        
        internal static string send_all_transitionsCat {
            get {
                return ResourceManager.GetString("send_all_transitionsCat", resourceCulture);
            }
        }
        
        internal static string send_all_transitionsDescription {
            get {
                return ResourceManager.GetString("send_all_transitionsDescription", resourceCulture);
            }
        }
        
        internal static string send_on_change {
            get {
                return ResourceManager.GetString("send_on_change", resourceCulture);
            }
        }
        
        internal static string send_on_changeCat {
            get {
                return ResourceManager.GetString("send_on_changeCat", resourceCulture);
            }
        }
        
        internal static string send_on_changeDescription {
            get {
                return ResourceManager.GetString("send_on_changeDescription", resourceCulture);
            }
        }
        
        internal static string sensor_type {
            get {
                return ResourceManager.GetString("sensor_type", resourceCulture);
            }
        }
        
        internal static string sensor_typeCat {
            get {
                return ResourceManager.GetString("sensor_typeCat", resourceCulture);
            }
        }
        
        internal static string sensor_typeDescription {
            get {
                return ResourceManager.GetString("sensor_typeDescription", resourceCulture);
            }
        }

        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

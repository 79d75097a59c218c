namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGWSmartHomeLight {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGWSmartHomeLight() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza della classe ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGWSmartHomeLight", typeof(SysGWSmartHomeLight).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Editor della luce smart home.
        /// </summary>
        internal static string editor_title {
            get {
                return ResourceManager.GetString("editor_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX del funzionamento a variazione (KNX).
        /// </summary>
        internal static string knx_dimm_group {
            get {
                return ResourceManager.GetString("knx_dimm_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_dimm_groupCat {
            get {
                return ResourceManager.GetString("knx_dimm_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX del funzionamento a variazione.
        /// </summary>
        internal static string knx_dimm_groupDescription {
            get {
                return ResourceManager.GetString("knx_dimm_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dello stato dell&apos;accensione/spegnimento (KNX).
        /// </summary>
        internal static string knx_on_off_fb_group {
            get {
                return ResourceManager.GetString("knx_on_off_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_on_off_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dello stato dell&apos;accensione/spegnimento.
        /// </summary>
        internal static string knx_on_off_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dell&apos;accensione/spegnimento (KNX).
        /// </summary>
        internal static string knx_on_off_group {
            get {
                return ResourceManager.GetString("knx_on_off_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_on_off_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dell&apos;accensione/spegnimento.
        /// </summary>
        internal static string knx_on_off_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della variazione stato (KNX).
        /// </summary>
        internal static string knx_value_fb_group {
            get {
                return ResourceManager.GetString("knx_value_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_value_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della variazione stato.
        /// </summary>
        internal static string knx_value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della variazione (KNX).
        /// </summary>
        internal static string knx_value_group {
            get {
                return ResourceManager.GetString("knx_value_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_value_groupCat {
            get {
                return ResourceManager.GetString("knx_value_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della variazione.
        /// </summary>
        internal static string knx_value_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Etichetta.
        /// </summary>
        internal static string label {
            get {
                return ResourceManager.GetString("label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo.
        /// </summary>
        internal static string light_type {
            get {
                return ResourceManager.GetString("light_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Personalizzazione.
        /// </summary>
        internal static string light_typeCat {
            get {
                return ResourceManager.GetString("light_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1.Protocollo DALI (solo per luci e funzionamento a variazione);2.Protocollo standard KNX (solo per interruttori o funzionamento a variazione).
        /// </summary>
        internal static string light_typeDescription {
            get {
                return ResourceManager.GetString("light_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo del dispositivo {0}.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipologia di dispositivo gestita dal gateway.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Luce smart home.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Luce smart home.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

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
    internal class SysGWSmartHomeShutter {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGWSmartHomeShutter() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza della classe ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGWSmartHomeShutter", typeof(SysGWSmartHomeShutter).Assembly);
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
        ///   Cerca una stringa localizzata simile a Editor dell&apos;infisso smart home.
        /// </summary>
        internal static string editor_title {
            get {
                return ResourceManager.GetString("editor_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dello stato dell&apos;orientamento  (KNX).
        /// </summary>
        internal static string knx_angle_fb_group {
            get {
                return ResourceManager.GetString("knx_angle_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_angle_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_angle_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dell&apos;orientamento se l&apos;automazione è presente.
        /// </summary>
        internal static string knx_angle_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_angle_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dell&apos;orientamento (KNX).
        /// </summary>
        internal static string knx_angle_group {
            get {
                return ResourceManager.GetString("knx_angle_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_angle_groupCat {
            get {
                return ResourceManager.GetString("knx_angle_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dell&apos;orientamento se l&apos;automazione è presente.
        /// </summary>
        internal static string knx_angle_groupDescription {
            get {
                return ResourceManager.GetString("knx_angle_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX del movimento (KNX).
        /// </summary>
        internal static string knx_move_group {
            get {
                return ResourceManager.GetString("knx_move_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_move_groupCat {
            get {
                return ResourceManager.GetString("knx_move_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX del movimento se l&apos;automazione è presente.
        /// </summary>
        internal static string knx_move_groupDescription {
            get {
                return ResourceManager.GetString("knx_move_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della percentuale di chiusura dello stato (KNX).
        /// </summary>
        internal static string knx_position_fb_group {
            get {
                return ResourceManager.GetString("knx_position_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_position_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_position_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della percentuale di chiusura dello stato se l&apos;automazione è presente.
        /// </summary>
        internal static string knx_position_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_position_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della percentuale di chiusura (KNX).
        /// </summary>
        internal static string knx_position_group {
            get {
                return ResourceManager.GetString("knx_position_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_position_groupCat {
            get {
                return ResourceManager.GetString("knx_position_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della percentuale di chiusura se l&apos;automazione è presente.
        /// </summary>
        internal static string knx_position_groupDescription {
            get {
                return ResourceManager.GetString("knx_position_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dello stop (KNX).
        /// </summary>
        internal static string knx_stop_group {
            get {
                return ResourceManager.GetString("knx_stop_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_stop_groupCat {
            get {
                return ResourceManager.GetString("knx_stop_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dello stop se l&apos;automazione è presente.
        /// </summary>
        internal static string knx_stop_groupDescription {
            get {
                return ResourceManager.GetString("knx_stop_groupDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Infisso smart home.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo.
        /// </summary>
        internal static string shutterType {
            get {
                return ResourceManager.GetString("shutterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Personalizzazione.
        /// </summary>
        internal static string shutterTypeCat {
            get {
                return ResourceManager.GetString("shutterTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1.Tapparelle/Veneziane esterne;2.Veneziane interne (orientamento tramite movimento);3.Veneziane interne (orientamento tramite basculante);4.Veneziane interne (nessun orientamento.
        /// </summary>
        internal static string shutterTypeDescription {
            get {
                return ResourceManager.GetString("shutterTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Infisso smart home.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

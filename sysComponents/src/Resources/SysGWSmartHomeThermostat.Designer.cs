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
    internal class SysGWSmartHomeThermostat {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGWSmartHomeThermostat() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza della classe ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGWSmartHomeThermostat", typeof(SysGWSmartHomeThermostat).Assembly);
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
        ///   Cerca una stringa localizzata simile a Editor del termostato smart home.
        /// </summary>
        internal static string editor_title {
            get {
                return ResourceManager.GetString("editor_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della temperatura attuale dello stato (KNX).
        /// </summary>
        internal static string knx_actual_temp_fb_group {
            get {
                return ResourceManager.GetString("knx_actual_temp_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_actual_temp_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_actual_temp_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX del feedback della temperatura attuale se il termostato smart home ha uno attuatore KNX.
        /// </summary>
        internal static string knx_actual_temp_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_actual_temp_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della modalità attuale dello stato (KNX).
        /// </summary>
        internal static string knx_modality_fb_group {
            get {
                return ResourceManager.GetString("knx_modality_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_modality_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_modality_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX del feedback della modalità attuale se il termostato smart home ha uno attuatore KNX.
        /// </summary>
        internal static string knx_modality_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_modality_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della modalità del gruppo (KNX).
        /// </summary>
        internal static string knx_mode_group {
            get {
                return ResourceManager.GetString("knx_mode_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_mode_groupCat {
            get {
                return ResourceManager.GetString("knx_mode_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della modalità del gruppo se il termostato smart home ha uno attuatore KNX.
        /// </summary>
        internal static string knx_mode_groupDescription {
            get {
                return ResourceManager.GetString("knx_mode_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dell&apos;accensione/spegnimento dello stato (KNX).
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
        ///   Cerca una stringa localizzata simile a Indirizzo KNX del feedback della accensione/spegnimento se il termostato smart home ha uno attuatore KNX.
        /// </summary>
        internal static string knx_on_off_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX dell&apos;accensione/spegnimento del gruppo (KNX).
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
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della accensione/spegnimento del gruppo se il termostato smart home ha uno attuatore KNX.
        /// </summary>
        internal static string knx_on_off_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della temperatura impostata dello stato (KNX).
        /// </summary>
        internal static string knx_setpoint_temp_fb_group {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_setpoint_temp_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX del feedback della temperatura impostata se il termostato smart home ha uno attuatore KNX.
        /// </summary>
        internal static string knx_setpoint_temp_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della temperatura impostata del gruppo (KNX).
        /// </summary>
        internal static string knx_setpoint_temp_group {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazioni KNX.
        /// </summary>
        internal static string knx_setpoint_temp_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo KNX della temperatura impostata del gruppo se il termostato smart home ha uno attuatore KNX.
        /// </summary>
        internal static string knx_setpoint_temp_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_groupDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Termostato smart home.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di carico.
        /// </summary>
        internal static string thermostatLoadType {
            get {
                return ResourceManager.GetString("thermostatLoadType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Personalizzazione.
        /// </summary>
        internal static string thermostatLoadTypeCat {
            get {
                return ResourceManager.GetString("thermostatLoadTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1.Radiatori;2.Fancoil;3.Pavimento.
        /// </summary>
        internal static string thermostatLoadTypeDescription {
            get {
                return ResourceManager.GetString("thermostatLoadTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di modalità accensione/spegnimento.
        /// </summary>
        internal static string thermostatModeType {
            get {
                return ResourceManager.GetString("thermostatModeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Personalizzazione.
        /// </summary>
        internal static string thermostatModeTypeCat {
            get {
                return ResourceManager.GetString("thermostatModeTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1.Termostato ON/OFF con accensione riscaldamento o raffrescamento determinata dalla temperatura target;2.Raffrescamento/Riscaldamento;3.Estate/Inverno disponibili;4.On/Off riscaldamento;5.On/Off raffrescamento;6.Off;7.Solo riscaldamento;8.Solo raffreddamento.
        /// </summary>
        internal static string thermostatModeTypeDescription {
            get {
                return ResourceManager.GetString("thermostatModeTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HUB(nome).
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente tramite la classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen oppure Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX e rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysDorvadorHVAC {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysDorvadorHVAC() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysDorvadorHVAC", typeof(SysDorvadorHVAC).Assembly);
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
        ///   Cerca una stringa localizzata simile a 0.
        /// </summary>
        internal static string cmd_steps_number {
            get {
                return ResourceManager.GetString("cmd_steps_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Clicca sul pulsante &quot;...&quot; per selezionare uno Scenario.
        /// </summary>
        internal static string editor_scene {
            get {
                return ResourceManager.GetString("editor_scene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hvac.
        /// </summary>
        internal static string group {
            get {
                return ResourceManager.GetString("group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dorvador.
        /// </summary>
        internal static string groupCat {
            get {
                return ResourceManager.GetString("groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gestione Hvac di KNX.
        /// </summary>
        internal static string groupDescription {
            get {
                return ResourceManager.GetString("groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string hvac_id {
            get {
                return ResourceManager.GetString("hvac_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string hvac_idCat {
            get {
                return ResourceManager.GetString("hvac_idCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Identificativo Dorvador Hvac.
        /// </summary>
        internal static string hvac_idDescription {
            get {
                return ResourceManager.GetString("hvac_idDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non Configurato.
        /// </summary>
        internal static string interf {
            get {
                return ResourceManager.GetString("interf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string interfCat {
            get {
                return ResourceManager.GetString("interfCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway o interfaccia utilizzata.
        /// </summary>
        internal static string interfDescription {
            get {
                return ResourceManager.GetString("interfDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_actual_temp_group_fb {
            get {
                return ResourceManager.GetString("knx_actual_temp_group_fb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback.
        /// </summary>
        internal static string knx_actual_temp_group_fbCat {
            get {
                return ResourceManager.GetString("knx_actual_temp_group_fbCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per la temperatura attuale.
        /// </summary>
        internal static string knx_actual_temp_group_fbDescription {
            get {
                return ResourceManager.GetString("knx_actual_temp_group_fbDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_fan_group {
            get {
                return ResourceManager.GetString("knx_fan_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_fan_group_fb {
            get {
                return ResourceManager.GetString("knx_fan_group_fb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback.
        /// </summary>
        internal static string knx_fan_group_fbCat {
            get {
                return ResourceManager.GetString("knx_fan_group_fbCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per feedback del fan.
        /// </summary>
        internal static string knx_fan_group_fbDescription {
            get {
                return ResourceManager.GetString("knx_fan_group_fbDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_fan_groupCat {
            get {
                return ResourceManager.GetString("knx_fan_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per il comando del fan.
        /// </summary>
        internal static string knx_fan_groupDescription {
            get {
                return ResourceManager.GetString("knx_fan_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_mode_group {
            get {
                return ResourceManager.GetString("knx_mode_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_mode_group_fb {
            get {
                return ResourceManager.GetString("knx_mode_group_fb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback.
        /// </summary>
        internal static string knx_mode_group_fbCat {
            get {
                return ResourceManager.GetString("knx_mode_group_fbCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per la modalità attuale.
        /// </summary>
        internal static string knx_mode_group_fbDescription {
            get {
                return ResourceManager.GetString("knx_mode_group_fbDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_mode_groupCat {
            get {
                return ResourceManager.GetString("knx_mode_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per la modalità di funzionamento.
        /// </summary>
        internal static string knx_mode_groupDescription {
            get {
                return ResourceManager.GetString("knx_mode_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_on_off_fb_group {
            get {
                return ResourceManager.GetString("knx_on_off_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback.
        /// </summary>
        internal static string knx_on_off_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per la feedback on/off.
        /// </summary>
        internal static string knx_on_off_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_on_off_group {
            get {
                return ResourceManager.GetString("knx_on_off_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_on_off_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per il cambio stato.
        /// </summary>
        internal static string knx_on_off_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_setpoint_group {
            get {
                return ResourceManager.GetString("knx_setpoint_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string knx_setpoint_group_fb {
            get {
                return ResourceManager.GetString("knx_setpoint_group_fb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback.
        /// </summary>
        internal static string knx_setpoint_group_fbCat {
            get {
                return ResourceManager.GetString("knx_setpoint_group_fbCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per la feedback del setpoint.
        /// </summary>
        internal static string knx_setpoint_group_fbDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_group_fbDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_setpoint_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo di gruppo per il setpoint.
        /// </summary>
        internal static string knx_setpoint_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string light_type {
            get {
                return ResourceManager.GetString("light_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string light_typeCat {
            get {
                return ResourceManager.GetString("light_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipologia illuminazione.
        /// </summary>
        internal static string light_typeDescription {
            get {
                return ResourceManager.GetString("light_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non Configurato.
        /// </summary>
        internal static string lightCommandType {
            get {
                return ResourceManager.GetString("lightCommandType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string lightCommandTypeCat {
            get {
                return ResourceManager.GetString("lightCommandTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipologia di comando luci su relativo pannello o blocco.
        /// </summary>
        internal static string lightCommandTypeDescription {
            get {
                return ResourceManager.GetString("lightCommandTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non Impostato.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome logico del comando.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &lt;svg data-xdz-id=&quot;16&quot; viewBox=&quot;0 0 218 36&quot; width=&quot;218&quot; height=&quot;36&quot; style=&quot;left: 506px; top: 698px; position: absolute; overflow: visible;&quot;&gt;
        /// &lt;defs id=&quot;defs3838&quot;&gt;
        ///&lt;style type=&quot;text/css&quot; id=&quot;current-color-scheme&quot;&gt;
        ///.ColorScheme-Text {
        ///color:#232629;
        ///}
        ///.ColorScheme-Highlight {
        ///color:#3daee9;
        ///}
        ///&lt;/style&gt;
        ///&lt;/defs&gt;&lt;g id=&quot;g3795&quot; transform=&quot;translate(0 -2)&quot;&gt;&lt;style data-xdz-id=&quot;3&quot; transform=&quot;translate(0 -2)&quot; class=&quot;xdz-text-container&quot; type=&quot;text/css&quot;&gt;
        ///.xdz-text {
        ///fill:black;
        ///white-space: pre-wrap;
        ///stroke-width: 0;
        ///font-size: 16px;
        ///font-family: Roboto;
        ///font-style: normal;
        ///font-weight: normal;
        ///Align: bottom;
        ///}
        ///&lt;/style&gt;&lt;text data-xdz-id=&quot;3&quot; transform=&quot;translate(0 -2)&quot; class=&quot;xdz-text&quot; data-xdz-clss=&quot;Object&quot; data-xdz-clss-rel=&quot;Object&quot; y=&quot;28.5&quot; x=&quot;9&quot; stroke-opacity=&quot;1&quot; [il resto della stringa è stato troncato]&quot;;.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dorvador.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z_HVAC.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non impostato.
        /// </summary>
        internal static string use_gateway {
            get {
                return ResourceManager.GetString("use_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string use_gatewayCat {
            get {
                return ResourceManager.GetString("use_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utilizzato il gateway per la configurazione.
        /// </summary>
        internal static string use_gatewayDescription {
            get {
                return ResourceManager.GetString("use_gatewayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HVAC.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

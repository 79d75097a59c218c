namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca delle stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayBACNetElementThermostat {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayBACNetElementThermostat() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayBACNetElementThermostat", typeof(SysGatewayBACNetElementThermostat).Assembly);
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
        ///   Cerca una stringa localizzata simile a In.
        /// </summary>
        internal static string bacnet_actual_temp {
            get {
                return ResourceManager.GetString("bacnet_actual_temp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet.
        /// </summary>
        internal static string bacnet_actual_tempCat {
            get {
                return ResourceManager.GetString("bacnet_actual_tempCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Actual temp entry.
        /// </summary>
        internal static string bacnet_actual_tempDescription {
            get {
                return ResourceManager.GetString("bacnet_actual_tempDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a In.
        /// </summary>
        internal static string bacnet_shutter_in {
            get {
                return ResourceManager.GetString("bacnet_shutter_in", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet.
        /// </summary>
        internal static string bacnet_shutter_inCat {
            get {
                return ResourceManager.GetString("bacnet_shutter_inCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Shutter feedback entry.
        /// </summary>
        internal static string bacnet_shutter_inDescription {
            get {
                return ResourceManager.GetString("bacnet_shutter_inDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a In.
        /// </summary>
        internal static string bacnet_shutter_lam_in {
            get {
                return ResourceManager.GetString("bacnet_shutter_lam_in", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet.
        /// </summary>
        internal static string bacnet_shutter_lam_inCat {
            get {
                return ResourceManager.GetString("bacnet_shutter_lam_inCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Shutter lamella feedback entry.
        /// </summary>
        internal static string bacnet_shutter_lam_inDescription {
            get {
                return ResourceManager.GetString("bacnet_shutter_lam_inDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Out.
        /// </summary>
        internal static string bacnet_shutter_lam_out {
            get {
                return ResourceManager.GetString("bacnet_shutter_lam_out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet.
        /// </summary>
        internal static string bacnet_shutter_lam_outCat {
            get {
                return ResourceManager.GetString("bacnet_shutter_lam_outCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Shutter lamella entry.
        /// </summary>
        internal static string bacnet_shutter_lam_outDescription {
            get {
                return ResourceManager.GetString("bacnet_shutter_lam_outDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Out.
        /// </summary>
        internal static string bacnet_shutter_out {
            get {
                return ResourceManager.GetString("bacnet_shutter_out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet.
        /// </summary>
        internal static string bacnet_shutter_outCat {
            get {
                return ResourceManager.GetString("bacnet_shutter_outCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Shutter move command entry.
        /// </summary>
        internal static string bacnet_shutter_outDescription {
            get {
                return ResourceManager.GetString("bacnet_shutter_outDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SysGatewayBacnetElementShutter.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value.
        /// </summary>
        internal static string editor_value {
            get {
                return ResourceManager.GetString("editor_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Actual.
        /// </summary>
        internal static string knx_actual_group {
            get {
                return ResourceManager.GetString("knx_actual_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_actual_groupCat {
            get {
                return ResourceManager.GetString("knx_actual_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Actual temp Knx group.
        /// </summary>
        internal static string knx_actual_groupDescription {
            get {
                return ResourceManager.GetString("knx_actual_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mode.
        /// </summary>
        internal static string knx_mode_fb_group {
            get {
                return ResourceManager.GetString("knx_mode_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_mode_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_mode_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mode feedback Knx group.
        /// </summary>
        internal static string knx_mode_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_mode_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mode.
        /// </summary>
        internal static string knx_mode_group {
            get {
                return ResourceManager.GetString("knx_mode_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_mode_groupCat {
            get {
                return ResourceManager.GetString("knx_mode_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mode command Knx group.
        /// </summary>
        internal static string knx_mode_groupDescription {
            get {
                return ResourceManager.GetString("knx_mode_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Setpoint.
        /// </summary>
        internal static string knx_setpoint_fb_group {
            get {
                return ResourceManager.GetString("knx_setpoint_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_setpoint_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Setpoint feedback Knx group.
        /// </summary>
        internal static string knx_setpoint_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Setpoint.
        /// </summary>
        internal static string knx_setpoint_group {
            get {
                return ResourceManager.GetString("knx_setpoint_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_setpoint_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Setpoint command Knx group.
        /// </summary>
        internal static string knx_setpoint_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value type.
        /// </summary>
        internal static string value_type {
            get {
                return ResourceManager.GetString("value_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway.
        /// </summary>
        internal static string value_typeCat {
            get {
                return ResourceManager.GetString("value_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The value type selected.
        ///If value type is not specified VirtualValue will be set by default.
        ///.
        /// </summary>
        internal static string value_typeDescription {
            get {
                return ResourceManager.GetString("value_typeDescription", resourceCulture);
            }
        }
    }
}

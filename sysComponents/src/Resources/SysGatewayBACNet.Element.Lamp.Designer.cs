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
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayBACNetElementLamp {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayBACNetElementLamp() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayBACNetElementLamp", typeof(SysGatewayBACNetElementLamp).Assembly);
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
        internal static string bacnet_lamp_in {
            get {
                return ResourceManager.GetString("bacnet_lamp_in", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet.
        /// </summary>
        internal static string bacnet_lamp_inCat {
            get {
                return ResourceManager.GetString("bacnet_lamp_inCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off feedback entry.
        /// </summary>
        internal static string bacnet_lamp_inDescription {
            get {
                return ResourceManager.GetString("bacnet_lamp_inDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Out.
        /// </summary>
        internal static string bacnet_lamp_out {
            get {
                return ResourceManager.GetString("bacnet_lamp_out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet.
        /// </summary>
        internal static string bacnet_lamp_outCat {
            get {
                return ResourceManager.GetString("bacnet_lamp_outCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off command entry (if bacnet on/off valve is selected).
        /// </summary>
        internal static string bacnet_lamp_outDescription {
            get {
                return ResourceManager.GetString("bacnet_lamp_outDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SysGatewayBacnetElementLamp.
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
        ///   Cerca una stringa localizzata simile a Dimm.
        /// </summary>
        internal static string knx_dimm_group {
            get {
                return ResourceManager.GetString("knx_dimm_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_dimm_groupCat {
            get {
                return ResourceManager.GetString("knx_dimm_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable/Disable Light dimm function.
        /// </summary>
        internal static string knx_dimm_groupDescription {
            get {
                return ResourceManager.GetString("knx_dimm_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off.
        /// </summary>
        internal static string knx_on_off_fb_group {
            get {
                return ResourceManager.GetString("knx_on_off_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_on_off_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off feedback Knx group.
        /// </summary>
        internal static string knx_on_off_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off.
        /// </summary>
        internal static string knx_on_off_group {
            get {
                return ResourceManager.GetString("knx_on_off_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_on_off_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off command Knx group.
        /// </summary>
        internal static string knx_on_off_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value.
        /// </summary>
        internal static string knx_value_fb_group {
            get {
                return ResourceManager.GetString("knx_value_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_value_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value feedback entry (if knx device).
        /// </summary>
        internal static string knx_value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value.
        /// </summary>
        internal static string knx_value_group {
            get {
                return ResourceManager.GetString("knx_value_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_value_groupCat {
            get {
                return ResourceManager.GetString("knx_value_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value command entry (if knx device).
        /// </summary>
        internal static string knx_value_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_groupDescription", resourceCulture);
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
        ///If value is not specified OnOff type will be set by default.
        ///.
        /// </summary>
        internal static string value_typeDescription {
            get {
                return ResourceManager.GetString("value_typeDescription", resourceCulture);
            }
        }
    }
}

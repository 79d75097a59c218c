namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayDuoTecnoHeating {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayDuoTecnoHeating() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayDuoTecnoHeating", typeof(SysGatewayDuoTecnoHeating).Assembly);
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
        
        internal static string has_hvac_gateway_node {
            get {
                return ResourceManager.GetString("has_hvac_gateway_node", resourceCulture);
            }
        }
        
        internal static string has_hvac_gateway_nodeCat {
            get {
                return ResourceManager.GetString("has_hvac_gateway_nodeCat", resourceCulture);
            }
        }
        
        internal static string has_hvac_gateway_nodeDescription {
            get {
                return ResourceManager.GetString("has_hvac_gateway_nodeDescription", resourceCulture);
            }
        }
        
        internal static string knx_actual_temp_group {
            get {
                return ResourceManager.GetString("knx_actual_temp_group", resourceCulture);
            }
        }
        
        internal static string knx_actual_temp_groupCat {
            get {
                return ResourceManager.GetString("knx_actual_temp_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_actual_temp_groupDescription {
            get {
                return ResourceManager.GetString("knx_actual_temp_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_modality_fb_group {
            get {
                return ResourceManager.GetString("knx_modality_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_modality_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_modality_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_modality_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_modality_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_modality_group {
            get {
                return ResourceManager.GetString("knx_modality_group", resourceCulture);
            }
        }
        
        internal static string knx_modality_groupCat {
            get {
                return ResourceManager.GetString("knx_modality_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_modality_groupDescription {
            get {
                return ResourceManager.GetString("knx_modality_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_out_for_cooling_group {
            get {
                return ResourceManager.GetString("knx_out_for_cooling_group", resourceCulture);
            }
        }
        
        internal static string knx_out_for_cooling_groupCat {
            get {
                return ResourceManager.GetString("knx_out_for_cooling_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_out_for_cooling_groupDescription {
            get {
                return ResourceManager.GetString("knx_out_for_cooling_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_out_for_heating_group {
            get {
                return ResourceManager.GetString("knx_out_for_heating_group", resourceCulture);
            }
        }
        
        internal static string knx_out_for_heating_groupCat {
            get {
                return ResourceManager.GetString("knx_out_for_heating_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_out_for_heating_groupDescription {
            get {
                return ResourceManager.GetString("knx_out_for_heating_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_setpoint_temp_fb_group {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_setpoint_temp_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_setpoint_temp_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_setpoint_temp_group {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_group", resourceCulture);
            }
        }
        
        internal static string knx_setpoint_temp_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_setpoint_temp_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_groupDescription", resourceCulture);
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
        
        internal static string node_address {
            get {
                return ResourceManager.GetString("node_address", resourceCulture);
            }
        }
        
        internal static string node_addressCat {
            get {
                return ResourceManager.GetString("node_addressCat", resourceCulture);
            }
        }
        
        internal static string node_addressDescription {
            get {
                return ResourceManager.GetString("node_addressDescription", resourceCulture);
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
        
        internal static string unit_address {
            get {
                return ResourceManager.GetString("unit_address", resourceCulture);
            }
        }
        
        internal static string unit_addressCat {
            get {
                return ResourceManager.GetString("unit_addressCat", resourceCulture);
            }
        }
        
        internal static string unit_addressDescription {
            get {
                return ResourceManager.GetString("unit_addressDescription", resourceCulture);
            }
        }
        
        internal static string use_gateway {
            get {
                return ResourceManager.GetString("use_gateway", resourceCulture);
            }
        }
        
        internal static string use_gatewayCat {
            get {
                return ResourceManager.GetString("use_gatewayCat", resourceCulture);
            }
        }
        
        internal static string use_gatewayDescription {
            get {
                return ResourceManager.GetString("use_gatewayDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

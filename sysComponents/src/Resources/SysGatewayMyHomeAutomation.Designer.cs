namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX e quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayMyHomeAutomation {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayMyHomeAutomation() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayMyHomeAutomation", typeof(SysGatewayMyHomeAutomation).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte
        ///   le ricerche di risorse tramite questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a SYS_GATEWAY_MYHOME_AUTOMATION.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Advanced actuator.
        /// </summary>
        internal static string advancedActuator {
            get {
                return ResourceManager.GetString("advancedActuator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Advanced actuators.
        /// </summary>
        internal static string advancedActuatorCat {
            get {
                return ResourceManager.GetString("advancedActuatorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Advanced actuator.
        /// </summary>
        internal static string advancedActuatorDescription {
            get {
                return ResourceManager.GetString("advancedActuatorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Automation.
        /// </summary>
        internal static string automation {
            get {
                return ResourceManager.GetString("automation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Automation point.
        /// </summary>
        internal static string automation_point {
            get {
                return ResourceManager.GetString("automation_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Advanced.
        /// </summary>
        internal static string automation_pointCat {
            get {
                return ResourceManager.GetString("automation_pointCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Automation point.
        /// </summary>
        internal static string automation_pointDescription {
            get {
                return ResourceManager.GetString("automation_pointDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group.
        /// </summary>
        internal static string group {
            get {
                return ResourceManager.GetString("group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Main.
        /// </summary>
        internal static string groupCat {
            get {
                return ResourceManager.GetString("groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Automation point group address.
        /// </summary>
        internal static string groupDescription {
            get {
                return ResourceManager.GetString("groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Interface.
        /// </summary>
        internal static string interf {
            get {
                return ResourceManager.GetString("interf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Main.
        /// </summary>
        internal static string interfCat {
            get {
                return ResourceManager.GetString("interfCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Interface to communicate from/to gateway and Work Panel: });,({104606880}.ID),({1166222434}.WHERE_ACT_INTERFACE),BT_HEX);.
        /// </summary>
        internal static string interfDescription {
            get {
                return ResourceManager.GetString("interfDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx move group.
        /// </summary>
        internal static string knx_move_group {
            get {
                return ResourceManager.GetString("knx_move_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_move_groupCat {
            get {
                return ResourceManager.GetString("knx_move_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx move control group address.
        /// </summary>
        internal static string knx_move_groupDescription {
            get {
                return ResourceManager.GetString("knx_move_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx stop/step group.
        /// </summary>
        internal static string knx_stop_step_group {
            get {
                return ResourceManager.GetString("knx_stop_step_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx.
        /// </summary>
        internal static string knx_stop_step_groupCat {
            get {
                return ResourceManager.GetString("knx_stop_step_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx stop/step group.
        /// </summary>
        internal static string knx_stop_step_groupDescription {
            get {
                return ResourceManager.GetString("knx_stop_step_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx value feedback group.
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
        ///   Cerca una stringa localizzata simile a Knx value  position feedback group address.
        /// </summary>
        internal static string knx_value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx value group.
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
        ///   Cerca una stringa localizzata simile a Knx value move group address.
        /// </summary>
        internal static string knx_value_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Name.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Main.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a A representative name field for your convenience..
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SYS_GATEWAY_MYHOME_AUTOMATION.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a My Home Automation Gateway.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SysGatewayMyHomeAutomation.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Room.
        /// </summary>
        internal static string room {
            get {
                return ResourceManager.GetString("room", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Rooms.
        /// </summary>
        internal static string roomCat {
            get {
                return ResourceManager.GetString("roomCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Room gateway.
        /// </summary>
        internal static string roomDescription {
            get {
                return ResourceManager.GetString("roomDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use gateway cover.
        /// </summary>
        internal static string use_gateway {
            get {
                return ResourceManager.GetString("use_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string use_gatewayCat {
            get {
                return ResourceManager.GetString("use_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use the gateway cover layer to manage shutter.
        /// </summary>
        internal static string use_gatewayDescription {
            get {
                return ResourceManager.GetString("use_gatewayDescription", resourceCulture);
            }
        }
    }
}

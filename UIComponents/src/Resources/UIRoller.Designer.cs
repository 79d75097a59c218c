namespace UIComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIRoller {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIRoller() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIRoller", typeof(UIRoller).Assembly);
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
        
        internal static string abs_pos_show_button {
            get {
                return ResourceManager.GetString("abs_pos_show_button", resourceCulture);
            }
        }
        
        internal static string abs_pos_show_buttonCat {
            get {
                return ResourceManager.GetString("abs_pos_show_buttonCat", resourceCulture);
            }
        }
        
        internal static string abs_pos_show_buttonDescription {
            get {
                return ResourceManager.GetString("abs_pos_show_buttonDescription", resourceCulture);
            }
        }
        
        internal static string AbsolutePositioning {
            get {
                return ResourceManager.GetString("AbsolutePositioning", resourceCulture);
            }
        }
        
        internal static string AbsolutePositioningCat {
            get {
                return ResourceManager.GetString("AbsolutePositioningCat", resourceCulture);
            }
        }
        
        internal static string AbsolutePositioningDescription {
            get {
                return ResourceManager.GetString("AbsolutePositioningDescription", resourceCulture);
            }
        }
        
        internal static string bacnet_shutter {
            get {
                return ResourceManager.GetString("bacnet_shutter", resourceCulture);
            }
        }
        
        internal static string bacnet_shutterCat {
            get {
                return ResourceManager.GetString("bacnet_shutterCat", resourceCulture);
            }
        }
        
        internal static string bacnet_shutterDescription {
            get {
                return ResourceManager.GetString("bacnet_shutterDescription", resourceCulture);
            }
        }
        
        internal static string bacnetGW {
            get {
                return ResourceManager.GetString("bacnetGW", resourceCulture);
            }
        }
        
        internal static string bacnetGWCat {
            get {
                return ResourceManager.GetString("bacnetGWCat", resourceCulture);
            }
        }
        
        internal static string bacnetGWDescription {
            get {
                return ResourceManager.GetString("bacnetGWDescription", resourceCulture);
            }
        }
        
        internal static string bus_type {
            get {
                return ResourceManager.GetString("bus_type", resourceCulture);
            }
        }
        
        internal static string bus_typeCat {
            get {
                return ResourceManager.GetString("bus_typeCat", resourceCulture);
            }
        }
        
        internal static string bus_typeDescription {
            get {
                return ResourceManager.GetString("bus_typeDescription", resourceCulture);
            }
        }
        
        internal static string CurrentRotationRange {
            get {
                return ResourceManager.GetString("CurrentRotationRange", resourceCulture);
            }
        }
        
        internal static string CurrentRotationRangeCat {
            get {
                return ResourceManager.GetString("CurrentRotationRangeCat", resourceCulture);
            }
        }
        
        internal static string CurrentRotationRangeDescription {
            get {
                return ResourceManager.GetString("CurrentRotationRangeDescription", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string duoTecno_roller {
            get {
                return ResourceManager.GetString("duoTecno_roller", resourceCulture);
            }
        }
        
        internal static string duoTecno_rollerCat {
            get {
                return ResourceManager.GetString("duoTecno_rollerCat", resourceCulture);
            }
        }
        
        internal static string duoTecno_rollerDescription {
            get {
                return ResourceManager.GetString("duoTecno_rollerDescription", resourceCulture);
            }
        }
        
        internal static string file_for_close {
            get {
                return ResourceManager.GetString("file_for_close", resourceCulture);
            }
        }
        
        internal static string file_for_closeCat {
            get {
                return ResourceManager.GetString("file_for_closeCat", resourceCulture);
            }
        }
        
        internal static string file_for_closeDescription {
            get {
                return ResourceManager.GetString("file_for_closeDescription", resourceCulture);
            }
        }
        
        internal static string file_for_mean {
            get {
                return ResourceManager.GetString("file_for_mean", resourceCulture);
            }
        }
        
        internal static string file_for_meanCat {
            get {
                return ResourceManager.GetString("file_for_meanCat", resourceCulture);
            }
        }
        
        internal static string file_for_meanDescription {
            get {
                return ResourceManager.GetString("file_for_meanDescription", resourceCulture);
            }
        }
        
        internal static string file_for_open {
            get {
                return ResourceManager.GetString("file_for_open", resourceCulture);
            }
        }
        
        internal static string file_for_openCat {
            get {
                return ResourceManager.GetString("file_for_openCat", resourceCulture);
            }
        }
        
        internal static string file_for_openDescription {
            get {
                return ResourceManager.GetString("file_for_openDescription", resourceCulture);
            }
        }
        
        internal static string gatewayDuoTecno {
            get {
                return ResourceManager.GetString("gatewayDuoTecno", resourceCulture);
            }
        }
        
        internal static string gatewayDuoTecnoCat {
            get {
                return ResourceManager.GetString("gatewayDuoTecnoCat", resourceCulture);
            }
        }
        
        internal static string gatewayDuoTecnoDescription {
            get {
                return ResourceManager.GetString("gatewayDuoTecnoDescription", resourceCulture);
            }
        }
        
        internal static string gatewayBelridor {
            get {
                return ResourceManager.GetString("gatewayBelridor", resourceCulture);
            }
        }
        
        internal static string gatewayBelridorCat {
            get {
                return ResourceManager.GetString("gatewayBelridorCat", resourceCulture);
            }
        }
        
        internal static string gatewayBelridorDescription {
            get {
                return ResourceManager.GetString("gatewayBelridorDescription", resourceCulture);
            }
        }
        
        internal static string gatewayMyHome {
            get {
                return ResourceManager.GetString("gatewayMyHome", resourceCulture);
            }
        }
        
        internal static string gatewayMyHomeCat {
            get {
                return ResourceManager.GetString("gatewayMyHomeCat", resourceCulture);
            }
        }
        
        internal static string gatewayMyHomeDescription {
            get {
                return ResourceManager.GetString("gatewayMyHomeDescription", resourceCulture);
            }
        }
        
        internal static string gatewayVelux {
            get {
                return ResourceManager.GetString("gatewayVelux", resourceCulture);
            }
        }
        
        internal static string gatewayVeluxCat {
            get {
                return ResourceManager.GetString("gatewayVeluxCat", resourceCulture);
            }
        }
        
        internal static string gatewayVeluxDescription {
            get {
                return ResourceManager.GetString("gatewayVeluxDescription", resourceCulture);
            }
        }
        
        internal static string gatewayDorvador {
            get {
                return ResourceManager.GetString("gatewayDorvador", resourceCulture);
            }
        }
        
        internal static string gatewayDorvadorCat {
            get {
                return ResourceManager.GetString("gatewayDorvadorCat", resourceCulture);
            }
        }
        
        internal static string gatewayDorvadorDescription {
            get {
                return ResourceManager.GetString("gatewayDorvadorDescription", resourceCulture);
            }
        }
        
        internal static string gr_type {
            get {
                return ResourceManager.GetString("gr_type", resourceCulture);
            }
        }
        
        internal static string gr_typeCat {
            get {
                return ResourceManager.GetString("gr_typeCat", resourceCulture);
            }
        }
        
        internal static string gr_typeDescription {
            get {
                return ResourceManager.GetString("gr_typeDescription", resourceCulture);
            }
        }
        
        internal static string GWSmartHome_Automation {
            get {
                return ResourceManager.GetString("GWSmartHome_Automation", resourceCulture);
            }
        }
        
        internal static string GWSmartHome_AutomationCat {
            get {
                return ResourceManager.GetString("GWSmartHome_AutomationCat", resourceCulture);
            }
        }
        
        internal static string GWSmartHome_AutomationDescription {
            get {
                return ResourceManager.GetString("GWSmartHome_AutomationDescription", resourceCulture);
            }
        }
        
        internal static string GWSmartHomeHub {
            get {
                return ResourceManager.GetString("GWSmartHomeHub", resourceCulture);
            }
        }
        
        internal static string GWSmartHomeHubCat {
            get {
                return ResourceManager.GetString("GWSmartHomeHubCat", resourceCulture);
            }
        }
        
        internal static string GWSmartHomeHubDescription {
            get {
                return ResourceManager.GetString("GWSmartHomeHubDescription", resourceCulture);
            }
        }
        
        internal static string inverted_use {
            get {
                return ResourceManager.GetString("inverted_use", resourceCulture);
            }
        }
        
        internal static string inverted_useCat {
            get {
                return ResourceManager.GetString("inverted_useCat", resourceCulture);
            }
        }
        
        internal static string inverted_useDescription {
            get {
                return ResourceManager.GetString("inverted_useDescription", resourceCulture);
            }
        }
        
        internal static string belridor_output {
            get {
                return ResourceManager.GetString("belridor_output", resourceCulture);
            }
        }
        
        internal static string belridor_output_QS {
            get {
                return ResourceManager.GetString("belridor_output_QS", resourceCulture);
            }
        }
        
        internal static string belridor_output_QSCat {
            get {
                return ResourceManager.GetString("belridor_output_QSCat", resourceCulture);
            }
        }
        
        internal static string belridor_output_QSDescription {
            get {
                return ResourceManager.GetString("belridor_output_QSDescription", resourceCulture);
            }
        }
        
        internal static string belridor_outputCat {
            get {
                return ResourceManager.GetString("belridor_outputCat", resourceCulture);
            }
        }
        
        internal static string belridor_outputDescription {
            get {
                return ResourceManager.GetString("belridor_outputDescription", resourceCulture);
            }
        }
        
        internal static string belridor_shadegroup {
            get {
                return ResourceManager.GetString("belridor_shadegroup", resourceCulture);
            }
        }
        
        internal static string belridor_shadegroupCat {
            get {
                return ResourceManager.GetString("belridor_shadegroupCat", resourceCulture);
            }
        }
        
        internal static string belridor_shadegroupDescription {
            get {
                return ResourceManager.GetString("belridor_shadegroupDescription", resourceCulture);
            }
        }
        
        internal static string belridor_use_group {
            get {
                return ResourceManager.GetString("belridor_use_group", resourceCulture);
            }
        }
        
        internal static string belridor_use_groupCat {
            get {
                return ResourceManager.GetString("belridor_use_groupCat", resourceCulture);
            }
        }
        
        internal static string belridor_use_groupDescription {
            get {
                return ResourceManager.GetString("belridor_use_groupDescription", resourceCulture);
            }
        }
        
        internal static string move_group {
            get {
                return ResourceManager.GetString("move_group", resourceCulture);
            }
        }
        
        internal static string move_group_blind {
            get {
                return ResourceManager.GetString("move_group_blind", resourceCulture);
            }
        }
        
        internal static string move_group_blindCat {
            get {
                return ResourceManager.GetString("move_group_blindCat", resourceCulture);
            }
        }
        
        internal static string move_group_blindDescription {
            get {
                return ResourceManager.GetString("move_group_blindDescription", resourceCulture);
            }
        }
        
        internal static string move_group_roller {
            get {
                return ResourceManager.GetString("move_group_roller", resourceCulture);
            }
        }
        
        internal static string move_group_rollerCat {
            get {
                return ResourceManager.GetString("move_group_rollerCat", resourceCulture);
            }
        }
        
        internal static string move_group_rollerDescription {
            get {
                return ResourceManager.GetString("move_group_rollerDescription", resourceCulture);
            }
        }
        
        internal static string move_groupCat {
            get {
                return ResourceManager.GetString("move_groupCat", resourceCulture);
            }
        }
        
        internal static string move_groupDescription {
            get {
                return ResourceManager.GetString("move_groupDescription", resourceCulture);
            }
        }
        
        internal static string movement_type {
            get {
                return ResourceManager.GetString("movement_type", resourceCulture);
            }
        }
        
        internal static string movement_typeCat {
            get {
                return ResourceManager.GetString("movement_typeCat", resourceCulture);
            }
        }
        
        internal static string movement_typeDescription {
            get {
                return ResourceManager.GetString("movement_typeDescription", resourceCulture);
            }
        }
        
        internal static string myHome_roller {
            get {
                return ResourceManager.GetString("myHome_roller", resourceCulture);
            }
        }
        
        internal static string myHome_rollerCat {
            get {
                return ResourceManager.GetString("myHome_rollerCat", resourceCulture);
            }
        }
        
        internal static string myHome_rollerDescription {
            get {
                return ResourceManager.GetString("myHome_rollerDescription", resourceCulture);
            }
        }
        
        internal static string obj_scale_policy {
            get {
                return ResourceManager.GetString("obj_scale_policy", resourceCulture);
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
        
        internal static string SendValue {
            get {
                return ResourceManager.GetString("SendValue", resourceCulture);
            }
        }
        
        internal static string SendValueCat {
            get {
                return ResourceManager.GetString("SendValueCat", resourceCulture);
            }
        }
        
        internal static string SendValueDescription {
            get {
                return ResourceManager.GetString("SendValueDescription", resourceCulture);
            }
        }
        
        internal static string show_stop {
            get {
                return ResourceManager.GetString("show_stop", resourceCulture);
            }
        }
        
        internal static string show_stopCat {
            get {
                return ResourceManager.GetString("show_stopCat", resourceCulture);
            }
        }
        
        internal static string show_stopDescription {
            get {
                return ResourceManager.GetString("show_stopDescription", resourceCulture);
            }
        }
        
        internal static string site {
            get {
                return ResourceManager.GetString("site", resourceCulture);
            }
        }
        
        internal static string site_roller {
            get {
                return ResourceManager.GetString("site_roller", resourceCulture);
            }
        }
        
        internal static string site_rollerCat {
            get {
                return ResourceManager.GetString("site_rollerCat", resourceCulture);
            }
        }
        
        internal static string site_rollerDescription {
            get {
                return ResourceManager.GetString("site_rollerDescription", resourceCulture);
            }
        }
        
        internal static string siteCat {
            get {
                return ResourceManager.GetString("siteCat", resourceCulture);
            }
        }
        
        internal static string siteDescription {
            get {
                return ResourceManager.GetString("siteDescription", resourceCulture);
            }
        }
        
        internal static string stop_group {
            get {
                return ResourceManager.GetString("stop_group", resourceCulture);
            }
        }
        
        internal static string stop_group_blind {
            get {
                return ResourceManager.GetString("stop_group_blind", resourceCulture);
            }
        }
        
        internal static string stop_group_blindCat {
            get {
                return ResourceManager.GetString("stop_group_blindCat", resourceCulture);
            }
        }
        
        internal static string stop_group_blindDescription {
            get {
                return ResourceManager.GetString("stop_group_blindDescription", resourceCulture);
            }
        }
        
        internal static string stop_group_roller {
            get {
                return ResourceManager.GetString("stop_group_roller", resourceCulture);
            }
        }
        
        internal static string stop_group_rollerCat {
            get {
                return ResourceManager.GetString("stop_group_rollerCat", resourceCulture);
            }
        }
        
        internal static string stop_group_rollerDescription {
            get {
                return ResourceManager.GetString("stop_group_rollerDescription", resourceCulture);
            }
        }
        
        internal static string stop_groupCat {
            get {
                return ResourceManager.GetString("stop_groupCat", resourceCulture);
            }
        }
        
        internal static string stop_groupDescription {
            get {
                return ResourceManager.GetString("stop_groupDescription", resourceCulture);
            }
        }
        
        internal static string value_fb_group {
            get {
                return ResourceManager.GetString("value_fb_group", resourceCulture);
            }
        }
        
        internal static string value_fb_group_blind {
            get {
                return ResourceManager.GetString("value_fb_group_blind", resourceCulture);
            }
        }
        
        internal static string value_fb_group_blindCat {
            get {
                return ResourceManager.GetString("value_fb_group_blindCat", resourceCulture);
            }
        }
        
        internal static string value_fb_group_blindDescription {
            get {
                return ResourceManager.GetString("value_fb_group_blindDescription", resourceCulture);
            }
        }
        
        internal static string value_fb_group_roller {
            get {
                return ResourceManager.GetString("value_fb_group_roller", resourceCulture);
            }
        }
        
        internal static string value_fb_group_rollerCat {
            get {
                return ResourceManager.GetString("value_fb_group_rollerCat", resourceCulture);
            }
        }
        
        internal static string value_fb_group_rollerDescription {
            get {
                return ResourceManager.GetString("value_fb_group_rollerDescription", resourceCulture);
            }
        }
        
        internal static string value_fb_groupCat {
            get {
                return ResourceManager.GetString("value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string value_fb_groupDescription {
            get {
                return ResourceManager.GetString("value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string value_set_group {
            get {
                return ResourceManager.GetString("value_set_group", resourceCulture);
            }
        }
        
        internal static string value_set_group_blind {
            get {
                return ResourceManager.GetString("value_set_group_blind", resourceCulture);
            }
        }
        
        internal static string value_set_group_blindCat {
            get {
                return ResourceManager.GetString("value_set_group_blindCat", resourceCulture);
            }
        }
        
        internal static string value_set_group_blindDescription {
            get {
                return ResourceManager.GetString("value_set_group_blindDescription", resourceCulture);
            }
        }
        
        internal static string value_set_group_roller {
            get {
                return ResourceManager.GetString("value_set_group_roller", resourceCulture);
            }
        }
        
        internal static string value_set_group_rollerCat {
            get {
                return ResourceManager.GetString("value_set_group_rollerCat", resourceCulture);
            }
        }
        
        internal static string value_set_group_rollerDescription {
            get {
                return ResourceManager.GetString("value_set_group_rollerDescription", resourceCulture);
            }
        }
        
        internal static string value_set_groupCat {
            get {
                return ResourceManager.GetString("value_set_groupCat", resourceCulture);
            }
        }
        
        internal static string value_set_groupDescription {
            get {
                return ResourceManager.GetString("value_set_groupDescription", resourceCulture);
            }
        }
        
        internal static string velux_element {
            get {
                return ResourceManager.GetString("velux_element", resourceCulture);
            }
        }
        
        internal static string velux_elementCat {
            get {
                return ResourceManager.GetString("velux_elementCat", resourceCulture);
            }
        }
        
        internal static string velux_elementDescription {
            get {
                return ResourceManager.GetString("velux_elementDescription", resourceCulture);
            }
        }
        
        internal static string vis_state {
            get {
                return ResourceManager.GetString("vis_state", resourceCulture);
            }
        }
        
        internal static string vis_stateCat {
            get {
                return ResourceManager.GetString("vis_stateCat", resourceCulture);
            }
        }
        
        internal static string vis_stateDescription {
            get {
                return ResourceManager.GetString("vis_stateDescription", resourceCulture);
            }
        }
        
        internal static string dorvador_scene {
            get {
                return ResourceManager.GetString("dorvador_scene", resourceCulture);
            }
        }
        
        internal static string dorvador_sceneCat {
            get {
                return ResourceManager.GetString("dorvador_sceneCat", resourceCulture);
            }
        }
        
        internal static string dorvador_sceneDescription {
            get {
                return ResourceManager.GetString("dorvador_sceneDescription", resourceCulture);
            }
        }
        
        internal static string zwave_instance {
            get {
                return ResourceManager.GetString("zwave_instance", resourceCulture);
            }
        }
        
        internal static string zwave_instanceCat {
            get {
                return ResourceManager.GetString("zwave_instanceCat", resourceCulture);
            }
        }
        
        internal static string zwave_instanceDescription {
            get {
                return ResourceManager.GetString("zwave_instanceDescription", resourceCulture);
            }
        }
        
        internal static string zwave_node {
            get {
                return ResourceManager.GetString("zwave_node", resourceCulture);
            }
        }
        
        internal static string zwave_nodeCat {
            get {
                return ResourceManager.GetString("zwave_nodeCat", resourceCulture);
            }
        }
        
        internal static string zwave_nodeDescription {
            get {
                return ResourceManager.GetString("zwave_nodeDescription", resourceCulture);
            }
        }
        
        internal static string zwaveCtrl {
            get {
                return ResourceManager.GetString("zwaveCtrl", resourceCulture);
            }
        }
        
        internal static string zwaveCtrlCat {
            get {
                return ResourceManager.GetString("zwaveCtrlCat", resourceCulture);
            }
        }
        
        internal static string zwaveCtrlDescription {
            get {
                return ResourceManager.GetString("zwaveCtrlDescription", resourceCulture);
            }
        }
    }
}

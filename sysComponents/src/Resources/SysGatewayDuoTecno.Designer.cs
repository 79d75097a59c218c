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
    internal class SysGatewayDuoTecno {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayDuoTecno() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayDuoTecno", typeof(SysGatewayDuoTecno).Assembly);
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
        
        internal static string alarm {
            get {
                return ResourceManager.GetString("alarm", resourceCulture);
            }
        }
        
        internal static string authentication {
            get {
                return ResourceManager.GetString("authentication", resourceCulture);
            }
        }
        
        internal static string authenticationCat {
            get {
                return ResourceManager.GetString("authenticationCat", resourceCulture);
            }
        }
        
        internal static string authenticationDescription {
            get {
                return ResourceManager.GetString("authenticationDescription", resourceCulture);
            }
        }
        
        internal static string automations {
            get {
                return ResourceManager.GetString("automations", resourceCulture);
            }
        }
        
        internal static string automationsCat {
            get {
                return ResourceManager.GetString("automationsCat", resourceCulture);
            }
        }
        
        internal static string automationsDescription {
            get {
                return ResourceManager.GetString("automationsDescription", resourceCulture);
            }
        }
        
        internal static string button {
            get {
                return ResourceManager.GetString("button", resourceCulture);
            }
        }
        
        internal static string camera {
            get {
                return ResourceManager.GetString("camera", resourceCulture);
            }
        }
        
        internal static string central_unit {
            get {
                return ResourceManager.GetString("central_unit", resourceCulture);
            }
        }
        
        internal static string cmd_alarm {
            get {
                return ResourceManager.GetString("cmd_alarm", resourceCulture);
            }
        }
        
        internal static string cmd_alarm_prop_device {
            get {
                return ResourceManager.GetString("cmd_alarm_prop_device", resourceCulture);
            }
        }
        
        internal static string cmd_alarm_prop_zone {
            get {
                return ResourceManager.GetString("cmd_alarm_prop_zone", resourceCulture);
            }
        }
        
        internal static string cmd_auto_prop_interface {
            get {
                return ResourceManager.GetString("cmd_auto_prop_interface", resourceCulture);
            }
        }
        
        internal static string cmd_auto_prop_move {
            get {
                return ResourceManager.GetString("cmd_auto_prop_move", resourceCulture);
            }
        }
        
        internal static string cmd_auto_prop_point_group_PL {
            get {
                return ResourceManager.GetString("cmd_auto_prop_point_group_PL", resourceCulture);
            }
        }
        
        internal static string cmd_auto_prop_point_PL {
            get {
                return ResourceManager.GetString("cmd_auto_prop_point_PL", resourceCulture);
            }
        }
        
        internal static string cmd_auto_prop_point_room_PL {
            get {
                return ResourceManager.GetString("cmd_auto_prop_point_room_PL", resourceCulture);
            }
        }
        
        internal static string cmd_auto_prop_room {
            get {
                return ResourceManager.GetString("cmd_auto_prop_room", resourceCulture);
            }
        }
        
        internal static string cmd_automation {
            get {
                return ResourceManager.GetString("cmd_automation", resourceCulture);
            }
        }
        
        internal static string cmd_automation_general {
            get {
                return ResourceManager.GetString("cmd_automation_general", resourceCulture);
            }
        }
        
        internal static string cmd_automation_group {
            get {
                return ResourceManager.GetString("cmd_automation_group", resourceCulture);
            }
        }
        
        internal static string cmd_automation_room {
            get {
                return ResourceManager.GetString("cmd_automation_room", resourceCulture);
            }
        }
        
        internal static string cmd_automation_up_down {
            get {
                return ResourceManager.GetString("cmd_automation_up_down", resourceCulture);
            }
        }
        
        internal static string cmd_heat_cool_prop_zone {
            get {
                return ResourceManager.GetString("cmd_heat_cool_prop_zone", resourceCulture);
            }
        }
        
        internal static string cmd_heat_prop_external_temp {
            get {
                return ResourceManager.GetString("cmd_heat_prop_external_temp", resourceCulture);
            }
        }
        
        internal static string cmd_heat_prop_long_event {
            get {
                return ResourceManager.GetString("cmd_heat_prop_long_event", resourceCulture);
            }
        }
        
        internal static string cmd_heat_prop_mode {
            get {
                return ResourceManager.GetString("cmd_heat_prop_mode", resourceCulture);
            }
        }
        
        internal static string cmd_heat_prop_on_off {
            get {
                return ResourceManager.GetString("cmd_heat_prop_on_off", resourceCulture);
            }
        }
        
        internal static string cmd_heat_prop_set_temp {
            get {
                return ResourceManager.GetString("cmd_heat_prop_set_temp", resourceCulture);
            }
        }
        
        internal static string cmd_heat_set_external_temp {
            get {
                return ResourceManager.GetString("cmd_heat_set_external_temp", resourceCulture);
            }
        }
        
        internal static string cmd_heat_set_modality {
            get {
                return ResourceManager.GetString("cmd_heat_set_modality", resourceCulture);
            }
        }
        
        internal static string cmd_heat_set_on_off {
            get {
                return ResourceManager.GetString("cmd_heat_set_on_off", resourceCulture);
            }
        }
        
        internal static string cmd_heat_set_temperature {
            get {
                return ResourceManager.GetString("cmd_heat_set_temperature", resourceCulture);
            }
        }
        
        internal static string cmd_heating {
            get {
                return ResourceManager.GetString("cmd_heating", resourceCulture);
            }
        }
        
        internal static string cmd_light_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_dimmer", resourceCulture);
            }
        }
        
        internal static string cmd_light_general_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_general_dimmer", resourceCulture);
            }
        }
        
        internal static string cmd_light_general_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_light_general_ON_OFF", resourceCulture);
            }
        }
        
        internal static string cmd_light_general_timed {
            get {
                return ResourceManager.GetString("cmd_light_general_timed", resourceCulture);
            }
        }
        
        internal static string cmd_light_group_timed {
            get {
                return ResourceManager.GetString("cmd_light_group_timed", resourceCulture);
            }
        }
        
        internal static string cmd_light_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_light_ON_OFF", resourceCulture);
            }
        }
        
        internal static string cmd_light_point_point_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_light_point_point_ON_OFF", resourceCulture);
            }
        }
        
        internal static string cmd_light_point_point_timed {
            get {
                return ResourceManager.GetString("cmd_light_point_point_timed", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_prop_dimmer", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_dimmerDescription {
            get {
                return ResourceManager.GetString("cmd_light_prop_dimmerDescription", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_interface {
            get {
                return ResourceManager.GetString("cmd_light_prop_interface", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_node {
            get {
                return ResourceManager.GetString("cmd_light_prop_node", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_on_off {
            get {
                return ResourceManager.GetString("cmd_light_prop_on_off", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_on_offDescription {
            get {
                return ResourceManager.GetString("cmd_light_prop_on_offDescription", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_point_group_PL {
            get {
                return ResourceManager.GetString("cmd_light_prop_point_group_PL", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_point_room_PL {
            get {
                return ResourceManager.GetString("cmd_light_prop_point_room_PL", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_room {
            get {
                return ResourceManager.GetString("cmd_light_prop_room", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_timed {
            get {
                return ResourceManager.GetString("cmd_light_prop_timed", resourceCulture);
            }
        }
        
        internal static string cmd_light_prop_timedDescription {
            get {
                return ResourceManager.GetString("cmd_light_prop_timedDescription", resourceCulture);
            }
        }
        
        internal static string cmd_light_room_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_room_dimmer", resourceCulture);
            }
        }
        
        internal static string cmd_light_room_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_light_room_ON_OFF", resourceCulture);
            }
        }
        
        internal static string cmd_light_room_timed {
            get {
                return ResourceManager.GetString("cmd_light_room_timed", resourceCulture);
            }
        }
        
        internal static string cmd_ligth_prop_point_PL {
            get {
                return ResourceManager.GetString("cmd_ligth_prop_point_PL", resourceCulture);
            }
        }
        
        internal static string cmd_ligth_prop_unit {
            get {
                return ResourceManager.GetString("cmd_ligth_prop_unit", resourceCulture);
            }
        }
        
        internal static string cmd_scenario {
            get {
                return ResourceManager.GetString("cmd_scenario", resourceCulture);
            }
        }
        
        internal static string cmd_scenario_ID {
            get {
                return ResourceManager.GetString("cmd_scenario_ID", resourceCulture);
            }
        }
        
        internal static string cmd_scenario_prop_control_panel {
            get {
                return ResourceManager.GetString("cmd_scenario_prop_control_panel", resourceCulture);
            }
        }
        
        internal static string cmd_scenario_prop_control_panelDescription {
            get {
                return ResourceManager.GetString("cmd_scenario_prop_control_panelDescription", resourceCulture);
            }
        }
        
        internal static string cmd_scenario_prop_interface {
            get {
                return ResourceManager.GetString("cmd_scenario_prop_interface", resourceCulture);
            }
        }
        
        internal static string cmd_scenario_prop_interfaceDescription {
            get {
                return ResourceManager.GetString("cmd_scenario_prop_interfaceDescription", resourceCulture);
            }
        }
        
        internal static string cmd_sound_prop_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_sound_prop_ON_OFF", resourceCulture);
            }
        }
        
        internal static string cmd_sound_prop_PF {
            get {
                return ResourceManager.GetString("cmd_sound_prop_PF", resourceCulture);
            }
        }
        
        internal static string cmd_sound_prop_PF_for_area {
            get {
                return ResourceManager.GetString("cmd_sound_prop_PF_for_area", resourceCulture);
            }
        }
        
        internal static string cmd_sound_prop_room {
            get {
                return ResourceManager.GetString("cmd_sound_prop_room", resourceCulture);
            }
        }
        
        internal static string cmd_sound_prop_source {
            get {
                return ResourceManager.GetString("cmd_sound_prop_source", resourceCulture);
            }
        }
        
        internal static string cmd_sound_prop_volume {
            get {
                return ResourceManager.GetString("cmd_sound_prop_volume", resourceCulture);
            }
        }
        
        internal static string cmd_sound_SOURCE_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_sound_SOURCE_ON_OFF", resourceCulture);
            }
        }
        
        internal static string cmd_sound_SPEAKER_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_sound_SPEAKER_ON_OFF", resourceCulture);
            }
        }
        
        internal static string cmd_sound_VOLUME {
            get {
                return ResourceManager.GetString("cmd_sound_VOLUME", resourceCulture);
            }
        }
        
        internal static string cmd_temp_control_on_off {
            get {
                return ResourceManager.GetString("cmd_temp_control_on_off", resourceCulture);
            }
        }
        
        internal static string cmd_temp_control_setpoint {
            get {
                return ResourceManager.GetString("cmd_temp_control_setpoint", resourceCulture);
            }
        }
        
        internal static string cmd_temp_prop_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_temp_prop_ON_OFF", resourceCulture);
            }
        }
        
        internal static string cmd_temp_prop_temp {
            get {
                return ResourceManager.GetString("cmd_temp_prop_temp", resourceCulture);
            }
        }
        
        internal static string cmd_virtual_send_long {
            get {
                return ResourceManager.GetString("cmd_virtual_send_long", resourceCulture);
            }
        }
        
        internal static string cmd_virtual_send_pulse {
            get {
                return ResourceManager.GetString("cmd_virtual_send_pulse", resourceCulture);
            }
        }
        
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        internal static string control_panel {
            get {
                return ResourceManager.GetString("control_panel", resourceCulture);
            }
        }
        
        internal static string control_unit {
            get {
                return ResourceManager.GetString("control_unit", resourceCulture);
            }
        }
        
        internal static string DataCollectionEditorTitle {
            get {
                return ResourceManager.GetString("DataCollectionEditorTitle", resourceCulture);
            }
        }
        
        internal static string dataDescription {
            get {
                return ResourceManager.GetString("dataDescription", resourceCulture);
            }
        }
        
        internal static string DataPointName {
            get {
                return ResourceManager.GetString("DataPointName", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string device {
            get {
                return ResourceManager.GetString("device", resourceCulture);
            }
        }
        
        internal static string editor_alarm {
            get {
                return ResourceManager.GetString("editor_alarm", resourceCulture);
            }
        }
        
        internal static string editor_automation {
            get {
                return ResourceManager.GetString("editor_automation", resourceCulture);
            }
        }
        
        internal static string editor_button {
            get {
                return ResourceManager.GetString("editor_button", resourceCulture);
            }
        }
        
        internal static string editor_heating {
            get {
                return ResourceManager.GetString("editor_heating", resourceCulture);
            }
        }
        
        internal static string editor_light {
            get {
                return ResourceManager.GetString("editor_light", resourceCulture);
            }
        }
        
        internal static string editor_scene {
            get {
                return ResourceManager.GetString("editor_scene", resourceCulture);
            }
        }
        
        internal static string editor_sound {
            get {
                return ResourceManager.GetString("editor_sound", resourceCulture);
            }
        }
        
        internal static string environment {
            get {
                return ResourceManager.GetString("environment", resourceCulture);
            }
        }
        
        internal static string group_G {
            get {
                return ResourceManager.GetString("group_G", resourceCulture);
            }
        }
        
        internal static string heating {
            get {
                return ResourceManager.GetString("heating", resourceCulture);
            }
        }
        
        internal static string heatingCat {
            get {
                return ResourceManager.GetString("heatingCat", resourceCulture);
            }
        }
        
        internal static string heatingDescription {
            get {
                return ResourceManager.GetString("heatingDescription", resourceCulture);
            }
        }
        
        internal static string intercom {
            get {
                return ResourceManager.GetString("intercom", resourceCulture);
            }
        }
        
        internal static string interf {
            get {
                return ResourceManager.GetString("interf", resourceCulture);
            }
        }
        
        internal static string ip_address {
            get {
                return ResourceManager.GetString("ip_address", resourceCulture);
            }
        }
        
        internal static string ip_addressCat {
            get {
                return ResourceManager.GetString("ip_addressCat", resourceCulture);
            }
        }
        
        internal static string ip_addressDescription {
            get {
                return ResourceManager.GetString("ip_addressDescription", resourceCulture);
            }
        }
        
        internal static string ip_port {
            get {
                return ResourceManager.GetString("ip_port", resourceCulture);
            }
        }
        
        internal static string ip_portCat {
            get {
                return ResourceManager.GetString("ip_portCat", resourceCulture);
            }
        }
        
        internal static string ip_portDescription {
            get {
                return ResourceManager.GetString("ip_portDescription", resourceCulture);
            }
        }
        
        internal static string level {
            get {
                return ResourceManager.GetString("level", resourceCulture);
            }
        }
        
        internal static string light_point_PL {
            get {
                return ResourceManager.GetString("light_point_PL", resourceCulture);
            }
        }
        
        internal static string lights {
            get {
                return ResourceManager.GetString("lights", resourceCulture);
            }
        }
        
        internal static string lightsCat {
            get {
                return ResourceManager.GetString("lightsCat", resourceCulture);
            }
        }
        
        internal static string lightsDescription {
            get {
                return ResourceManager.GetString("lightsDescription", resourceCulture);
            }
        }
        
        internal static string loads {
            get {
                return ResourceManager.GetString("loads", resourceCulture);
            }
        }
        
        internal static string login_admin {
            get {
                return ResourceManager.GetString("login_admin", resourceCulture);
            }
        }
        
        internal static string login_user {
            get {
                return ResourceManager.GetString("login_user", resourceCulture);
            }
        }
        
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        internal static string name_alarm {
            get {
                return ResourceManager.GetString("name_alarm", resourceCulture);
            }
        }
        
        internal static string name_automation {
            get {
                return ResourceManager.GetString("name_automation", resourceCulture);
            }
        }
        
        internal static string name_button {
            get {
                return ResourceManager.GetString("name_button", resourceCulture);
            }
        }
        
        internal static string name_heating {
            get {
                return ResourceManager.GetString("name_heating", resourceCulture);
            }
        }
        
        internal static string name_light {
            get {
                return ResourceManager.GetString("name_light", resourceCulture);
            }
        }
        
        internal static string name_sound {
            get {
                return ResourceManager.GetString("name_sound", resourceCulture);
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
        
        internal static string password {
            get {
                return ResourceManager.GetString("password", resourceCulture);
            }
        }
        
        internal static string passwordCat {
            get {
                return ResourceManager.GetString("passwordCat", resourceCulture);
            }
        }
        
        internal static string passwordDescription {
            get {
                return ResourceManager.GetString("passwordDescription", resourceCulture);
            }
        }
        
        internal static string priority {
            get {
                return ResourceManager.GetString("priority", resourceCulture);
            }
        }
        
        internal static string probes {
            get {
                return ResourceManager.GetString("probes", resourceCulture);
            }
        }
        
        internal static string room_A {
            get {
                return ResourceManager.GetString("room_A", resourceCulture);
            }
        }
        
        internal static string scenario_number {
            get {
                return ResourceManager.GetString("scenario_number", resourceCulture);
            }
        }
        
        internal static string scenario_numberDescription {
            get {
                return ResourceManager.GetString("scenario_numberDescription", resourceCulture);
            }
        }
        
        internal static string scenes {
            get {
                return ResourceManager.GetString("scenes", resourceCulture);
            }
        }
        
        internal static string sensor {
            get {
                return ResourceManager.GetString("sensor", resourceCulture);
            }
        }
        
        internal static string sound {
            get {
                return ResourceManager.GetString("sound", resourceCulture);
            }
        }
        
        internal static string source_ID {
            get {
                return ResourceManager.GetString("source_ID", resourceCulture);
            }
        }
        
        internal static string speaker {
            get {
                return ResourceManager.GetString("speaker", resourceCulture);
            }
        }
        
        internal static string speaker_area {
            get {
                return ResourceManager.GetString("speaker_area", resourceCulture);
            }
        }
        
        internal static string zone {
            get {
                return ResourceManager.GetString("zone", resourceCulture);
            }
        }
    }
}

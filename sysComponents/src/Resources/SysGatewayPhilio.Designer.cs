namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Una classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayPhilio {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayPhilio() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayPhilio", typeof(SysGatewayPhilio).Assembly);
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
        ///   Cerca una stringa localizzata simile a {&quot;alarm_type&quot;:&quot;{0}&quot;,&quot;samples_time&quot;:&quot;20&quot;,&quot;device&quot;:&quot;{1}&quot;,&quot;zone&quot;:&quot;{2}&quot;}.
        /// </summary>
        internal static string cmd_alarm {
            get {
                return ResourceManager.GetString("cmd_alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Alarm only for device.
        /// </summary>
        internal static string cmd_alarm_prop_device {
            get {
                return ResourceManager.GetString("cmd_alarm_prop_device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Alarm Only for Zone alarm area (1 to 8)..
        /// </summary>
        internal static string cmd_alarm_prop_zone {
            get {
                return ResourceManager.GetString("cmd_alarm_prop_zone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Auto Interface to Gateway(&quot;332&quot;).
        /// </summary>
        internal static string cmd_auto_prop_interface {
            get {
                return ResourceManager.GetString("cmd_auto_prop_interface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use only if Auto_type is move action.
        /// </summary>
        internal static string cmd_auto_prop_move {
            get {
                return ResourceManager.GetString("cmd_auto_prop_move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comma separated list of point id for automation using point_point.
        /// </summary>
        internal static string cmd_auto_prop_point_group_PL {
            get {
                return ResourceManager.GetString("cmd_auto_prop_point_group_PL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Point automation using point_point(Lanlania Nodeid).
        /// </summary>
        internal static string cmd_auto_prop_point_PL {
            get {
                return ResourceManager.GetString("cmd_auto_prop_point_PL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Automation only for room,PointID comma separated in List of Point for room.
        /// </summary>
        internal static string cmd_auto_prop_point_room_PL {
            get {
                return ResourceManager.GetString("cmd_auto_prop_point_room_PL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Automation only for room.
        /// </summary>
        internal static string cmd_auto_prop_room {
            get {
                return ResourceManager.GetString("cmd_auto_prop_room", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;auto_type&quot;:&quot;{0}&quot;,&quot;direction&quot;:&quot;{1}&quot;,&quot;interface&quot;:&quot;{2}&quot;,&quot;room&quot;:&quot;{3}&quot;,&quot;point_group _PL&quot;:&quot;{4}&quot;,&quot;point&quot;:&quot;{5}&quot;,&quot;point_room_PL&quot;:&quot;{6}&quot;,&quot;Note&quot;: &quot;auto_types=general,group,room,point_point. For Point-point, interface and direction is not used. Direction= up,down. point_group_PL is Comma separated list of point&apos;s nodeId ; Example &quot;51,52,53&quot;.&quot;}.
        /// </summary>
        internal static string cmd_automation {
            get {
                return ResourceManager.GetString("cmd_automation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General automation for all based on direction and on interface.
        /// </summary>
        internal static string cmd_automation_general {
            get {
                return ResourceManager.GetString("cmd_automation_general", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;auto_type&quot;: &quot;1&quot;, &quot;direction&quot; : &quot;1&quot;, &quot;interface&quot;: &quot;332&quot;, &quot;point_group_ PL&quot;: &quot;51,52,53,54,55&quot;, &quot;note&quot;: &quot;Groups covering automation with Comma separated list of point&apos;s nodeId ; Example &quot;51,52,53&quot; &quot;}.
        /// </summary>
        internal static string cmd_automation_group {
            get {
                return ResourceManager.GetString("cmd_automation_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;auto_type&quot;:&quot;{0}&quot;,&quot;point&quot;:&quot;{1}&quot;,&quot;Note&quot;: &quot;Point-point only for single point..&quot;}.
        /// </summary>
        internal static string cmd_automation_point_point {
            get {
                return ResourceManager.GetString("cmd_automation_point_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;auto_type&quot;:&quot;{0}&quot;,&quot;point_room_PL&quot;:&quot;{1}&quot;,&quot;Note&quot;: &quot;List Only for Room Automation to list point&apos;s id comma separated&quot;}.
        /// </summary>
        internal static string cmd_automation_room {
            get {
                return ResourceManager.GetString("cmd_automation_room", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;heat_cool_action&quot;:&quot;{0}&quot;,&quot;zone&quot;:&quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_heat_cool_prop_zone {
            get {
                return ResourceManager.GetString("cmd_heat_cool_prop_zone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;temperature&quot;: &quot;{0}&quot;, &quot;room&quot;: &quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_heating {
            get {
                return ResourceManager.GetString("cmd_heating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;node_id&quot;: &quot;{1}&quot;, &quot;channel_id&quot;: &quot;{2}&quot;, &quot;room&quot;: &quot;{3}&quot;, &quot;on_off&quot;: &quot;{4}&quot;, &quot;timed&quot;: &quot;{5}&quot;, &quot;dimmer&quot;: &quot;{6}&quot;}.
        /// </summary>
        internal static string cmd_light_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_dimmer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;on_off&quot;: &quot;{1}&quot;, &quot;dimmer&quot;: &quot;{2}&quot;}.
        /// </summary>
        internal static string cmd_light_general_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_general_dimmer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;on_off&quot;: &quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_light_general_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_light_general_ON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;on_off&quot;: &quot;{1}&quot;, &quot;timed&quot;: &quot;{2}&quot;}.
        /// </summary>
        internal static string cmd_light_general_timed {
            get {
                return ResourceManager.GetString("cmd_light_general_timed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;point_group_PL&quot; :&quot;{1}&quot;, &quot;dimmer&quot;: &quot;{2}&quot;} {&quot;light_action&quot;: &quot;{3}&quot;,&quot;point_group_PL&quot; : &quot;{6}&quot;,&quot;dimmer&quot;: &quot;{7}&quot;}  &quot;light_action&quot;= light_group_dimmer = 8,light_up_dimmer = 9,light_down_dimmer = 10 ,light_stop = 11.
        /// </summary>
        internal static string cmd_light_group_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_group_dimmer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;,&quot;point_group_PL&quot; :&quot;{1}&quot;,&quot;on_off&quot;: &quot;{2}&quot;}; {&quot;light_action&quot;: &quot;{3}&quot;,&quot;point_group_PL&quot; :&quot;{4}&quot;,&quot;on_off&quot;: &quot;{5}&quot;} light_action=4,10.
        /// </summary>
        internal static string cmd_light_group_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_light_group_ON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;,&quot;point_group_PL&quot; :&quot;{1}&quot;, &quot;on_off&quot;: &quot;{2}&quot;, &quot;timed&quot;: &quot;{3}&quot;}; {&quot;light_action&quot;: &quot;{4}&quot;,&quot;point_group_PL&quot; :&quot;{5}&quot;,&quot;on_off&quot;: &quot;{6}&quot;, &quot;timed&quot;: &quot;{7}&quot;} light_action=5,11.
        /// </summary>
        internal static string cmd_light_group_timed {
            get {
                return ResourceManager.GetString("cmd_light_group_timed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;node_id&quot;: &quot;{1}&quot;, &quot;channel_id&quot;: &quot;{2}&quot;, &quot;on_off&quot;: &quot;{3}&quot;}.
        /// </summary>
        internal static string cmd_light_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_light_ON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;point&quot;: &quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_light_point_point {
            get {
                return ResourceManager.GetString("cmd_light_point_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Channel Id(for Booster).
        /// </summary>
        internal static string cmd_light_prop_channel_id {
            get {
                return ResourceManager.GetString("cmd_light_prop_channel_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use only if Light action is dimmer. Set 0 if not used. Dimmer value from 0(100% OFF) to 100(100% ON).
        /// </summary>
        internal static string cmd_light_prop_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_prop_dimmer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dimmer value from 0(100% OFF) to 100(100% ON).
        /// </summary>
        internal static string cmd_light_prop_dimmerDescription {
            get {
                return ResourceManager.GetString("cmd_light_prop_dimmerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use only if Light action is point to point or a single point..
        /// </summary>
        internal static string cmd_light_prop_node_id {
            get {
                return ResourceManager.GetString("cmd_light_prop_node_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use only if Light action is on/off, possible values: true-ON; false-OFF;.
        /// </summary>
        internal static string cmd_light_prop_on_off {
            get {
                return ResourceManager.GetString("cmd_light_prop_on_off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set a true to turn on or false to switch off.
        /// </summary>
        internal static string cmd_light_prop_on_offDescription {
            get {
                return ResourceManager.GetString("cmd_light_prop_on_offDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use only if Light action is "room". Philio room name{kitchen,living,bedroom,bedroom2,bedroom3,bedroom4,{user_defined}}.
        /// </summary>
        internal static string cmd_light_prop_room {
            get {
                return ResourceManager.GetString("cmd_light_prop_room", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use only if Light action is Timed, feature not available now.
        /// </summary>
        internal static string cmd_light_prop_timed {
            get {
                return ResourceManager.GetString("cmd_light_prop_timed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Timed value...
        /// </summary>
        internal static string cmd_light_prop_timedDescription {
            get {
                return ResourceManager.GetString("cmd_light_prop_timedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;room&quot;: &quot;{1}&quot;, &quot;on_off&quot;: &quot;{2}&quot;, &quot;timed&quot;: &quot;{3}&quot;, &quot;dimmer&quot;: &quot;{4}&quot;}.
        /// </summary>
        internal static string cmd_light_room_dimmer {
            get {
                return ResourceManager.GetString("cmd_light_room_dimmer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;room&quot;: &quot;{1}&quot;, &quot;on_off&quot;: &quot;{2}&quot;, &quot;node_id&quot;: &quot;{3}&quot;}.
        /// </summary>
        internal static string cmd_light_room_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_light_room_ON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;light_action&quot;: &quot;{0}&quot;, &quot;room&quot;: &quot;{1}&quot;, &quot;on_off&quot;: &quot;{2}&quot;, &quot;node_id&quot;: &quot;{3}&quot;, &quot;timed&quot;: &quot;{4}&quot;}.
        /// </summary>
        internal static string cmd_light_room_timed {
            get {
                return ResourceManager.GetString("cmd_light_room_timed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comma separated list of point id for light&apos; point point action.
        /// </summary>
        internal static string cmd_ligth_prop_point_PL {
            get {
                return ResourceManager.GetString("cmd_ligth_prop_point_PL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send to an Philio Driver.
        /// </summary>
        internal static string cmd_prop_json_string {
            get {
                return ResourceManager.GetString("cmd_prop_json_string", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Commands to change Scenario.
        /// </summary>
        internal static string cmd_scenario {
            get {
                return ResourceManager.GetString("cmd_scenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;control_panel&quot;:&quot;{0}&quot;,&quot;interface&quot;:&quot;{0}&quot;,&quot;scenario&quot;:&quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_scenario_ID {
            get {
                return ResourceManager.GetString("cmd_scenario_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Source to Send data (NotLinked) = 257 or a Control Panel(Linked in touchpanels) 1 to 128.
        /// </summary>
        internal static string cmd_scenario_prop_control_panel {
            get {
                return ResourceManager.GetString("cmd_scenario_prop_control_panel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a set`control_panel` to a value (NotLinked) = 257 or a `Control Panel` (Linked in touchpanels) 1 to 128.
        /// </summary>
        internal static string cmd_scenario_prop_control_panelDescription {
            get {
                return ResourceManager.GetString("cmd_scenario_prop_control_panelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Source type to Send Action(332 Software or Gateway).
        /// </summary>
        internal static string cmd_scenario_prop_interface {
            get {
                return ResourceManager.GetString("cmd_scenario_prop_interface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Only for package! do not use it..
        /// </summary>
        internal static string cmd_scenario_prop_interfaceDescription {
            get {
                return ResourceManager.GetString("cmd_scenario_prop_interfaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;top&quot;: &quot;0&quot;, &quot;left&quot;: &quot;0&quot;, &quot;object_name&quot;: &quot;&quot;, &quot;propType&quot;: &quot;6&quot;, &quot;scr&quot;: &quot;Philio&quot;, &quot;value&quot;: &quot;{&quot;light_action&quot;:&quot;7&quot;,&quot;on_off&quot;:&quot;{0}&quot;,&quot;room&quot;:&quot;{1}&quot;,&quot;node_id&quot;:&quot;{2}&quot;,&quot;channel_id&quot;:&quot;{3}&quot;,&quot;timed&quot;:&quot;{4}&quot;,&quot;dimmer&quot;:&quot;{5}&quot;}&quot;, &quot;guid&quot;: &quot;&quot;, &quot;guid_object&quot;: &quot;&quot;, &quot;odbduid&quot;: &quot;&quot;}.
        /// </summary>
        internal static string cmd_send_json_cmd {
            get {
                return ResourceManager.GetString("cmd_send_json_cmd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;sound_action&quot;: &quot;{0}&quot;, &quot;room&quot;: &quot;{1}&quot;,&quot;on_off&quot;: &quot;{2}&quot;}.
        /// </summary>
        internal static string cmd_sound_prop_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_sound_prop_ON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;sound_action&quot;: &quot;{0}&quot;, &quot;room&quot;: &quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_sound_prop_PF {
            get {
                return ResourceManager.GetString("cmd_sound_prop_PF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;sound_action&quot;: &quot;{0}&quot;,&quot;list_room&quot;: &quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_sound_prop_PF_for_area {
            get {
                return ResourceManager.GetString("cmd_sound_prop_PF_for_area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Room PL used when action are SPEAKER_ON_OFF or PF_for_area room= 0,1,2.
        /// </summary>
        internal static string cmd_sound_prop_room {
            get {
                return ResourceManager.GetString("cmd_sound_prop_room", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Change Source(1 to 5).
        /// </summary>
        internal static string cmd_sound_prop_source {
            get {
                return ResourceManager.GetString("cmd_sound_prop_source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set Volume(0 to 30).
        /// </summary>
        internal static string cmd_sound_prop_volume {
            get {
                return ResourceManager.GetString("cmd_sound_prop_volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;sound_action&quot;: &quot;{0}&quot;,&quot;on_off&quot;:&quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_sound_SOURCE_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_sound_SOURCE_ON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;sound_action&quot;: &quot;{0}&quot;,&quot;list_room&quot;:&quot;{1}&quot;,&quot;on_off&quot;:&quot;{2}&quot;}.
        /// </summary>
        internal static string cmd_sound_SPEAKER_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_sound_SPEAKER_ON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;sound_action&quot;: &quot;{0}&quot;, &quot;volume&quot;: &quot;{1}&quot;}.
        /// </summary>
        internal static string cmd_sound_VOLUME {
            get {
                return ResourceManager.GetString("cmd_sound_VOLUME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;control_panel&quot;:&quot;{0}&quot;, &quot;interface&quot;:&quot;{1}&quot;,&quot;on_off&quot;:&quot;{2}&quot;}.
        /// </summary>
        internal static string cmd_temp_control_on_off {
            get {
                return ResourceManager.GetString("cmd_temp_control_on_off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;control_panel&quot;:&quot;{0}&quot;, &quot;interface&quot;:&quot;{1}&quot;,&quot;temp_setpoint&quot;:&quot;{2}&quot;}.
        /// </summary>
        internal static string cmd_temp_control_setpoint {
            get {
                return ResourceManager.GetString("cmd_temp_control_setpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;temp_action&quot;: &quot;{0}&quot;, &quot;room&quot;: &quot;{1}&quot;, &quot;on_off&quot;: &quot;{2}&quot;}.
        /// </summary>
        internal static string cmd_temp_prop_ON_OFF {
            get {
                return ResourceManager.GetString("cmd_temp_prop_ON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;temp_action&quot;: &quot;{0}&quot;, &quot;room&quot;: &quot;{1}&quot;, &quot;on_off&quot;: &quot;{2}&quot;, &quot;temperature&quot;: &quot;{3}&quot;}.
        /// </summary>
        internal static string cmd_temp_prop_temp {
            get {
                return ResourceManager.GetString("cmd_temp_prop_temp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Port number.
        /// </summary>
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial port COM number..
        /// </summary>
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Control Panel.
        /// </summary>
        internal static string control_panel {
            get {
                return ResourceManager.GetString("control_panel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Control Unit.
        /// </summary>
        internal static string control_unit {
            get {
                return ResourceManager.GetString("control_unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Point List Editor.
        /// </summary>
        internal static string DataCollectionEditorTitle {
            get {
                return ResourceManager.GetString("DataCollectionEditorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Points.
        /// </summary>
        internal static string dataDescription {
            get {
                return ResourceManager.GetString("dataDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device.
        /// </summary>
        internal static string device {
            get {
                return ResourceManager.GetString("device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Light Editor.
        /// </summary>
        internal static string editor_light {
            get {
                return ResourceManager.GetString("editor_light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Address.
        /// </summary>
        internal static string ip_address {
            get {
                return ResourceManager.GetString("ip_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string ip_addressCat {
            get {
                return ResourceManager.GetString("ip_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device IP.
        /// </summary>
        internal static string ip_addressDescription {
            get {
                return ResourceManager.GetString("ip_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Port.
        /// </summary>
        internal static string ip_port {
            get {
                return ResourceManager.GetString("ip_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string ip_portCat {
            get {
                return ResourceManager.GetString("ip_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Port - Default 17998.
        /// </summary>
        internal static string ip_portDescription {
            get {
                return ResourceManager.GetString("ip_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {&quot;alarm_type&quot;:&quot;0&quot;,&quot;samples_time&quot;:&quot;20&quot;,&quot;device&quot;:&quot;{0}&quot;,&quot;zone&quot;:&quot;{1}&quot;}.
        /// </summary>
        internal static string level {
            get {
                return ResourceManager.GetString("level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lights point to point editor.
        /// </summary>
        internal static string light_point_PL {
            get {
                return ResourceManager.GetString("light_point_PL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Light Control.
        /// </summary>
        internal static string lights {
            get {
                return ResourceManager.GetString("lights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string lightsCat {
            get {
                return ResourceManager.GetString("lightsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a In only Linked，export to sqlite_57 database for point to point lights.
        /// </summary>
        internal static string lightsDescription {
            get {
                return ResourceManager.GetString("lightsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Models are created manually with a loads installed.
        /// </summary>
        internal static string loads {
            get {
                return ResourceManager.GetString("loads", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a CMD_alarm.
        /// </summary>
        internal static string name_alarm {
            get {
                return ResourceManager.GetString("name_alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a CMD_automation.
        /// </summary>
        internal static string name_automation {
            get {
                return ResourceManager.GetString("name_automation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command Button.
        /// </summary>
        internal static string name_button {
            get {
                return ResourceManager.GetString("name_button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a CMD_heating.
        /// </summary>
        internal static string name_heating {
            get {
                return ResourceManager.GetString("name_heating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a CMD_light.
        /// </summary>
        internal static string name_light {
            get {
                return ResourceManager.GetString("name_light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a CMD_sound.
        /// </summary>
        internal static string name_sound {
            get {
                return ResourceManager.GetString("name_sound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DefaultLabel.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DescriptionHTML.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a NameInHTML.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password.
        /// </summary>
        internal static string password {
            get {
                return ResourceManager.GetString("password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string passwordCat {
            get {
                return ResourceManager.GetString("passwordCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User password for server communication.
        /// </summary>
        internal static string passwordDescription {
            get {
                return ResourceManager.GetString("passwordDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scenario number to change.
        /// </summary>
        internal static string scenario_number {
            get {
                return ResourceManager.GetString("scenario_number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scenario number to change.
        /// </summary>
        internal static string scenario_numberDescription {
            get {
                return ResourceManager.GetString("scenario_numberDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Username.
        /// </summary>
        internal static string username {
            get {
                return ResourceManager.GetString("username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string usernameCat {
            get {
                return ResourceManager.GetString("usernameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User for server communication.
        /// </summary>
        internal static string usernameDescription {
            get {
                return ResourceManager.GetString("usernameDescription", resourceCulture);
            }
        }
    }
}

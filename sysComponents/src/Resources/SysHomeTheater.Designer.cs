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
    internal class SysHomeTheater {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysHomeTheater() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysHomeTheater", typeof(SysHomeTheater).Assembly);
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
        ///   Cerca una stringa localizzata simile a COM Port number.
        /// </summary>
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device definition.
        /// </summary>
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a COM number.
        /// </summary>
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom Command.
        /// </summary>
        internal static string custom_command {
            get {
                return ResourceManager.GetString("custom_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Component constructor.
        /// </summary>
        internal static string device {
            get {
                return ResourceManager.GetString("device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quick management.
        /// </summary>
        internal static string deviceCat {
            get {
                return ResourceManager.GetString("deviceCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lista device that you can select.
        /// </summary>
        internal static string deviceDescription {
            get {
                return ResourceManager.GetString("deviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Digital mode.
        /// </summary>
        internal static string digital_mode {
            get {
                return ResourceManager.GetString("digital_mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a get active input.
        /// </summary>
        internal static string getActiveInput {
            get {
                return ResourceManager.GetString("getActiveInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a get audiotype.
        /// </summary>
        internal static string getAudioType {
            get {
                return ResourceManager.GetString("getAudioType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a get display text.
        /// </summary>
        internal static string getDisplayText {
            get {
                return ResourceManager.GetString("getDisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a get power status.
        /// </summary>
        internal static string getPowerStatus {
            get {
                return ResourceManager.GetString("getPowerStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a get tuner freq.
        /// </summary>
        internal static string getTunerFreq {
            get {
                return ResourceManager.GetString("getTunerFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a get tuner station.
        /// </summary>
        internal static string getTunerStation {
            get {
                return ResourceManager.GetString("getTunerStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a get video type.
        /// </summary>
        internal static string getVideoType {
            get {
                return ResourceManager.GetString("getVideoType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a get volume.
        /// </summary>
        internal static string getVolume {
            get {
                return ResourceManager.GetString("getVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Com port.
        /// </summary>
        internal static string host {
            get {
                return ResourceManager.GetString("host", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device definition.
        /// </summary>
        internal static string hostCat {
            get {
                return ResourceManager.GetString("hostCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Com port.
        /// </summary>
        internal static string hostDescription {
            get {
                return ResourceManager.GetString("hostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Main source.
        /// </summary>
        internal static string main_source {
            get {
                return ResourceManager.GetString("main_source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Main source audio.
        /// </summary>
        internal static string main_source_audio {
            get {
                return ResourceManager.GetString("main_source_audio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Main source video.
        /// </summary>
        internal static string main_source_video {
            get {
                return ResourceManager.GetString("main_source_video", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value for mute state.
        /// </summary>
        internal static string mute_value {
            get {
                return ResourceManager.GetString("mute_value", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Device definition.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Name.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys HomeTheater.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This component allow to control Home &amp; Theater devices through HTTP/XML or RS-232 serial port protocol (VX File needs to be updated acCat-ly).
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys HomeTheater  (Sys HomeTheater).
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a OSD visible.
        /// </summary>
        internal static string osd_enable {
            get {
                return ResourceManager.GetString("osd_enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value for switch OFF device.
        /// </summary>
        internal static string power_value {
            get {
                return ResourceManager.GetString("power_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send custom command.
        /// </summary>
        internal static string sendCustomCommand {
            get {
                return ResourceManager.GetString("sendCustomCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set audio source.
        /// </summary>
        internal static string setAudioSource {
            get {
                return ResourceManager.GetString("setAudioSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set bass down.
        /// </summary>
        internal static string setBassDown {
            get {
                return ResourceManager.GetString("setBassDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set Bass Up.
        /// </summary>
        internal static string setBassUp {
            get {
                return ResourceManager.GetString("setBassUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set digital mode.
        /// </summary>
        internal static string setDigitalMode {
            get {
                return ResourceManager.GetString("setDigitalMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set info menu.
        /// </summary>
        internal static string setInfoMenu {
            get {
                return ResourceManager.GetString("setInfoMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set main source.
        /// </summary>
        internal static string setMainSource {
            get {
                return ResourceManager.GetString("setMainSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set mute state.
        /// </summary>
        internal static string setMuteState {
            get {
                return ResourceManager.GetString("setMuteState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set option menu.
        /// </summary>
        internal static string setOptionMenu {
            get {
                return ResourceManager.GetString("setOptionMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set OSD back.
        /// </summary>
        internal static string setOSDBack {
            get {
                return ResourceManager.GetString("setOSDBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set OSD down.
        /// </summary>
        internal static string setOSDDown {
            get {
                return ResourceManager.GetString("setOSDDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set OSD enter.
        /// </summary>
        internal static string setOSDEnter {
            get {
                return ResourceManager.GetString("setOSDEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set OSD left.
        /// </summary>
        internal static string setOSDLeft {
            get {
                return ResourceManager.GetString("setOSDLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set OSD on state.
        /// </summary>
        internal static string setOSDOnState {
            get {
                return ResourceManager.GetString("setOSDOnState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set OSD right.
        /// </summary>
        internal static string setOSDRight {
            get {
                return ResourceManager.GetString("setOSDRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set OSD up.
        /// </summary>
        internal static string setOSDUp {
            get {
                return ResourceManager.GetString("setOSDUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set power on state.
        /// </summary>
        internal static string setPowerOnState {
            get {
                return ResourceManager.GetString("setPowerOnState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set subwoofer on state.
        /// </summary>
        internal static string setSubOnState {
            get {
                return ResourceManager.GetString("setSubOnState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set surround mode.
        /// </summary>
        internal static string setSurroundMode {
            get {
                return ResourceManager.GetString("setSurroundMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set treble down.
        /// </summary>
        internal static string setTrebleDown {
            get {
                return ResourceManager.GetString("setTrebleDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set treble up.
        /// </summary>
        internal static string setTrebleUp {
            get {
                return ResourceManager.GetString("setTrebleUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set tuner auto search.
        /// </summary>
        internal static string setTunerAutoSearch {
            get {
                return ResourceManager.GetString("setTunerAutoSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set tuner down.
        /// </summary>
        internal static string setTunerDown {
            get {
                return ResourceManager.GetString("setTunerDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set tuner freq down.
        /// </summary>
        internal static string setTunerFreqDown {
            get {
                return ResourceManager.GetString("setTunerFreqDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set tuner freq up.
        /// </summary>
        internal static string setTunerFreqUp {
            get {
                return ResourceManager.GetString("setTunerFreqUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set tuner stop search.
        /// </summary>
        internal static string setTunerStopSearch {
            get {
                return ResourceManager.GetString("setTunerStopSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set tuner up.
        /// </summary>
        internal static string setTunerUp {
            get {
                return ResourceManager.GetString("setTunerUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set video source.
        /// </summary>
        internal static string setVideoSource {
            get {
                return ResourceManager.GetString("setVideoSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set volume.
        /// </summary>
        internal static string setVolume {
            get {
                return ResourceManager.GetString("setVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set volume down.
        /// </summary>
        internal static string setVolumeDown {
            get {
                return ResourceManager.GetString("setVolumeDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set volume up.
        /// </summary>
        internal static string setVolumeUp {
            get {
                return ResourceManager.GetString("setVolumeUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Subwoofer visible.
        /// </summary>
        internal static string sub_enable {
            get {
                return ResourceManager.GetString("sub_enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Subzone.
        /// </summary>
        internal static string subzone {
            get {
                return ResourceManager.GetString("subzone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a TCP Port.
        /// </summary>
        internal static string tcp_port {
            get {
                return ResourceManager.GetString("tcp_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device definition.
        /// </summary>
        internal static string tcp_portCat {
            get {
                return ResourceManager.GetString("tcp_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Port number.
        /// </summary>
        internal static string tcp_portDescription {
            get {
                return ResourceManager.GetString("tcp_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use serial port.
        /// </summary>
        internal static string use_comm_port {
            get {
                return ResourceManager.GetString("use_comm_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quick management.
        /// </summary>
        internal static string use_comm_portCat {
            get {
                return ResourceManager.GetString("use_comm_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The option thought show the KNX objects.
        /// </summary>
        internal static string use_comm_portDescription {
            get {
                return ResourceManager.GetString("use_comm_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Percent.
        /// </summary>
        internal static string volume_0_100 {
            get {
                return ResourceManager.GetString("volume_0_100", resourceCulture);
            }
        }
    }
}

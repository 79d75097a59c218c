namespace sysComponents.Resources {
    using System;

    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysSonosPlayer {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSonosPlayer() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSonosPlayer", typeof(SysSonosPlayer).Assembly);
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
        ///   Cerca una stringa localizzata simile a Desidered volume for 10&apos; alarm.
        /// </summary>
        internal static string desidered_volume {
            get {
                return ResourceManager.GetString("desidered_volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Host.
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
        ///   Cerca una stringa localizzata simile a IP address Sonos device (&apos;List Devices&apos; button allows to get all devices installed &lt;i&gt;- only the first time -&lt;/i&gt;)..
        /// </summary>
        internal static string hostDescription {
            get {
                return ResourceManager.GetString("hostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value for unmute system volume.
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
        ///   Cerca una stringa localizzata simile a Object definition.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Name of the component to be used when referencing the component through Virtual KNX and API.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sonos.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This component allow to control a Sonos device thought HTTP/XML protocol and its VX.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sonos Player.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Play the audio from a network file.
        /// </summary>
        internal static string Play_the_audio_from_a_network_file {
            get {
                return ResourceManager.GetString("Play_the_audio_from_a_network_file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Play the audio from a streaming.
        /// </summary>
        internal static string Play_the_audio_from_a_streaming {
            get {
                return ResourceManager.GetString("Play_the_audio_from_a_streaming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Play the Audio from Audio &quot;IN&quot; plug.
        /// </summary>
        internal static string Play_the_Audio_from_Audio_IN_plug {
            get {
                return ResourceManager.GetString("Play_the_Audio_from_Audio_IN_plug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Player.
        /// </summary>
        internal static string Player {
            get {
                return ResourceManager.GetString("Player", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Put the device in Mute state.
        /// </summary>
        internal static string Put_the_device_in_Mute_state {
            get {
                return ResourceManager.GetString("Put_the_device_in_Mute_state", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Put the device in PLAY state.
        /// </summary>
        internal static string Put_the_device_in_PLAY_state {
            get {
                return ResourceManager.GetString("Put_the_device_in_PLAY_state", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Put the device in STOP state.
        /// </summary>
        internal static string Put_the_device_in_STOP_state {
            get {
                return ResourceManager.GetString("Put_the_device_in_STOP_state", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set value for volume.
        /// </summary>
        internal static string Set_value_for_volume {
            get {
                return ResourceManager.GetString("Set_value_for_volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Skip track Backward.
        /// </summary>
        internal static string Skip_track_backward {
            get {
                return ResourceManager.GetString("Skip_track_backward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Skip track forward.
        /// </summary>
        internal static string Skip_track_forward {
            get {
                return ResourceManager.GetString("Skip_track_forward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Source file.
        /// </summary>
        internal static string source_file {
            get {
                return ResourceManager.GetString("source_file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group Feed Back.
        /// </summary>
        internal static string start_stop_fb_group {
            get {
                return ResourceManager.GetString("start_stop_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device status.
        /// </summary>
        internal static string start_stop_fb_groupCat {
            get {
                return ResourceManager.GetString("start_stop_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a These objects are not internal states of the plug-in but represented the state of the device..
        /// </summary>
        internal static string start_stop_fb_groupDescription {
            get {
                return ResourceManager.GetString("start_stop_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group Start Stop.
        /// </summary>
        internal static string start_stop_group {
            get {
                return ResourceManager.GetString("start_stop_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command.
        /// </summary>
        internal static string start_stop_groupCat {
            get {
                return ResourceManager.GetString("start_stop_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Objects for manage started and stopped state of the player..
        /// </summary>
        internal static string start_stop_groupDescription {
            get {
                return ResourceManager.GetString("start_stop_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Source stream url.
        /// </summary>
        internal static string stream_file {
            get {
                return ResourceManager.GetString("stream_file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group Tracks.
        /// </summary>
        internal static string tracks_group {
            get {
                return ResourceManager.GetString("tracks_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tracks.
        /// </summary>
        internal static string tracks_groupCat {
            get {
                return ResourceManager.GetString("tracks_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Objects for play the audio tracks in your network (&quot;Source file&quot;), a streaming (&quot;Surce file&quot;) or in your local audio input &quot;AUX&quot; (&quot;STOP state&quot; must be in OFF state)..
        /// </summary>
        internal static string tracks_groupDescription {
            get {
                return ResourceManager.GetString("tracks_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use KNX objects.
        /// </summary>
        internal static string use_knx {
            get {
                return ResourceManager.GetString("use_knx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quick management.
        /// </summary>
        internal static string use_knxCat {
            get {
                return ResourceManager.GetString("use_knxCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The option thought hide KNX objects .
        /// </summary>
        internal static string use_knxDescription {
            get {
                return ResourceManager.GetString("use_knxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use mute button.
        /// </summary>
        internal static string use_mute {
            get {
                return ResourceManager.GetString("use_mute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Extra option.
        /// </summary>
        internal static string use_muteCat {
            get {
                return ResourceManager.GetString("use_muteCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Using this option you can have one small button for mute the device.
        ///This feature want save more space in the webPage.
        ///CAREFUL: this mute is system  mute, this mean that the volunme on the device is minate and not unistalled..
        /// </summary>
        internal static string use_muteDescription {
            get {
                return ResourceManager.GetString("use_muteDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Volume down the device.
        /// </summary>
        internal static string Volume_down_the_device {
            get {
                return ResourceManager.GetString("Volume_down_the_device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Volume.
        /// </summary>
        internal static string volume_group {
            get {
                return ResourceManager.GetString("volume_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Volume.
        /// </summary>
        internal static string volume_groupCat {
            get {
                return ResourceManager.GetString("volume_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Objects for manage the volume of the player .
        /// </summary>
        internal static string volume_groupDescription {
            get {
                return ResourceManager.GetString("volume_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Volume up the device.
        /// </summary>
        internal static string Volume_up_the_device {
            get {
                return ResourceManager.GetString("Volume_up_the_device", resourceCulture);
            }
        }
    }
}

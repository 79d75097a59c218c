namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysSonosPlayerExt {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSonosPlayerExt() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSonosPlayerExt", typeof(SysSonosPlayerExt).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string change_group_volume_if_coordinator {
            get {
                return ResourceManager.GetString("change_group_volume_if_coordinator", resourceCulture);
            }
        }
        internal static string change_group_volume_if_coordinatorCat {
            get {
                return ResourceManager.GetString("change_group_volume_if_coordinatorCat", resourceCulture);
            }
        }
        internal static string change_group_volume_if_coordinatorDescription {
            get {
                return ResourceManager.GetString("change_group_volume_if_coordinatorDescription", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string desiredVolume {
            get {
                return ResourceManager.GetString("desiredVolume", resourceCulture);
            }
        }
        internal static string favorite_select_group {
            get {
                return ResourceManager.GetString("favorite_select_group", resourceCulture);
            }
        }
        internal static string favorite_select_groupCat {
            get {
                return ResourceManager.GetString("favorite_select_groupCat", resourceCulture);
            }
        }
        internal static string favorite_select_groupDescription {
            get {
                return ResourceManager.GetString("favorite_select_groupDescription", resourceCulture);
            }
        }
        internal static string favoriteNumber {
            get {
                return ResourceManager.GetString("favoriteNumber", resourceCulture);
            }
        }
        internal static string fileUrl {
            get {
                return ResourceManager.GetString("fileUrl", resourceCulture);
            }
        }
        internal static string Get_mute_status {
            get {
                return ResourceManager.GetString("Get_mute_status", resourceCulture);
            }
        }
        internal static string Get_the_current_track_album {
            get {
                return ResourceManager.GetString("Get_the_current_track_album", resourceCulture);
            }
        }
        internal static string Get_the_current_track_artist {
            get {
                return ResourceManager.GetString("Get_the_current_track_artist", resourceCulture);
            }
        }
        internal static string Get_the_current_track_cover_URL {
            get {
                return ResourceManager.GetString("Get_the_current_track_cover_URL", resourceCulture);
            }
        }
        internal static string Get_the_current_track_title {
            get {
                return ResourceManager.GetString("Get_the_current_track_title", resourceCulture);
            }
        }
        internal static string Get_the_current_volume {
            get {
                return ResourceManager.GetString("Get_the_current_volume", resourceCulture);
            }
        }
        internal static string Get_the_last_invoked_playlist {
            get {
                return ResourceManager.GetString("Get_the_last_invoked_playlist", resourceCulture);
            }
        }
        internal static string Get_the_play_status {
            get {
                return ResourceManager.GetString("Get_the_play_status", resourceCulture);
            }
        }
        internal static string Get_the_repeat_status {
            get {
                return ResourceManager.GetString("Get_the_repeat_status", resourceCulture);
            }
        }
        internal static string Get_the_shuffle_status {
            get {
                return ResourceManager.GetString("Get_the_shuffle_status", resourceCulture);
            }
        }
        internal static string host {
            get {
                return ResourceManager.GetString("host", resourceCulture);
            }
        }
        internal static string hostCat {
            get {
                return ResourceManager.GetString("hostCat", resourceCulture);
            }
        }
        internal static string hostDescription {
            get {
                return ResourceManager.GetString("hostDescription", resourceCulture);
            }
        }
        internal static string line_in_fb_group {
            get {
                return ResourceManager.GetString("line_in_fb_group", resourceCulture);
            }
        }
        internal static string line_in_fb_groupCat {
            get {
                return ResourceManager.GetString("line_in_fb_groupCat", resourceCulture);
            }
        }
        internal static string line_in_fb_groupDescription {
            get {
                return ResourceManager.GetString("line_in_fb_groupDescription", resourceCulture);
            }
        }
        internal static string line_in_group {
            get {
                return ResourceManager.GetString("line_in_group", resourceCulture);
            }
        }
        internal static string line_in_groupCat {
            get {
                return ResourceManager.GetString("line_in_groupCat", resourceCulture);
            }
        }
        internal static string line_in_groupDescription {
            get {
                return ResourceManager.GetString("line_in_groupDescription", resourceCulture);
            }
        }
        internal static string MAC {
            get {
                return ResourceManager.GetString("MAC", resourceCulture);
            }
        }
        internal static string MACCat {
            get {
                return ResourceManager.GetString("MACCat", resourceCulture);
            }
        }
        internal static string MACDescription {
            get {
                return ResourceManager.GetString("MACDescription", resourceCulture);
            }
        }
        internal static string mute_fb_group {
            get {
                return ResourceManager.GetString("mute_fb_group", resourceCulture);
            }
        }
        internal static string mute_fb_groupCat {
            get {
                return ResourceManager.GetString("mute_fb_groupCat", resourceCulture);
            }
        }
        internal static string mute_fb_groupDescription {
            get {
                return ResourceManager.GetString("mute_fb_groupDescription", resourceCulture);
            }
        }
        internal static string mute_group {
            get {
                return ResourceManager.GetString("mute_group", resourceCulture);
            }
        }
        internal static string mute_groupCat {
            get {
                return ResourceManager.GetString("mute_groupCat", resourceCulture);
            }
        }
        internal static string mute_groupDescription {
            get {
                return ResourceManager.GetString("mute_groupDescription", resourceCulture);
            }
        }
        internal static string muteValue {
            get {
                return ResourceManager.GetString("muteValue", resourceCulture);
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
        internal static string next_group {
            get {
                return ResourceManager.GetString("next_group", resourceCulture);
            }
        }
        internal static string next_groupCat {
            get {
                return ResourceManager.GetString("next_groupCat", resourceCulture);
            }
        }
        internal static string next_groupDescription {
            get {
                return ResourceManager.GetString("next_groupDescription", resourceCulture);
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
        internal static string player {
            get {
                return ResourceManager.GetString("player", resourceCulture);
            }
        }
        internal static string Players {
            get {
                return ResourceManager.GetString("Players", resourceCulture);
            }
        }
        internal static string playlist_select_fb_group {
            get {
                return ResourceManager.GetString("playlist_select_fb_group", resourceCulture);
            }
        }
        internal static string playlist_select_fb_groupCat {
            get {
                return ResourceManager.GetString("playlist_select_fb_groupCat", resourceCulture);
            }
        }
        internal static string playlist_select_fb_groupDescription {
            get {
                return ResourceManager.GetString("playlist_select_fb_groupDescription", resourceCulture);
            }
        }
        internal static string playlist_select_group {
            get {
                return ResourceManager.GetString("playlist_select_group", resourceCulture);
            }
        }
        internal static string playlist_select_groupCat {
            get {
                return ResourceManager.GetString("playlist_select_groupCat", resourceCulture);
            }
        }
        internal static string playlist_select_groupDescription {
            get {
                return ResourceManager.GetString("playlist_select_groupDescription", resourceCulture);
            }
        }
        internal static string playlist_title_group {
            get {
                return ResourceManager.GetString("playlist_title_group", resourceCulture);
            }
        }
        internal static string playlist_title_groupCat {
            get {
                return ResourceManager.GetString("playlist_title_groupCat", resourceCulture);
            }
        }
        internal static string playlist_title_groupDescription {
            get {
                return ResourceManager.GetString("playlist_title_groupDescription", resourceCulture);
            }
        }
        internal static string playlistName {
            get {
                return ResourceManager.GetString("playlistName", resourceCulture);
            }
        }
        internal static string playlistNumber {
            get {
                return ResourceManager.GetString("playlistNumber", resourceCulture);
            }
        }
        internal static string previous_group {
            get {
                return ResourceManager.GetString("previous_group", resourceCulture);
            }
        }
        internal static string previous_groupCat {
            get {
                return ResourceManager.GetString("previous_groupCat", resourceCulture);
            }
        }
        internal static string previous_groupDescription {
            get {
                return ResourceManager.GetString("previous_groupDescription", resourceCulture);
            }
        }
        internal static string repeat_play_fb_group {
            get {
                return ResourceManager.GetString("repeat_play_fb_group", resourceCulture);
            }
        }
        internal static string repeat_play_fb_groupCat {
            get {
                return ResourceManager.GetString("repeat_play_fb_groupCat", resourceCulture);
            }
        }
        internal static string repeat_play_fb_groupDescription {
            get {
                return ResourceManager.GetString("repeat_play_fb_groupDescription", resourceCulture);
            }
        }
        internal static string repeat_play_group {
            get {
                return ResourceManager.GetString("repeat_play_group", resourceCulture);
            }
        }
        internal static string repeat_play_groupCat {
            get {
                return ResourceManager.GetString("repeat_play_groupCat", resourceCulture);
            }
        }
        internal static string repeat_play_groupDescription {
            get {
                return ResourceManager.GetString("repeat_play_groupDescription", resourceCulture);
            }
        }
        internal static string repeatValue {
            get {
                return ResourceManager.GetString("repeatValue", resourceCulture);
            }
        }
        internal static string Report_if_device_is_in_a_group {
            get {
                return ResourceManager.GetString("Report_if_device_is_in_a_group", resourceCulture);
            }
        }
        internal static string setAudioIn {
            get {
                return ResourceManager.GetString("setAudioIn", resourceCulture);
            }
        }
        internal static string setAudioInAnotherZone {
            get {
                return ResourceManager.GetString("setAudioInAnotherZone", resourceCulture);
            }
        }
        internal static string setMute {
            get {
                return ResourceManager.GetString("setMute", resourceCulture);
            }
        }
        internal static string setPlay {
            get {
                return ResourceManager.GetString("setPlay", resourceCulture);
            }
        }
        internal static string setPlayFavoriteWithID {
            get {
                return ResourceManager.GetString("setPlayFavoriteWithID", resourceCulture);
            }
        }
        internal static string setPlayFile {
            get {
                return ResourceManager.GetString("setPlayFile", resourceCulture);
            }
        }
        internal static string setPlaylistWithID {
            get {
                return ResourceManager.GetString("setPlaylistWithID", resourceCulture);
            }
        }
        internal static string setPlaylistWithName {
            get {
                return ResourceManager.GetString("setPlaylistWithName", resourceCulture);
            }
        }
        internal static string setPlayRadio {
            get {
                return ResourceManager.GetString("setPlayRadio", resourceCulture);
            }
        }
        internal static string setPlayRepeat {
            get {
                return ResourceManager.GetString("setPlayRepeat", resourceCulture);
            }
        }
        internal static string setPlayShuffle {
            get {
                return ResourceManager.GetString("setPlayShuffle", resourceCulture);
            }
        }
        internal static string setStop {
            get {
                return ResourceManager.GetString("setStop", resourceCulture);
            }
        }
        internal static string setTrackBackward {
            get {
                return ResourceManager.GetString("setTrackBackward", resourceCulture);
            }
        }
        internal static string setTrackForward {
            get {
                return ResourceManager.GetString("setTrackForward", resourceCulture);
            }
        }
        internal static string setVolumeDown {
            get {
                return ResourceManager.GetString("setVolumeDown", resourceCulture);
            }
        }
        internal static string setVolumeUp {
            get {
                return ResourceManager.GetString("setVolumeUp", resourceCulture);
            }
        }
        internal static string setVolumeValue {
            get {
                return ResourceManager.GetString("setVolumeValue", resourceCulture);
            }
        }
        internal static string shuffle_play_fb_group {
            get {
                return ResourceManager.GetString("shuffle_play_fb_group", resourceCulture);
            }
        }
        internal static string shuffle_play_fb_groupCat {
            get {
                return ResourceManager.GetString("shuffle_play_fb_groupCat", resourceCulture);
            }
        }
        internal static string shuffle_play_fb_groupDescription {
            get {
                return ResourceManager.GetString("shuffle_play_fb_groupDescription", resourceCulture);
            }
        }
        internal static string shuffle_play_group {
            get {
                return ResourceManager.GetString("shuffle_play_group", resourceCulture);
            }
        }
        internal static string shuffle_play_groupCat {
            get {
                return ResourceManager.GetString("shuffle_play_groupCat", resourceCulture);
            }
        }
        internal static string shuffle_play_groupDescription {
            get {
                return ResourceManager.GetString("shuffle_play_groupDescription", resourceCulture);
            }
        }
        internal static string shuffleValue {
            get {
                return ResourceManager.GetString("shuffleValue", resourceCulture);
            }
        }
        internal static string skip_group {
            get {
                return ResourceManager.GetString("skip_group", resourceCulture);
            }
        }
        internal static string skip_groupCat {
            get {
                return ResourceManager.GetString("skip_groupCat", resourceCulture);
            }
        }
        internal static string skip_groupDescription {
            get {
                return ResourceManager.GetString("skip_groupDescription", resourceCulture);
            }
        }
        internal static string Sonos {
            get {
                return ResourceManager.GetString("Sonos", resourceCulture);
            }
        }
        internal static string start_stop_fb_group {
            get {
                return ResourceManager.GetString("start_stop_fb_group", resourceCulture);
            }
        }
        internal static string start_stop_fb_groupCat {
            get {
                return ResourceManager.GetString("start_stop_fb_groupCat", resourceCulture);
            }
        }
        internal static string start_stop_fb_groupDescription {
            get {
                return ResourceManager.GetString("start_stop_fb_groupDescription", resourceCulture);
            }
        }
        internal static string start_stop_group {
            get {
                return ResourceManager.GetString("start_stop_group", resourceCulture);
            }
        }
        internal static string start_stop_groupCat {
            get {
                return ResourceManager.GetString("start_stop_groupCat", resourceCulture);
            }
        }
        internal static string start_stop_groupDescription {
            get {
                return ResourceManager.GetString("start_stop_groupDescription", resourceCulture);
            }
        }
        internal static string streamingUrl {
            get {
                return ResourceManager.GetString("streamingUrl", resourceCulture);
            }
        }
        internal static string Topologies {
            get {
                return ResourceManager.GetString("Topologies", resourceCulture);
            }
        }
        internal static string track_album_group {
            get {
                return ResourceManager.GetString("track_album_group", resourceCulture);
            }
        }
        internal static string track_album_groupCat {
            get {
                return ResourceManager.GetString("track_album_groupCat", resourceCulture);
            }
        }
        internal static string track_album_groupDescription {
            get {
                return ResourceManager.GetString("track_album_groupDescription", resourceCulture);
            }
        }
        internal static string track_artist_group {
            get {
                return ResourceManager.GetString("track_artist_group", resourceCulture);
            }
        }
        internal static string track_artist_groupCat {
            get {
                return ResourceManager.GetString("track_artist_groupCat", resourceCulture);
            }
        }
        internal static string track_artist_groupDescription {
            get {
                return ResourceManager.GetString("track_artist_groupDescription", resourceCulture);
            }
        }
        internal static string track_title_group {
            get {
                return ResourceManager.GetString("track_title_group", resourceCulture);
            }
        }
        internal static string track_title_groupCat {
            get {
                return ResourceManager.GetString("track_title_groupCat", resourceCulture);
            }
        }
        internal static string track_title_groupDescription {
            get {
                return ResourceManager.GetString("track_title_groupDescription", resourceCulture);
            }
        }
        internal static string UDN {
            get {
                return ResourceManager.GetString("UDN", resourceCulture);
            }
        }
        internal static string UDNCat {
            get {
                return ResourceManager.GetString("UDNCat", resourceCulture);
            }
        }
        internal static string UDNDescription {
            get {
                return ResourceManager.GetString("UDNDescription", resourceCulture);
            }
        }
        internal static string use_mac {
            get {
                return ResourceManager.GetString("use_mac", resourceCulture);
            }
        }
        internal static string use_macCat {
            get {
                return ResourceManager.GetString("use_macCat", resourceCulture);
            }
        }
        internal static string use_macDescription {
            get {
                return ResourceManager.GetString("use_macDescription", resourceCulture);
            }
        }
        internal static string use_separate_skip {
            get {
                return ResourceManager.GetString("use_separate_skip", resourceCulture);
            }
        }
        internal static string use_separate_skipCat {
            get {
                return ResourceManager.GetString("use_separate_skipCat", resourceCulture);
            }
        }
        internal static string use_separate_skipDescription {
            get {
                return ResourceManager.GetString("use_separate_skipDescription", resourceCulture);
            }
        }
        internal static string volume_abs_fb_group {
            get {
                return ResourceManager.GetString("volume_abs_fb_group", resourceCulture);
            }
        }
        internal static string volume_abs_fb_groupCat {
            get {
                return ResourceManager.GetString("volume_abs_fb_groupCat", resourceCulture);
            }
        }
        internal static string volume_abs_fb_groupDescription {
            get {
                return ResourceManager.GetString("volume_abs_fb_groupDescription", resourceCulture);
            }
        }
        internal static string volume_abs_group {
            get {
                return ResourceManager.GetString("volume_abs_group", resourceCulture);
            }
        }
        internal static string volume_abs_groupCat {
            get {
                return ResourceManager.GetString("volume_abs_groupCat", resourceCulture);
            }
        }
        internal static string volume_abs_groupDescription {
            get {
                return ResourceManager.GetString("volume_abs_groupDescription", resourceCulture);
            }
        }
        internal static string volume_move_group {
            get {
                return ResourceManager.GetString("volume_move_group", resourceCulture);
            }
        }
        internal static string volume_move_groupCat {
            get {
                return ResourceManager.GetString("volume_move_groupCat", resourceCulture);
            }
        }
        internal static string volume_move_groupDescription {
            get {
                return ResourceManager.GetString("volume_move_groupDescription", resourceCulture);
            }
        }
        internal static string volume_step {
            get {
                return ResourceManager.GetString("volume_step", resourceCulture);
            }
        }
        internal static string volume_step_group {
            get {
                return ResourceManager.GetString("volume_step_group", resourceCulture);
            }
        }
        internal static string volume_step_groupCat {
            get {
                return ResourceManager.GetString("volume_step_groupCat", resourceCulture);
            }
        }
        internal static string volume_step_groupDescription {
            get {
                return ResourceManager.GetString("volume_step_groupDescription", resourceCulture);
            }
        }
        internal static string volume_stepCat {
            get {
                return ResourceManager.GetString("volume_stepCat", resourceCulture);
            }
        }
        internal static string volume_stepDescription {
            get {
                return ResourceManager.GetString("volume_stepDescription", resourceCulture);
            }
        }
        internal static string zonePlayerIUniqueID {
            get {
                return ResourceManager.GetString("zonePlayerIUniqueID", resourceCulture);
            }
        }
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

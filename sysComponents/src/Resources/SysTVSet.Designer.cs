namespace sysComponents.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysTVSet {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysTVSet() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysTVSet", typeof(SysTVSet).Assembly);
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
        
        internal static string channel_number {
            get {
                return ResourceManager.GetString("channel_number", resourceCulture);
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
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string device {
            get {
                return ResourceManager.GetString("device", resourceCulture);
            }
        }
        
        internal static string deviceCat {
            get {
                return ResourceManager.GetString("deviceCat", resourceCulture);
            }
        }
        
        internal static string deviceDescription {
            get {
                return ResourceManager.GetString("deviceDescription", resourceCulture);
            }
        }
        
        internal static string Mute_or_unmute_the_audio {
            get {
                return ResourceManager.GetString("Mute_or_unmute_the_audio", resourceCulture);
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
        
        internal static string Power_on_or_standby_the_device {
            get {
                return ResourceManager.GetString("Power_on_or_standby_the_device", resourceCulture);
            }
        }
        
        internal static string Set_the_audio_volume {
            get {
                return ResourceManager.GetString("Set_the_audio_volume", resourceCulture);
            }
        }
        
        internal static string Set_the_audio_volume_down {
            get {
                return ResourceManager.GetString("Set_the_audio_volume_down", resourceCulture);
            }
        }
        
        internal static string Set_the_audio_volume_up {
            get {
                return ResourceManager.GetString("Set_the_audio_volume_up", resourceCulture);
            }
        }
        
        internal static string Set_the_TV_channnel_number {
            get {
                return ResourceManager.GetString("Set_the_TV_channnel_number", resourceCulture);
            }
        }
        
        internal static string Set_the_video_source {
            get {
                return ResourceManager.GetString("Set_the_video_source", resourceCulture);
            }
        }
        
        internal static string source_number {
            get {
                return ResourceManager.GetString("source_number", resourceCulture);
            }
        }
        
        internal static string status_muted {
            get {
                return ResourceManager.GetString("status_muted", resourceCulture);
            }
        }
        
        internal static string status_power {
            get {
                return ResourceManager.GetString("status_power", resourceCulture);
            }
        }
        
        internal static string volume_level {
            get {
                return ResourceManager.GetString("volume_level", resourceCulture);
            }
        }
    }
}

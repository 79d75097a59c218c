namespace sysComponents.Resources {
    
    
    /// <summary>
    ///   Una classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file. con estensione ResX ed eseguire di nuovo ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysChronoTermo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysChronoTermo() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysChronoTermo", typeof(SysChronoTermo).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l&apos;override della proprietà CurrentUICulture del thread corrente per tutte le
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
        ///   Cerca una stringa localizzata simile a Cronotermoregolazione &lt;font size=12&gt;Facile e Semplice&lt;/font&gt;
        ///.
        /// </summary>
        internal static string Chrono {
            get {
                return ResourceManager.GetString("Chrono", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Interface control to access to the device function:
        ///Enable/disable.
        /// </summary>
        internal static string cmd_enable_desc {
            get {
                return ResourceManager.GetString("cmd_enable_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable / Disable.
        /// </summary>
        internal static string cmd_enable_par0 {
            get {
                return ResourceManager.GetString("cmd_enable_par0", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Force Send.
        /// </summary>
        internal static string force_send {
            get {
                return ResourceManager.GetString("force_send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string force_sendCat {
            get {
                return ResourceManager.GetString("force_sendCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Force the send of the device function values when at least one value changes.
        /// </summary>
        internal static string force_sendDescription {
            get {
                return ResourceManager.GetString("force_sendDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Heat/Cool Group.
        /// </summary>
        internal static string heat_cool_group {
            get {
                return ResourceManager.GetString("heat_cool_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Function addresses.
        /// </summary>
        internal static string heat_cool_groupCat {
            get {
                return ResourceManager.GetString("heat_cool_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The group address to use when sending Heat/Cool function.
        /// </summary>
        internal static string heat_cool_groupDescription {
            get {
                return ResourceManager.GetString("heat_cool_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Is Temperature.
        /// </summary>
        internal static string is_temperature {
            get {
                return ResourceManager.GetString("is_temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string is_temperatureCat {
            get {
                return ResourceManager.GetString("is_temperatureCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If true indicate that this object is a temperature probe and this info is sent to the cloud side..
        /// </summary>
        internal static string is_temperatureDescription {
            get {
                return ResourceManager.GetString("is_temperatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cronotermoregolazione Facile e Semplice.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object allows you to get/set class object properties programmatically, using write/read group address value..
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cronotermoregolazione-Facile_e_Semplice.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Status fb Group.
        /// </summary>
        internal static string status_fb_group {
            get {
                return ResourceManager.GetString("status_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback addresses.
        /// </summary>
        internal static string status_fb_groupCat {
            get {
                return ResourceManager.GetString("status_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The group address where to receive status feedback in the form &quot;poBA&quot; (p1,p0 setpoint during the time band - bits with value 0 -, B boost mode - bit 1 is boost on), A Absent mode - bit 2 is absent on).
        /// </summary>
        internal static string status_fb_groupDescription {
            get {
                return ResourceManager.GetString("status_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Summer Interval.
        /// </summary>
        internal static string summer_interval {
            get {
                return ResourceManager.GetString("summer_interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom/Stagional Interval.
        /// </summary>
        internal static string summer_intervalCat {
            get {
                return ResourceManager.GetString("summer_intervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Summer custom time interval.
        /// </summary>
        internal static string summer_intervalDescription {
            get {
                return ResourceManager.GetString("summer_intervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Summer Max. Temp.
        /// </summary>
        internal static string summer_max_temp {
            get {
                return ResourceManager.GetString("summer_max_temp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom/Stagional Interval.
        /// </summary>
        internal static string summer_max_tempCat {
            get {
                return ResourceManager.GetString("summer_max_tempCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Heat control max temperature.
        /// </summary>
        internal static string summer_max_tempDescription {
            get {
                return ResourceManager.GetString("summer_max_tempDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Summer Min. Temp.
        /// </summary>
        internal static string summer_min_temp {
            get {
                return ResourceManager.GetString("summer_min_temp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom/Stagional Interval.
        /// </summary>
        internal static string summer_min_tempCat {
            get {
                return ResourceManager.GetString("summer_min_tempCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cool control min temperature.
        /// </summary>
        internal static string summer_min_tempDescription {
            get {
                return ResourceManager.GetString("summer_min_tempDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use Custom Interval.
        /// </summary>
        internal static string use_custom_interval {
            get {
                return ResourceManager.GetString("use_custom_interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom/Stagional Interval.
        /// </summary>
        internal static string use_custom_intervalCat {
            get {
                return ResourceManager.GetString("use_custom_intervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable/disable custom interval.
        /// </summary>
        internal static string use_custom_intervalDescription {
            get {
                return ResourceManager.GetString("use_custom_intervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use stagional Interval.
        /// </summary>
        internal static string use_stagional_interval {
            get {
                return ResourceManager.GetString("use_stagional_interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom/Stagional Interval.
        /// </summary>
        internal static string use_stagional_intervalCat {
            get {
                return ResourceManager.GetString("use_stagional_intervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable/disable stagional interval.
        /// </summary>
        internal static string use_stagional_intervalDescription {
            get {
                return ResourceManager.GetString("use_stagional_intervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Winter Interval.
        /// </summary>
        internal static string winter_interval {
            get {
                return ResourceManager.GetString("winter_interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom/Stagional Interval.
        /// </summary>
        internal static string winter_intervalCat {
            get {
                return ResourceManager.GetString("winter_intervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Winter custom time interval.
        /// </summary>
        internal static string winter_intervalDescription {
            get {
                return ResourceManager.GetString("winter_intervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Winter Max. Temp.
        /// </summary>
        internal static string winter_max_temp {
            get {
                return ResourceManager.GetString("winter_max_temp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom/Stagional Interval.
        /// </summary>
        internal static string winter_max_tempCat {
            get {
                return ResourceManager.GetString("winter_max_tempCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Heat control max temperature.
        /// </summary>
        internal static string winter_max_tempDescription {
            get {
                return ResourceManager.GetString("winter_max_tempDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Winter Min. Temp.
        /// </summary>
        internal static string winter_min_temp {
            get {
                return ResourceManager.GetString("winter_min_temp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom/Stagional Interval.
        /// </summary>
        internal static string winter_min_tempCat {
            get {
                return ResourceManager.GetString("winter_min_tempCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cool control min temperature.
        /// </summary>
        internal static string winter_min_tempDescription {
            get {
                return ResourceManager.GetString("winter_min_tempDescription", resourceCulture);
            }
        }
    }
}

namespace UIComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UICamera {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UICamera() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UICamera", typeof(UICamera).Assembly);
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
        ///   Cerca una stringa localizzata simile a addTimestamp.
        /// </summary>
        internal static string addTimestamp {
            get {
                return ResourceManager.GetString("addTimestamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string addTimestampCat {
            get {
                return ResourceManager.GetString("addTimestampCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Set a timestamp to add at the visualization*.
        /// </summary>
        internal static string addTimestampDescription {
            get {
                return ResourceManager.GetString("addTimestampDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a audio_stream_on.
        /// </summary>
        internal static string audio_stream_on {
            get {
                return ResourceManager.GetString("audio_stream_on", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string audio_stream_onCat {
            get {
                return ResourceManager.GetString("audio_stream_onCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Set true to turn on the audio stream, otherwise false to turn off the audio stream.*.
        /// </summary>
        internal static string audio_stream_onDescription {
            get {
                return ResourceManager.GetString("audio_stream_onDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a extaddress.
        /// </summary>
        internal static string extaddress {
            get {
                return ResourceManager.GetString("extaddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string extaddressCat {
            get {
                return ResourceManager.GetString("extaddressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *The address available outside the LAN for the camera to access*.
        /// </summary>
        internal static string extaddressDescription {
            get {
                return ResourceManager.GetString("extaddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a extport.
        /// </summary>
        internal static string extport {
            get {
                return ResourceManager.GetString("extport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string extportCat {
            get {
                return ResourceManager.GetString("extportCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *TCP port to use to communicate outside the LAN for the camera to access*.
        /// </summary>
        internal static string extportDescription {
            get {
                return ResourceManager.GetString("extportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a intaddress.
        /// </summary>
        internal static string intaddress {
            get {
                return ResourceManager.GetString("intaddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string intaddressCat {
            get {
                return ResourceManager.GetString("intaddressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *The address available inside the LAN for the camera to access*.
        /// </summary>
        internal static string intaddressDescription {
            get {
                return ResourceManager.GetString("intaddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a intport.
        /// </summary>
        internal static string intport {
            get {
                return ResourceManager.GetString("intport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string intportCat {
            get {
                return ResourceManager.GetString("intportCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *TCP port to use to communicate inside the LAN for the camera to access*.
        /// </summary>
        internal static string intportDescription {
            get {
                return ResourceManager.GetString("intportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a locaddress.
        /// </summary>
        internal static string locaddress {
            get {
                return ResourceManager.GetString("locaddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string locaddressCat {
            get {
                return ResourceManager.GetString("locaddressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Local* copy of the address available outside the LAN for the camera to access in case native host resource is not available*.
        /// </summary>
        internal static string locaddressDescription {
            get {
                return ResourceManager.GetString("locaddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a locport.
        /// </summary>
        internal static string locport {
            get {
                return ResourceManager.GetString("locport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string locportCat {
            get {
                return ResourceManager.GetString("locportCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Local* copy of the TCP port to use to communicate outside the LAN for the camera to access in case native host resource is not available*.
        /// </summary>
        internal static string locportDescription {
            get {
                return ResourceManager.GetString("locportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a camera_model.
        /// </summary>
        internal static string model {
            get {
                return ResourceManager.GetString("model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string modelCat {
            get {
                return ResourceManager.GetString("modelCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Camera model for selecting the corresponding native resource*.
        /// </summary>
        internal static string modelDescription {
            get {
                return ResourceManager.GetString("modelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a native_resource.
        /// </summary>
        internal static string native_res {
            get {
                return ResourceManager.GetString("native_res", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string native_resCat {
            get {
                return ResourceManager.GetString("native_resCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Automatically created native resource that is expected to be loaded to retrieve json files/image frames for streaming.
        ///
        ///Information about this field is just you need to know it always because it&apos;s hardcoded in the project.*.
        /// </summary>
        internal static string native_resDescription {
            get {
                return ResourceManager.GetString("native_resDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a obj_name da visualizzare nell&apos;oggetto di libreria.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Header per la funzionalità applicata*.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object name (usato nell&apos;html).
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a password.
        /// </summary>
        internal static string password {
            get {
                return ResourceManager.GetString("password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string passwordCat {
            get {
                return ResourceManager.GetString("passwordCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *The camera access password*.
        /// </summary>
        internal static string passwordDescription {
            get {
                return ResourceManager.GetString("passwordDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a indirizzoimmapp.
        /// </summary>
        internal static string path_to_img {
            get {
                return ResourceManager.GetString("path_to_img", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Rotazione (Path).
        /// </summary>
        internal static string path_to_imgCat {
            get {
                return ResourceManager.GetString("path_to_imgCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Piccolo testo in cui si indicano i TAG che visualizzano le temperature nell&apos;immagine di fondo separate da una , (esempio: A,B,C,D).
        ///
        ///la configurazione recupera le temperature dei 4 TAG A, B, C e D dalla parte hiding di seguito (Chiamati da variabile di uguale nome) per un widget Telecamera Infrarossi e le compone nel giusto ordine di posizione nell&apos;oggetto grafico della telecamera.*.
        /// </summary>
        internal static string path_to_imgDescription {
            get {
                return ResourceManager.GetString("path_to_imgDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a rtsp_avaible_options.
        /// </summary>
        internal static string rtsp_options {
            get {
                return ResourceManager.GetString("rtsp_options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string rtsp_optionsCat {
            get {
                return ResourceManager.GetString("rtsp_optionsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Integer value to select the RTSP resource: 1 for using only the audio stream, 2 for using only the video stream, 3 for combining video and audio.*.
        /// </summary>
        internal static string rtsp_optionsDescription {
            get {
                return ResourceManager.GetString("rtsp_optionsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a hacklocal.
        /// </summary>
        internal static string searchLocal {
            get {
                return ResourceManager.GetString("searchLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string searchLocalCat {
            get {
                return ResourceManager.GetString("searchLocalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Indica dove cercare il file di configurazione collegato alla macchina client*.
        /// </summary>
        internal static string searchLocalDescription {
            get {
                return ResourceManager.GetString("searchLocalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a security_password.
        /// </summary>
        internal static string security_password {
            get {
                return ResourceManager.GetString("security_password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string security_passwordCat {
            get {
                return ResourceManager.GetString("security_passwordCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *To be filled only for Ubiquiti camera in case user asks for a stable connection to the video preview without response error from the server*.
        /// </summary>
        internal static string security_passwordDescription {
            get {
                return ResourceManager.GetString("security_passwordDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a use_https.
        /// </summary>
        internal static string use_https {
            get {
                return ResourceManager.GetString("use_https", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string use_httpsCat {
            get {
                return ResourceManager.GetString("use_httpsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Enables using the https version of the camera website*.
        /// </summary>
        internal static string use_httpsDescription {
            get {
                return ResourceManager.GetString("use_httpsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a use_rtsp.
        /// </summary>
        internal static string use_rtsp {
            get {
                return ResourceManager.GetString("use_rtsp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string use_rtspCat {
            get {
                return ResourceManager.GetString("use_rtspCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *To be set to True if the camera needs to use the RTSP protocol, otherwise leave it false for using the HTTP video protocol*.
        /// </summary>
        internal static string use_rtspDescription {
            get {
                return ResourceManager.GetString("use_rtspDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a username.
        /// </summary>
        internal static string username {
            get {
                return ResourceManager.GetString("username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Camera properties.
        /// </summary>
        internal static string usernameCat {
            get {
                return ResourceManager.GetString("usernameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *The camera access username*.
        /// </summary>
        internal static string usernameDescription {
            get {
                return ResourceManager.GetString("usernameDescription", resourceCulture);
            }
        }
    }
}

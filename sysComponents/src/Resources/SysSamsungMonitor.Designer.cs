namespace sysComponents.Resources {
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
    internal class SysSamsungMonitor {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSamsungMonitor() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSamsungMonitor", typeof(SysSamsungMonitor).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite tramite questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a Nr. Porta COM.
        /// </summary>
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4. Connessione.
        /// </summary>
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Imposta il numero di porta COM per l&apos;invio del comando.
        /// </summary>
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia comando seriale.
        /// </summary>
        internal static string custom_command {
            get {
                return ResourceManager.GetString("custom_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap simile a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap simile a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ID dispositivo.
        /// </summary>
        internal static string dev_id {
            get {
                return ResourceManager.GetString("dev_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1. Dispositivo.
        /// </summary>
        internal static string dev_idCat {
            get {
                return ResourceManager.GetString("dev_idCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Imposta l&apos;id del dispositivo da controllare.
        /// </summary>
        internal static string dev_idDescription {
            get {
                return ResourceManager.GetString("dev_idDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dispositivo.
        /// </summary>
        internal static string device {
            get {
                return ResourceManager.GetString("device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1. Dispositivo.
        /// </summary>
        internal static string deviceCat {
            get {
                return ResourceManager.GetString("deviceCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica il monitor.
        /// </summary>
        internal static string deviceDescription {
            get {
                return ResourceManager.GetString("deviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Elabora ingresso.
        /// </summary>
        internal static string getActiveInput {
            get {
                return ResourceManager.GetString("getActiveInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia comando di interrogazione stato di mute.
        /// </summary>
        internal static string getMuteStatus {
            get {
                return ResourceManager.GetString("getMuteStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia comando di interrogazione stato di accensione.
        /// </summary>
        internal static string getPowerStatus {
            get {
                return ResourceManager.GetString("getPowerStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia comando di interrogazione di stato volume.
        /// </summary>
        internal static string getVolume {
            get {
                return ResourceManager.GetString("getVolume", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a 2. Host.
        /// </summary>
        internal static string hostCat {
            get {
                return ResourceManager.GetString("hostCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Imposta l&apos;host per raggiungere il display remoto o IP:porta.
        /// </summary>
        internal static string hostDescription {
            get {
                return ResourceManager.GetString("hostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ingresso.
        /// </summary>
        internal static string input {
            get {
                return ResourceManager.GetString("input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Valore mute.
        /// </summary>
        internal static string mute_value {
            get {
                return ResourceManager.GetString("mute_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 1. Dispositivo.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica il nome del monitor.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Puntamento ver. {0}.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connessione {1} verso Monitor {0}.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a supItal05.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On Screen Display.
        /// </summary>
        internal static string osd_enable {
            get {
                return ResourceManager.GetString("osd_enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Valore Potenza.
        /// </summary>
        internal static string power_value {
            get {
                return ResourceManager.GetString("power_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Imposta comando stringa.
        /// </summary>
        internal static string sendCustomCommand {
            get {
                return ResourceManager.GetString("sendCustomCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Imposta ingresso attivo.
        /// </summary>
        internal static string setInput {
            get {
                return ResourceManager.GetString("setInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia comando di Mute.
        /// </summary>
        internal static string setMuteState {
            get {
                return ResourceManager.GetString("setMuteState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Imposta accensione.
        /// </summary>
        internal static string setPowerState {
            get {
                return ResourceManager.GetString("setPowerState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Avvia la modalit surround.
        /// </summary>
        internal static string setSurroundMode {
            get {
                return ResourceManager.GetString("setSurroundMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Imposta Volume.
        /// </summary>
        internal static string setVolume {
            get {
                return ResourceManager.GetString("setVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenua Volume.
        /// </summary>
        internal static string setVolumeDown {
            get {
                return ResourceManager.GetString("setVolumeDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Amplifica Volume.
        /// </summary>
        internal static string setVolumeUp {
            get {
                return ResourceManager.GetString("setVolumeUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Subzone.
        /// </summary>
        internal static string sub_enable {
            get {
                return ResourceManager.GetString("sub_enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita subzone.
        /// </summary>
        internal static string subzone {
            get {
                return ResourceManager.GetString("subzone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Porta TCP.
        /// </summary>
        internal static string tcp_port {
            get {
                return ResourceManager.GetString("tcp_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 3. Porta.
        /// </summary>
        internal static string tcp_portCat {
            get {
                return ResourceManager.GetString("tcp_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica la porta TCP di connessione.
        /// </summary>
        internal static string tcp_portDescription {
            get {
                return ResourceManager.GetString("tcp_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utilizza porta seriale per l&apos;invio del comando.
        /// </summary>
        internal static string use_comm_port {
            get {
                return ResourceManager.GetString("use_comm_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4. Connessione.
        /// </summary>
        internal static string use_comm_portCat {
            get {
                return ResourceManager.GetString("use_comm_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ON = utilizza porta specificata, OFF = utilizza connessione remota.
        /// </summary>
        internal static string use_comm_portDescription {
            get {
                return ResourceManager.GetString("use_comm_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Volume 0-100.
        /// </summary>
        internal static string volume_0_100 {
            get {
                return ResourceManager.GetString("volume_0_100", resourceCulture);
            }
        }
    }
}

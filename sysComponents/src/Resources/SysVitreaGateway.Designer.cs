namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysVitreaGateway {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysVitreaGateway() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysVitreaGateway", typeof(SysVitreaGateway).Assembly);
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
        ///   Cerca una stringa localizzata simile a Time-out di connessione.
        /// </summary>
        internal static string conn_timeout {
            get {
                return ResourceManager.GetString("conn_timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tempo di attesa prima di chiudere la connessione.
        /// </summary>
        internal static string conn_wait_before_close {
            get {
                return ResourceManager.GetString("conn_wait_before_close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Content-Type.
        /// </summary>
        internal static string content {
            get {
                return ResourceManager.GetString("content", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Host:Porta.
        /// </summary>
        internal static string host_port {
            get {
                return ResourceManager.GetString("host_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MAC Address.
        /// </summary>
        internal static string MACAddress {
            get {
                return ResourceManager.GetString("MACAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Iniziare sessione ssh.
        /// </summary>
        internal static string makeSSHSession {
            get {
                return ResourceManager.GetString("makeSSHSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Console ver. {0}.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comandi per la Console Vitrea &apos;{0}&apos;.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wago05.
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
        ///   Cerca una stringa localizzata simile a Richiedi url.
        /// </summary>
        internal static string Request {
            get {
                return ResourceManager.GetString("Request", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Content.
        /// </summary>
        internal static string Request_content {
            get {
                return ResourceManager.GetString("Request_content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Request Parameters.
        /// </summary>
        internal static string RequestParametersNode {
            get {
                return ResourceManager.GetString("RequestParametersNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a String parameters=[hex;&quot;this is the data type&quot;,hex-string;&quot;this is a number&quot; ]
        ///Type possible values:
        ///- hex.
        ///- ascii.
        ///- chr.
        ///- wol.
        ///
        ///the WOL type requires an argument for port to communicate on formatted: 9;&quot;1234567890ab&quot;, where 9 is the port for WOL.
        /// </summary>
        internal static string SendDataCommandParameter {
            get {
                return ResourceManager.GetString("SendDataCommandParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale CR TCP.
        /// </summary>
        internal static string sendHexCRTermTCP {
            get {
                return ResourceManager.GetString("sendHexCRTermTCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale CR UDP.
        /// </summary>
        internal static string sendHexCRTermUDP {
            get {
                return ResourceManager.GetString("sendHexCRTermUDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale TCP -NO TERM-.
        /// </summary>
        internal static string sendHexNoTermTCP {
            get {
                return ResourceManager.GetString("sendHexNoTermTCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale UDP -NO TERM-.
        /// </summary>
        internal static string sendHexNoTermUDP {
            get {
                return ResourceManager.GetString("sendHexNoTermUDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale UDP Multicast -NO TERM-.
        /// </summary>
        internal static string sendHexNoTermUDPMulticast {
            get {
                return ResourceManager.GetString("sendHexNoTermUDPMulticast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia richiesta SOAP.
        /// </summary>
        internal static string sendSOAPrequest {
            get {
                return ResourceManager.GetString("sendSOAPrequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale CR TCP.
        /// </summary>
        internal static string sendStringCRTermTCP {
            get {
                return ResourceManager.GetString("sendStringCRTermTCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale CR UDP.
        /// </summary>
        internal static string sendStringCRTermUDP {
            get {
                return ResourceManager.GetString("sendStringCRTermUDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale TCP -NO TERM-.
        /// </summary>
        internal static string sendStringNoTermTCP {
            get {
                return ResourceManager.GetString("sendStringNoTermTCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale UDP -NO TERM-.
        /// </summary>
        internal static string sendStringNoTermUDP {
            get {
                return ResourceManager.GetString("sendStringNoTermUDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia stringa esadecimale UDP Multicast -NO TERM-.
        /// </summary>
        internal static string sendStringNoTermUDPMulticast {
            get {
                return ResourceManager.GetString("sendStringNoTermUDPMulticast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SOAPAction.
        /// </summary>
        internal static string SoapAction {
            get {
                return ResourceManager.GetString("SoapAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SOAP Envelope.
        /// </summary>
        internal static string SoapEnvelope {
            get {
                return ResourceManager.GetString("SoapEnvelope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a array di comandi.
        /// </summary>
        internal static string SSHcommands {
            get {
                return ResourceManager.GetString("SSHcommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo host.
        /// </summary>
        internal static string SSHhostname {
            get {
                return ResourceManager.GetString("SSHhostname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password.
        /// </summary>
        internal static string SSHpasword {
            get {
                return ResourceManager.GetString("SSHpasword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Porta.
        /// </summary>
        internal static string SSHport {
            get {
                return ResourceManager.GetString("SSHport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Username.
        /// </summary>
        internal static string SSHusername {
            get {
                return ResourceManager.GetString("SSHusername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stringa da inviare.
        /// </summary>
        internal static string string_to_send {
            get {
                return ResourceManager.GetString("string_to_send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Url.
        /// </summary>
        internal static string url {
            get {
                return ResourceManager.GetString("url", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Ingressi virtuali.
        /// </summary>
        internal static string VirtualInputs {
            get {
                return ResourceManager.GetString("VirtualInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 6. Stati virtuali.
        /// </summary>
        internal static string VirtualInputsCat {
            get {
                return ResourceManager.GetString("VirtualInputsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica il numero di ingressi virtuali che puo&apos; impostare la console.
        /// </summary>
        internal static string VirtualInputsDescription {
            get {
                return ResourceManager.GetString("VirtualInputsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Uscite virtuali.
        /// </summary>
        internal static string VirtualOutputs {
            get {
                return ResourceManager.GetString("VirtualOutputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 6. Stati virtuali.
        /// </summary>
        internal static string VirtualOutputsCat {
            get {
                return ResourceManager.GetString("VirtualOutputsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica il numero di uscite virtuali propagabili.
        /// </summary>
        internal static string VirtualOutputsDescription {
            get {
                return ResourceManager.GetString("VirtualOutputsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia pacchetto WOL.
        /// </summary>
        internal static string WOLcommand {
            get {
                return ResourceManager.GetString("WOLcommand", resourceCulture);
            }
        }
    }
}

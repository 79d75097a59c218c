namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento, ad esempio ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayMQTTServerInterfaces {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayMQTTServerInterfaces() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayMQTTServerInterfaces", typeof(SysGatewayMQTTServerInterfaces).Assembly);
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
        ///   Cerca una stringa localizzata simile a Name.
        /// </summary>
        internal static string DefaultName {
            get {
                return ResourceManager.GetString("DefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Port.
        /// </summary>
        internal static string IpPort {
            get {
                return ResourceManager.GetString("IpPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Net.
        /// </summary>
        internal static string IpPortCat {
            get {
                return ResourceManager.GetString("IpPortCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Port. Net port number for mqtt interfaces..
        /// </summary>
        internal static string IpPortDescription {
            get {
                return ResourceManager.GetString("IpPortDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Name. Interface name to identity configuration..
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Require Authentication.
        /// </summary>
        internal static string RequireAuthentication {
            get {
                return ResourceManager.GetString("RequireAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string RequireAuthenticationCat {
            get {
                return ResourceManager.GetString("RequireAuthenticationCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Require Authentication. Clients must connect with a username and password specified in the passwords file..
        /// </summary>
        internal static string RequireAuthenticationDescription {
            get {
                return ResourceManager.GetString("RequireAuthenticationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Required Client Certificate.
        /// </summary>
        internal static string RequiredClientCertificate {
            get {
                return ResourceManager.GetString("RequiredClientCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string RequiredClientCertificateCat {
            get {
                return ResourceManager.GetString("RequiredClientCertificateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Required Client Certificate.
        ///Clients must supply a x509 client certificate signed by the CA issuer certificate..
        /// </summary>
        internal static string RequiredClientCertificateDescription {
            get {
                return ResourceManager.GetString("RequiredClientCertificateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use TLS.
        /// </summary>
        internal static string UseTLS {
            get {
                return ResourceManager.GetString("UseTLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string UseTLSCat {
            get {
                return ResourceManager.GetString("UseTLSCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use TLS Security. Set to true to use TLS. TLS encrypts the communications with the MQTT broker..
        /// </summary>
        internal static string UseTLSDescription {
            get {
                return ResourceManager.GetString("UseTLSDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SysGatewayMQTTServerInterface.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

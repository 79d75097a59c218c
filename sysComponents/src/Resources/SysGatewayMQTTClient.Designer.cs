namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento, ad esempio ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayMQTTClient {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayMQTTClient() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayMQTTClient", typeof(SysGatewayMQTTClient).Assembly);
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
        ///   Cerca una stringa localizzata simile a CA Certificate.
        /// </summary>
        internal static string CACertificate {
            get {
                return ResourceManager.GetString("CACertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string CACertificateCat {
            get {
                return ResourceManager.GetString("CACertificateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a CA certficate. The CA issuer certificate to use, if needed.
        /// </summary>
        internal static string CACertificateDescription {
            get {
                return ResourceManager.GetString("CACertificateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Operating system does not support certificates required for TLS connections. Please update your operating system&apos;s root certificates..
        /// </summary>
        internal static string CertificateNotSupported {
            get {
                return ResourceManager.GetString("CertificateNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Client Certificate.
        /// </summary>
        internal static string ClientCertificate {
            get {
                return ResourceManager.GetString("ClientCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string ClientCertificateCat {
            get {
                return ResourceManager.GetString("ClientCertificateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Client certficate. The client certificate to use, if needed.
        /// </summary>
        internal static string ClientCertificateDescription {
            get {
                return ResourceManager.GetString("ClientCertificateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Client ID.
        /// </summary>
        internal static string ClientID {
            get {
                return ResourceManager.GetString("ClientID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string ClientIDCat {
            get {
                return ResourceManager.GetString("ClientIDCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Client Identification. The client identifier to use when connecting to the MQTT broker.
        /// </summary>
        internal static string ClientIDDescription {
            get {
                return ResourceManager.GetString("ClientIDDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Client Key.
        /// </summary>
        internal static string ClientKey {
            get {
                return ResourceManager.GetString("ClientKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string ClientKeyCat {
            get {
                return ResourceManager.GetString("ClientKeyCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Client Key. The client certificate&apos;s key, if needed.
        /// </summary>
        internal static string ClientKeyDescription {
            get {
                return ResourceManager.GetString("ClientKeyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cryptography does not support client keys..
        /// </summary>
        internal static string ClientKeyNotSupported {
            get {
                return ResourceManager.GetString("ClientKeyNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SEND.
        /// </summary>
        internal static string data_to_send {
            get {
                return ResourceManager.GetString("data_to_send", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Last Value:.
        /// </summary>
        internal static string Get_last_received_value_lamp {
            get {
                return ResourceManager.GetString("Get_last_received_value_lamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GET REQUEST: {3} on {4} [Last value received {0}] convert {1} in {2}.
        /// </summary>
        internal static string Get_last_received_value_string {
            get {
                return ResourceManager.GetString("Get_last_received_value_string", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GET REQUEST: {3} on {4} [Last value received {0}].
        /// </summary>
        internal static string Get_last_received_value_value {
            get {
                return ResourceManager.GetString("Get_last_received_value_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Address.
        /// </summary>
        internal static string IpAddress {
            get {
                return ResourceManager.GetString("IpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string IpAddressCat {
            get {
                return ResourceManager.GetString("IpAddressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Address. The address of the MQTT broker to connect to.
        /// </summary>
        internal static string IpAddressDescription {
            get {
                return ResourceManager.GetString("IpAddressDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string IpPortCat {
            get {
                return ResourceManager.GetString("IpPortCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Port. The port of the MQTT broker to connect tocz.
        /// </summary>
        internal static string IpPortDescription {
            get {
                return ResourceManager.GetString("IpPortDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Local Broker.
        /// </summary>
        internal static string LocalBroker {
            get {
                return ResourceManager.GetString("LocalBroker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string LocalBrokerCat {
            get {
                return ResourceManager.GetString("LocalBrokerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Local Broker. Use a local broker instead of using a remote broker.
        /// </summary>
        internal static string LocalBrokerDescription {
            get {
                return ResourceManager.GetString("LocalBrokerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Description.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert a description.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string PasswordCat {
            get {
                return ResourceManager.GetString("PasswordCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password. In the case of authentication this is the password to use.
        /// </summary>
        internal static string PasswordDescription {
            get {
                return ResourceManager.GetString("PasswordDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Protocol.
        /// </summary>
        internal static string Protocol {
            get {
                return ResourceManager.GetString("Protocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string ProtocolCat {
            get {
                return ResourceManager.GetString("ProtocolCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Protocol. The protocol to use when connecting to the broker.
        /// </summary>
        internal static string ProtocolDescription {
            get {
                return ResourceManager.GetString("ProtocolDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a PUBLISH.
        /// </summary>
        internal static string Publish_data {
            get {
                return ResourceManager.GetString("Publish_data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Secure TLS.
        /// </summary>
        internal static string SecureTLS {
            get {
                return ResourceManager.GetString("SecureTLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string SecureTLSCat {
            get {
                return ResourceManager.GetString("SecureTLSCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Secure TLS. Set to true to use a secure connection over TLS.
        /// </summary>
        internal static string SecureTLSDescription {
            get {
                return ResourceManager.GetString("SecureTLSDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selected Credentials File.
        /// </summary>
        internal static string SelectedCredentials {
            get {
                return ResourceManager.GetString("SelectedCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string SelectedCredentialsCat {
            get {
                return ResourceManager.GetString("SelectedCredentialsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Credentials File.
        /// </summary>
        internal static string SelectedCredentialsDescription {
            get {
                return ResourceManager.GetString("SelectedCredentialsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selected Interface.
        /// </summary>
        internal static string SelectedMQTTInterface {
            get {
                return ResourceManager.GetString("SelectedMQTTInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string SelectedMQTTInterfaceCat {
            get {
                return ResourceManager.GetString("SelectedMQTTInterfaceCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selected Interface. The configuration settings to use when creating certificates.
        /// </summary>
        internal static string SelectedMQTTInterfaceDescription {
            get {
                return ResourceManager.GetString("SelectedMQTTInterfaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway Input.
        /// </summary>
        internal static string SysGatewatMqttVirtualInput {
            get {
                return ResourceManager.GetString("SysGatewatMqttVirtualInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string SysGatewatMqttVirtualInputCat {
            get {
                return ResourceManager.GetString("SysGatewatMqttVirtualInputCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway Input. Virtual inputs enable incoming MQTT values to be routed to &apos;local&apos; ETS group addresses or other virtual INPUT addresses..
        /// </summary>
        internal static string SysGatewatMqttVirtualInputDescription {
            get {
                return ResourceManager.GetString("SysGatewatMqttVirtualInputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway Output.
        /// </summary>
        internal static string SysGatewayMqttVirtualOutput {
            get {
                return ResourceManager.GetString("SysGatewayMqttVirtualOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string SysGatewayMqttVirtualOutputCat {
            get {
                return ResourceManager.GetString("SysGatewayMqttVirtualOutputCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway Output. Incoming ‘local’ values are sent to the MQTT server, so other local applications and/or remote systems are updated with the values received..
        /// </summary>
        internal static string SysGatewayMqttVirtualOutputDescription {
            get {
                return ResourceManager.GetString("SysGatewayMqttVirtualOutputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unknown Credentials.
        /// </summary>
        internal static string UnknowCredentialsCaption {
            get {
                return ResourceManager.GetString("UnknowCredentialsCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set {0} to a valid Credentials file..
        /// </summary>
        internal static string UnknowCredentialsValue {
            get {
                return ResourceManager.GetString("UnknowCredentialsValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unsupported File.
        /// </summary>
        internal static string UnsupportedFileCaption {
            get {
                return ResourceManager.GetString("UnsupportedFileCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use Credentials.
        /// </summary>
        internal static string UseCredentials {
            get {
                return ResourceManager.GetString("UseCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string UseCredentialsCat {
            get {
                return ResourceManager.GetString("UseCredentialsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use Credentials Authentication. Authenticate with the Mqtt server using a Credential file..
        /// </summary>
        internal static string UseCredentialsDescription {
            get {
                return ResourceManager.GetString("UseCredentialsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Username.
        /// </summary>
        internal static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string UsernameCat {
            get {
                return ResourceManager.GetString("UsernameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Username. In the case of authentication this is the username to use.
        /// </summary>
        internal static string UsernameDescription {
            get {
                return ResourceManager.GetString("UsernameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verify Server Certificate.
        /// </summary>
        internal static string VerifyServerCertificate {
            get {
                return ResourceManager.GetString("VerifyServerCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string VerifyServerCertificateCat {
            get {
                return ResourceManager.GetString("VerifyServerCertificateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verify Server Certificate. Verify the certificate when using both TLS and Credentials with a MQTT server..
        /// </summary>
        internal static string VerifyServerCertificateDescription {
            get {
                return ResourceManager.GetString("VerifyServerCertificateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway Output.
        /// </summary>
        internal static string Virtual_Outputs {
            get {
                return ResourceManager.GetString("Virtual_Outputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use Virtual Inputs.
        /// </summary>
        internal static string VirtualInputs {
            get {
                return ResourceManager.GetString("VirtualInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string VirtualInputsCat {
            get {
                return ResourceManager.GetString("VirtualInputsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use Virtual Inputs. Enable Virtual inputs..
        /// </summary>
        internal static string VirtualInputsDescription {
            get {
                return ResourceManager.GetString("VirtualInputsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use Virtual Outputs.
        /// </summary>
        internal static string VirtualOutputs {
            get {
                return ResourceManager.GetString("VirtualOutputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string VirtualOutputsCat {
            get {
                return ResourceManager.GetString("VirtualOutputsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use Virtual Outputs. Enable Virtual outputs.
        /// </summary>
        internal static string VirtualOutputsDescription {
            get {
                return ResourceManager.GetString("VirtualOutputsDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Una classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayModbusSlave {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayModbusSlave() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayModbusSlave", typeof(SysGatewayModbusSlave).Assembly);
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
        ///   Cerca una stringa localizzata simile a Baud Rate.
        /// </summary>
        internal static string baudRate {
            get {
                return ResourceManager.GetString("baudRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string baudRateCat {
            get {
                return ResourceManager.GetString("baudRateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial Port baud rate.
        /// </summary>
        internal static string baudRateDescription {
            get {
                return ResourceManager.GetString("baudRateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Port number.
        /// </summary>
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial port COM number(only for Serial Mode).
        /// </summary>
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comm Type.
        /// </summary>
        internal static string commType {
            get {
                return ResourceManager.GetString("commType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string commTypeCat {
            get {
                return ResourceManager.GetString("commTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus Type(0 serial, 1 TCP/IP).
        /// </summary>
        internal static string commTypeDescription {
            get {
                return ResourceManager.GetString("commTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom Timing.
        /// </summary>
        internal static string customTiming {
            get {
                return ResourceManager.GetString("customTiming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Timing Settings.
        /// </summary>
        internal static string customTimingCat {
            get {
                return ResourceManager.GetString("customTimingCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set to True if your application get timeout errors(for Serial Mode). This increase timing to answer.
        /// </summary>
        internal static string customTimingDescription {
            get {
                return ResourceManager.GetString("customTimingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Points.
        /// </summary>
        internal static string data {
            get {
                return ResourceManager.GetString("data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Bits.
        /// </summary>
        internal static string dataBits {
            get {
                return ResourceManager.GetString("dataBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string dataBitsCat {
            get {
                return ResourceManager.GetString("dataBitsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial Port data bits.
        /// </summary>
        internal static string dataBitsDescription {
            get {
                return ResourceManager.GetString("dataBitsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string dataCat {
            get {
                return ResourceManager.GetString("dataCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Point List Editor.
        /// </summary>
        internal static string DataCollectionEditorTitle {
            get {
                return ResourceManager.GetString("DataCollectionEditorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data List.
        /// </summary>
        internal static string dataDescription {
            get {
                return ResourceManager.GetString("dataDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Point name.
        /// </summary>
        internal static string DataPointName {
            get {
                return ResourceManager.GetString("DataPointName", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Physical Id.
        /// </summary>
        internal static string device_id {
            get {
                return ResourceManager.GetString("device_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string device_idCat {
            get {
                return ResourceManager.GetString("device_idCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus Slave ID(It can be shared with others Modbus DRV).
        /// </summary>
        internal static string device_idDescription {
            get {
                return ResourceManager.GetString("device_idDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Address.
        /// </summary>
        internal static string ip_address {
            get {
                return ResourceManager.GetString("ip_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string ip_addressCat {
            get {
                return ResourceManager.GetString("ip_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device IP(only for Modbus TCPIP).
        /// </summary>
        internal static string ip_addressDescription {
            get {
                return ResourceManager.GetString("ip_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Port.
        /// </summary>
        internal static string ip_port {
            get {
                return ResourceManager.GetString("ip_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string ip_portCat {
            get {
                return ResourceManager.GetString("ip_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device IP Port(only for Modbus TCPIP).
        /// </summary>
        internal static string ip_portDescription {
            get {
                return ResourceManager.GetString("ip_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable Scheduler.
        /// </summary>
        internal static string manage_scheds {
            get {
                return ResourceManager.GetString("manage_scheds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string manage_schedsCat {
            get {
                return ResourceManager.GetString("manage_schedsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If true, this driver periodically opens a TCP/IPsession, query its points, and closes the session that it opened.
        ///If false, this driver will retain the TCP/IP session.
        ///For a MODBUS server with a limited number of TCP/IP connections, retaining the TCP/IP can starve resources.
        ///This value should be set to TRUE to close connection, false to leave connection open.
        ///Does not apply in serial
        ///mode..
        /// </summary>
        internal static string manage_schedsDescription {
            get {
                return ResourceManager.GetString("manage_schedsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus Type.
        /// </summary>
        internal static string modbus_type {
            get {
                return ResourceManager.GetString("modbus_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string modbus_typeCat {
            get {
                return ResourceManager.GetString("modbus_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus Type(0 serial, 1 TCP/IP).
        /// </summary>
        internal static string modbus_typeDescription {
            get {
                return ResourceManager.GetString("modbus_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DefaultLabel.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DescriptionHTML.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a NameInHTML.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Parity.
        /// </summary>
        internal static string parity {
            get {
                return ResourceManager.GetString("parity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string parityCat {
            get {
                return ResourceManager.GetString("parityCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial Port parity(for Serial Mode only).
        ///
        ///Note:Modbus TCPIP has no parity.
        /// </summary>
        internal static string parityDescription {
            get {
                return ResourceManager.GetString("parityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polling rate base time.
        /// </summary>
        internal static string poll_rate_base_time {
            get {
                return ResourceManager.GetString("poll_rate_base_time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string poll_rate_base_timeCat {
            get {
                return ResourceManager.GetString("poll_rate_base_timeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polling rate base time in millisec.
        /// </summary>
        internal static string poll_rate_base_timeDescription {
            get {
                return ResourceManager.GetString("poll_rate_base_timeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polling rate write time.
        /// </summary>
        internal static string poll_write_base_time {
            get {
                return ResourceManager.GetString("poll_write_base_time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string poll_write_base_timeCat {
            get {
                return ResourceManager.GetString("poll_write_base_timeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polling rate write time in millisec.
        /// </summary>
        internal static string poll_write_base_timeDescription {
            get {
                return ResourceManager.GetString("poll_write_base_timeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Point Name Prefix.
        /// </summary>
        internal static string prefix_dash {
            get {
                return ResourceManager.GetString("prefix_dash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string prefix_dashCat {
            get {
                return ResourceManager.GetString("prefix_dashCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Add - character to prefix to Lanlania point name when store in database.
        /// </summary>
        internal static string prefix_dashDescription {
            get {
                return ResourceManager.GetString("prefix_dashDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send Protocol Type.
        /// </summary>
        internal static string sendProto {
            get {
                return ResourceManager.GetString("sendProto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string sendProtoCat {
            get {
                return ResourceManager.GetString("sendProtoCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus Type(0 serial, 1 TCP/IP).
        /// </summary>
        internal static string sendProtoDescription {
            get {
                return ResourceManager.GetString("sendProtoDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Starting Address.
        /// </summary>
        internal static string starting_addr {
            get {
                return ResourceManager.GetString("starting_addr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string starting_addrCat {
            get {
                return ResourceManager.GetString("starting_addrCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If an expansion is used list starting point address to query modbus parameters.
        ///This value do not apply to Modbus TCP/IP..
        /// </summary>
        internal static string starting_addrDescription {
            get {
                return ResourceManager.GetString("starting_addrDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop Bits.
        /// </summary>
        internal static string stopBits {
            get {
                return ResourceManager.GetString("stopBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string stopBitsCat {
            get {
                return ResourceManager.GetString("stopBitsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial Port stop bit(for Serial Mode only).
        ///
        ///Note: Modbus TCPIP stop bits not applicable..
        /// </summary>
        internal static string stopBitsDescription {
            get {
                return ResourceManager.GetString("stopBitsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wait After RTS Disabled.
        /// </summary>
        internal static string wait_after_rts_disabled {
            get {
                return ResourceManager.GetString("wait_after_rts_disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string wait_after_rts_disabledCat {
            get {
                return ResourceManager.GetString("wait_after_rts_disabledCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RTS disable time, in millisec(for Serial Mode only).
        /// </summary>
        internal static string wait_after_rts_disabledDescription {
            get {
                return ResourceManager.GetString("wait_after_rts_disabledDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wait After RTS Enabled.
        /// </summary>
        internal static string wait_after_rts_enabled {
            get {
                return ResourceManager.GetString("wait_after_rts_enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string wait_after_rts_enabledCat {
            get {
                return ResourceManager.GetString("wait_after_rts_enabledCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RTS enabled time, in millisec(Only for Serial Mode).
        /// </summary>
        internal static string wait_after_rts_enabledDescription {
            get {
                return ResourceManager.GetString("wait_after_rts_enabledDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wait After Write.
        /// </summary>
        internal static string wait_after_write {
            get {
                return ResourceManager.GetString("wait_after_write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string wait_after_writeCat {
            get {
                return ResourceManager.GetString("wait_after_writeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wait time between Tx and Rx, in millisec(only for Serial Mode).
        /// </summary>
        internal static string wait_after_writeDescription {
            get {
                return ResourceManager.GetString("wait_after_writeDescription", resourceCulture);
            }
        }
    }
}

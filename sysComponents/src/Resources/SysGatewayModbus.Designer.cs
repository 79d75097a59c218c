namespace sysComponents.Resources {
    
    
    /// <summary>
    ///   Una classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file. con estensione ResX ed eseguire di nuovo ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayModbus {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayModbus() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayModbus", typeof(SysGatewayModbus).Assembly);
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
        ///   Cerca una stringa localizzata simile a Baud rate.
        /// </summary>
        internal static string baudRate {
            get {
                return ResourceManager.GetString("baudRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over RS485.
        /// </summary>
        internal static string baudRateCat {
            get {
                return ResourceManager.GetString("baudRateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The baud rate is the toggle rate in signal units per second.
        /// </summary>
        internal static string baudRateDescription {
            get {
                return ResourceManager.GetString("baudRateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Address.
        /// </summary>
        internal static string coil_address {
            get {
                return ResourceManager.GetString("coil_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Port name.
        /// </summary>
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over RS485.
        /// </summary>
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial port on the PC where the module is physically installed.
        /// </summary>
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Communication type.
        /// </summary>
        internal static string commType {
            get {
                return ResourceManager.GetString("commType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string commTypeCat {
            get {
                return ResourceManager.GetString("commTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This gateway uses a tcp (ethernet) connection or serial port of base PC or tablet to connect to modbus slaves..
        /// </summary>
        internal static string commTypeDescription {
            get {
                return ResourceManager.GetString("commTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data value to send:
        ///Levels value goes from 0 to 1.
        ///Data length depends on dataType, see dataType description..
        /// </summary>
        internal static string data {
            get {
                return ResourceManager.GetString("data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data bits.
        /// </summary>
        internal static string dataBits {
            get {
                return ResourceManager.GetString("dataBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over RS485.
        /// </summary>
        internal static string dataBitsCat {
            get {
                return ResourceManager.GetString("dataBitsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data bits length.
        /// </summary>
        internal static string dataBitsDescription {
            get {
                return ResourceManager.GetString("dataBitsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use events to send data.
        /// </summary>
        internal static string dataCat {
            get {
                return ResourceManager.GetString("dataCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DataPoint collection editor.
        /// </summary>
        internal static string DataCollectionEditorTitle {
            get {
                return ResourceManager.GetString("DataCollectionEditorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Interface control to access to the script gateway enable/disable and datapoints sending. Input data is a string containing one or more command separated by &quot;,&quot;. See &quot;cmd&quot; and &quot;par0&quot; to get the available command and the interpretation of the &quot;par0&quot; field..
        /// </summary>
        internal static string dataDescription {
            get {
                return ResourceManager.GetString("dataDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DataPoint_.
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
        ///   Cerca una stringa localizzata simile a First register/coil address.
        /// </summary>
        internal static string first_register_address {
            get {
                return ResourceManager.GetString("first_register_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP address.
        /// </summary>
        internal static string ip_address {
            get {
                return ResourceManager.GetString("ip_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over TCP/IP.
        /// </summary>
        internal static string ip_addressCat {
            get {
                return ResourceManager.GetString("ip_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP address of modbus server..
        /// </summary>
        internal static string ip_addressDescription {
            get {
                return ResourceManager.GetString("ip_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a TCP/IP port.
        /// </summary>
        internal static string ip_port {
            get {
                return ResourceManager.GetString("ip_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over TCP/IP.
        /// </summary>
        internal static string ip_portCat {
            get {
                return ResourceManager.GetString("ip_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP port of modbus server.
        ///Usually 502..
        /// </summary>
        internal static string ip_portDescription {
            get {
                return ResourceManager.GetString("ip_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Slave ID.
        /// </summary>
        internal static string modbus_address {
            get {
                return ResourceManager.GetString("modbus_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus type.
        /// </summary>
        internal static string modbus_type {
            get {
                return ResourceManager.GetString("modbus_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus.
        /// </summary>
        internal static string modbus_typeCat {
            get {
                return ResourceManager.GetString("modbus_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RTU(over serial line)/TCP/IP protocol.
        /// </summary>
        internal static string modbus_typeDescription {
            get {
                return ResourceManager.GetString("modbus_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert one decimal value or  value:value sequence to poll other values. The resulting value will be a comma separated list of msgpack objects, base64 encoded..
        /// </summary>
        internal static string n_byte {
            get {
                return ResourceManager.GetString("n_byte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Number of coils.
        /// </summary>
        internal static string num_of_coils {
            get {
                return ResourceManager.GetString("num_of_coils", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus endpoint.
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
        ///   Cerca una stringa localizzata simile a Modbus-endpoint.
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
        ///   Cerca una stringa localizzata simile a Modbus over RS485.
        /// </summary>
        internal static string parityCat {
            get {
                return ResourceManager.GetString("parityCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus RTU parity flags defined in System.IO.Ports.Parity..
        /// </summary>
        internal static string parityDescription {
            get {
                return ResourceManager.GetString("parityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minimum poll rate [us].
        /// </summary>
        internal static string poll_rate_base_time {
            get {
                return ResourceManager.GetString("poll_rate_base_time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polling.
        /// </summary>
        internal static string poll_rate_base_timeCat {
            get {
                return ResourceManager.GetString("poll_rate_base_timeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minimum polling rate in [us].
        /// </summary>
        internal static string poll_rate_base_timeDescription {
            get {
                return ResourceManager.GetString("poll_rate_base_timeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minimum poll write time [us].
        /// </summary>
        internal static string poll_write_base_time {
            get {
                return ResourceManager.GetString("poll_write_base_time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polling.
        /// </summary>
        internal static string poll_write_base_timeCat {
            get {
                return ResourceManager.GetString("poll_write_base_timeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minimum polling write waiting time [us].
        /// </summary>
        internal static string poll_write_base_timeDescription {
            get {
                return ResourceManager.GetString("poll_write_base_timeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Register address.
        /// </summary>
        internal static string register_address {
            get {
                return ResourceManager.GetString("register_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Only used for write 01h with single bit acces:
        ///The mask out what value of input byte to send. Other bits are maintained as previous value or are zero if selected_bits_mask=ff.
        ///Suppose first output value is 10001100b (e.g. value sent by previous command or from list returned by modbus) and this dataPoint has selected_bits_mask=00011011b.
        ///Next value received is 01111001b:
        ///Result will be 10001001b. bits 2 and 3 mantain previou [resto della stringa troncato]&quot;;.
        /// </summary>
        internal static string selected_bits_mask {
            get {
                return ResourceManager.GetString("selected_bits_mask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This output reflects status of modbus function 01, 02, 03, 04 endpoint answer values.
        ///Multi data address/value couple can be configured. each couple is separated from following by &quot;;&quot;.
        ///Into a data_addr/value couple address and value are separated by &quot;:&quot;. Ex.: &quot;0:1233;1:51&quot; will send address 0=1233; address 1=51.
        ///This objects supports function 3,4,01 (only one coil poll) and 02 (only one coil poll).
        ///Poll is contin [resto della stringa troncato]&quot;;.
        /// </summary>
        internal static string Send_modbus_value_with_function {
            get {
                return ResourceManager.GetString("Send_modbus_value_with_function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This output allows to send a word at the configured memory address. Word value is indicated on byteN port. Also, a multi data address:value can be configured. each address value is separated by &quot;;&quot; and a data_addr/value couple address and value are separated by &quot;:&quot;. Ex.: &quot;0:1233;1:51&quot; will send address 0=1233; address 1=51.
        ///This objects supports function 1..4 (only one coil poll) and 02 (only one coil poll)..
        /// </summary>
        internal static string Send_modbus_Word_with_function {
            get {
                return ResourceManager.GetString("Send_modbus_Word_with_function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send proto (for proto objects).
        /// </summary>
        internal static string sendProto {
            get {
                return ResourceManager.GetString("sendProto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over RS485.
        /// </summary>
        internal static string sendProtoCat {
            get {
                return ResourceManager.GetString("sendProtoCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Used for modbus objects.
        ///
        ///When true send proto through endpoint, when other endpoint send it to other endpoint send the data literally as it was binary..
        /// </summary>
        internal static string sendProtoDescription {
            get {
                return ResourceManager.GetString("sendProtoDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop bits.
        /// </summary>
        internal static string stopBits {
            get {
                return ResourceManager.GetString("stopBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over RS485.
        /// </summary>
        internal static string stopBitsCat {
            get {
                return ResourceManager.GetString("stopBitsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop bits length.
        /// </summary>
        internal static string stopBitsDescription {
            get {
                return ResourceManager.GetString("stopBitsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data value to send:
        ///Empty data result in a toggle empty string.
        ///Data length depends on dataType, see dataType description..
        /// </summary>
        internal static string value {
            get {
                return ResourceManager.GetString("value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wait after RTS disabled[us].
        /// </summary>
        internal static string wait_after_rts_disabled {
            get {
                return ResourceManager.GetString("wait_after_rts_disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over RS485.
        /// </summary>
        internal static string wait_after_rts_disabledCat {
            get {
                return ResourceManager.GetString("wait_after_rts_disabledCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minimum time after RTS disabled(when used to control the transmission in RS485 networks) in us.
        /// </summary>
        internal static string wait_after_rts_disabledDescription {
            get {
                return ResourceManager.GetString("wait_after_rts_disabledDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wait after RTS enabled [us].
        /// </summary>
        internal static string wait_after_rts_enabled {
            get {
                return ResourceManager.GetString("wait_after_rts_enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus over RS485.
        /// </summary>
        internal static string wait_after_rts_enabledCat {
            get {
                return ResourceManager.GetString("wait_after_rts_enabledCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wait after RTS enabled (when used to control the transmission in RS485 networks) in us.
        /// </summary>
        internal static string wait_after_rts_enabledDescription {
            get {
                return ResourceManager.GetString("wait_after_rts_enabledDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wait after write[ms].
        /// </summary>
        internal static string wait_after_write {
            get {
                return ResourceManager.GetString("wait_after_write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polling.
        /// </summary>
        internal static string wait_after_writeCat {
            get {
                return ResourceManager.GetString("wait_after_writeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Minimum polling waiting in [ms] after data write.
        /// </summary>
        internal static string wait_after_writeDescription {
            get {
                return ResourceManager.GetString("wait_after_writeDescription", resourceCulture);
            }
        }
    }
}

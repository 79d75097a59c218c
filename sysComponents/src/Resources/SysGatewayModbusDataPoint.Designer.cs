namespace sysComponents.Resources {
    using System;
    
    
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
    internal class SysGatewayModbusDataPoint {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayModbusDataPoint() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayModbusDataPoint", typeof(SysGatewayModbusDataPoint).Assembly);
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
        ///   Cerca una stringa localizzata simile a Bit field.
        /// </summary>
        internal static string bit_field {
            get {
                return ResourceManager.GetString("bit_field", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Conversion.
        /// </summary>
        internal static string bit_fieldCat {
            get {
                return ResourceManager.GetString("bit_fieldCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This is the number of consecutives bits starting from datatype view of data address, considered as significant. All others are set as zero.
        ///.
        /// </summary>
        internal static string bit_fieldDescription {
            get {
                return ResourceManager.GetString("bit_fieldDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bitmask.
        /// </summary>
        internal static string bitmask {
            get {
                return ResourceManager.GetString("bitmask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Conversion.
        /// </summary>
        internal static string bitmaskCat {
            get {
                return ResourceManager.GetString("bitmaskCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The model bits definition: When not zero, only bit =1 are considered in value update: bit = 0 are maintained as previous stored value for the datapoint..
        /// </summary>
        internal static string bitmaskDescription {
            get {
                return ResourceManager.GetString("bitmaskDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Byte swap.
        /// </summary>
        internal static string byte_swap {
            get {
                return ResourceManager.GetString("byte_swap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Conversion.
        /// </summary>
        internal static string byte_swapCat {
            get {
                return ResourceManager.GetString("byte_swapCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a For any endpoint: if multibyte data is received, bytes must be reordered to have correct representation.
        ///In modbus endpoints data word is received in big endian format (MSB sent first).
        ///For UDP and TCP endpoints data word is received in little endian format (LSB sent first).
        ///Put this bit to one to reverse bytes in multibyte values interchanging LSB with MSB..
        /// </summary>
        internal static string byte_swapDescription {
            get {
                return ResourceManager.GetString("byte_swapDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Datatype conversion.
        /// </summary>
        internal static string conversion {
            get {
                return ResourceManager.GetString("conversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Conversion.
        /// </summary>
        internal static string conversionCat {
            get {
                return ResourceManager.GetString("conversionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data is converted to the selected dataType..
        /// </summary>
        internal static string conversionDescription {
            get {
                return ResourceManager.GetString("conversionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Address.
        /// </summary>
        internal static string data_address {
            get {
                return ResourceManager.GetString("data_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conversion and Memory Addressing.
        /// </summary>
        internal static string data_addressCat {
            get {
                return ResourceManager.GetString("data_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Memory address of modbus endpoint target.
        /// </summary>
        internal static string data_addressDescription {
            get {
                return ResourceManager.GetString("data_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data type.
        /// </summary>
        internal static string data_type {
            get {
                return ResourceManager.GetString("data_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Conversion.
        /// </summary>
        internal static string data_typeCat {
            get {
                return ResourceManager.GetString("data_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RO = 0.
        ///R2 = 1.
        ///RWP = 2.
        ///RWE = 3.
        ///RWR = 4.
        ///WP2 = 5.
        ///WE2 = 6.
        ///WR2 = 7.
        ///.A = 8.
        ///LU2 = 9.
        ///LU4 = 10.
        ///LU8 = 11.
        ///LI2 = 12.
        ///LI4 = 13.
        ///LI8 = 14..
        /// </summary>
        internal static string data_typeDescription {
            get {
                return ResourceManager.GetString("data_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Force rewrite.
        /// </summary>
        internal static string force_rewrite {
            get {
                return ResourceManager.GetString("force_rewrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polling.
        /// </summary>
        internal static string force_rewriteCat {
            get {
                return ResourceManager.GetString("force_rewriteCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Normally all the adressed remote memory are cached. Next readings of this memory address value will be fullfilled by cache values.
        ///At least one function write is called cached value will be updated, an in this case next reads will return always the value sent (strict read-after-write consistency).
        ///If force_rewrite is true, cache is not used and next read will return a previous address memory value not sent with write.
        ///(useful for cyclilc poll cuntions: no cache serach needed).
        ///.
        /// </summary>
        internal static string force_rewriteDescription {
            get {
                return ResourceManager.GetString("force_rewriteDescription", resourceCulture);
            }
        }
        
        internal static string from_knx {
            get {
                return ResourceManager.GetString("from_knx", resourceCulture);
            }
        }
        
        internal static string from_knx_diff {
            get {
                return ResourceManager.GetString("from_knx_diff", resourceCulture);
            }
        }
        
        internal static string from_knx_diffCat {
            get {
                return ResourceManager.GetString("from_knx_diffCat", resourceCulture);
            }
        }
        
        internal static string from_knx_diffDescription {
            get {
                return ResourceManager.GetString("from_knx_diffDescription", resourceCulture);
            }
        }
        
        internal static string from_knxCat {
            get {
                return ResourceManager.GetString("from_knxCat", resourceCulture);
            }
        }
        
        internal static string from_knxDescription {
            get {
                return ResourceManager.GetString("from_knxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Read Modbus function.
        /// </summary>
        internal static string function_read {
            get {
                return ResourceManager.GetString("function_read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Event management.
        /// </summary>
        internal static string function_readCat {
            get {
                return ResourceManager.GetString("function_readCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a When not null, on reception of this dataPoint input value this function is used as modbus function to poll target address..
        /// </summary>
        internal static string function_readDescription {
            get {
                return ResourceManager.GetString("function_readDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Write Modbus function.
        /// </summary>
        internal static string function_write {
            get {
                return ResourceManager.GetString("function_write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conversion and Memory Addressing.
        /// </summary>
        internal static string function_writeCat {
            get {
                return ResourceManager.GetString("function_writeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a When not null, on reception of this dataPoint input value this function is used as modbus function to write target data address..
        /// </summary>
        internal static string function_writeDescription {
            get {
                return ResourceManager.GetString("function_writeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx Type.
        /// </summary>
        internal static string knx_data_type {
            get {
                return ResourceManager.GetString("knx_data_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conversion and Memory Addressing.
        /// </summary>
        internal static string knx_data_typeCat {
            get {
                return ResourceManager.GetString("knx_data_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This is the group type received or sent. It is used to determine data format to convert from/to when sending/receiveing with the group address (see description of &quot;group&quot; field).
        ///.
        /// </summary>
        internal static string knx_data_typeDescription {
            get {
                return ResourceManager.GetString("knx_data_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group Address.
        /// </summary>
        internal static string knx_group {
            get {
                return ResourceManager.GetString("knx_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Receive Group Address.
        /// </summary>
        internal static string knx_group_recv {
            get {
                return ResourceManager.GetString("knx_group_recv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conversion and Memory Addressing.
        /// </summary>
        internal static string knx_group_recvCat {
            get {
                return ResourceManager.GetString("knx_group_recvCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group address to listen for group value reception (even when different from transmission group)..
        /// </summary>
        internal static string knx_group_recvDescription {
            get {
                return ResourceManager.GetString("knx_group_recvDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conversion and Memory Addressing.
        /// </summary>
        internal static string knx_groupCat {
            get {
                return ResourceManager.GetString("knx_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This is the transmission group address (for send and dataPoint description).
        ///.
        /// </summary>
        internal static string knx_groupDescription {
            get {
                return ResourceManager.GetString("knx_groupDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a A label to identify this data point..
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Memory addressing.
        /// </summary>
        internal static string num_of_coilsCat {
            get {
                return ResourceManager.GetString("num_of_coilsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Number of 1 bit consecutive bitsto use..
        /// </summary>
        internal static string num_of_coilsDescription {
            get {
                return ResourceManager.GetString("num_of_coilsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data reuse.
        /// </summary>
        internal static string reuse {
            get {
                return ResourceManager.GetString("reuse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Event management.
        /// </summary>
        internal static string reuseCat {
            get {
                return ResourceManager.GetString("reuseCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data stored is not reset at next use: useful for continuos operations that use buffer to store singl beat results..
        /// </summary>
        internal static string reuseDescription {
            get {
                return ResourceManager.GetString("reuseDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send on change.
        /// </summary>
        internal static string send_on_change {
            get {
                return ResourceManager.GetString("send_on_change", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string send_on_changeCat {
            get {
                return ResourceManager.GetString("send_on_changeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set to 1 to enable sending only when module input value differs from previous sending one..
        /// </summary>
        internal static string send_on_changeDescription {
            get {
                return ResourceManager.GetString("send_on_changeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Slave address.
        /// </summary>
        internal static string slave_address {
            get {
                return ResourceManager.GetString("slave_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Con version and Memory Addressing.
        /// </summary>
        internal static string slave_addressCat {
            get {
                return ResourceManager.GetString("slave_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Slave address when working with modbus RTU over UDP/TCP endpoint or modbus TCP unit id 255 is selected..
        /// </summary>
        internal static string slave_addressDescription {
            get {
                return ResourceManager.GetString("slave_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cyclic poll.
        /// </summary>
        internal static string use_continous_poll {
            get {
                return ResourceManager.GetString("use_continous_poll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Event management.
        /// </summary>
        internal static string use_continous_pollCat {
            get {
                return ResourceManager.GetString("use_continous_pollCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a When not 0, value indicated on &quot;cycle&quot; sets the period of the cyclic poll of the modbus register addressed by  (&apos;function_read&apos;, &apos;address&apos;).
        ///The result is a single value or an array timestamped depending on reading time.
        ///When 0, single poll is commanded..
        /// </summary>
        internal static string use_continous_pollDescription {
            get {
                return ResourceManager.GetString("use_continous_pollDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a To KNX group address.
        /// </summary>
        internal static string use_knx_gateway {
            get {
                return ResourceManager.GetString("use_knx_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conversion and Memory Addressing.
        /// </summary>
        internal static string use_knx_gatewayCat {
            get {
                return ResourceManager.GetString("use_knx_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data is mapped to knx groups.
        ///When setting to 0 this gateway uses a register output layout to disaccel the object from groups management..
        /// </summary>
        internal static string use_knx_gatewayDescription {
            get {
                return ResourceManager.GetString("use_knx_gatewayDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayModbusDataPointSlave {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayModbusDataPointSlave() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayModbusDataPointSlave", typeof(SysGatewayModbusDataPointSlave).Assembly);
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
        ///   Cerca una stringa localizzata simile a Campo del Bit.
        /// </summary>
        internal static string bit_field {
            get {
                return ResourceManager.GetString("bit_field", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string bit_fieldCat {
            get {
                return ResourceManager.GetString("bit_fieldCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo del bit all&apos;interno del registro.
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
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string bitmaskCat {
            get {
                return ResourceManager.GetString("bitmaskCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Maschera di Bit.
        /// </summary>
        internal static string bitmaskDescription {
            get {
                return ResourceManager.GetString("bitmaskDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conversione.
        /// </summary>
        internal static string conversion {
            get {
                return ResourceManager.GetString("conversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string conversionCat {
            get {
                return ResourceManager.GetString("conversionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fattore di conversione del dato.
        /// </summary>
        internal static string conversionDescription {
            get {
                return ResourceManager.GetString("conversionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo Dato.
        /// </summary>
        internal static string data_address {
            get {
                return ResourceManager.GetString("data_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo Dato Finale.
        /// </summary>
        internal static string data_address_end {
            get {
                return ResourceManager.GetString("data_address_end", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string data_address_endCat {
            get {
                return ResourceManager.GetString("data_address_endCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo del registro finale.
        /// </summary>
        internal static string data_address_endDescription {
            get {
                return ResourceManager.GetString("data_address_endDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string data_addressCat {
            get {
                return ResourceManager.GetString("data_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo del registro.
        /// </summary>
        internal static string data_addressDescription {
            get {
                return ResourceManager.GetString("data_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di dato.
        /// </summary>
        internal static string data_type {
            get {
                return ResourceManager.GetString("data_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string data_typeCat {
            get {
                return ResourceManager.GetString("data_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di dato del registro.
        /// </summary>
        internal static string data_typeDescription {
            get {
                return ResourceManager.GetString("data_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita Reinvio.
        /// </summary>
        internal static string force_rewrite {
            get {
                return ResourceManager.GetString("force_rewrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione Scrittura.
        /// </summary>
        internal static string force_rewriteCat {
            get {
                return ResourceManager.GetString("force_rewriteCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita il reinvio forzato del valore.
        /// </summary>
        internal static string force_rewriteDescription {
            get {
                return ResourceManager.GetString("force_rewriteDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Funzione Lettura.
        /// </summary>
        internal static string function_read {
            get {
                return ResourceManager.GetString("function_read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string function_readCat {
            get {
                return ResourceManager.GetString("function_readCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di lettura del registro.
        /// </summary>
        internal static string function_readDescription {
            get {
                return ResourceManager.GetString("function_readDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Funzione Scrittura.
        /// </summary>
        internal static string function_write {
            get {
                return ResourceManager.GetString("function_write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string function_writeCat {
            get {
                return ResourceManager.GetString("function_writeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di scrittura del registro.
        /// </summary>
        internal static string function_writeDescription {
            get {
                return ResourceManager.GetString("function_writeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo Dato KNX.
        /// </summary>
        internal static string knx_data_type {
            get {
                return ResourceManager.GetString("knx_data_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione KNX.
        /// </summary>
        internal static string knx_data_typeCat {
            get {
                return ResourceManager.GetString("knx_data_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di dato per KNX.
        /// </summary>
        internal static string knx_data_typeDescription {
            get {
                return ResourceManager.GetString("knx_data_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gruppo.
        /// </summary>
        internal static string knx_group {
            get {
                return ResourceManager.GetString("knx_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione KNX.
        /// </summary>
        internal static string knx_groupCat {
            get {
                return ResourceManager.GetString("knx_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gruppo di comunicazione KNX.
        /// </summary>
        internal static string knx_groupDescription {
            get {
                return ResourceManager.GetString("knx_groupDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Generali.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome del dato logico.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita Riutilizzo.
        /// </summary>
        internal static string reuse {
            get {
                return ResourceManager.GetString("reuse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione Lettura.
        /// </summary>
        internal static string reuseCat {
            get {
                return ResourceManager.GetString("reuseCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita l&apos;uso dello stesso valore si piś̀ oggetti (utile con MODICON TM221).
        /// </summary>
        internal static string reuseDescription {
            get {
                return ResourceManager.GetString("reuseDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia a cambiamento.
        /// </summary>
        internal static string send_on_change {
            get {
                return ResourceManager.GetString("send_on_change", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione Scrittura.
        /// </summary>
        internal static string send_on_changeCat {
            get {
                return ResourceManager.GetString("send_on_changeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia valore solo se diverso dal precedente inviato.
        /// </summary>
        internal static string send_on_changeDescription {
            get {
                return ResourceManager.GetString("send_on_changeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo Slave.
        /// </summary>
        internal static string slave_address {
            get {
                return ResourceManager.GetString("slave_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string slave_addressCat {
            get {
                return ResourceManager.GetString("slave_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo del dato all&apos;interno del dispositivo.
        /// </summary>
        internal static string slave_addressDescription {
            get {
                return ResourceManager.GetString("slave_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string use_continous_poll {
            get {
                return ResourceManager.GetString("use_continous_poll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita Interrogazione Continua.
        /// </summary>
        internal static string use_continous_pollCat {
            get {
                return ResourceManager.GetString("use_continous_pollCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita l&apos;interrogazione continua del registro.
        /// </summary>
        internal static string use_continous_pollDescription {
            get {
                return ResourceManager.GetString("use_continous_pollDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway al Bus KNX.
        /// </summary>
        internal static string use_knx_gateway {
            get {
                return ResourceManager.GetString("use_knx_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione KNX.
        /// </summary>
        internal static string use_knx_gatewayCat {
            get {
                return ResourceManager.GetString("use_knx_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utilizza il Gateway al Bus KNX.
        /// </summary>
        internal static string use_knx_gatewayDescription {
            get {
                return ResourceManager.GetString("use_knx_gatewayDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Slave1.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

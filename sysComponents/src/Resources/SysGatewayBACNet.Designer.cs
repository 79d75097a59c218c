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
    internal class SysGatewayBACNet {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayBACNet() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayBACNet", typeof(SysGatewayBACNet).Assembly);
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
        ///   Cerca una stringa localizzata simile a Column to set.
        /// </summary>
        internal static string Bacnet_Commands {
            get {
                return ResourceManager.GetString("Bacnet_Commands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set the input value and refresh object.
        /// </summary>
        internal static string Bacnet_Generic_Value {
            get {
                return ResourceManager.GetString("Bacnet_Generic_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set true/false to turn ON/OFF light .
        /// </summary>
        internal static string Bacnet_Lights_Commands {
            get {
                return ResourceManager.GetString("Bacnet_Lights_Commands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set position to move up/down shutter.
        /// </summary>
        internal static string Bacnet_Shutters_Commands {
            get {
                return ResourceManager.GetString("Bacnet_Shutters_Commands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BACnet commands.
        /// </summary>
        internal static string BACNetConfig {
            get {
                return ResourceManager.GetString("BACNetConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration.
        /// </summary>
        internal static string BACNetConfigCat {
            get {
                return ResourceManager.GetString("BACNetConfigCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Commands for BACnet Gateway option.
        /// </summary>
        internal static string BACNetConfigDescription {
            get {
                return ResourceManager.GetString("BACNetConfigDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set 1 to start charge, 0 to stop charge.
        /// </summary>
        internal static string Charging_Station_commands {
            get {
                return ResourceManager.GetString("Charging_Station_commands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Relinquish value sending null value.
        /// </summary>
        internal static string Clear_values_at_current_priority {
            get {
                return ResourceManager.GetString("Clear_values_at_current_priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Close.
        /// </summary>
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a data.
        /// </summary>
        internal static string data {
            get {
                return ResourceManager.GetString("data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8. Data.
        /// </summary>
        internal static string dataCat {
            get {
                return ResourceManager.GetString("dataCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Current value of the element.
        /// </summary>
        internal static string dataDescription {
            get {
                return ResourceManager.GetString("dataDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a device_id.
        /// </summary>
        internal static string device_id {
            get {
                return ResourceManager.GetString("device_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 5. Device.
        /// </summary>
        internal static string device_idCat {
            get {
                return ResourceManager.GetString("device_idCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BACnet device ID of the remote hardware.
        /// </summary>
        internal static string device_idDescription {
            get {
                return ResourceManager.GetString("device_idDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bind port.
        /// </summary>
        internal static string device_udp_port {
            get {
                return ResourceManager.GetString("device_udp_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 5. Device.
        /// </summary>
        internal static string device_udp_portCat {
            get {
                return ResourceManager.GetString("device_udp_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bind UDP port on the BACnet native server.
        /// </summary>
        internal static string device_udp_portDescription {
            get {
                return ResourceManager.GetString("device_udp_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a virtual_objs.
        /// </summary>
        internal static string device_virtual_objs {
            get {
                return ResourceManager.GetString("device_virtual_objs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 5. Device.
        /// </summary>
        internal static string device_virtual_objsCat {
            get {
                return ResourceManager.GetString("device_virtual_objsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable Virtual devices.
        /// </summary>
        internal static string device_virtual_objsDescription {
            get {
                return ResourceManager.GetString("device_virtual_objsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a direction.
        /// </summary>
        internal static string direction {
            get {
                return ResourceManager.GetString("direction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a enable_virtual_device.
        /// </summary>
        internal static string enable_virtual_device {
            get {
                return ResourceManager.GetString("enable_virtual_device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4. Virtual Device.
        /// </summary>
        internal static string enable_virtual_deviceCat {
            get {
                return ResourceManager.GetString("enable_virtual_deviceCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable virtual device service.
        /// </summary>
        internal static string enable_virtual_deviceDescription {
            get {
                return ResourceManager.GetString("enable_virtual_deviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ip_address.
        /// </summary>
        internal static string ip_address {
            get {
                return ResourceManager.GetString("ip_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 3. IP Address.
        /// </summary>
        internal static string ip_addressCat {
            get {
                return ResourceManager.GetString("ip_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IP Address of the remote hardware.
        /// </summary>
        internal static string ip_addressDescription {
            get {
                return ResourceManager.GetString("ip_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ip_port.
        /// </summary>
        internal static string ip_port {
            get {
                return ResourceManager.GetString("ip_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4. Port.
        /// </summary>
        internal static string ip_portCat {
            get {
                return ResourceManager.GetString("ip_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a UDP Port of the remote hardware.
        /// </summary>
        internal static string ip_portDescription {
            get {
                return ResourceManager.GetString("ip_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a lamp_values.
        /// </summary>
        internal static string lamp_values {
            get {
                return ResourceManager.GetString("lamp_values", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8. Data.
        /// </summary>
        internal static string lamp_valuesCat {
            get {
                return ResourceManager.GetString("lamp_valuesCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a All lamps values.
        /// </summary>
        internal static string lamp_valuesDescription {
            get {
                return ResourceManager.GetString("lamp_valuesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Missing information.
        /// </summary>
        internal static string MissingInfoCaption {
            get {
                return ResourceManager.GetString("MissingInfoCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {0}: Some information is missing.
        ///
        ///Object &apos;{0}&apos;, Fields: {1}, are required.
        /// </summary>
        internal static string MissingInfoMessage {
            get {
                return ResourceManager.GetString("MissingInfoMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Puntamento {0}.
        /// </summary>
        internal static string MPLabel {
            get {
                return ResourceManager.GetString("MPLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {0} Puntamento {1}.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BACnet Object &apos;{0}&apos;.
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
        ///   Cerca una stringa localizzata simile a Restart BACnet Engine.
        /// </summary>
        internal static string Restart_Bacnet_Engine {
            get {
                return ResourceManager.GetString("Restart_Bacnet_Engine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set 1 for ON, 0 for OFF.
        /// </summary>
        internal static string Set_1_for_ON_or_0_for_OFF {
            get {
                return ResourceManager.GetString("Set_1_for_ON_or_0_for_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set the value to dim the element.
        /// </summary>
        internal static string Set_dimming_value_for_the_current_element {
            get {
                return ResourceManager.GetString("Set_dimming_value_for_the_current_element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set position for the element.
        /// </summary>
        internal static string Set_position_for_the_current_element {
            get {
                return ResourceManager.GetString("Set_position_for_the_current_element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set the value for the element.
        /// </summary>
        internal static string Set_value_for_the_current_element {
            get {
                return ResourceManager.GetString("Set_value_for_the_current_element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a shutter_values.
        /// </summary>
        internal static string shutter_values {
            get {
                return ResourceManager.GetString("shutter_values", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8. Data.
        /// </summary>
        internal static string shutter_valuesCat {
            get {
                return ResourceManager.GetString("shutter_valuesCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a All Shutters Values.
        /// </summary>
        internal static string shutter_valuesDescription {
            get {
                return ResourceManager.GetString("shutter_valuesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start moving up/down the element.
        /// </summary>
        internal static string Start_moving_the_element {
            get {
                return ResourceManager.GetString("Start_moving_the_element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start the charging process.
        /// </summary>
        internal static string Start_the_charging_process {
            get {
                return ResourceManager.GetString("Start_the_charging_process", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop moving the element.
        /// </summary>
        internal static string Stop_moving_the_element {
            get {
                return ResourceManager.GetString("Stop_moving_the_element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop the charging process.
        /// </summary>
        internal static string Stop_the_charging_process {
            get {
                return ResourceManager.GetString("Stop_the_charging_process", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a thermostat_values.
        /// </summary>
        internal static string thermostat_values {
            get {
                return ResourceManager.GetString("thermostat_values", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8. Data.
        /// </summary>
        internal static string thermostat_valuesCat {
            get {
                return ResourceManager.GetString("thermostat_valuesCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a All thermostats values.
        /// </summary>
        internal static string thermostat_valuesDescription {
            get {
                return ResourceManager.GetString("thermostat_valuesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turn ON/OFF the element.
        /// </summary>
        internal static string Turn_On_Off_the_current_element {
            get {
                return ResourceManager.GetString("Turn_On_Off_the_current_element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value to set for the element.
        /// </summary>
        internal static string Value_to_set_for_the_element {
            get {
                return ResourceManager.GetString("Value_to_set_for_the_element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a values.
        /// </summary>
        internal static string values {
            get {
                return ResourceManager.GetString("values", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8. Data.
        /// </summary>
        internal static string valuesCat {
            get {
                return ResourceManager.GetString("valuesCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a All thermostats values.
        /// </summary>
        internal static string valuesDescription {
            get {
                return ResourceManager.GetString("valuesDescription", resourceCulture);
            }
        }
    }
}

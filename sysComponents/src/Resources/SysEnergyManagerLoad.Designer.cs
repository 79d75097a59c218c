namespace sysComponents.Resources {
    using System;
    
    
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
    internal class SysEnergyManagerLoad {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysEnergyManagerLoad() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysEnergyManagerLoad", typeof(SysEnergyManagerLoad).Assembly);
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
        ///   Cerca una stringa localizzata simile a SysEnergyManagerLoadTitle.
        /// </summary>
        internal static string DefaultLabel {
            get {
                return ResourceManager.GetString("DefaultLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Editor for Lighting.
        /// </summary>
        internal static string editor_title {
            get {
                return ResourceManager.GetString("editor_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Image.
        /// </summary>
        internal static string image {
            get {
                return ResourceManager.GetString("image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Common.
        /// </summary>
        internal static string imageCat {
            get {
                return ResourceManager.GetString("imageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Image Control.
        /// </summary>
        internal static string imageDescriotion {
            get {
                return ResourceManager.GetString("imageDescriotion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Color.
        /// </summary>
        internal static string LoadControl_Color {
            get {
                return ResourceManager.GetString("LoadControl_Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphics.
        /// </summary>
        internal static string LoadControl_ColorCat {
            get {
                return ResourceManager.GetString("LoadControl_ColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the background color.
        /// </summary>
        internal static string LoadControl_ColorDescription {
            get {
                return ResourceManager.GetString("LoadControl_ColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway Control.
        /// </summary>
        internal static string LoadControl_GW_Control {
            get {
                return ResourceManager.GetString("LoadControl_GW_Control", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Common.
        /// </summary>
        internal static string LoadControl_GW_ControlCat {
            get {
                return ResourceManager.GetString("LoadControl_GW_ControlCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose a gateway from gateway list and specify status and command virtual item of gateway mqtt server or serial tcp comunication protocol.
        /// </summary>
        internal static string LoadControl_GW_ControlDescription {
            get {
                return ResourceManager.GetString("LoadControl_GW_ControlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway Hub.
        /// </summary>
        internal static string LoadControl_GW_Hub {
            get {
                return ResourceManager.GetString("LoadControl_GW_Hub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Common.
        /// </summary>
        internal static string LoadControl_GW_HubCat {
            get {
                return ResourceManager.GetString("LoadControl_GW_HubCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the gateway object from gateway list or from list of mqtt broker gateway.
        /// </summary>
        internal static string LoadControl_GW_HubDescription {
            get {
                return ResourceManager.GetString("LoadControl_GW_HubDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX Command.
        /// </summary>
        internal static string LoadControl_KNX_Command {
            get {
                return ResourceManager.GetString("LoadControl_KNX_Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string LoadControl_KNX_CommandCat {
            get {
                return ResourceManager.GetString("LoadControl_KNX_CommandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX Status.
        /// </summary>
        internal static string LoadControl_KNX_Status {
            get {
                return ResourceManager.GetString("LoadControl_KNX_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string LoadControl_KNX_StatusCat {
            get {
                return ResourceManager.GetString("LoadControl_KNX_StatusCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the KNX Status to link with Power (0 Watt OFF, &gt; 0 Watt ON).
        /// </summary>
        internal static string LoadControl_KNX_StatusDescription {
            get {
                return ResourceManager.GetString("LoadControl_KNX_StatusDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Control Busy and Fault Gateway Driver.
        /// </summary>
        internal static string LoadControl_Meter_GW_Control {
            get {
                return ResourceManager.GetString("LoadControl_Meter_GW_Control", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_Meter_GW_ControlCat {
            get {
                return ResourceManager.GetString("LoadControl_Meter_GW_ControlCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selected Gateway Server.
        /// </summary>
        internal static string LoadControl_Meter_GW_Hub {
            get {
                return ResourceManager.GetString("LoadControl_Meter_GW_Hub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_Meter_GW_HubCat {
            get {
                return ResourceManager.GetString("LoadControl_Meter_GW_HubCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the Gateway Server (Serial, TCP/IP or MQTT Broker) in which the load to be controlled is declared..
        /// </summary>
        internal static string LoadControl_Meter_GW_HubDescription {
            get {
                return ResourceManager.GetString("LoadControl_Meter_GW_HubDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Power.
        /// </summary>
        internal static string LoadControl_Meter_KNX_Power {
            get {
                return ResourceManager.GetString("LoadControl_Meter_KNX_Power", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_Meter_KNX_PowerCat {
            get {
                return ResourceManager.GetString("LoadControl_Meter_KNX_PowerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selected Modbus Gateway.
        /// </summary>
        internal static string LoadControl_Meter_Modbus_Gateway {
            get {
                return ResourceManager.GetString("LoadControl_Meter_Modbus_Gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_Meter_Modbus_GatewayCat {
            get {
                return ResourceManager.GetString("LoadControl_Meter_Modbus_GatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Power.
        /// </summary>
        internal static string LoadControl_Meter_Modbus_Power {
            get {
                return ResourceManager.GetString("LoadControl_Meter_Modbus_Power", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_Meter_Modbus_PowerCat {
            get {
                return ResourceManager.GetString("LoadControl_Meter_Modbus_PowerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT Broker.
        /// </summary>
        internal static string LoadControl_Meter_MQTT_Gateway {
            get {
                return ResourceManager.GetString("LoadControl_Meter_MQTT_Gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_Meter_MQTT_GatewayCat {
            get {
                return ResourceManager.GetString("LoadControl_Meter_MQTT_GatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Power Status.
        /// </summary>
        internal static string LoadControl_Meter_MQTT_Power {
            get {
                return ResourceManager.GetString("LoadControl_Meter_MQTT_Power", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_Meter_MQTT_PowerCat {
            get {
                return ResourceManager.GetString("LoadControl_Meter_MQTT_PowerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the MQTT Server (MQTT local or cloud) and publish topic to receive from load.
        /// </summary>
        internal static string LoadControl_Meter_MQTT_PowerDescription {
            get {
                return ResourceManager.GetString("LoadControl_Meter_MQTT_PowerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter Type.
        /// </summary>
        internal static string LoadControl_Meter_Type {
            get {
                return ResourceManager.GetString("LoadControl_Meter_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_Meter_TypeCat {
            get {
                return ResourceManager.GetString("LoadControl_Meter_TypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select a Meter source (The last command value will be received in the hub configured in the relative section).
        /// </summary>
        internal static string LoadControl_Meter_TypeDescription {
            get {
                return ResourceManager.GetString("LoadControl_Meter_TypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter Enabled.
        /// </summary>
        internal static string LoadControl_MeterEnabled {
            get {
                return ResourceManager.GetString("LoadControl_MeterEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Meter.
        /// </summary>
        internal static string LoadControl_MeterEnabledCat {
            get {
                return ResourceManager.GetString("LoadControl_MeterEnabledCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enabled meter function.
        /// </summary>
        internal static string LoadControl_MeterEnabledDescription {
            get {
                return ResourceManager.GetString("LoadControl_MeterEnabledDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus Command.
        /// </summary>
        internal static string LoadControl_Modbus_Command {
            get {
                return ResourceManager.GetString("LoadControl_Modbus_Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus.
        /// </summary>
        internal static string LoadControl_Modbus_CommandCat {
            get {
                return ResourceManager.GetString("LoadControl_Modbus_CommandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the Modbus Gateway output type (Discrete Input, Input Register, Coil and Holding Register) an the holding register status modbus identifier.
        /// </summary>
        internal static string LoadControl_Modbus_CommandDescription {
            get {
                return ResourceManager.GetString("LoadControl_Modbus_CommandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus Gateway.
        /// </summary>
        internal static string LoadControl_Modbus_Gateway {
            get {
                return ResourceManager.GetString("LoadControl_Modbus_Gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus.
        /// </summary>
        internal static string LoadControl_Modbus_GatewayCat {
            get {
                return ResourceManager.GetString("LoadControl_Modbus_GatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the Modbus Gateway object from modbus gateway driver list.
        /// </summary>
        internal static object LoadControl_Modbus_GatewayDescription {
            get {
                return ResourceManager.GetObject("LoadControl_Modbus_GatewayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus Status.
        /// </summary>
        internal static string LoadControl_Modbus_Status {
            get {
                return ResourceManager.GetString("LoadControl_Modbus_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modbus.
        /// </summary>
        internal static string LoadControl_Modbus_StatusCat {
            get {
                return ResourceManager.GetString("LoadControl_Modbus_StatusCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the Modbus Input Status output type (Discrete Input, Input Register, Coil and Holding Register) and the relative modbus identifier to link with the load status (Enabled or Connected).
        /// </summary>
        internal static string LoadControl_Modbus_StatusDescription {
            get {
                return ResourceManager.GetString("LoadControl_Modbus_StatusDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT Command.
        /// </summary>
        internal static string LoadControl_MQTT_Command {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string LoadControl_MQTT_CommandCat {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_CommandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the publish topic on which to send the command and add an inline procedure if it is necessary change the format of the value published.
        /// </summary>
        internal static string LoadControl_MQTT_CommandDescription {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_CommandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT Broker.
        /// </summary>
        internal static string LoadControl_MQTT_Gateway {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_Gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string LoadControl_MQTT_GatewayCat {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_GatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the use of local broker MQTT or cloud MQTT broker service (Thingsboard or other broker).
        /// </summary>
        internal static string LoadControl_MQTT_GatewayDescription {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_GatewayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT Status.
        /// </summary>
        internal static string LoadControl_MQTT_Status {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MQTT.
        /// </summary>
        internal static string LoadControl_MQTT_StatusCat {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_StatusCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the publish topic to send chenge status value in binary format or procedure value to link with enabled or disabled status of designed load.
        /// </summary>
        internal static string LoadControl_MQTT_StatusDescription {
            get {
                return ResourceManager.GetString("LoadControl_MQTT_StatusDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nominal Power.
        /// </summary>
        internal static string LoadControl_NominalPower {
            get {
                return ResourceManager.GetString("LoadControl_NominalPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Power.
        /// </summary>
        internal static string LoadControl_NominalPowerCat {
            get {
                return ResourceManager.GetString("LoadControl_NominalPowerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the nominal load value in the box that will appear when you activate the setting.
        /// </summary>
        internal static string LoadControl_NominalPowerDescription {
            get {
                return ResourceManager.GetString("LoadControl_NominalPowerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Solar Autostart.
        /// </summary>
        internal static string LoadControl_SolarAutostart {
            get {
                return ResourceManager.GetString("LoadControl_SolarAutostart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Loads.
        /// </summary>
        internal static string LoadControl_SolarAutostartCat {
            get {
                return ResourceManager.GetString("LoadControl_SolarAutostartCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Choose the starting method (Priority loop stop and No Priority loop start) for the load in solar loop.
        /// </summary>
        internal static string LoadControl_SolarAutostartDescription {
            get {
                return ResourceManager.GetString("LoadControl_SolarAutostartDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type.
        /// </summary>
        internal static string LoadControl_Type {
            get {
                return ResourceManager.GetString("LoadControl_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Common.
        /// </summary>
        internal static string LoadControl_TypeCat {
            get {
                return ResourceManager.GetString("LoadControl_TypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select a Load source.
        /// </summary>
        internal static string LoadControl_TypeDescription {
            get {
                return ResourceManager.GetString("LoadControl_TypeDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Common.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Name to identify the lighting.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Energy Manager Load.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX, quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysComp {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysComp() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysComp", typeof(SysComp).Assembly);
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
        
        internal static string activateWarningOnScreen {
            get {
                return ResourceManager.GetString("activateWarningOnScreen", resourceCulture);
            }
        }
        
        internal static string activateWarningOnScreenUserSpecific {
            get {
                return ResourceManager.GetString("activateWarningOnScreenUserSpecific", resourceCulture);
            }
        }
        
        internal static string address_book {
            get {
                return ResourceManager.GetString("address_book", resourceCulture);
            }
        }
        
        internal static string address_bookCat {
            get {
                return ResourceManager.GetString("address_bookCat", resourceCulture);
            }
        }
        
        internal static string address_bookDescription {
            get {
                return ResourceManager.GetString("address_bookDescription", resourceCulture);
            }
        }
        
        internal static string AskForOldSecurePassword {
            get {
                return ResourceManager.GetString("AskForOldSecurePassword", resourceCulture);
            }
        }
        
        internal static string AskForOldSecurePasswordCat {
            get {
                return ResourceManager.GetString("AskForOldSecurePasswordCat", resourceCulture);
            }
        }
        
        internal static string AskForOldSecurePasswordDescription {
            get {
                return ResourceManager.GetString("AskForOldSecurePasswordDescription", resourceCulture);
            }
        }
        
        internal static string audioNotificationCategory {
            get {
                return ResourceManager.GetString("audioNotificationCategory", resourceCulture);
            }
        }
        
        internal static string audioNotificationDuration {
            get {
                return ResourceManager.GetString("audioNotificationDuration", resourceCulture);
            }
        }
        
        internal static string audioNotificationSound {
            get {
                return ResourceManager.GetString("audioNotificationSound", resourceCulture);
            }
        }
        
        internal static string auto_auth {
            get {
                return ResourceManager.GetString("auto_auth", resourceCulture);
            }
        }
        
        internal static string auto_authCat {
            get {
                return ResourceManager.GetString("auto_authCat", resourceCulture);
            }
        }
        
        internal static string auto_authDescription {
            get {
                return ResourceManager.GetString("auto_authDescription", resourceCulture);
            }
        }
        
        internal static string AutoReboot {
            get {
                return ResourceManager.GetString("AutoReboot", resourceCulture);
            }
        }
        
        internal static string AutoRebootCat {
            get {
                return ResourceManager.GetString("AutoRebootCat", resourceCulture);
            }
        }
        
        internal static string AutoRebootDescription {
            get {
                return ResourceManager.GetString("AutoRebootDescription", resourceCulture);
            }
        }
        
        internal static string AutoRebootTime {
            get {
                return ResourceManager.GetString("AutoRebootTime", resourceCulture);
            }
        }
        
        internal static string AutoRebootTimeCat {
            get {
                return ResourceManager.GetString("AutoRebootTimeCat", resourceCulture);
            }
        }
        
        internal static string AutoRebootTimeDescription {
            get {
                return ResourceManager.GetString("AutoRebootTimeDescription", resourceCulture);
            }
        }
        
        internal static string backNavigate {
            get {
                return ResourceManager.GetString("backNavigate", resourceCulture);
            }
        }
        
        internal static string changeLanguageCategory {
            get {
                return ResourceManager.GetString("changeLanguageCategory", resourceCulture);
            }
        }
        
        internal static string changeLanguageGeneral {
            get {
                return ResourceManager.GetString("changeLanguageGeneral", resourceCulture);
            }
        }
        
        internal static string changeLanguageParam {
            get {
                return ResourceManager.GetString("changeLanguageParam", resourceCulture);
            }
        }
        
        internal static string changeLanguageSpecific {
            get {
                return ResourceManager.GetString("changeLanguageSpecific", resourceCulture);
            }
        }
        
        internal static string closePopup {
            get {
                return ResourceManager.GetString("closePopup", resourceCulture);
            }
        }
        
        internal static string closePopupGeneral {
            get {
                return ResourceManager.GetString("closePopupGeneral", resourceCulture);
            }
        }
        
        internal static string closePopupUser {
            get {
                return ResourceManager.GetString("closePopupUser", resourceCulture);
            }
        }
        
        internal static string cloud_pass {
            get {
                return ResourceManager.GetString("cloud_pass", resourceCulture);
            }
        }
        
        internal static string cloud_passCat {
            get {
                return ResourceManager.GetString("cloud_passCat", resourceCulture);
            }
        }
        
        internal static string cloud_passDescription {
            get {
                return ResourceManager.GetString("cloud_passDescription", resourceCulture);
            }
        }
        
        internal static string commandAftReboot {
            get {
                return ResourceManager.GetString("commandAftReboot", resourceCulture);
            }
        }
        
        internal static string commandAftRebootCat {
            get {
                return ResourceManager.GetString("commandAftRebootCat", resourceCulture);
            }
        }
        
        internal static string commandAftRebootDescription {
            get {
                return ResourceManager.GetString("commandAftRebootDescription", resourceCulture);
            }
        }
        
        internal static string conn_timeout {
            get {
                return ResourceManager.GetString("conn_timeout", resourceCulture);
            }
        }
        
        internal static string conn_wait_before_close {
            get {
                return ResourceManager.GetString("conn_wait_before_close", resourceCulture);
            }
        }
        
        internal static string connection_aid {
            get {
                return ResourceManager.GetString("connection_aid", resourceCulture);
            }
        }
        
        internal static string connection_aidCat {
            get {
                return ResourceManager.GetString("connection_aidCat", resourceCulture);
            }
        }
        
        internal static string connection_aidDescription {
            get {
                return ResourceManager.GetString("connection_aidDescription", resourceCulture);
            }
        }
        
        internal static string connection_policy {
            get {
                return ResourceManager.GetString("connection_policy", resourceCulture);
            }
        }
        
        internal static string connection_policyCat {
            get {
                return ResourceManager.GetString("connection_policyCat", resourceCulture);
            }
        }
        
        internal static string connection_policyDescription {
            get {
                return ResourceManager.GetString("connection_policyDescription", resourceCulture);
            }
        }
        
        internal static string content {
            get {
                return ResourceManager.GetString("content", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string delayAfterReboot {
            get {
                return ResourceManager.GetString("delayAfterReboot", resourceCulture);
            }
        }
        
        internal static string delayAfterRebootCat {
            get {
                return ResourceManager.GetString("delayAfterRebootCat", resourceCulture);
            }
        }
        
        internal static string delayAfterRebootDescription {
            get {
                return ResourceManager.GetString("delayAfterRebootDescription", resourceCulture);
            }
        }
        
        internal static string deploy_devices {
            get {
                return ResourceManager.GetString("deploy_devices", resourceCulture);
            }
        }
        
        internal static string deploy_devicesCat {
            get {
                return ResourceManager.GetString("deploy_devicesCat", resourceCulture);
            }
        }
        
        internal static string deploy_devicesDescription {
            get {
                return ResourceManager.GetString("deploy_devicesDescription", resourceCulture);
            }
        }
        
        internal static string doClosePopup {
            get {
                return ResourceManager.GetString("doClosePopup", resourceCulture);
            }
        }
        
        internal static string dtmfTonesSequence {
            get {
                return ResourceManager.GetString("dtmfTonesSequence", resourceCulture);
            }
        }
        
        internal static string ext_addr_port {
            get {
                return ResourceManager.GetString("ext_addr_port", resourceCulture);
            }
        }
        
        internal static string ext_addr_portCat {
            get {
                return ResourceManager.GetString("ext_addr_portCat", resourceCulture);
            }
        }
        
        internal static string ext_addr_portDescription {
            get {
                return ResourceManager.GetString("ext_addr_portDescription", resourceCulture);
            }
        }
        
        internal static string function {
            get {
                return ResourceManager.GetString("function", resourceCulture);
            }
        }
        
        internal static string FunctionSelector {
            get {
                return ResourceManager.GetString("FunctionSelector", resourceCulture);
            }
        }
        
        internal static string gotoFunctionPageGeneral {
            get {
                return ResourceManager.GetString("gotoFunctionPageGeneral", resourceCulture);
            }
        }
        
        internal static string gotoFunctionPageInternal {
            get {
                return ResourceManager.GetString("gotoFunctionPageInternal", resourceCulture);
            }
        }
        
        internal static string group_1_description {
            get {
                return ResourceManager.GetString("group_1_description", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap group_1_img {
            get {
                object obj = ResourceManager.GetObject("group_1_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string group_1_name {
            get {
                return ResourceManager.GetString("group_1_name", resourceCulture);
            }
        }
        
        internal static string group_10_description {
            get {
                return ResourceManager.GetString("group_10_description", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap group_10_img {
            get {
                object obj = ResourceManager.GetObject("group_10_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string group_10_name {
            get {
                return ResourceManager.GetString("group_10_name", resourceCulture);
            }
        }
        
        internal static string group_110_description {
            get {
                return ResourceManager.GetString("group_110_description", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap group_110_img {
            get {
                object obj = ResourceManager.GetObject("group_110_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string group_110_name {
            get {
                return ResourceManager.GetString("group_110_name", resourceCulture);
            }
        }
        
        internal static string group_2_description {
            get {
                return ResourceManager.GetString("group_2_description", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap group_2_img {
            get {
                object obj = ResourceManager.GetObject("group_2_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string group_2_name {
            get {
                return ResourceManager.GetString("group_2_name", resourceCulture);
            }
        }
        
        internal static string group_20_description {
            get {
                return ResourceManager.GetString("group_20_description", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap group_20_img {
            get {
                object obj = ResourceManager.GetObject("group_20_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string group_20_name {
            get {
                return ResourceManager.GetString("group_20_name", resourceCulture);
            }
        }
        
        internal static string group_3_description {
            get {
                return ResourceManager.GetString("group_3_description", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap group_3_img {
            get {
                object obj = ResourceManager.GetObject("group_3_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string group_3_name {
            get {
                return ResourceManager.GetString("group_3_name", resourceCulture);
            }
        }
        
        internal static string group_7_description {
            get {
                return ResourceManager.GetString("group_7_description", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap group_7_img {
            get {
                object obj = ResourceManager.GetObject("group_7_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string group_7_name {
            get {
                return ResourceManager.GetString("group_7_name", resourceCulture);
            }
        }
        
        internal static string host_port {
            get {
                return ResourceManager.GetString("host_port", resourceCulture);
            }
        }
        
        internal static string interval {
            get {
                return ResourceManager.GetString("interval", resourceCulture);
            }
        }
        
        internal static string iosUrl {
            get {
                return ResourceManager.GetString("iosUrl", resourceCulture);
            }
        }
        
        internal static string IP_addr {
            get {
                return ResourceManager.GetString("IP_addr", resourceCulture);
            }
        }
        
        internal static string IP_addrCat {
            get {
                return ResourceManager.GetString("IP_addrCat", resourceCulture);
            }
        }
        
        internal static string IP_addrDescription {
            get {
                return ResourceManager.GetString("IP_addrDescription", resourceCulture);
            }
        }
        
        internal static string IsHidden {
            get {
                return ResourceManager.GetString("IsHidden", resourceCulture);
            }
        }
        
        internal static string knx_address {
            get {
                return ResourceManager.GetString("knx_address", resourceCulture);
            }
        }
        
        internal static string knx_addressCat {
            get {
                return ResourceManager.GetString("knx_addressCat", resourceCulture);
            }
        }
        
        internal static string knx_addressDescription {
            get {
                return ResourceManager.GetString("knx_addressDescription", resourceCulture);
            }
        }
        
        internal static string KNX_date_group {
            get {
                return ResourceManager.GetString("KNX_date_group", resourceCulture);
            }
        }
        
        internal static string KNX_date_groupCat {
            get {
                return ResourceManager.GetString("KNX_date_groupCat", resourceCulture);
            }
        }
        
        internal static string KNX_date_groupDescription {
            get {
                return ResourceManager.GetString("KNX_date_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_group {
            get {
                return ResourceManager.GetString("knx_group", resourceCulture);
            }
        }
        
        internal static string knx_ip_clients_num {
            get {
                return ResourceManager.GetString("knx_ip_clients_num", resourceCulture);
            }
        }
        
        internal static string knx_ip_clients_numCat {
            get {
                return ResourceManager.GetString("knx_ip_clients_numCat", resourceCulture);
            }
        }
        
        internal static string knx_ip_clients_numDescription {
            get {
                return ResourceManager.GetString("knx_ip_clients_numDescription", resourceCulture);
            }
        }
        
        internal static string knx_ip_enable {
            get {
                return ResourceManager.GetString("knx_ip_enable", resourceCulture);
            }
        }
        
        internal static string knx_ip_enableCat {
            get {
                return ResourceManager.GetString("knx_ip_enableCat", resourceCulture);
            }
        }
        
        internal static string knx_ip_enableDescription {
            get {
                return ResourceManager.GetString("knx_ip_enableDescription", resourceCulture);
            }
        }
        
        internal static string knx_ip_host {
            get {
                return ResourceManager.GetString("knx_ip_host", resourceCulture);
            }
        }
        
        internal static string knx_ip_hostCat {
            get {
                return ResourceManager.GetString("knx_ip_hostCat", resourceCulture);
            }
        }
        
        internal static string knx_ip_hostDescription {
            get {
                return ResourceManager.GetString("knx_ip_hostDescription", resourceCulture);
            }
        }
        
        internal static string knx_ip_ph_clients {
            get {
                return ResourceManager.GetString("knx_ip_ph_clients", resourceCulture);
            }
        }
        
        internal static string knx_ip_ph_clientsCat {
            get {
                return ResourceManager.GetString("knx_ip_ph_clientsCat", resourceCulture);
            }
        }
        
        internal static string knx_ip_ph_clientsDescription {
            get {
                return ResourceManager.GetString("knx_ip_ph_clientsDescription", resourceCulture);
            }
        }
        
        internal static string knx_ip_route_enable {
            get {
                return ResourceManager.GetString("knx_ip_route_enable", resourceCulture);
            }
        }
        
        internal static string knx_ip_route_enableCat {
            get {
                return ResourceManager.GetString("knx_ip_route_enableCat", resourceCulture);
            }
        }
        
        internal static string knx_ip_route_enableDescription {
            get {
                return ResourceManager.GetString("knx_ip_route_enableDescription", resourceCulture);
            }
        }
        
        internal static string knx_ip_tp_bus_enabled {
            get {
                return ResourceManager.GetString("knx_ip_tp_bus_enabled", resourceCulture);
            }
        }
        
        internal static string knx_ip_tp_bus_enabledCat {
            get {
                return ResourceManager.GetString("knx_ip_tp_bus_enabledCat", resourceCulture);
            }
        }
        
        internal static string knx_ip_tp_bus_enabledDescription {
            get {
                return ResourceManager.GetString("knx_ip_tp_bus_enabledDescription", resourceCulture);
            }
        }
        
        internal static string knx_ip_use_different_host {
            get {
                return ResourceManager.GetString("knx_ip_use_different_host", resourceCulture);
            }
        }
        
        internal static string knx_ip_use_different_hostCat {
            get {
                return ResourceManager.GetString("knx_ip_use_different_hostCat", resourceCulture);
            }
        }
        
        internal static string knx_ip_use_different_hostDescription {
            get {
                return ResourceManager.GetString("knx_ip_use_different_hostDescription", resourceCulture);
            }
        }
        
        internal static string KNX_time_group {
            get {
                return ResourceManager.GetString("KNX_time_group", resourceCulture);
            }
        }
        
        internal static string KNX_time_groupCat {
            get {
                return ResourceManager.GetString("KNX_time_groupCat", resourceCulture);
            }
        }
        
        internal static string KNX_time_groupDescription {
            get {
                return ResourceManager.GetString("KNX_time_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_value {
            get {
                return ResourceManager.GetString("knx_value", resourceCulture);
            }
        }
        
        internal static string KnxCommandsCategory {
            get {
                return ResourceManager.GetString("KnxCommandsCategory", resourceCulture);
            }
        }
        
        internal static string KNXPhysicalAddress {
            get {
                return ResourceManager.GetString("KNXPhysicalAddress", resourceCulture);
            }
        }
        
        internal static string latitude {
            get {
                return ResourceManager.GetString("latitude", resourceCulture);
            }
        }
        
        internal static string latitudeCat {
            get {
                return ResourceManager.GetString("latitudeCat", resourceCulture);
            }
        }
        
        internal static string latitudeDescription {
            get {
                return ResourceManager.GetString("latitudeDescription", resourceCulture);
            }
        }
        
        internal static string license {
            get {
                return ResourceManager.GetString("license", resourceCulture);
            }
        }
        
        internal static string licenseCat {
            get {
                return ResourceManager.GetString("licenseCat", resourceCulture);
            }
        }
        
        internal static string licenseDescription {
            get {
                return ResourceManager.GetString("licenseDescription", resourceCulture);
            }
        }
        
        internal static string local_IP_addr {
            get {
                return ResourceManager.GetString("local_IP_addr", resourceCulture);
            }
        }
        
        internal static string local_IP_addrCat {
            get {
                return ResourceManager.GetString("local_IP_addrCat", resourceCulture);
            }
        }
        
        internal static string local_IP_addrDescription {
            get {
                return ResourceManager.GetString("local_IP_addrDescription", resourceCulture);
            }
        }
        
        internal static string location {
            get {
                return ResourceManager.GetString("location", resourceCulture);
            }
        }
        
        internal static string locationCat {
            get {
                return ResourceManager.GetString("locationCat", resourceCulture);
            }
        }
        
        internal static string locationDescription {
            get {
                return ResourceManager.GetString("locationDescription", resourceCulture);
            }
        }
        
        internal static string longitude {
            get {
                return ResourceManager.GetString("longitude", resourceCulture);
            }
        }
        
        internal static string longitudeCat {
            get {
                return ResourceManager.GetString("longitudeCat", resourceCulture);
            }
        }
        
        internal static string longitudeDescription {
            get {
                return ResourceManager.GetString("longitudeDescription", resourceCulture);
            }
        }
        
        internal static string makeHttpDelete {
            get {
                return ResourceManager.GetString("makeHttpDelete", resourceCulture);
            }
        }
        
        internal static string makeHttpDeleteAuth {
            get {
                return ResourceManager.GetString("makeHttpDeleteAuth", resourceCulture);
            }
        }
        
        internal static string makeHttpGet {
            get {
                return ResourceManager.GetString("makeHttpGet", resourceCulture);
            }
        }
        
        internal static string makeHttpGetAuth {
            get {
                return ResourceManager.GetString("makeHttpGetAuth", resourceCulture);
            }
        }
        
        internal static string makeHttpPost {
            get {
                return ResourceManager.GetString("makeHttpPost", resourceCulture);
            }
        }
        
        internal static string makeHttpPostAuth {
            get {
                return ResourceManager.GetString("makeHttpPostAuth", resourceCulture);
            }
        }
        
        internal static string makeHttpPut {
            get {
                return ResourceManager.GetString("makeHttpPut", resourceCulture);
            }
        }
        
        internal static string makeHttpPutAuth {
            get {
                return ResourceManager.GetString("makeHttpPutAuth", resourceCulture);
            }
        }
        
        internal static string makePauseMsec {
            get {
                return ResourceManager.GetString("makePauseMsec", resourceCulture);
            }
        }
        
        internal static string message {
            get {
                return ResourceManager.GetString("message", resourceCulture);
            }
        }
        
        internal static string MScommand {
            get {
                return ResourceManager.GetString("MScommand", resourceCulture);
            }
        }
        
        internal static string MSparameters {
            get {
                return ResourceManager.GetString("MSparameters", resourceCulture);
            }
        }
        
        internal static string muteEnvisionRing {
            get {
                return ResourceManager.GetString("muteEnvisionRing", resourceCulture);
            }
        }
        
        internal static string muteEnvisionRingClientSpecific {
            get {
                return ResourceManager.GetString("muteEnvisionRingClientSpecific", resourceCulture);
            }
        }
        
        internal static string muteEnvisionRingGeneral {
            get {
                return ResourceManager.GetString("muteEnvisionRingGeneral", resourceCulture);
            }
        }
        
        internal static string muteEnvisionRingUserSpecific {
            get {
                return ResourceManager.GetString("muteEnvisionRingUserSpecific", resourceCulture);
            }
        }
        
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        internal static string ObjectSelector {
            get {
                return ResourceManager.GetString("ObjectSelector", resourceCulture);
            }
        }
        
        internal static string page {
            get {
                return ResourceManager.GetString("page", resourceCulture);
            }
        }
        
        internal static string PageSelector {
            get {
                return ResourceManager.GetString("PageSelector", resourceCulture);
            }
        }
        
        internal static string parameters {
            get {
                return ResourceManager.GetString("parameters", resourceCulture);
            }
        }
        
        internal static string password {
            get {
                return ResourceManager.GetString("password", resourceCulture);
            }
        }
        
        internal static string plant_name {
            get {
                return ResourceManager.GetString("plant_name", resourceCulture);
            }
        }
        
        internal static string plant_nameCat {
            get {
                return ResourceManager.GetString("plant_nameCat", resourceCulture);
            }
        }
        
        internal static string plant_nameDescription {
            get {
                return ResourceManager.GetString("plant_nameDescription", resourceCulture);
            }
        }
        
        internal static string popup {
            get {
                return ResourceManager.GetString("popup", resourceCulture);
            }
        }
        
        internal static string port {
            get {
                return ResourceManager.GetString("port", resourceCulture);
            }
        }
        
        internal static string portCat {
            get {
                return ResourceManager.GetString("portCat", resourceCulture);
            }
        }
        
        internal static string portDescription {
            get {
                return ResourceManager.GetString("portDescription", resourceCulture);
            }
        }
        
        internal static string privileges {
            get {
                return ResourceManager.GetString("privileges", resourceCulture);
            }
        }
        
        internal static string privilegesCat {
            get {
                return ResourceManager.GetString("privilegesCat", resourceCulture);
            }
        }
        
        internal static string privilegesDescription {
            get {
                return ResourceManager.GetString("privilegesDescription", resourceCulture);
            }
        }
        
        internal static string protection_pins {
            get {
                return ResourceManager.GetString("protection_pins", resourceCulture);
            }
        }
        
        internal static string protection_pinsCat {
            get {
                return ResourceManager.GetString("protection_pinsCat", resourceCulture);
            }
        }
        
        internal static string protection_pinsDescription {
            get {
                return ResourceManager.GetString("protection_pinsDescription", resourceCulture);
            }
        }
        
        internal static string push_identifier {
            get {
                return ResourceManager.GetString("push_identifier", resourceCulture);
            }
        }
        
        internal static string push_rate_limit {
            get {
                return ResourceManager.GetString("push_rate_limit", resourceCulture);
            }
        }
        
        internal static string readKNXGroupAddress {
            get {
                return ResourceManager.GetString("readKNXGroupAddress", resourceCulture);
            }
        }
        
        internal static string recipient {
            get {
                return ResourceManager.GetString("recipient", resourceCulture);
            }
        }
        
        internal static string restartKNXDevice {
            get {
                return ResourceManager.GetString("restartKNXDevice", resourceCulture);
            }
        }
        
        internal static string ringtoneParameter {
            get {
                return ResourceManager.GetString("ringtoneParameter", resourceCulture);
            }
        }
        
        internal static string screenWakeUp {
            get {
                return ResourceManager.GetString("screenWakeUp", resourceCulture);
            }
        }
        
        internal static string screenWakeUpForUser {
            get {
                return ResourceManager.GetString("screenWakeUpForUser", resourceCulture);
            }
        }
        
        internal static string screenWakeUpValue {
            get {
                return ResourceManager.GetString("screenWakeUpValue", resourceCulture);
            }
        }
        
        internal static string security_passwords {
            get {
                return ResourceManager.GetString("security_passwords", resourceCulture);
            }
        }
        
        internal static string security_passwordsCat {
            get {
                return ResourceManager.GetString("security_passwordsCat", resourceCulture);
            }
        }
        
        internal static string security_passwordsDescription {
            get {
                return ResourceManager.GetString("security_passwordsDescription", resourceCulture);
            }
        }
        
        internal static string selectUserSpecific {
            get {
                return ResourceManager.GetString("selectUserSpecific", resourceCulture);
            }
        }
        
        internal static string send_frequency {
            get {
                return ResourceManager.GetString("send_frequency", resourceCulture);
            }
        }
        
        internal static string send_frequencyCat {
            get {
                return ResourceManager.GetString("send_frequencyCat", resourceCulture);
            }
        }
        
        internal static string send_frequencyDescription {
            get {
                return ResourceManager.GetString("send_frequencyDescription", resourceCulture);
            }
        }
        
        internal static string sendCommandReboot {
            get {
                return ResourceManager.GetString("sendCommandReboot", resourceCulture);
            }
        }
        
        internal static string sendCommandRebootCat {
            get {
                return ResourceManager.GetString("sendCommandRebootCat", resourceCulture);
            }
        }
        
        internal static string sendCommandRebootDescription {
            get {
                return ResourceManager.GetString("sendCommandRebootDescription", resourceCulture);
            }
        }
        
        internal static string sendDTMFTones {
            get {
                return ResourceManager.GetString("sendDTMFTones", resourceCulture);
            }
        }
        
        internal static string sendEmailTo {
            get {
                return ResourceManager.GetString("sendEmailTo", resourceCulture);
            }
        }
        
        internal static string sendIosAppCommand {
            get {
                return ResourceManager.GetString("sendIosAppCommand", resourceCulture);
            }
        }
        
        internal static string sendKNX4BitTelegram {
            get {
                return ResourceManager.GetString("sendKNX4BitTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXBitTelegram {
            get {
                return ResourceManager.GetString("sendKNXBitTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXFloat2ByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXFloat2ByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXFloat4ByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXFloat4ByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXInt2ByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXInt2ByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXInt4ByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXInt4ByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXSignedByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXSignedByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXStringTelegram {
            get {
                return ResourceManager.GetString("sendKNXStringTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXUInt2ByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXUInt2ByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXUInt3ByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXUInt3ByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendKNXUInt4ByteTelegram {
            get {
                return ResourceManager.GetString("sendKNXUInt4ByteTelegram", resourceCulture);
            }
        }
        
        internal static string sendMSWindowsCommandGeneral {
            get {
                return ResourceManager.GetString("sendMSWindowsCommandGeneral", resourceCulture);
            }
        }
        
        internal static string sendMSWindowsCommandInternal {
            get {
                return ResourceManager.GetString("sendMSWindowsCommandInternal", resourceCulture);
            }
        }
        
        internal static string sendPushNotification {
            get {
                return ResourceManager.GetString("sendPushNotification", resourceCulture);
            }
        }
        
        internal static string sendPushNotificationUserSpecific {
            get {
                return ResourceManager.GetString("sendPushNotificationUserSpecific", resourceCulture);
            }
        }
        
        internal static string sendSipCall {
            get {
                return ResourceManager.GetString("sendSipCall", resourceCulture);
            }
        }
        
        internal static string sendStringToTCPPort {
            get {
                return ResourceManager.GetString("sendStringToTCPPort", resourceCulture);
            }
        }
        
        internal static string server_id {
            get {
                return ResourceManager.GetString("server_id", resourceCulture);
            }
        }
        
        internal static string server_idCat {
            get {
                return ResourceManager.GetString("server_idCat", resourceCulture);
            }
        }
        
        internal static string server_idDescription {
            get {
                return ResourceManager.GetString("server_idDescription", resourceCulture);
            }
        }
        
        internal static string server_serial {
            get {
                return ResourceManager.GetString("server_serial", resourceCulture);
            }
        }
        
        internal static string server_serialCat {
            get {
                return ResourceManager.GetString("server_serialCat", resourceCulture);
            }
        }
        
        internal static string server_serialDescription {
            get {
                return ResourceManager.GetString("server_serialDescription", resourceCulture);
            }
        }
        
        internal static string server_type {
            get {
                return ResourceManager.GetString("server_type", resourceCulture);
            }
        }
        
        internal static string server_typeCat {
            get {
                return ResourceManager.GetString("server_typeCat", resourceCulture);
            }
        }
        
        internal static string server_typeDescription {
            get {
                return ResourceManager.GetString("server_typeDescription", resourceCulture);
            }
        }
        
        internal static string server_upload {
            get {
                return ResourceManager.GetString("server_upload", resourceCulture);
            }
        }
        
        internal static string server_uploadCat {
            get {
                return ResourceManager.GetString("server_uploadCat", resourceCulture);
            }
        }
        
        internal static string server_uploadDescription {
            get {
                return ResourceManager.GetString("server_uploadDescription", resourceCulture);
            }
        }
        
        internal static string service_pass {
            get {
                return ResourceManager.GetString("service_pass", resourceCulture);
            }
        }
        
        internal static string service_passCat {
            get {
                return ResourceManager.GetString("service_passCat", resourceCulture);
            }
        }
        
        internal static string service_passDescription {
            get {
                return ResourceManager.GetString("service_passDescription", resourceCulture);
            }
        }
        
        internal static string ShareMessages {
            get {
                return ResourceManager.GetString("ShareMessages", resourceCulture);
            }
        }
        
        internal static string ShareMessagesCat {
            get {
                return ResourceManager.GetString("ShareMessagesCat", resourceCulture);
            }
        }
        
        internal static string ShareMessagesDescription {
            get {
                return ResourceManager.GetString("ShareMessagesDescription", resourceCulture);
            }
        }
        
        internal static string show_warning_color {
            get {
                return ResourceManager.GetString("show_warning_color", resourceCulture);
            }
        }
        
        internal static string show_warning_colorCat {
            get {
                return ResourceManager.GetString("show_warning_colorCat", resourceCulture);
            }
        }
        
        internal static string show_warning_colorDescription {
            get {
                return ResourceManager.GetString("show_warning_colorDescription", resourceCulture);
            }
        }
        
        internal static string showPopup {
            get {
                return ResourceManager.GetString("showPopup", resourceCulture);
            }
        }
        
        internal static string showPopupGeneral {
            get {
                return ResourceManager.GetString("showPopupGeneral", resourceCulture);
            }
        }
        
        internal static string showPopupUser {
            get {
                return ResourceManager.GetString("showPopupUser", resourceCulture);
            }
        }
        
        internal static string sipCallDest {
            get {
                return ResourceManager.GetString("sipCallDest", resourceCulture);
            }
        }
        
        internal static string sites {
            get {
                return ResourceManager.GetString("sites", resourceCulture);
            }
        }
        
        internal static string sitesCat {
            get {
                return ResourceManager.GetString("sitesCat", resourceCulture);
            }
        }
        
        internal static string sitesDescription {
            get {
                return ResourceManager.GetString("sitesDescription", resourceCulture);
            }
        }
        
        internal static string startAudioNotification {
            get {
                return ResourceManager.GetString("startAudioNotification", resourceCulture);
            }
        }
        
        internal static string startAudioNotificationForUser {
            get {
                return ResourceManager.GetString("startAudioNotificationForUser", resourceCulture);
            }
        }
        
        internal static string statusString {
            get {
                return ResourceManager.GetString("statusString", resourceCulture);
            }
        }
        
        internal static string statusString1 {
            get {
                return ResourceManager.GetString("statusString1", resourceCulture);
            }
        }
        
        internal static string statusStringGeneral {
            get {
                return ResourceManager.GetString("statusStringGeneral", resourceCulture);
            }
        }
        
        internal static string stopAudioNotification {
            get {
                return ResourceManager.GetString("stopAudioNotification", resourceCulture);
            }
        }
        
        internal static string stopAudioNotificationForUser {
            get {
                return ResourceManager.GetString("stopAudioNotificationForUser", resourceCulture);
            }
        }
        
        internal static string string_to_send {
            get {
                return ResourceManager.GetString("string_to_send", resourceCulture);
            }
        }
        
        internal static string subject {
            get {
                return ResourceManager.GetString("subject", resourceCulture);
            }
        }
        
        internal static string system {
            get {
                return ResourceManager.GetString("system", resourceCulture);
            }
        }
        
        internal static string SystemGraphicEditor {
            get {
                return ResourceManager.GetString("SystemGraphicEditor", resourceCulture);
            }
        }
        
        internal static string SystemGraphicEditorCat {
            get {
                return ResourceManager.GetString("SystemGraphicEditorCat", resourceCulture);
            }
        }
        
        internal static string SystemGraphicEditorDescription {
            get {
                return ResourceManager.GetString("SystemGraphicEditorDescription", resourceCulture);
            }
        }
        
        internal static string SystemGraphicEditorHint {
            get {
                return ResourceManager.GetString("SystemGraphicEditorHint", resourceCulture);
            }
        }
        
        internal static string t_DesktopHW1 {
            get {
                return ResourceManager.GetString("t_DesktopHW1", resourceCulture);
            }
        }
        
        internal static string t_other {
            get {
                return ResourceManager.GetString("t_other", resourceCulture);
            }
        }
        
        internal static string t_RackMountHW1 {
            get {
                return ResourceManager.GetString("t_RackMountHW1", resourceCulture);
            }
        }
        
        internal static string time_server {
            get {
                return ResourceManager.GetString("time_server", resourceCulture);
            }
        }
        
        internal static string time_serverCat {
            get {
                return ResourceManager.GetString("time_serverCat", resourceCulture);
            }
        }
        
        internal static string time_serverDescription {
            get {
                return ResourceManager.GetString("time_serverDescription", resourceCulture);
            }
        }
        
        internal static string toggleObjectGeneral {
            get {
                return ResourceManager.GetString("toggleObjectGeneral", resourceCulture);
            }
        }
        
        internal static string toggleObjectSpecific {
            get {
                return ResourceManager.GetString("toggleObjectSpecific", resourceCulture);
            }
        }
        
        internal static string togglePageGeneral {
            get {
                return ResourceManager.GetString("togglePageGeneral", resourceCulture);
            }
        }
        
        internal static string togglePageSpecific {
            get {
                return ResourceManager.GetString("togglePageSpecific", resourceCulture);
            }
        }
        
        internal static string toggleUIGroupGeneral {
            get {
                return ResourceManager.GetString("toggleUIGroupGeneral", resourceCulture);
            }
        }
        
        internal static string toggleUIGroupSpecific {
            get {
                return ResourceManager.GetString("toggleUIGroupSpecific", resourceCulture);
            }
        }
        
        internal static string UIGroupSelector {
            get {
                return ResourceManager.GetString("UIGroupSelector", resourceCulture);
            }
        }
        
        internal static string uiServerGoToWebUrlGeneral {
            get {
                return ResourceManager.GetString("uiServerGoToWebUrlGeneral", resourceCulture);
            }
        }
        
        internal static string uiServerGoToWebUrlSpecific {
            get {
                return ResourceManager.GetString("uiServerGoToWebUrlSpecific", resourceCulture);
            }
        }
        
        internal static string uiWebBrowser {
            get {
                return ResourceManager.GetString("uiWebBrowser", resourceCulture);
            }
        }
        
        internal static string url {
            get {
                return ResourceManager.GetString("url", resourceCulture);
            }
        }
        
        internal static string use_cloud {
            get {
                return ResourceManager.GetString("use_cloud", resourceCulture);
            }
        }
        
        internal static string use_cloudCat {
            get {
                return ResourceManager.GetString("use_cloudCat", resourceCulture);
            }
        }
        
        internal static string use_cloudDescription {
            get {
                return ResourceManager.GetString("use_cloudDescription", resourceCulture);
            }
        }
        
        internal static string use_otp {
            get {
                return ResourceManager.GetString("use_otp", resourceCulture);
            }
        }
        
        internal static string use_otpCat {
            get {
                return ResourceManager.GetString("use_otpCat", resourceCulture);
            }
        }
        
        internal static string use_otpDescription {
            get {
                return ResourceManager.GetString("use_otpDescription", resourceCulture);
            }
        }
        
        internal static string username {
            get {
                return ResourceManager.GetString("username", resourceCulture);
            }
        }
        
        internal static string VisiblityCategory {
            get {
                return ResourceManager.GetString("VisiblityCategory", resourceCulture);
            }
        }
        
        internal static string VncConnectionPassword {
            get {
                return ResourceManager.GetString("VncConnectionPassword", resourceCulture);
            }
        }
        
        internal static string VncConnectionPasswordCat {
            get {
                return ResourceManager.GetString("VncConnectionPasswordCat", resourceCulture);
            }
        }
        
        internal static string VncConnectionPasswordDescription {
            get {
                return ResourceManager.GetString("VncConnectionPasswordDescription", resourceCulture);
            }
        }
        
        internal static string warning_header_color {
            get {
                return ResourceManager.GetString("warning_header_color", resourceCulture);
            }
        }
        
        internal static string warning_header_colorCat {
            get {
                return ResourceManager.GetString("warning_header_colorCat", resourceCulture);
            }
        }
        
        internal static string warning_header_colorDescription {
            get {
                return ResourceManager.GetString("warning_header_colorDescription", resourceCulture);
            }
        }
        
        internal static string warningOnScreenCategory {
            get {
                return ResourceManager.GetString("warningOnScreenCategory", resourceCulture);
            }
        }
        
        internal static string warningParameter {
            get {
                return ResourceManager.GetString("warningParameter", resourceCulture);
            }
        }
        
        internal static string with_Widgets {
            get {
                return ResourceManager.GetString("with_Widgets", resourceCulture);
            }
        }
        
        internal static string with_WidgetsCat {
            get {
                return ResourceManager.GetString("with_WidgetsCat", resourceCulture);
            }
        }
        
        internal static string with_WidgetsDescription {
            get {
                return ResourceManager.GetString("with_WidgetsDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca delle stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysSecDevice {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSecDevice() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSecDevice", typeof(SysSecDevice).Assembly);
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
        
        internal static string alarm_feedback_group {
            get {
                return ResourceManager.GetString("alarm_feedback_group", resourceCulture);
            }
        }
        
        internal static string alarm_feedback_groupCat {
            get {
                return ResourceManager.GetString("alarm_feedback_groupCat", resourceCulture);
            }
        }
        
        internal static string alarm_feedback_groupDescription {
            get {
                return ResourceManager.GetString("alarm_feedback_groupDescription", resourceCulture);
            }
        }

        internal static string apikey {
            get {
                return ResourceManager.GetString("apikey", resourceCulture);
            }
        }
        
        internal static string apikeyCat {
            get {
                return ResourceManager.GetString("apikeyCat", resourceCulture);
            }
        }
        
        internal static string apikeyDescription {
            get {
                return ResourceManager.GetString("apikeyDescription", resourceCulture);
            }
        }
        
        internal static string armAllWithCode {
            get {
                return ResourceManager.GetString("armAllWithCode", resourceCulture);
            }
        }
        
        internal static string armPartitionWithCode {
            get {
                return ResourceManager.GetString("armPartitionWithCode", resourceCulture);
            }
        }
        
        internal static string battery_ko_feedback_group {
            get {
                return ResourceManager.GetString("battery_ko_feedback_group", resourceCulture);
            }
        }
        
        internal static string battery_ko_feedback_groupCat {
            get {
                return ResourceManager.GetString("battery_ko_feedback_groupCat", resourceCulture);
            }
        }
        
        internal static string battery_ko_feedback_groupDescription {
            get {
                return ResourceManager.GetString("battery_ko_feedback_groupDescription", resourceCulture);
            }
        }
        
        internal static string com_port {
            get {
                return ResourceManager.GetString("com_port", resourceCulture);
            }
        }
        
        internal static string com_portCat {
            get {
                return ResourceManager.GetString("com_portCat", resourceCulture);
            }
        }
        
        internal static string com_portDescription {
            get {
                return ResourceManager.GetString("com_portDescription", resourceCulture);
            }
        }
        
        internal static string comm {
            get {
                return ResourceManager.GetString("comm", resourceCulture);
            }
        }
        
        internal static string commCat {
            get {
                return ResourceManager.GetString("commCat", resourceCulture);
            }
        }
        
        internal static string commDescription {
            get {
                return ResourceManager.GetString("commDescription", resourceCulture);
            }
        }

        internal static string ComPortAlert {
            get {
                return ResourceManager.GetString("ComPortAlert", resourceCulture);
            }
        }
        
        internal static string ComPortAlertCaption {
            get {
                return ResourceManager.GetString("ComPortAlertCaption", resourceCulture);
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
        
        internal static string defaultCode {
            get {
                return ResourceManager.GetString("defaultCode", resourceCulture);
            }
        }
        
        internal static string defaultCodeCat {
            get {
                return ResourceManager.GetString("defaultCodeCat", resourceCulture);
            }
        }
        
        internal static string defaultCodeDescription {
            get {
                return ResourceManager.GetString("defaultCodeDescription", resourceCulture);
            }
        }
        
        internal static string defaultCodeId {
            get {
                return ResourceManager.GetString("defaultCodeId", resourceCulture);
            }
        }
        
        internal static string defaultCodeIdCat {
            get {
                return ResourceManager.GetString("defaultCodeIdCat", resourceCulture);
            }
        }
        
        internal static string defaultCodeIdDescription {
            get {
                return ResourceManager.GetString("defaultCodeIdDescription", resourceCulture);
            }
        }
        
        internal static string dev_type {
            get {
                return ResourceManager.GetString("dev_type", resourceCulture);
            }
        }
        
        internal static string dev_typeCat {
            get {
                return ResourceManager.GetString("dev_typeCat", resourceCulture);
            }
        }
        
        internal static string dev_typeDescription {
            get {
                return ResourceManager.GetString("dev_typeDescription", resourceCulture);
            }
        }
        
        internal static string disarmAllWithCode {
            get {
                return ResourceManager.GetString("disarmAllWithCode", resourceCulture);
            }
        }
        
        internal static string disarmPartitionWithCode {
            get {
                return ResourceManager.GetString("disarmPartitionWithCode", resourceCulture);
            }
        }
        
        internal static string forceArm {
            get {
                return ResourceManager.GetString("forceArm", resourceCulture);
            }
        }
        
        internal static string forceArmCat {
            get {
                return ResourceManager.GetString("forceArmCat", resourceCulture);
            }
        }
        
        internal static string forceArmDescription {
            get {
                return ResourceManager.GetString("forceArmDescription", resourceCulture);
            }
        }

        internal static string ip_address {
            get {
                return ResourceManager.GetString("ip_address", resourceCulture);
            }
        }
        
        internal static string ip_addressCat {
            get {
                return ResourceManager.GetString("ip_addressCat", resourceCulture);
            }
        }
        
        internal static string ip_addressDescription {
            get {
                return ResourceManager.GetString("ip_addressDescription", resourceCulture);
            }
        }
        
        internal static string ip_port {
            get {
                return ResourceManager.GetString("ip_port", resourceCulture);
            }
        }
        
        internal static string ip_portCat {
            get {
                return ResourceManager.GetString("ip_portCat", resourceCulture);
            }
        }
        
        internal static string ip_portDescription {
            get {
                return ResourceManager.GetString("ip_portDescription", resourceCulture);
            }
        }
        
        internal static string macroNumber {
            get {
                return ResourceManager.GetString("macroNumber", resourceCulture);
            }
        }
        
        internal static string max_partitions {
            get {
                return ResourceManager.GetString("max_partitions", resourceCulture);
            }
        }
        
        internal static string max_partitionsCat {
            get {
                return ResourceManager.GetString("max_partitionsCat", resourceCulture);
            }
        }
        
        internal static string max_partitionsDescription {
            get {
                return ResourceManager.GetString("max_partitionsDescription", resourceCulture);
            }
        }
        
        internal static string max_sensors {
            get {
                return ResourceManager.GetString("max_sensors", resourceCulture);
            }
        }
        
        internal static string max_sensorsCat {
            get {
                return ResourceManager.GetString("max_sensorsCat", resourceCulture);
            }
        }
        
        internal static string max_sensorsDescription {
            get {
                return ResourceManager.GetString("max_sensorsDescription", resourceCulture);
            }
        }
        
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        internal static string new_state {
            get {
                return ResourceManager.GetString("new_state", resourceCulture);
            }
        }
        
        internal static string no_power_feedback_group {
            get {
                return ResourceManager.GetString("no_power_feedback_group", resourceCulture);
            }
        }
        
        internal static string no_power_feedback_groupCat {
            get {
                return ResourceManager.GetString("no_power_feedback_groupCat", resourceCulture);
            }
        }
        
        internal static string no_power_feedback_groupDescription {
            get {
                return ResourceManager.GetString("no_power_feedback_groupDescription", resourceCulture);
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

        internal static string output_number {
            get {
                return ResourceManager.GetString("output_number", resourceCulture);
            }
        }
        
        internal static string partition_number {
            get {
                return ResourceManager.GetString("partition_number", resourceCulture);
            }
        }
        
        internal static string PartitionEditorTitle {
            get {
                return ResourceManager.GetString("PartitionEditorTitle", resourceCulture);
            }
        }
        
        internal static string PartitionName {
            get {
                return ResourceManager.GetString("PartitionName", resourceCulture);
            }
        }
        
        internal static string partitions {
            get {
                return ResourceManager.GetString("partitions", resourceCulture);
            }
        }
        
        internal static string partitions_poll_rate {
            get {
                return ResourceManager.GetString("partitions_poll_rate", resourceCulture);
            }
        }
        
        internal static string partitions_poll_rateCat {
            get {
                return ResourceManager.GetString("partitions_poll_rateCat", resourceCulture);
            }
        }
        
        internal static string partitions_poll_rateDescription {
            get {
                return ResourceManager.GetString("partitions_poll_rateDescription", resourceCulture);
            }
        }
        
        internal static string partitionsCat {
            get {
                return ResourceManager.GetString("partitionsCat", resourceCulture);
            }
        }
        
        internal static string partitionsDescription {
            get {
                return ResourceManager.GetString("partitionsDescription", resourceCulture);
            }
        }
        
        internal static string passPhrase {
            get {
                return ResourceManager.GetString("passPhrase", resourceCulture);
            }
        }
        
        internal static string passPhraseCat {
            get {
                return ResourceManager.GetString("passPhraseCat", resourceCulture);
            }
        }
        
        internal static string passPhraseDescription {
            get {
                return ResourceManager.GetString("passPhraseDescription", resourceCulture);
            }
        }
        
        internal static string pin_code {
            get {
                return ResourceManager.GetString("pin_code", resourceCulture);
            }
        }
        
        internal static string plantCode {
            get {
                return ResourceManager.GetString("plantCode", resourceCulture);
            }
        }
        
        internal static string plantCodeCat {
            get {
                return ResourceManager.GetString("plantCodeCat", resourceCulture);
            }
        }
        
        internal static string plantCodeDescription {
            get {
                return ResourceManager.GetString("plantCodeDescription", resourceCulture);
            }
        }
        
        internal static string readLogWithCode {
            get {
                return ResourceManager.GetString("readLogWithCode", resourceCulture);
            }
        }
        
        internal static string recallMacro {
            get {
                return ResourceManager.GetString("recallMacro", resourceCulture);
            }
        }
        
        internal static string resetAlarmMemoryWithCode {
            get {
                return ResourceManager.GetString("resetAlarmMemoryWithCode", resourceCulture);
            }
        }

        internal static string Security_Manager {
            get {
                return ResourceManager.GetString("Security_Manager", resourceCulture);
            }
        }
        
        internal static string security_password {
            get {
                return ResourceManager.GetString("security_password", resourceCulture);
            }
        }
        
        internal static string security_passwordCat {
            get {
                return ResourceManager.GetString("security_passwordCat", resourceCulture);
            }
        }
        
        internal static string security_passwordDescription {
            get {
                return ResourceManager.GetString("security_passwordDescription", resourceCulture);
            }
        }
        
        internal static string SensorEditor {
            get {
                return ResourceManager.GetString("SensorEditor", resourceCulture);
            }
        }
        
        internal static string SensorEditorTitle {
            get {
                return ResourceManager.GetString("SensorEditorTitle", resourceCulture);
            }
        }
        
        internal static string sensors {
            get {
                return ResourceManager.GetString("sensors", resourceCulture);
            }
        }
        
        internal static string sensors_poll_rate {
            get {
                return ResourceManager.GetString("sensors_poll_rate", resourceCulture);
            }
        }
        
        internal static string sensors_poll_rateCat {
            get {
                return ResourceManager.GetString("sensors_poll_rateCat", resourceCulture);
            }
        }
        
        internal static string sensors_poll_rateDescription {
            get {
                return ResourceManager.GetString("sensors_poll_rateDescription", resourceCulture);
            }
        }
        
        internal static string sensorsCat {
            get {
                return ResourceManager.GetString("sensorsCat", resourceCulture);
            }
        }
        
        internal static string sensorsDescription {
            get {
                return ResourceManager.GetString("sensorsDescription", resourceCulture);
            }
        }
        
        internal static string switchOutputNum {
            get {
                return ResourceManager.GetString("switchOutputNum", resourceCulture);
            }
        }
        
        internal static string use_KNX_gw {
            get {
                return ResourceManager.GetString("use_KNX_gw", resourceCulture);
            }
        }
        
        internal static string use_KNX_gwCat {
            get {
                return ResourceManager.GetString("use_KNX_gwCat", resourceCulture);
            }
        }
        
        internal static string use_KNX_gwDescription {
            get {
                return ResourceManager.GetString("use_KNX_gwDescription", resourceCulture);
            }
        }
        
        internal static string use_special_funct {
            get {
                return ResourceManager.GetString("use_special_funct", resourceCulture);
            }
        }
        
        internal static string use_special_functCat {
            get {
                return ResourceManager.GetString("use_special_functCat", resourceCulture);
            }
        }
        
        internal static string use_special_functDescription {
            get {
                return ResourceManager.GetString("use_special_functDescription", resourceCulture);
            }
        }
        
        internal static string users {
            get {
                return ResourceManager.GetString("users", resourceCulture);
            }
        }
        
        internal static string usersCat {
            get {
                return ResourceManager.GetString("usersCat", resourceCulture);
            }
        }
        
        internal static string usersDescription {
            get {
                return ResourceManager.GetString("usersDescription", resourceCulture);
            }
        }
        
        internal static string usersSiemens {
            get {
                return ResourceManager.GetString("usersSiemens", resourceCulture);
            }
        }
        
        internal static string usersSiemensCat {
            get {
                return ResourceManager.GetString("usersSiemensCat", resourceCulture);
            }
        }
        
        internal static string usersSiemensDescription {
            get {
                return ResourceManager.GetString("usersSiemensDescription", resourceCulture);
            }
        }
        
        internal static string virtualinputs {
            get {
                return ResourceManager.GetString("virtualinputs", resourceCulture);
            }
        }
        
        internal static string virtualinputsCat {
            get {
                return ResourceManager.GetString("virtualinputsCat", resourceCulture);
            }
        }
        
        internal static string virtualinputsDescription {
            get {
                return ResourceManager.GetString("virtualinputsDescription", resourceCulture);
            }
        }
        
        internal static string wago_init_group {
            get {
                return ResourceManager.GetString("wago_init_group", resourceCulture);
            }
        }
        
        internal static string wago_init_groupCat {
            get {
                return ResourceManager.GetString("wago_init_groupCat", resourceCulture);
            }
        }
        
        internal static string wago_init_groupDescription {
            get {
                return ResourceManager.GetString("wago_init_groupDescription", resourceCulture);
            }
        }
        
        internal static string wago_partition_group {
            get {
                return ResourceManager.GetString("wago_partition_group", resourceCulture);
            }
        }
        
        internal static string wago_partition_groupCat {
            get {
                return ResourceManager.GetString("wago_partition_groupCat", resourceCulture);
            }
        }
        
        internal static string wago_partition_groupDescription {
            get {
                return ResourceManager.GetString("wago_partition_groupDescription", resourceCulture);
            }
        }
        
        internal static string wago_sensor_group {
            get {
                return ResourceManager.GetString("wago_sensor_group", resourceCulture);
            }
        }
        
        internal static string wago_sensor_groupCat {
            get {
                return ResourceManager.GetString("wago_sensor_groupCat", resourceCulture);
            }
        }
        
        internal static string wago_sensor_groupDescription {
            get {
                return ResourceManager.GetString("wago_sensor_groupDescription", resourceCulture);
            }
        }

        internal static string status_partition_armed {
            get {
                return ResourceManager.GetString("status_partition_armed", resourceCulture);
            }
        }
        
        internal static string status_partition_in_alarm {
            get {
                return ResourceManager.GetString("status_partition_in_alarm", resourceCulture);
            }
        }
        
        internal static string status_partition_memory {
            get {
                return ResourceManager.GetString("status_partition_memory", resourceCulture);
            }
        }
        
        internal static string status_partition_ready {
            get {
                return ResourceManager.GetString("status_partition_ready", resourceCulture);
            }
        }
        
        internal static string status_sensor_alarm {
            get {
                return ResourceManager.GetString("status_sensor_alarm", resourceCulture);
            }
        }
        
        internal static string status_sensor_excluded {
            get {
                return ResourceManager.GetString("status_sensor_excluded", resourceCulture);
            }
        }
    }
}

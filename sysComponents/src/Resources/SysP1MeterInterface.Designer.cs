namespace sysComponents.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // StronglyTypedResourceBuilder generou automaticamente esta classe
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um membro, edite o arquivo .ResX e execute novamente ResGen
    // com a opção /str ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysP1MeterInterface {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysP1MeterInterface() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysP1MeterInterface", typeof(SysP1MeterInterface).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam esta classe de recurso fortemente tipada.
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
        
        internal static string Calories {
            get {
                return ResourceManager.GetString("Calories", resourceCulture);
            }
        }
        
        internal static string Consumed_Energy {
            get {
                return ResourceManager.GetString("Consumed_Energy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta um recurso Bitmap localizado do tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Consulta um recurso Bitmap localizado do tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Delivered_Energy {
            get {
                return ResourceManager.GetString("Delivered_Energy", resourceCulture);
            }
        }
        
        internal static string dsrm_version {
            get {
                return ResourceManager.GetString("dsrm_version", resourceCulture);
            }
        }
        
        internal static string dsrm_versionCat {
            get {
                return ResourceManager.GetString("dsrm_versionCat", resourceCulture);
            }
        }
        
        internal static string dsrm_versionDescription {
            get {
                return ResourceManager.GetString("dsrm_versionDescription", resourceCulture);
            }
        }
        
        internal static string Gas {
            get {
                return ResourceManager.GetString("Gas", resourceCulture);
            }
        }
        
        internal static string getCalorieCool {
            get {
                return ResourceManager.GetString("getCalorieCool", resourceCulture);
            }
        }
        
        internal static string getCalorieHeat {
            get {
                return ResourceManager.GetString("getCalorieHeat", resourceCulture);
            }
        }
        
        internal static string getConsumedEnergyDay {
            get {
                return ResourceManager.GetString("getConsumedEnergyDay", resourceCulture);
            }
        }
        
        internal static string getConsumedEnergyLT {
            get {
                return ResourceManager.GetString("getConsumedEnergyLT", resourceCulture);
            }
        }
        
        internal static string getConsumedEnergyMonth {
            get {
                return ResourceManager.GetString("getConsumedEnergyMonth", resourceCulture);
            }
        }
        
        internal static string getConsumedEnergyNT {
            get {
                return ResourceManager.GetString("getConsumedEnergyNT", resourceCulture);
            }
        }
        
        internal static string getConsumedEnergyWeek {
            get {
                return ResourceManager.GetString("getConsumedEnergyWeek", resourceCulture);
            }
        }
        
        internal static string getConsumedEnergyYear {
            get {
                return ResourceManager.GetString("getConsumedEnergyYear", resourceCulture);
            }
        }
        
        internal static string getConsumedGas {
            get {
                return ResourceManager.GetString("getConsumedGas", resourceCulture);
            }
        }
        
        internal static string getConsumedGasNorm {
            get {
                return ResourceManager.GetString("getConsumedGasNorm", resourceCulture);
            }
        }
        
        internal static string getConsumedWater {
            get {
                return ResourceManager.GetString("getConsumedWater", resourceCulture);
            }
        }
        
        internal static string getCurrentPower {
            get {
                return ResourceManager.GetString("getCurrentPower", resourceCulture);
            }
        }
        
        internal static string getCurrentTariff {
            get {
                return ResourceManager.GetString("getCurrentTariff", resourceCulture);
            }
        }
        
        internal static string getDeliveredEnergyDay {
            get {
                return ResourceManager.GetString("getDeliveredEnergyDay", resourceCulture);
            }
        }
        
        internal static string getDeliveredEnergyLT {
            get {
                return ResourceManager.GetString("getDeliveredEnergyLT", resourceCulture);
            }
        }
        
        internal static string getDeliveredEnergyMonth {
            get {
                return ResourceManager.GetString("getDeliveredEnergyMonth", resourceCulture);
            }
        }
        
        internal static string getDeliveredEnergyNT {
            get {
                return ResourceManager.GetString("getDeliveredEnergyNT", resourceCulture);
            }
        }
        
        internal static string getDeliveredEnergyWeek {
            get {
                return ResourceManager.GetString("getDeliveredEnergyWeek", resourceCulture);
            }
        }
        
        internal static string getDeliveredEnergyYear {
            get {
                return ResourceManager.GetString("getDeliveredEnergyYear", resourceCulture);
            }
        }
        
        internal static string getPowerThreshold {
            get {
                return ResourceManager.GetString("getPowerThreshold", resourceCulture);
            }
        }
        
        internal static string KNX_calorie_cool {
            get {
                return ResourceManager.GetString("KNX_calorie_cool", resourceCulture);
            }
        }
        
        internal static string KNX_calorie_coolCat {
            get {
                return ResourceManager.GetString("KNX_calorie_coolCat", resourceCulture);
            }
        }
        
        internal static string KNX_calorie_coolDescription {
            get {
                return ResourceManager.GetString("KNX_calorie_coolDescription", resourceCulture);
            }
        }
        
        internal static string KNX_calorie_heat {
            get {
                return ResourceManager.GetString("KNX_calorie_heat", resourceCulture);
            }
        }
        
        internal static string KNX_calorie_heatCat {
            get {
                return ResourceManager.GetString("KNX_calorie_heatCat", resourceCulture);
            }
        }
        
        internal static string KNX_calorie_heatDescription {
            get {
                return ResourceManager.GetString("KNX_calorie_heatDescription", resourceCulture);
            }
        }
        
        internal static string KNX_current_power {
            get {
                return ResourceManager.GetString("KNX_current_power", resourceCulture);
            }
        }
        
        internal static string KNX_current_powerCat {
            get {
                return ResourceManager.GetString("KNX_current_powerCat", resourceCulture);
            }
        }
        
        internal static string KNX_current_powerDescription {
            get {
                return ResourceManager.GetString("KNX_current_powerDescription", resourceCulture);
            }
        }
        
        internal static string KNX_data_request {
            get {
                return ResourceManager.GetString("KNX_data_request", resourceCulture);
            }
        }
        
        internal static string KNX_data_requestCat {
            get {
                return ResourceManager.GetString("KNX_data_requestCat", resourceCulture);
            }
        }
        
        internal static string KNX_data_requestDescription {
            get {
                return ResourceManager.GetString("KNX_data_requestDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_lowt {
            get {
                return ResourceManager.GetString("KNX_energy_cons_lowt", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_lowtCat {
            get {
                return ResourceManager.GetString("KNX_energy_cons_lowtCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_lowtDescription {
            get {
                return ResourceManager.GetString("KNX_energy_cons_lowtDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_normalt {
            get {
                return ResourceManager.GetString("KNX_energy_cons_normalt", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_normaltCat {
            get {
                return ResourceManager.GetString("KNX_energy_cons_normaltCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_normaltDescription {
            get {
                return ResourceManager.GetString("KNX_energy_cons_normaltDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_total {
            get {
                return ResourceManager.GetString("KNX_energy_cons_total", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_totalCat {
            get {
                return ResourceManager.GetString("KNX_energy_cons_totalCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_cons_totalDescription {
            get {
                return ResourceManager.GetString("KNX_energy_cons_totalDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_lowt {
            get {
                return ResourceManager.GetString("KNX_energy_del_lowt", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_lowtCat {
            get {
                return ResourceManager.GetString("KNX_energy_del_lowtCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_lowtDescription {
            get {
                return ResourceManager.GetString("KNX_energy_del_lowtDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_normalt {
            get {
                return ResourceManager.GetString("KNX_energy_del_normalt", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_normaltCat {
            get {
                return ResourceManager.GetString("KNX_energy_del_normaltCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_normaltDescription {
            get {
                return ResourceManager.GetString("KNX_energy_del_normaltDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_total {
            get {
                return ResourceManager.GetString("KNX_energy_del_total", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_totalCat {
            get {
                return ResourceManager.GetString("KNX_energy_del_totalCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_del_totalDescription {
            get {
                return ResourceManager.GetString("KNX_energy_del_totalDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_tariff {
            get {
                return ResourceManager.GetString("KNX_energy_tariff", resourceCulture);
            }
        }
        
        internal static string KNX_energy_tariffCat {
            get {
                return ResourceManager.GetString("KNX_energy_tariffCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_tariffDescription {
            get {
                return ResourceManager.GetString("KNX_energy_tariffDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_day {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_day", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_dayCat {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_dayCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_dayDescription {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_dayDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_month {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_month", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_monthCat {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_monthCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_monthDescription {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_monthDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_week {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_week", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_weekCat {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_weekCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_weekDescription {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_weekDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_year {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_year", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_yearCat {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_yearCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_cons_yearDescription {
            get {
                return ResourceManager.GetString("KNX_energy_total_cons_yearDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_day {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_day", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_dayCat {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_dayCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_dayDescription {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_dayDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_month {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_month", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_monthCat {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_monthCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_monthDescription {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_monthDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_week {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_week", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_weekCat {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_weekCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_weekDescription {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_weekDescription", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_year {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_year", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_yearCat {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_yearCat", resourceCulture);
            }
        }
        
        internal static string KNX_energy_total_del_yearDescription {
            get {
                return ResourceManager.GetString("KNX_energy_total_del_yearDescription", resourceCulture);
            }
        }
        
        internal static string KNX_gas_last24h {
            get {
                return ResourceManager.GetString("KNX_gas_last24h", resourceCulture);
            }
        }
        
        internal static string KNX_gas_last24h_norm {
            get {
                return ResourceManager.GetString("KNX_gas_last24h_norm", resourceCulture);
            }
        }
        
        internal static string KNX_gas_last24h_normCat {
            get {
                return ResourceManager.GetString("KNX_gas_last24h_normCat", resourceCulture);
            }
        }
        
        internal static string KNX_gas_last24h_normDescription {
            get {
                return ResourceManager.GetString("KNX_gas_last24h_normDescription", resourceCulture);
            }
        }
        
        internal static string KNX_gas_last24hCat {
            get {
                return ResourceManager.GetString("KNX_gas_last24hCat", resourceCulture);
            }
        }
        
        internal static string KNX_gas_last24hDescription {
            get {
                return ResourceManager.GetString("KNX_gas_last24hDescription", resourceCulture);
            }
        }
        
        internal static string knx_gateway {
            get {
                return ResourceManager.GetString("knx_gateway", resourceCulture);
            }
        }
        
        internal static string knx_gatewayCat {
            get {
                return ResourceManager.GetString("knx_gatewayCat", resourceCulture);
            }
        }
        
        internal static string knx_gatewayDescription {
            get {
                return ResourceManager.GetString("knx_gatewayDescription", resourceCulture);
            }
        }
        
        internal static string KNX_P1_working {
            get {
                return ResourceManager.GetString("KNX_P1_working", resourceCulture);
            }
        }
        
        internal static string KNX_P1_workingCat {
            get {
                return ResourceManager.GetString("KNX_P1_workingCat", resourceCulture);
            }
        }
        
        internal static string KNX_P1_workingDescription {
            get {
                return ResourceManager.GetString("KNX_P1_workingDescription", resourceCulture);
            }
        }
        
        internal static string KNX_power_threshold {
            get {
                return ResourceManager.GetString("KNX_power_threshold", resourceCulture);
            }
        }
        
        internal static string KNX_power_thresholdCat {
            get {
                return ResourceManager.GetString("KNX_power_thresholdCat", resourceCulture);
            }
        }
        
        internal static string KNX_power_thresholdDescription {
            get {
                return ResourceManager.GetString("KNX_power_thresholdDescription", resourceCulture);
            }
        }
        
        internal static string KNX_reset {
            get {
                return ResourceManager.GetString("KNX_reset", resourceCulture);
            }
        }
        
        internal static string KNX_resetCat {
            get {
                return ResourceManager.GetString("KNX_resetCat", resourceCulture);
            }
        }
        
        internal static string KNX_resetDescription {
            get {
                return ResourceManager.GetString("KNX_resetDescription", resourceCulture);
            }
        }
        
        internal static string KNX_water_cons {
            get {
                return ResourceManager.GetString("KNX_water_cons", resourceCulture);
            }
        }
        
        internal static string KNX_water_consCat {
            get {
                return ResourceManager.GetString("KNX_water_consCat", resourceCulture);
            }
        }
        
        internal static string KNX_water_consDescription {
            get {
                return ResourceManager.GetString("KNX_water_consDescription", resourceCulture);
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
        
        internal static string serial_port_num {
            get {
                return ResourceManager.GetString("serial_port_num", resourceCulture);
            }
        }
        
        internal static string serial_port_numCat {
            get {
                return ResourceManager.GetString("serial_port_numCat", resourceCulture);
            }
        }
        
        internal static string serial_port_numDescription {
            get {
                return ResourceManager.GetString("serial_port_numDescription", resourceCulture);
            }
        }
        
        internal static string use_reporting {
            get {
                return ResourceManager.GetString("use_reporting", resourceCulture);
            }
        }
        
        internal static string use_reportingCat {
            get {
                return ResourceManager.GetString("use_reportingCat", resourceCulture);
            }
        }
        
        internal static string use_reportingDescription {
            get {
                return ResourceManager.GetString("use_reportingDescription", resourceCulture);
            }
        }
        
        internal static string Water {
            get {
                return ResourceManager.GetString("Water", resourceCulture);
            }
        }
    }
}

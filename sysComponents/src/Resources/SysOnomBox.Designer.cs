namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysOnomBox {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysOnomBox() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysOnomBox", typeof(SysOnomBox).Assembly);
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
        ///   Cerca una stringa localizzata simile a avg_mp.
        /// </summary>
        internal static string avg_variation_pulses_interval {
            get {
                return ResourceManager.GetString("avg_variation_pulses_interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string avg_variation_pulses_intervalCat {
            get {
                return ResourceManager.GetString("avg_variation_pulses_intervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Average computed variation pulses interval.
        /// </summary>
        internal static string avg_variation_pulses_intervalDescription {
            get {
                return ResourceManager.GetString("avg_variation_pulses_intervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a counter_type.
        /// </summary>
        internal static string counter_type {
            get {
                return ResourceManager.GetString("counter_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string counter_typeCat {
            get {
                return ResourceManager.GetString("counter_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type, kind and type of counter used in the light box.
        /// </summary>
        internal static string counter_typeDescription {
            get {
                return ResourceManager.GetString("counter_typeDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a counters.
        /// </summary>
        internal static string counters {
            get {
                return ResourceManager.GetString("counters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string countersCat {
            get {
                return ResourceManager.GetString("countersCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counters used in the light box.
        /// </summary>
        internal static string countersDescription {
            get {
                return ResourceManager.GetString("countersDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a default_bp.
        /// </summary>
        internal static string default_bundle_personal_consumption {
            get {
                return ResourceManager.GetString("default_bundle_personal_consumption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string default_bundle_personal_consumptionCat {
            get {
                return ResourceManager.GetString("default_bundle_personal_consumptionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default index of the personal consumption bundle.
        /// </summary>
        internal static string default_bundle_personal_consumptionDescription {
            get {
                return ResourceManager.GetString("default_bundle_personal_consumptionDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a energy_supply_counter.
        /// </summary>
        internal static string EnergySupply_counter {
            get {
                return ResourceManager.GetString("EnergySupply_counter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a energy_supply_counter_enable.
        /// </summary>
        internal static string EnergySupply_counter_enable {
            get {
                return ResourceManager.GetString("EnergySupply_counter_enable", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string EnergySupply_counter_enableCat {
            get {
                return ResourceManager.GetString("EnergySupply_counter_enableCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Energy source counter and its time conversion factor.
        /// </summary>
        internal static string EnergySupply_counter_enableDescription {
            get {
                return ResourceManager.GetString("EnergySupply_counter_enableDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string EnergySupply_counterCat {
            get {
                return ResourceManager.GetString("EnergySupply_counterCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The energy source meter.
        /// </summary>
        internal static string EnergySupply_counterDescription {
            get {
                return ResourceManager.GetString("EnergySupply_counterDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a impulse_conv_factor.
        /// </summary>
        internal static string impulse_conv_factor {
            get {
                return ResourceManager.GetString("impulse_conv_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string impulse_conv_factorCat {
            get {
                return ResourceManager.GetString("impulse_conv_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses to output conversion factor for temporal conversion.
        /// </summary>
        internal static string impulse_conv_factorDescription {
            get {
                return ResourceManager.GetString("impulse_conv_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a input_type.
        /// </summary>
        internal static string input_type {
            get {
                return ResourceManager.GetString("input_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string input_typeCat {
            get {
                return ResourceManager.GetString("input_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Input type (kWh or Impulses).
        /// </summary>
        internal static string input_typeDescription {
            get {
                return ResourceManager.GetString("input_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_avg_variation.
        /// </summary>
        internal static string KNX_avg_variation {
            get {
                return ResourceManager.GetString("KNX_avg_variation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_avg_variationCat {
            get {
                return ResourceManager.GetString("KNX_avg_variationCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for average variation (W/kW).
        /// </summary>
        internal static string KNX_avg_variationDescription {
            get {
                return ResourceManager.GetString("KNX_avg_variationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_counter_value.
        /// </summary>
        internal static string KNX_counter_value {
            get {
                return ResourceManager.GetString("KNX_counter_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_counter_valueCat {
            get {
                return ResourceManager.GetString("KNX_counter_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX counter worked consumption for conversion.
        /// </summary>
        internal static string KNX_counter_valueDescription {
            get {
                return ResourceManager.GetString("KNX_counter_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_daily_prev_value.
        /// </summary>
        internal static string KNX_daily_prev_value {
            get {
                return ResourceManager.GetString("KNX_daily_prev_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_daily_prev_valueCat {
            get {
                return ResourceManager.GetString("KNX_daily_prev_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for previous day&apos;s counter (kWh).
        /// </summary>
        internal static string KNX_daily_prev_valueDescription {
            get {
                return ResourceManager.GetString("KNX_daily_prev_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_daily_value.
        /// </summary>
        internal static string KNX_daily_value {
            get {
                return ResourceManager.GetString("KNX_daily_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_daily_valueCat {
            get {
                return ResourceManager.GetString("KNX_daily_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for today&apos;s counter (kWh).
        /// </summary>
        internal static string KNX_daily_valueDescription {
            get {
                return ResourceManager.GetString("KNX_daily_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_data_request.
        /// </summary>
        internal static string KNX_data_request {
            get {
                return ResourceManager.GetString("KNX_data_request", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_data_requestCat {
            get {
                return ResourceManager.GetString("KNX_data_requestCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX manual data request.
        /// </summary>
        internal static string KNX_data_requestDescription {
            get {
                return ResourceManager.GetString("KNX_data_requestDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_impulse_factor.
        /// </summary>
        internal static string KNX_impulse_factor {
            get {
                return ResourceManager.GetString("KNX_impulse_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_impulse_factorCat {
            get {
                return ResourceManager.GetString("KNX_impulse_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX impulses conversion factor for KWh of counter.
        /// </summary>
        internal static string KNX_impulse_factorDescription {
            get {
                return ResourceManager.GetString("KNX_impulse_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_monthly_prev_value.
        /// </summary>
        internal static string KNX_monthly_prev_value {
            get {
                return ResourceManager.GetString("KNX_monthly_prev_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_monthly_prev_valueCat {
            get {
                return ResourceManager.GetString("KNX_monthly_prev_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for previous month&apos;s counter (kWh).
        /// </summary>
        internal static string KNX_monthly_prev_valueDescription {
            get {
                return ResourceManager.GetString("KNX_monthly_prev_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_monthly_value.
        /// </summary>
        internal static string KNX_monthly_value {
            get {
                return ResourceManager.GetString("KNX_monthly_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_monthly_valueCat {
            get {
                return ResourceManager.GetString("KNX_monthly_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for this month&apos;s counter (kWh).
        /// </summary>
        internal static string KNX_monthly_valueDescription {
            get {
                return ResourceManager.GetString("KNX_monthly_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_reset.
        /// </summary>
        internal static string KNX_reset {
            get {
                return ResourceManager.GetString("KNX_reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_resetCat {
            get {
                return ResourceManager.GetString("KNX_resetCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for meter reset.
        /// </summary>
        internal static string KNX_resetDescription {
            get {
                return ResourceManager.GetString("KNX_resetDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_start_date.
        /// </summary>
        internal static string KNX_start_date {
            get {
                return ResourceManager.GetString("KNX_start_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_start_dateCat {
            get {
                return ResourceManager.GetString("KNX_start_dateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for meter&apos;s start date.
        /// </summary>
        internal static string KNX_start_dateDescription {
            get {
                return ResourceManager.GetString("KNX_start_dateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_value_input.
        /// </summary>
        internal static string KNX_value_input {
            get {
                return ResourceManager.GetString("KNX_value_input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_value_inputCat {
            get {
                return ResourceManager.GetString("KNX_value_inputCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address of input for conversion.
        /// </summary>
        internal static string KNX_value_inputDescription {
            get {
                return ResourceManager.GetString("KNX_value_inputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_weekly_prev_value.
        /// </summary>
        internal static string KNX_weekly_prev_value {
            get {
                return ResourceManager.GetString("KNX_weekly_prev_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_weekly_prev_valueCat {
            get {
                return ResourceManager.GetString("KNX_weekly_prev_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for previous week&apos;s counter (kWh).
        /// </summary>
        internal static string KNX_weekly_prev_valueDescription {
            get {
                return ResourceManager.GetString("KNX_weekly_prev_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_weekly_value.
        /// </summary>
        internal static string KNX_weekly_value {
            get {
                return ResourceManager.GetString("KNX_weekly_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_weekly_valueCat {
            get {
                return ResourceManager.GetString("KNX_weekly_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for this week&apos;s counter (kWh).
        /// </summary>
        internal static string KNX_weekly_valueDescription {
            get {
                return ResourceManager.GetString("KNX_weekly_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_yearly_prev_value.
        /// </summary>
        internal static string KNX_yearly_prev_value {
            get {
                return ResourceManager.GetString("KNX_yearly_prev_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_yearly_prev_valueCat {
            get {
                return ResourceManager.GetString("KNX_yearly_prev_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for previous year&apos;s counter (kWh).
        /// </summary>
        internal static string KNX_yearly_prev_valueDescription {
            get {
                return ResourceManager.GetString("KNX_yearly_prev_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_yearly_value.
        /// </summary>
        internal static string KNX_yearly_value {
            get {
                return ResourceManager.GetString("KNX_yearly_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string KNX_yearly_valueCat {
            get {
                return ResourceManager.GetString("KNX_yearly_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX trasmission group address for this year&apos;s counter (kWh).
        /// </summary>
        internal static string KNX_yearly_valueDescription {
            get {
                return ResourceManager.GetString("KNX_yearly_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object_default_label.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object_description.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object_name_in_html.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a output_conv_factor.
        /// </summary>
        internal static string output_conv_factor {
            get {
                return ResourceManager.GetString("output_conv_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string output_conv_factorCat {
            get {
                return ResourceManager.GetString("output_conv_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Energy to output conversion factor for temporal conversion.
        /// </summary>
        internal static string output_conv_factorDescription {
            get {
                return ResourceManager.GetString("output_conv_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a output_type.
        /// </summary>
        internal static string output_type {
            get {
                return ResourceManager.GetString("output_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string output_typeCat {
            get {
                return ResourceManager.GetString("output_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Output type (kWh or Impulses).
        /// </summary>
        internal static string output_typeDescription {
            get {
                return ResourceManager.GetString("output_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a P1_alert_message.
        /// </summary>
        internal static string P1_alert_message {
            get {
                return ResourceManager.GetString("P1_alert_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string P1_alert_messageCat {
            get {
                return ResourceManager.GetString("P1_alert_messageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variable name where to write alert message.
        /// </summary>
        internal static string P1_alert_messageDescription {
            get {
                return ResourceManager.GetString("P1_alert_messageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a P1_dsrm_version.
        /// </summary>
        internal static string P1_dsrm_version {
            get {
                return ResourceManager.GetString("P1_dsrm_version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string P1_dsrm_versionCat {
            get {
                return ResourceManager.GetString("P1_dsrm_versionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select the protocol version of OBIS Code messages returned by p1 meter.
        /// </summary>
        internal static string P1_dsrm_versionDescription {
            get {
                return ResourceManager.GetString("P1_dsrm_versionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a P1_enable.
        /// </summary>
        internal static string P1_enable {
            get {
                return ResourceManager.GetString("P1_enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a P1_enable_fault_alert.
        /// </summary>
        internal static string P1_enable_fault_alert {
            get {
                return ResourceManager.GetString("P1_enable_fault_alert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string P1_enable_fault_alertCat {
            get {
                return ResourceManager.GetString("P1_enable_fault_alertCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set to 1 to activate fault alert.
        /// </summary>
        internal static string P1_enable_fault_alertDescription {
            get {
                return ResourceManager.GetString("P1_enable_fault_alertDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string P1_enableCat {
            get {
                return ResourceManager.GetString("P1_enableCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set P1 box to 1 to enable it.
        /// </summary>
        internal static string P1_enableDescription {
            get {
                return ResourceManager.GetString("P1_enableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a P1_serial_port_num.
        /// </summary>
        internal static string P1_serial_port_num {
            get {
                return ResourceManager.GetString("P1_serial_port_num", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string P1_serial_port_numCat {
            get {
                return ResourceManager.GetString("P1_serial_port_numCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Just to open serial port (for P1 device).
        /// </summary>
        internal static string P1_serial_port_numDescription {
            get {
                return ResourceManager.GetString("P1_serial_port_numDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T1_probe_bus.
        /// </summary>
        internal static string T1_probe_bus {
            get {
                return ResourceManager.GetString("T1_probe_bus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T1_probe_busCat {
            get {
                return ResourceManager.GetString("T1_probe_busCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Communication bus of the temperature probe 1.
        /// </summary>
        internal static string T1_probe_busDescription {
            get {
                return ResourceManager.GetString("T1_probe_busDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T1_probe_correction_factor.
        /// </summary>
        internal static string T1_probe_correction_factor {
            get {
                return ResourceManager.GetString("T1_probe_correction_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T1_probe_correction_factorCat {
            get {
                return ResourceManager.GetString("T1_probe_correction_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Probe 1 temperature correction factor.
        /// </summary>
        internal static string T1_probe_correction_factorDescription {
            get {
                return ResourceManager.GetString("T1_probe_correction_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T1_probe_enable.
        /// </summary>
        internal static string T1_probe_enable {
            get {
                return ResourceManager.GetString("T1_probe_enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T1_probe_enableCat {
            get {
                return ResourceManager.GetString("T1_probe_enableCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set to 1 to enable temperature probe connection.
        /// </summary>
        internal static string T1_probe_enableDescription {
            get {
                return ResourceManager.GetString("T1_probe_enableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T1_probe_group.
        /// </summary>
        internal static string T1_probe_group {
            get {
                return ResourceManager.GetString("T1_probe_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T1_probe_groupCat {
            get {
                return ResourceManager.GetString("T1_probe_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Probe 1 group (to be used inside of an array).
        /// </summary>
        internal static string T1_probe_groupDescription {
            get {
                return ResourceManager.GetString("T1_probe_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T1_probe_modbus_address.
        /// </summary>
        internal static string T1_probe_modbus_address {
            get {
                return ResourceManager.GetString("T1_probe_modbus_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T1_probe_modbus_addressCat {
            get {
                return ResourceManager.GetString("T1_probe_modbus_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Probe 1 modbus address (from 1 to 255).
        /// </summary>
        internal static string T1_probe_modbus_addressDescription {
            get {
                return ResourceManager.GetString("T1_probe_modbus_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T1_probe_modbus_datatype.
        /// </summary>
        internal static string T1_probe_modbus_datatype {
            get {
                return ResourceManager.GetString("T1_probe_modbus_datatype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T1_probe_modbus_datatypeCat {
            get {
                return ResourceManager.GetString("T1_probe_modbus_datatypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Probe 1 modbus holding register&apos;s datatype (BigEndian or LittleEndian).
        /// </summary>
        internal static string T1_probe_modbus_datatypeDescription {
            get {
                return ResourceManager.GetString("T1_probe_modbus_datatypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T1_probe_modbus_slave.
        /// </summary>
        internal static string T1_probe_modbus_slave {
            get {
                return ResourceManager.GetString("T1_probe_modbus_slave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T1_probe_modbus_slaveCat {
            get {
                return ResourceManager.GetString("T1_probe_modbus_slaveCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The id of the 485-modbus gateway where the probe 1 resides.
        /// </summary>
        internal static string T1_probe_modbus_slaveDescription {
            get {
                return ResourceManager.GetString("T1_probe_modbus_slaveDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T1_probe_name.
        /// </summary>
        internal static string T1_probe_name {
            get {
                return ResourceManager.GetString("T1_probe_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T1_probe_nameCat {
            get {
                return ResourceManager.GetString("T1_probe_nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Temperature probe 1 name.
        /// </summary>
        internal static string T1_probe_nameDescription {
            get {
                return ResourceManager.GetString("T1_probe_nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T2_probe_bus.
        /// </summary>
        internal static string T2_probe_bus {
            get {
                return ResourceManager.GetString("T2_probe_bus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T2_probe_busCat {
            get {
                return ResourceManager.GetString("T2_probe_busCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Communication bus of the temperature probe 2.
        /// </summary>
        internal static string T2_probe_busDescription {
            get {
                return ResourceManager.GetString("T2_probe_busDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T2_probe_correction_factor.
        /// </summary>
        internal static string T2_probe_correction_factor {
            get {
                return ResourceManager.GetString("T2_probe_correction_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T2_probe_correction_factorCat {
            get {
                return ResourceManager.GetString("T2_probe_correction_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Probe 2 temperature correction factor.
        /// </summary>
        internal static string T2_probe_correction_factorDescription {
            get {
                return ResourceManager.GetString("T2_probe_correction_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T2_probe_enable.
        /// </summary>
        internal static string T2_probe_enable {
            get {
                return ResourceManager.GetString("T2_probe_enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T2_probe_enableCat {
            get {
                return ResourceManager.GetString("T2_probe_enableCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set to 1 to enable temperature probe connection.
        /// </summary>
        internal static string T2_probe_enableDescription {
            get {
                return ResourceManager.GetString("T2_probe_enableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T2_probe_group.
        /// </summary>
        internal static string T2_probe_group {
            get {
                return ResourceManager.GetString("T2_probe_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T2_probe_groupCat {
            get {
                return ResourceManager.GetString("T2_probe_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Probe 1 group (to be used inside of an array).
        /// </summary>
        internal static string T2_probe_groupDescription {
            get {
                return ResourceManager.GetString("T2_probe_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T2_probe_modbus_address.
        /// </summary>
        internal static string T2_probe_modbus_address {
            get {
                return ResourceManager.GetString("T2_probe_modbus_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T2_probe_modbus_addressCat {
            get {
                return ResourceManager.GetString("T2_probe_modbus_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Probe 1 modbus address (from 1 to 255).
        /// </summary>
        internal static string T2_probe_modbus_addressDescription {
            get {
                return ResourceManager.GetString("T2_probe_modbus_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T2_probe_modbus_datatype.
        /// </summary>
        internal static string T2_probe_modbus_datatype {
            get {
                return ResourceManager.GetString("T2_probe_modbus_datatype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T2_probe_modbus_datatypeCat {
            get {
                return ResourceManager.GetString("T2_probe_modbus_datatypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Probe 2 modbus holding register&apos;s datatype (BigEndian or LittleEndian).
        /// </summary>
        internal static string T2_probe_modbus_datatypeDescription {
            get {
                return ResourceManager.GetString("T2_probe_modbus_datatypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T2_probe_modbus_slave.
        /// </summary>
        internal static string T2_probe_modbus_slave {
            get {
                return ResourceManager.GetString("T2_probe_modbus_slave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T2_probe_modbus_slaveCat {
            get {
                return ResourceManager.GetString("T2_probe_modbus_slaveCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The id of the 485-modbus gateway where the probe 2 resides.
        /// </summary>
        internal static string T2_probe_modbus_slaveDescription {
            get {
                return ResourceManager.GetString("T2_probe_modbus_slaveDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a T2_probe_name.
        /// </summary>
        internal static string T2_probe_name {
            get {
                return ResourceManager.GetString("T2_probe_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string T2_probe_nameCat {
            get {
                return ResourceManager.GetString("T2_probe_nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Temperature probe 1 name.
        /// </summary>
        internal static string T2_probe_nameDescription {
            get {
                return ResourceManager.GetString("T2_probe_nameDescription", resourceCulture);
            }
        }
    }
}

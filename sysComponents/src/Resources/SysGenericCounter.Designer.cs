namespace sysComponents.Resources {
    using System;
    
    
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
    internal class SysGenericCounter {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGenericCounter() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGenericCounter", typeof(SysGenericCounter).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite mediante questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a Auto refresh.
        /// </summary>
        internal static string auto_refresh {
            get {
                return ResourceManager.GetString("auto_refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Button options.
        /// </summary>
        internal static string auto_refreshCat {
            get {
                return ResourceManager.GetString("auto_refreshCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a autorefresh.
        /// </summary>
        internal static string auto_refreshDescription {
            get {
                return ResourceManager.GetString("auto_refreshDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Average variation pulses interval.
        /// </summary>
        internal static string avg_variation_pulses_interval {
            get {
                return ResourceManager.GetString("avg_variation_pulses_interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic counter.
        /// </summary>
        internal static string avg_variation_pulses_intervalCat {
            get {
                return ResourceManager.GetString("avg_variation_pulses_intervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a pulses_seconds.
        /// </summary>
        internal static string avg_variation_pulses_intervalDescription {
            get {
                return ResourceManager.GetString("avg_variation_pulses_intervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter type.
        /// </summary>
        internal static string counter_type {
            get {
                return ResourceManager.GetString("counter_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a List settings.
        /// </summary>
        internal static string counter_typeCat {
            get {
                return ResourceManager.GetString("counter_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a counter_type.
        /// </summary>
        internal static string counter_typeDescription {
            get {
                return ResourceManager.GetString("counter_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulse conversion factor.
        /// </summary>
        internal static string impulse_conv_factor {
            get {
                return ResourceManager.GetString("impulse_conv_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic counter.
        /// </summary>
        internal static string impulse_conv_factorCat {
            get {
                return ResourceManager.GetString("impulse_conv_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a impulse_conv_factor.
        /// </summary>
        internal static string impulse_conv_factorDescription {
            get {
                return ResourceManager.GetString("impulse_conv_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Input Type.
        /// </summary>
        internal static string input_type {
            get {
                return ResourceManager.GetString("input_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Input type.
        /// </summary>
        internal static string input_typeCat {
            get {
                return ResourceManager.GetString("input_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a input type.
        /// </summary>
        internal static string input_typeDescription {
            get {
                return ResourceManager.GetString("input_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Average variation.
        /// </summary>
        internal static string KNX_avg_variation {
            get {
                return ResourceManager.GetString("KNX_avg_variation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off, on/off button, on/off status.
        /// </summary>
        internal static string KNX_avg_variationCat {
            get {
                return ResourceManager.GetString("KNX_avg_variationCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_avg_variation.
        /// </summary>
        internal static string KNX_avg_variationDescription {
            get {
                return ResourceManager.GetString("KNX_avg_variationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Count.
        /// </summary>
        internal static string KNX_counter_value {
            get {
                return ResourceManager.GetString("KNX_counter_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off, on/off button, on/off status.
        /// </summary>
        internal static string KNX_counter_valueCat {
            get {
                return ResourceManager.GetString("KNX_counter_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_switch_status_fb.
        /// </summary>
        internal static string KNX_counter_valueDescription {
            get {
                return ResourceManager.GetString("KNX_counter_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Daily value (previous day).
        /// </summary>
        internal static string KNX_daily_prev_value {
            get {
                return ResourceManager.GetString("KNX_daily_prev_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses.
        /// </summary>
        internal static string KNX_daily_prev_valueCat {
            get {
                return ResourceManager.GetString("KNX_daily_prev_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_daily_prev_valueDescription.
        /// </summary>
        internal static string KNX_daily_prev_valueDescription {
            get {
                return ResourceManager.GetString("KNX_daily_prev_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Daily value.
        /// </summary>
        internal static string KNX_daily_value {
            get {
                return ResourceManager.GetString("KNX_daily_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses.
        /// </summary>
        internal static string KNX_daily_valueCat {
            get {
                return ResourceManager.GetString("KNX_daily_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_daily_valueDescription.
        /// </summary>
        internal static string KNX_daily_valueDescription {
            get {
                return ResourceManager.GetString("KNX_daily_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data request.
        /// </summary>
        internal static string KNX_data_request {
            get {
                return ResourceManager.GetString("KNX_data_request", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Never,Never,On.
        /// </summary>
        internal static string KNX_data_requestCat {
            get {
                return ResourceManager.GetString("KNX_data_requestCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_data_request.
        /// </summary>
        internal static string KNX_data_requestDescription {
            get {
                return ResourceManager.GetString("KNX_data_requestDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulse conversion factor.
        /// </summary>
        internal static string KNX_impulse_factor {
            get {
                return ResourceManager.GetString("KNX_impulse_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off, on/off button, on/off status.
        /// </summary>
        internal static string KNX_impulse_factorCat {
            get {
                return ResourceManager.GetString("KNX_impulse_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter_value.
        /// </summary>
        internal static string KNX_impulse_factorDescription {
            get {
                return ResourceManager.GetString("KNX_impulse_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Monthly value (previous month).
        /// </summary>
        internal static string KNX_monthly_prev_value {
            get {
                return ResourceManager.GetString("KNX_monthly_prev_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses.
        /// </summary>
        internal static string KNX_monthly_prev_valueCat {
            get {
                return ResourceManager.GetString("KNX_monthly_prev_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_monthly_prev_valueDescription.
        /// </summary>
        internal static string KNX_monthly_prev_valueDescription {
            get {
                return ResourceManager.GetString("KNX_monthly_prev_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Monthly value.
        /// </summary>
        internal static string KNX_monthly_value {
            get {
                return ResourceManager.GetString("KNX_monthly_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses.
        /// </summary>
        internal static string KNX_monthly_valueCat {
            get {
                return ResourceManager.GetString("KNX_monthly_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_monthly_valueDescription.
        /// </summary>
        internal static string KNX_monthly_valueDescription {
            get {
                return ResourceManager.GetString("KNX_monthly_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset.
        /// </summary>
        internal static string KNX_reset {
            get {
                return ResourceManager.GetString("KNX_reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a On/Off, on/off button, on/off status.
        /// </summary>
        internal static string KNX_resetCat {
            get {
                return ResourceManager.GetString("KNX_resetCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_switch_status_fb.
        /// </summary>
        internal static string KNX_resetDescription {
            get {
                return ResourceManager.GetString("KNX_resetDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter starting date.
        /// </summary>
        internal static string KNX_start_date {
            get {
                return ResourceManager.GetString("KNX_start_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter status.
        /// </summary>
        internal static string KNX_start_dateCat {
            get {
                return ResourceManager.GetString("KNX_start_dateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_start_date.
        /// </summary>
        internal static string KNX_start_dateDescription {
            get {
                return ResourceManager.GetString("KNX_start_dateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Input value.
        /// </summary>
        internal static string KNX_value_input {
            get {
                return ResourceManager.GetString("KNX_value_input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter input.
        /// </summary>
        internal static string KNX_value_inputCat {
            get {
                return ResourceManager.GetString("KNX_value_inputCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_value_input.
        /// </summary>
        internal static string KNX_value_inputDescription {
            get {
                return ResourceManager.GetString("KNX_value_inputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Weekly value (previous week).
        /// </summary>
        internal static string KNX_weekly_prev_value {
            get {
                return ResourceManager.GetString("KNX_weekly_prev_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses.
        /// </summary>
        internal static string KNX_weekly_prev_valueCat {
            get {
                return ResourceManager.GetString("KNX_weekly_prev_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_weekly_prev_valueDescription.
        /// </summary>
        internal static string KNX_weekly_prev_valueDescription {
            get {
                return ResourceManager.GetString("KNX_weekly_prev_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Weekly value.
        /// </summary>
        internal static string KNX_weekly_value {
            get {
                return ResourceManager.GetString("KNX_weekly_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses.
        /// </summary>
        internal static string KNX_weekly_valueCat {
            get {
                return ResourceManager.GetString("KNX_weekly_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_weekly_valueDescription.
        /// </summary>
        internal static string KNX_weekly_valueDescription {
            get {
                return ResourceManager.GetString("KNX_weekly_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Yearly value (previous year).
        /// </summary>
        internal static string KNX_yearly_prev_value {
            get {
                return ResourceManager.GetString("KNX_yearly_prev_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses.
        /// </summary>
        internal static string KNX_yearly_prev_valueCat {
            get {
                return ResourceManager.GetString("KNX_yearly_prev_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX_yearly_prev_valueDescription.
        /// </summary>
        internal static string KNX_yearly_prev_valueDescription {
            get {
                return ResourceManager.GetString("KNX_yearly_prev_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Yearly value.
        /// </summary>
        internal static string KNX_yearly_value {
            get {
                return ResourceManager.GetString("KNX_yearly_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impulses.
        /// </summary>
        internal static string KNX_yearly_valueCat {
            get {
                return ResourceManager.GetString("KNX_yearly_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic counter.
        /// </summary>
        internal static string KNX_yearly_valueDescription {
            get {
                return ResourceManager.GetString("KNX_yearly_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {0} counter.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome utilizzato all&apos;interno della pagina html.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Output conversion factor.
        /// </summary>
        internal static string output_conv_factor {
            get {
                return ResourceManager.GetString("output_conv_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic counter.
        /// </summary>
        internal static string output_conv_factorCat {
            get {
                return ResourceManager.GetString("output_conv_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a output_conv_factor.
        /// </summary>
        internal static string output_conv_factorDescription {
            get {
                return ResourceManager.GetString("output_conv_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Output type.
        /// </summary>
        internal static string output_type {
            get {
                return ResourceManager.GetString("output_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Input type.
        /// </summary>
        internal static string output_typeCat {
            get {
                return ResourceManager.GetString("output_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a output type.
        /// </summary>
        internal static string output_typeDescription {
            get {
                return ResourceManager.GetString("output_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Refresh rate.
        /// </summary>
        internal static string refresh_rate {
            get {
                return ResourceManager.GetString("refresh_rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a List settings.
        /// </summary>
        internal static string refresh_rateCat {
            get {
                return ResourceManager.GetString("refresh_rateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a refresh_rate.
        /// </summary>
        internal static string refresh_rateDescription {
            get {
                return ResourceManager.GetString("refresh_rateDescription", resourceCulture);
            }
        }
    }
}

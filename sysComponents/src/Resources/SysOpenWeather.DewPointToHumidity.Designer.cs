namespace sysComponents.Resources {
    internal partial class SysOpenWeather {

        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD5ValueChangePercentageCat.
        /// </summary>
        internal static string dew_pointD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("dew_pointD5ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD5ValueChangePercentageDescription.
        /// </summary>
        internal static string dew_pointD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("dew_pointD5ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD5ValueInterval.
        /// </summary>
        internal static string dew_pointD5ValueInterval {
            get {
                return ResourceManager.GetString("dew_pointD5ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD5ValueIntervalCat.
        /// </summary>
        internal static string dew_pointD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("dew_pointD5ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD5ValueIntervalDescription.
        /// </summary>
        internal static string dew_pointD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("dew_pointD5ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD5ValueStoreTrigger.
        /// </summary>
        internal static string dew_pointD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("dew_pointD5ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD5ValueStoreTriggerCat.
        /// </summary>
        internal static string dew_pointD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("dew_pointD5ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD5ValueStoreTriggerDescription.
        /// </summary>
        internal static string dew_pointD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dew_pointD5ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueChangePercentage.
        /// </summary>
        internal static string dew_pointD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("dew_pointD6ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueChangePercentageCat.
        /// </summary>
        internal static string dew_pointD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("dew_pointD6ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueChangePercentageDescription.
        /// </summary>
        internal static string dew_pointD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("dew_pointD6ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueInterval.
        /// </summary>
        internal static string dew_pointD6ValueInterval {
            get {
                return ResourceManager.GetString("dew_pointD6ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueIntervalCat.
        /// </summary>
        internal static string dew_pointD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("dew_pointD6ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueIntervalDescription.
        /// </summary>
        internal static string dew_pointD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("dew_pointD6ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueStoreTrigger.
        /// </summary>
        internal static string dew_pointD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("dew_pointD6ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueStoreTriggerCat.
        /// </summary>
        internal static string dew_pointD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("dew_pointD6ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointD6ValueStoreTriggerDescription.
        /// </summary>
        internal static string dew_pointD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dew_pointD6ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueChangePercentage.
        /// </summary>
        internal static string dew_pointValueChangePercentage {
            get {
                return ResourceManager.GetString("dew_pointValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueChangePercentageCat.
        /// </summary>
        internal static string dew_pointValueChangePercentageCat {
            get {
                return ResourceManager.GetString("dew_pointValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueChangePercentageDescription.
        /// </summary>
        internal static string dew_pointValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("dew_pointValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueInterval.
        /// </summary>
        internal static string dew_pointValueInterval {
            get {
                return ResourceManager.GetString("dew_pointValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueIntervalCat.
        /// </summary>
        internal static string dew_pointValueIntervalCat {
            get {
                return ResourceManager.GetString("dew_pointValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueIntervalDescription.
        /// </summary>
        internal static string dew_pointValueIntervalDescription {
            get {
                return ResourceManager.GetString("dew_pointValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueStoreTrigger.
        /// </summary>
        internal static string dew_pointValueStoreTrigger {
            get {
                return ResourceManager.GetString("dew_pointValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueStoreTriggerCat.
        /// </summary>
        internal static string dew_pointValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("dew_pointValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dew_pointValueStoreTriggerDescription.
        /// </summary>
        internal static string dew_pointValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dew_pointValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_clouds.
        /// </summary>
        internal static string dinamic_clouds {
            get {
                return ResourceManager.GetString("dinamic_clouds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsChangePercentage.
        /// </summary>
        internal static string dinamic_cloudsChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_cloudsChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsChangePercentageCat.
        /// </summary>
        internal static string dinamic_cloudsChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_cloudsChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsChangePercentageDescription.
        /// </summary>
        internal static string dinamic_cloudsChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_cloudsChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsInterval.
        /// </summary>
        internal static string dinamic_cloudsInterval {
            get {
                return ResourceManager.GetString("dinamic_cloudsInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsIntervalCat.
        /// </summary>
        internal static string dinamic_cloudsIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_cloudsIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsIntervalDescription.
        /// </summary>
        internal static string dinamic_cloudsIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_cloudsIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsStoreTrigger.
        /// </summary>
        internal static string dinamic_cloudsStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_cloudsStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsStoreTriggerCat.
        /// </summary>
        internal static string dinamic_cloudsStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_cloudsStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_cloudsStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_cloudsStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_cloudsStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_description.
        /// </summary>
        internal static string dinamic_description {
            get {
                return ResourceManager.GetString("dinamic_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_point.
        /// </summary>
        internal static string dinamic_dew_point {
            get {
                return ResourceManager.GetString("dinamic_dew_point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointChangePercentage.
        /// </summary>
        internal static string dinamic_dew_pointChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_dew_pointChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointChangePercentageCat.
        /// </summary>
        internal static string dinamic_dew_pointChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_dew_pointChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointChangePercentageDescription.
        /// </summary>
        internal static string dinamic_dew_pointChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_dew_pointChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointInterval.
        /// </summary>
        internal static string dinamic_dew_pointInterval {
            get {
                return ResourceManager.GetString("dinamic_dew_pointInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointIntervalCat.
        /// </summary>
        internal static string dinamic_dew_pointIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_dew_pointIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointIntervalDescription.
        /// </summary>
        internal static string dinamic_dew_pointIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_dew_pointIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointStoreTrigger.
        /// </summary>
        internal static string dinamic_dew_pointStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_dew_pointStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointStoreTriggerCat.
        /// </summary>
        internal static string dinamic_dew_pointStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_dew_pointStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_dew_pointStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_dew_pointStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_dew_pointStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_hum.
        /// </summary>
        internal static string dinamic_hum {
            get {
                return ResourceManager.GetString("dinamic_hum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humChangePercentage.
        /// </summary>
        internal static string dinamic_humChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_humChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humChangePercentageCat.
        /// </summary>
        internal static string dinamic_humChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_humChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humChangePercentageDescription.
        /// </summary>
        internal static string dinamic_humChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_humChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humInterval.
        /// </summary>
        internal static string dinamic_humInterval {
            get {
                return ResourceManager.GetString("dinamic_humInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humIntervalCat.
        /// </summary>
        internal static string dinamic_humIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_humIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humIntervalDescription.
        /// </summary>
        internal static string dinamic_humIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_humIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humStoreTrigger.
        /// </summary>
        internal static string dinamic_humStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_humStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humStoreTriggerCat.
        /// </summary>
        internal static string dinamic_humStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_humStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_humStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_humStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_humStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_knx_refresh.
        /// </summary>
        internal static string dinamic_knx_refresh {
            get {
                return ResourceManager.GetString("dinamic_knx_refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_knx_refreshCat.
        /// </summary>
        internal static string dinamic_knx_refreshCat {
            get {
                return ResourceManager.GetString("dinamic_knx_refreshCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_knx_refreshDescription.
        /// </summary>
        internal static string dinamic_knx_refreshDescription {
            get {
                return ResourceManager.GetString("dinamic_knx_refreshDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_press.
        /// </summary>
        internal static string dinamic_press {
            get {
                return ResourceManager.GetString("dinamic_press", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressChangePercentage.
        /// </summary>
        internal static string dinamic_pressChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_pressChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressChangePercentageCat.
        /// </summary>
        internal static string dinamic_pressChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_pressChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressChangePercentageDescription.
        /// </summary>
        internal static string dinamic_pressChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_pressChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressInterval.
        /// </summary>
        internal static string dinamic_pressInterval {
            get {
                return ResourceManager.GetString("dinamic_pressInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressIntervalCat.
        /// </summary>
        internal static string dinamic_pressIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_pressIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressIntervalDescription.
        /// </summary>
        internal static string dinamic_pressIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_pressIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressStoreTrigger.
        /// </summary>
        internal static string dinamic_pressStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_pressStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressStoreTriggerCat.
        /// </summary>
        internal static string dinamic_pressStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_pressStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_pressStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_pressStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_pressStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_temp.
        /// </summary>
        internal static string dinamic_temp {
            get {
                return ResourceManager.GetString("dinamic_temp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempChangePercentage.
        /// </summary>
        internal static string dinamic_tempChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_tempChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempChangePercentageCat.
        /// </summary>
        internal static string dinamic_tempChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_tempChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempChangePercentageDescription.
        /// </summary>
        internal static string dinamic_tempChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_tempChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempfl.
        /// </summary>
        internal static string dinamic_tempfl {
            get {
                return ResourceManager.GetString("dinamic_tempfl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflChangePercentage.
        /// </summary>
        internal static string dinamic_tempflChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_tempflChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflChangePercentageCat.
        /// </summary>
        internal static string dinamic_tempflChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_tempflChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflChangePercentageDescription.
        /// </summary>
        internal static string dinamic_tempflChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_tempflChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflInterval.
        /// </summary>
        internal static string dinamic_tempflInterval {
            get {
                return ResourceManager.GetString("dinamic_tempflInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflIntervalCat.
        /// </summary>
        internal static string dinamic_tempflIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_tempflIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflIntervalDescription.
        /// </summary>
        internal static string dinamic_tempflIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_tempflIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflStoreTrigger.
        /// </summary>
        internal static string dinamic_tempflStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_tempflStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflStoreTriggerCat.
        /// </summary>
        internal static string dinamic_tempflStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_tempflStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempflStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_tempflStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_tempflStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempInterval.
        /// </summary>
        internal static string dinamic_tempInterval {
            get {
                return ResourceManager.GetString("dinamic_tempInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempIntervalCat.
        /// </summary>
        internal static string dinamic_tempIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_tempIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempIntervalDescription.
        /// </summary>
        internal static string dinamic_tempIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_tempIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMax.
        /// </summary>
        internal static string dinamic_tempMax {
            get {
                return ResourceManager.GetString("dinamic_tempMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxChangePercentage.
        /// </summary>
        internal static string dinamic_tempMaxChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_tempMaxChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxChangePercentageCat.
        /// </summary>
        internal static string dinamic_tempMaxChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_tempMaxChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxChangePercentageDescription.
        /// </summary>
        internal static string dinamic_tempMaxChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_tempMaxChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxInterval.
        /// </summary>
        internal static string dinamic_tempMaxInterval {
            get {
                return ResourceManager.GetString("dinamic_tempMaxInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxIntervalCat.
        /// </summary>
        internal static string dinamic_tempMaxIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_tempMaxIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxIntervalDescription.
        /// </summary>
        internal static string dinamic_tempMaxIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_tempMaxIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxStoreTrigger.
        /// </summary>
        internal static string dinamic_tempMaxStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_tempMaxStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxStoreTriggerCat.
        /// </summary>
        internal static string dinamic_tempMaxStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_tempMaxStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMaxStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_tempMaxStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_tempMaxStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMin.
        /// </summary>
        internal static string dinamic_tempMin {
            get {
                return ResourceManager.GetString("dinamic_tempMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinChangePercentage.
        /// </summary>
        internal static string dinamic_tempMinChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_tempMinChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinChangePercentageCat.
        /// </summary>
        internal static string dinamic_tempMinChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_tempMinChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinChangePercentageDescription.
        /// </summary>
        internal static string dinamic_tempMinChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_tempMinChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinInterval.
        /// </summary>
        internal static string dinamic_tempMinInterval {
            get {
                return ResourceManager.GetString("dinamic_tempMinInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinIntervalCat.
        /// </summary>
        internal static string dinamic_tempMinIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_tempMinIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinIntervalDescription.
        /// </summary>
        internal static string dinamic_tempMinIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_tempMinIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinStoreTrigger.
        /// </summary>
        internal static string dinamic_tempMinStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_tempMinStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinStoreTriggerCat.
        /// </summary>
        internal static string dinamic_tempMinStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_tempMinStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempMinStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_tempMinStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_tempMinStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempStoreTrigger.
        /// </summary>
        internal static string dinamic_tempStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_tempStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempStoreTriggerCat.
        /// </summary>
        internal static string dinamic_tempStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_tempStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_tempStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_tempStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_tempStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_visibility.
        /// </summary>
        internal static string dinamic_visibility {
            get {
                return ResourceManager.GetString("dinamic_visibility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_desc.
        /// </summary>
        internal static string dinamic_Weather_desc {
            get {
                return ResourceManager.GetString("dinamic_Weather_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descChangePercentage.
        /// </summary>
        internal static string dinamic_Weather_descChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_Weather_descChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descChangePercentageCat.
        /// </summary>
        internal static string dinamic_Weather_descChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_Weather_descChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descChangePercentageDescription.
        /// </summary>
        internal static string dinamic_Weather_descChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_Weather_descChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descInterval.
        /// </summary>
        internal static string dinamic_Weather_descInterval {
            get {
                return ResourceManager.GetString("dinamic_Weather_descInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descIntervalCat.
        /// </summary>
        internal static string dinamic_Weather_descIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_Weather_descIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descIntervalDescription.
        /// </summary>
        internal static string dinamic_Weather_descIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_Weather_descIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descStoreTrigger.
        /// </summary>
        internal static string dinamic_Weather_descStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_Weather_descStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descStoreTriggerCat.
        /// </summary>
        internal static string dinamic_Weather_descStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_Weather_descStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_descStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_Weather_descStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_Weather_descStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_Icon.
        /// </summary>
        internal static string dinamic_Weather_Icon {
            get {
                return ResourceManager.GetString("dinamic_Weather_Icon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_ID.
        /// </summary>
        internal static string dinamic_Weather_ID {
            get {
                return ResourceManager.GetString("dinamic_Weather_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDChangePercentage.
        /// </summary>
        internal static string dinamic_Weather_IDChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDChangePercentageCat.
        /// </summary>
        internal static string dinamic_Weather_IDChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDChangePercentageDescription.
        /// </summary>
        internal static string dinamic_Weather_IDChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDInterval.
        /// </summary>
        internal static string dinamic_Weather_IDInterval {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDIntervalCat.
        /// </summary>
        internal static string dinamic_Weather_IDIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDIntervalDescription.
        /// </summary>
        internal static string dinamic_Weather_IDIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDStoreTrigger.
        /// </summary>
        internal static string dinamic_Weather_IDStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDStoreTriggerCat.
        /// </summary>
        internal static string dinamic_Weather_IDStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_Weather_IDStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_Weather_IDStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_Weather_IDStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingChangePercentage.
        /// </summary>
        internal static string dinamic_whats_date_showingChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingChangePercentageCat.
        /// </summary>
        internal static string dinamic_whats_date_showingChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingChangePercentageDescription.
        /// </summary>
        internal static string dinamic_whats_date_showingChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingInterval.
        /// </summary>
        internal static string dinamic_whats_date_showingInterval {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingIntervalCat.
        /// </summary>
        internal static string dinamic_whats_date_showingIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingIntervalDescription.
        /// </summary>
        internal static string dinamic_whats_date_showingIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingStoreTrigger.
        /// </summary>
        internal static string dinamic_whats_date_showingStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingStoreTriggerCat.
        /// </summary>
        internal static string dinamic_whats_date_showingStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_date_showingStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_whats_date_showingStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_whats_date_showingStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingChangePercentage.
        /// </summary>
        internal static string dinamic_whats_showingChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_whats_showingChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingChangePercentageCat.
        /// </summary>
        internal static string dinamic_whats_showingChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_whats_showingChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingChangePercentageDescription.
        /// </summary>
        internal static string dinamic_whats_showingChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_whats_showingChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingInterval.
        /// </summary>
        internal static string dinamic_whats_showingInterval {
            get {
                return ResourceManager.GetString("dinamic_whats_showingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingIntervalCat.
        /// </summary>
        internal static string dinamic_whats_showingIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_whats_showingIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingIntervalDescription.
        /// </summary>
        internal static string dinamic_whats_showingIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_whats_showingIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingStoreTrigger.
        /// </summary>
        internal static string dinamic_whats_showingStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_whats_showingStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingStoreTriggerCat.
        /// </summary>
        internal static string dinamic_whats_showingStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_whats_showingStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_whats_showingStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_whats_showingStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_whats_showingStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_wind.
        /// </summary>
        internal static string dinamic_wind {
            get {
                return ResourceManager.GetString("dinamic_wind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windChangePercentage.
        /// </summary>
        internal static string dinamic_windChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_windChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windChangePercentageCat.
        /// </summary>
        internal static string dinamic_windChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_windChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windChangePercentageDescription.
        /// </summary>
        internal static string dinamic_windChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_windChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddeg.
        /// </summary>
        internal static string dinamic_winddeg {
            get {
                return ResourceManager.GetString("dinamic_winddeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegChangePercentage.
        /// </summary>
        internal static string dinamic_winddegChangePercentage {
            get {
                return ResourceManager.GetString("dinamic_winddegChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegChangePercentageCat.
        /// </summary>
        internal static string dinamic_winddegChangePercentageCat {
            get {
                return ResourceManager.GetString("dinamic_winddegChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegChangePercentageDescription.
        /// </summary>
        internal static string dinamic_winddegChangePercentageDescription {
            get {
                return ResourceManager.GetString("dinamic_winddegChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegInterval.
        /// </summary>
        internal static string dinamic_winddegInterval {
            get {
                return ResourceManager.GetString("dinamic_winddegInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegIntervalCat.
        /// </summary>
        internal static string dinamic_winddegIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_winddegIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegIntervalDescription.
        /// </summary>
        internal static string dinamic_winddegIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_winddegIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegStoreTrigger.
        /// </summary>
        internal static string dinamic_winddegStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_winddegStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegStoreTriggerCat.
        /// </summary>
        internal static string dinamic_winddegStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_winddegStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_winddegStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_winddegStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_winddegStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windInterval.
        /// </summary>
        internal static string dinamic_windInterval {
            get {
                return ResourceManager.GetString("dinamic_windInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windIntervalCat.
        /// </summary>
        internal static string dinamic_windIntervalCat {
            get {
                return ResourceManager.GetString("dinamic_windIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windIntervalDescription.
        /// </summary>
        internal static string dinamic_windIntervalDescription {
            get {
                return ResourceManager.GetString("dinamic_windIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windStoreTrigger.
        /// </summary>
        internal static string dinamic_windStoreTrigger {
            get {
                return ResourceManager.GetString("dinamic_windStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windStoreTriggerCat.
        /// </summary>
        internal static string dinamic_windStoreTriggerCat {
            get {
                return ResourceManager.GetString("dinamic_windStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dinamic_windStoreTriggerDescription.
        /// </summary>
        internal static string dinamic_windStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dinamic_windStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueChangePercentage.
        /// </summary>
        internal static string HumidityD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("HumidityD1ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueChangePercentageCat.
        /// </summary>
        internal static string HumidityD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("HumidityD1ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueChangePercentageDescription.
        /// </summary>
        internal static string HumidityD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("HumidityD1ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueInterval.
        /// </summary>
        internal static string HumidityD1ValueInterval {
            get {
                return ResourceManager.GetString("HumidityD1ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueIntervalCat.
        /// </summary>
        internal static string HumidityD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("HumidityD1ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueIntervalDescription.
        /// </summary>
        internal static string HumidityD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("HumidityD1ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueStoreTrigger.
        /// </summary>
        internal static string HumidityD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("HumidityD1ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueStoreTriggerCat.
        /// </summary>
        internal static string HumidityD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("HumidityD1ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD1ValueStoreTriggerDescription.
        /// </summary>
        internal static string HumidityD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("HumidityD1ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueChangePercentage.
        /// </summary>
        internal static string HumidityD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("HumidityD2ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueChangePercentageCat.
        /// </summary>
        internal static string HumidityD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("HumidityD2ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueChangePercentageDescription.
        /// </summary>
        internal static string HumidityD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("HumidityD2ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueInterval.
        /// </summary>
        internal static string HumidityD2ValueInterval {
            get {
                return ResourceManager.GetString("HumidityD2ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueIntervalCat.
        /// </summary>
        internal static string HumidityD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("HumidityD2ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueIntervalDescription.
        /// </summary>
        internal static string HumidityD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("HumidityD2ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueStoreTrigger.
        /// </summary>
        internal static string HumidityD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("HumidityD2ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueStoreTriggerCat.
        /// </summary>
        internal static string HumidityD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("HumidityD2ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HumidityD2ValueStoreTriggerDescription.
        /// </summary>
        internal static string HumidityD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("HumidityD2ValueStoreTriggerDescription", resourceCulture);
            }
        }
    }
}

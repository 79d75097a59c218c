namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // StronglyTypedResourceBuilder classe generata automaticamente
    // tramite una strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    internal partial class SysOpenWeather {
        
        internal static string HumidityD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("HumidityD3ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string HumidityD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("HumidityD3ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string HumidityD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("HumidityD3ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD3ValueInterval {
            get {
                return ResourceManager.GetString("HumidityD3ValueInterval", resourceCulture);
            }
        }
        
        internal static string HumidityD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("HumidityD3ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string HumidityD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("HumidityD3ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("HumidityD3ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string HumidityD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("HumidityD3ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string HumidityD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("HumidityD3ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("HumidityD4ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("HumidityD4ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("HumidityD4ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueInterval {
            get {
                return ResourceManager.GetString("HumidityD4ValueInterval", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("HumidityD4ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("HumidityD4ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("HumidityD4ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("HumidityD4ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string HumidityD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("HumidityD4ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("HumidityD5ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("HumidityD5ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("HumidityD5ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueInterval {
            get {
                return ResourceManager.GetString("HumidityD5ValueInterval", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("HumidityD5ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("HumidityD5ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("HumidityD5ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("HumidityD5ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string HumidityD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("HumidityD5ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("HumidityD6ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("HumidityD6ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("HumidityD6ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueInterval {
            get {
                return ResourceManager.GetString("HumidityD6ValueInterval", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("HumidityD6ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("HumidityD6ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("HumidityD6ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("HumidityD6ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string HumidityD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("HumidityD6ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string HumidityValueChangePercentage {
            get {
                return ResourceManager.GetString("HumidityValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string HumidityValueChangePercentageCat {
            get {
                return ResourceManager.GetString("HumidityValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string HumidityValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("HumidityValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string HumidityValueInterval {
            get {
                return ResourceManager.GetString("HumidityValueInterval", resourceCulture);
            }
        }
        
        internal static string HumidityValueIntervalCat {
            get {
                return ResourceManager.GetString("HumidityValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string HumidityValueIntervalDescription {
            get {
                return ResourceManager.GetString("HumidityValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string HumidityValueStoreTrigger {
            get {
                return ResourceManager.GetString("HumidityValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string HumidityValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("HumidityValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string HumidityValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("HumidityValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string IsRainingChangePercentage {
            get {
                return ResourceManager.GetString("IsRainingChangePercentage", resourceCulture);
            }
        }
        
        internal static string IsRainingChangePercentageCat {
            get {
                return ResourceManager.GetString("IsRainingChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string IsRainingChangePercentageDescription {
            get {
                return ResourceManager.GetString("IsRainingChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string IsRainingInterval {
            get {
                return ResourceManager.GetString("IsRainingInterval", resourceCulture);
            }
        }
        
        internal static string IsRainingIntervalCat {
            get {
                return ResourceManager.GetString("IsRainingIntervalCat", resourceCulture);
            }
        }
        
        internal static string IsRainingIntervalDescription {
            get {
                return ResourceManager.GetString("IsRainingIntervalDescription", resourceCulture);
            }
        }
        
        internal static string IsRainingStoreTrigger {
            get {
                return ResourceManager.GetString("IsRainingStoreTrigger", resourceCulture);
            }
        }
        
        internal static string IsRainingStoreTriggerCat {
            get {
                return ResourceManager.GetString("IsRainingStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string IsRainingStoreTriggerDescription {
            get {
                return ResourceManager.GetString("IsRainingStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_CloudsD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_CloudsD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_CloudsD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_CloudsD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_CloudsD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_CloudsD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_CloudsD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_CloudsD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_CloudsD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_CloudsD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_CloudsD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_CloudsD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_CloudsD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_CloudsD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_CloudsD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_CloudsD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_CloudsD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_CloudsD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_CloudsD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_CloudsValue_fb_group {
            get {
                return ResourceManager.GetString("knx_CloudsValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_CloudsValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_CloudsValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_CloudsValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_CloudsValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_dew_pointD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dew_pointD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dew_pointD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_dew_pointD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dew_pointD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dew_pointD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_dew_pointD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dew_pointD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dew_pointD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_dew_pointD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dew_pointD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dew_pointD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_dew_pointD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dew_pointD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dew_pointD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_dew_pointD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dew_pointD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dew_pointD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointValue_fb_group {
            get {
                return ResourceManager.GetString("knx_dew_pointValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dew_pointValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dew_pointValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dew_pointValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_clouds_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_clouds_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_clouds_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_clouds_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_clouds_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_clouds_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_dew_point_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_dew_point_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_dew_point_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_dew_point_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_dew_point_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_dew_point_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_hum_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_hum_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_hum_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_hum_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_hum_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_hum_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_press_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_press_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_press_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_press_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_press_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_press_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_set_day {
            get {
                return ResourceManager.GetString("knx_dinamic_set_day", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_set_dayCat {
            get {
                return ResourceManager.GetString("knx_dinamic_set_dayCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_set_dayDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_set_dayDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_temp_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_temp_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_temp_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_temp_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_temp_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_temp_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempfl_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_tempfl_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempfl_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_tempfl_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempfl_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_tempfl_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempMax_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_tempMax_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempMax_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_tempMax_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempMax_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_tempMax_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempMin_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_tempMin_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempMin_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_tempMin_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_tempMin_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_tempMin_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_Weather_desc_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_Weather_desc_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_Weather_desc_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_Weather_desc_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_Weather_desc_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_Weather_desc_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_Weather_ID_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_Weather_ID_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_Weather_ID_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_Weather_ID_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_Weather_ID_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_Weather_ID_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_whats_date_showing_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_whats_date_showing_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_whats_date_showing_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_whats_date_showing_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_whats_date_showing_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_whats_date_showing_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_whats_showing_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_whats_showing_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_whats_showing_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_whats_showing_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_whats_showing_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_whats_showing_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_wind_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_wind_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_wind_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_wind_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_wind_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_wind_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_winddeg_fb_group {
            get {
                return ResourceManager.GetString("knx_dinamic_winddeg_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_winddeg_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_dinamic_winddeg_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_dinamic_winddeg_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_dinamic_winddeg_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_HumidityD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_HumidityD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_HumidityD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_HumidityD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_HumidityD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_HumidityD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_HumidityD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_HumidityD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_HumidityD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_HumidityD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_HumidityD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_HumidityD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_HumidityD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_HumidityD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_HumidityD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_HumidityD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_HumidityD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_HumidityD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_HumidityD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_HumidityValue_fb_group {
            get {
                return ResourceManager.GetString("knx_HumidityValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_HumidityValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_HumidityValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_HumidityValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_HumidityValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_israining_fb_group {
            get {
                return ResourceManager.GetString("knx_israining_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_israining_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_israining_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_israining_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_israining_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_PressureD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_PressureD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_PressureD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_PressureD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_PressureD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_PressureD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_PressureD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_PressureD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_PressureD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_PressureD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_PressureD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_PressureD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_PressureD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_PressureD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_PressureD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_PressureD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_PressureD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_PressureD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_PressureD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_PressureD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_PressureD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_PressureD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_PressureD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_PressureD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_PressureD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_PressureD5Value_fb_group", resourceCulture);
            }
        }
    }
}

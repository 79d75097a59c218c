namespace sysComponents.Resources {
    internal partial class SysOpenWeather {
        
        internal static string knx_PressureD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_PressureD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_PressureD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_PressureD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_PressureD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_PressureD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_PressureD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_PressureD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_PressureD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_PressureD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_PressureValue_fb_group {
            get {
                return ResourceManager.GetString("knx_PressureValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_PressureValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_PressureValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_PressureValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_PressureValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_refresh {
            get {
                return ResourceManager.GetString("knx_refresh", resourceCulture);
            }
        }
        
        internal static string knx_refreshCat {
            get {
                return ResourceManager.GetString("knx_refreshCat", resourceCulture);
            }
        }
        
        internal static string knx_refreshDescription {
            get {
                return ResourceManager.GetString("knx_refreshDescription", resourceCulture);
            }
        }
        
        internal static string knx_temp_fb_group {
            get {
                return ResourceManager.GetString("knx_temp_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_temp_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_temp_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_temp_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_temp_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempFLD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempFLD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempFLD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempFLD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempFLD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempFLD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempFLD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempFLD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempFLD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempFLD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempFLD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempFLD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempFLD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempFLD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempFLD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempFLD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempFLD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempFLD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempFLD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempFLValue_fb_group {
            get {
                return ResourceManager.GetString("knx_tempFLValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempFLValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempFLValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempFLValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempFLValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMaxD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMaxD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMaxD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMaxD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMaxD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMaxD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMaxD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMaxD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMaxD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMaxD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMaxD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMaxD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMaxD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMaxD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMaxD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMaxD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMaxD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMaxD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxValue_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMaxValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMaxValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMaxValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMaxValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMinD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMinD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMinD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMinD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMinD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMinD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMinD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMinD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMinD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMinD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMinD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMinD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMinD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMinD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMinD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMinD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMinD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMinD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMinD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_tempMinValue_fb_group {
            get {
                return ResourceManager.GetString("knx_tempMinValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_tempMinValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_tempMinValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_tempMinValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_tempMinValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherDescD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherDescD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherDescD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherDescD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherDescD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherDescD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherDescD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherDescD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherDescD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherDescD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherDescD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherDescD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherDescD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherDescD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherDescD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherDescD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherDescD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherDescD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescValue_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherDescValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherDescValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherDescValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherDescValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherIDD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherIDD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherIDD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherIDD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherIDD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherIDD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherIDD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherIDD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherIDD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherIDD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherIDD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherIDD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherIDD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherIDD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherIDD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherIDD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherIDD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherIDD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDValue_fb_group {
            get {
                return ResourceManager.GetString("knx_WeatherIDValue_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WeatherIDValue_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WeatherIDValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WeatherIDValue_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_wind_fb_group {
            get {
                return ResourceManager.GetString("knx_wind_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_wind_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_wind_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_wind_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_wind_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindD6Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindD6Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD1Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindDirectionD1Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD1Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindDirectionD1Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD1Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindDirectionD1Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD2Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindDirectionD2Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD2Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindDirectionD2Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD2Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindDirectionD2Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD3Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindDirectionD3Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD3Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindDirectionD3Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD3Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindDirectionD3Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD4Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindDirectionD4Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD4Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindDirectionD4Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD4Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindDirectionD4Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD5Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindDirectionD5Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD5Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindDirectionD5Value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD5Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindDirectionD5Value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD6Value_fb_group {
            get {
                return ResourceManager.GetString("knx_WindDirectionD6Value_fb_group", resourceCulture);
            }
        }
        
        internal static string knx_WindDirectionD6Value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindDirectionD6Value_fb_groupCat", resourceCulture);
            }
        }
    }
}

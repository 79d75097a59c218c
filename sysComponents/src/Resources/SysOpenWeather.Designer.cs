namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class SysOpenWeather {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysOpenWeather() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysOpenWeather", typeof(SysOpenWeather).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Alerts {
            get {
                return ResourceManager.GetString("Alerts", resourceCulture);
            }
        }
        
        internal static string AlertsCat {
            get {
                return ResourceManager.GetString("AlertsCat", resourceCulture);
            }
        }
        
        internal static string AlertsDescription {
            get {
                return ResourceManager.GetString("AlertsDescription", resourceCulture);
            }
        }
        
        internal static string ApiKey {
            get {
                return ResourceManager.GetString("ApiKey", resourceCulture);
            }
        }
        
        internal static string ApiKeyCat {
            get {
                return ResourceManager.GetString("ApiKeyCat", resourceCulture);
            }
        }
        
        internal static string ApiKeyDescription {
            get {
                return ResourceManager.GetString("ApiKeyDescription", resourceCulture);
            }
        }
        
        internal static string change_moment_command {
            get {
                return ResourceManager.GetString("change_moment_command", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("CloudsD1ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("CloudsD1ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("CloudsD1ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueInterval {
            get {
                return ResourceManager.GetString("CloudsD1ValueInterval", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("CloudsD1ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("CloudsD1ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("CloudsD1ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("CloudsD1ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string CloudsD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("CloudsD1ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("CloudsD2ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("CloudsD2ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("CloudsD2ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueInterval {
            get {
                return ResourceManager.GetString("CloudsD2ValueInterval", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("CloudsD2ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("CloudsD2ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("CloudsD2ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("CloudsD2ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string CloudsD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("CloudsD2ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("CloudsD3ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("CloudsD3ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("CloudsD3ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueInterval {
            get {
                return ResourceManager.GetString("CloudsD3ValueInterval", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("CloudsD3ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("CloudsD3ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("CloudsD3ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("CloudsD3ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string CloudsD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("CloudsD3ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("CloudsD4ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("CloudsD4ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("CloudsD4ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueInterval {
            get {
                return ResourceManager.GetString("CloudsD4ValueInterval", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("CloudsD4ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("CloudsD4ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("CloudsD4ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("CloudsD4ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string CloudsD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("CloudsD4ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("CloudsD5ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("CloudsD5ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("CloudsD5ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueInterval {
            get {
                return ResourceManager.GetString("CloudsD5ValueInterval", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("CloudsD5ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("CloudsD5ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("CloudsD5ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("CloudsD5ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string CloudsD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("CloudsD5ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("CloudsD6ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("CloudsD6ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("CloudsD6ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueInterval {
            get {
                return ResourceManager.GetString("CloudsD6ValueInterval", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("CloudsD6ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("CloudsD6ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("CloudsD6ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("CloudsD6ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string CloudsD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("CloudsD6ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string CloudsValueChangePercentage {
            get {
                return ResourceManager.GetString("CloudsValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string CloudsValueChangePercentageCat {
            get {
                return ResourceManager.GetString("CloudsValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string CloudsValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("CloudsValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string CloudsValueInterval {
            get {
                return ResourceManager.GetString("CloudsValueInterval", resourceCulture);
            }
        }
        
        internal static string CloudsValueIntervalCat {
            get {
                return ResourceManager.GetString("CloudsValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string CloudsValueIntervalDescription {
            get {
                return ResourceManager.GetString("CloudsValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string CloudsValueStoreTrigger {
            get {
                return ResourceManager.GetString("CloudsValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string CloudsValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("CloudsValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string CloudsValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("CloudsValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string Current_clouds {
            get {
                return ResourceManager.GetString("Current_clouds", resourceCulture);
            }
        }
        
        internal static string Current_dew_point {
            get {
                return ResourceManager.GetString("Current_dew_point", resourceCulture);
            }
        }
        
        internal static string Current_hum {
            get {
                return ResourceManager.GetString("Current_hum", resourceCulture);
            }
        }
        
        internal static string Current_press {
            get {
                return ResourceManager.GetString("Current_press", resourceCulture);
            }
        }
        
        internal static string WhatDayIsShowingDate {
            get {
                return ResourceManager.GetString("WhatDayIsShowingDate", resourceCulture);
            }
        }
        
        internal static string WhatDayIsShowingID {
            get {
                return ResourceManager.GetString("WhatDayIsShowingID", resourceCulture);
            }
        }
        
        internal static string Current_temp {
            get {
                return ResourceManager.GetString("Current_temp", resourceCulture);
            }
        }
        
        internal static string Current_tempfl {
            get {
                return ResourceManager.GetString("Current_tempfl", resourceCulture);
            }
        }
        
        internal static string Current_tempMax {
            get {
                return ResourceManager.GetString("Current_tempMax", resourceCulture);
            }
        }
        
        internal static string Current_tempMin {
            get {
                return ResourceManager.GetString("Current_tempMin", resourceCulture);
            }
        }
        
        internal static string Current_visibility {
            get {
                return ResourceManager.GetString("Current_visibility", resourceCulture);
            }
        }
        
        internal static string Current_Weather_desc {
            get {
                return ResourceManager.GetString("Current_Weather_desc", resourceCulture);
            }
        }
        
        internal static string Current_Weather_Icon {
            get {
                return ResourceManager.GetString("Current_Weather_Icon", resourceCulture);
            }
        }
        
        internal static string Current_Weather_ID {
            get {
                return ResourceManager.GetString("Current_Weather_ID", resourceCulture);
            }
        }
        
        internal static string Current_wind {
            get {
                return ResourceManager.GetString("Current_wind", resourceCulture);
            }
        }
        
        internal static string Current_winddeg {
            get {
                return ResourceManager.GetString("Current_winddeg", resourceCulture);
            }
        }
        
        internal static string D1_clouds {
            get {
                return ResourceManager.GetString("D1_clouds", resourceCulture);
            }
        }
        
        internal static string D1_dew_point {
            get {
                return ResourceManager.GetString("D1_dew_point", resourceCulture);
            }
        }
        
        internal static string D1_hum {
            get {
                return ResourceManager.GetString("D1_hum", resourceCulture);
            }
        }
        
        internal static string D1_press {
            get {
                return ResourceManager.GetString("D1_press", resourceCulture);
            }
        }
        
        internal static string D1_temp {
            get {
                return ResourceManager.GetString("D1_temp", resourceCulture);
            }
        }
        
        internal static string D1_tempfl {
            get {
                return ResourceManager.GetString("D1_tempfl", resourceCulture);
            }
        }
        
        internal static string D1_tempMax {
            get {
                return ResourceManager.GetString("D1_tempMax", resourceCulture);
            }
        }
        
        internal static string D1_tempMin {
            get {
                return ResourceManager.GetString("D1_tempMin", resourceCulture);
            }
        }
        
        internal static string D1_visibility {
            get {
                return ResourceManager.GetString("D1_visibility", resourceCulture);
            }
        }
        
        internal static string D1_Weather_desc {
            get {
                return ResourceManager.GetString("D1_Weather_desc", resourceCulture);
            }
        }
        
        internal static string D1_Weather_Icon {
            get {
                return ResourceManager.GetString("D1_Weather_Icon", resourceCulture);
            }
        }
        
        internal static string D1_Weather_ID {
            get {
                return ResourceManager.GetString("D1_Weather_ID", resourceCulture);
            }
        }
        
        internal static string D1_wind {
            get {
                return ResourceManager.GetString("D1_wind", resourceCulture);
            }
        }
        
        internal static string D1_winddeg {
            get {
                return ResourceManager.GetString("D1_winddeg", resourceCulture);
            }
        }
        
        internal static string D2_clouds {
            get {
                return ResourceManager.GetString("D2_clouds", resourceCulture);
            }
        }
        
        internal static string D2_dew_point {
            get {
                return ResourceManager.GetString("D2_dew_point", resourceCulture);
            }
        }
        
        internal static string D2_hum {
            get {
                return ResourceManager.GetString("D2_hum", resourceCulture);
            }
        }
        
        internal static string D2_press {
            get {
                return ResourceManager.GetString("D2_press", resourceCulture);
            }
        }
        
        internal static string D2_temp {
            get {
                return ResourceManager.GetString("D2_temp", resourceCulture);
            }
        }
        
        internal static string D2_tempfl {
            get {
                return ResourceManager.GetString("D2_tempfl", resourceCulture);
            }
        }
        
        internal static string D2_tempMax {
            get {
                return ResourceManager.GetString("D2_tempMax", resourceCulture);
            }
        }
        
        internal static string D2_tempMin {
            get {
                return ResourceManager.GetString("D2_tempMin", resourceCulture);
            }
        }
        
        internal static string D2_visibility {
            get {
                return ResourceManager.GetString("D2_visibility", resourceCulture);
            }
        }
        
        internal static string D2_Weather_desc {
            get {
                return ResourceManager.GetString("D2_Weather_desc", resourceCulture);
            }
        }
        
        internal static string D2_Weather_Icon {
            get {
                return ResourceManager.GetString("D2_Weather_Icon", resourceCulture);
            }
        }
        
        internal static string D2_Weather_ID {
            get {
                return ResourceManager.GetString("D2_Weather_ID", resourceCulture);
            }
        }
        
        internal static string D2_wind {
            get {
                return ResourceManager.GetString("D2_wind", resourceCulture);
            }
        }
        
        internal static string D2_winddeg {
            get {
                return ResourceManager.GetString("D2_winddeg", resourceCulture);
            }
        }
        
        internal static string D3_clouds {
            get {
                return ResourceManager.GetString("D3_clouds", resourceCulture);
            }
        }
        
        internal static string D3_dew_point {
            get {
                return ResourceManager.GetString("D3_dew_point", resourceCulture);
            }
        }
        
        internal static string D3_hum {
            get {
                return ResourceManager.GetString("D3_hum", resourceCulture);
            }
        }
        
        internal static string D3_press {
            get {
                return ResourceManager.GetString("D3_press", resourceCulture);
            }
        }
        
        internal static string D3_temp {
            get {
                return ResourceManager.GetString("D3_temp", resourceCulture);
            }
        }
        
        internal static string D3_tempfl {
            get {
                return ResourceManager.GetString("D3_tempfl", resourceCulture);
            }
        }
        
        internal static string D3_tempMax {
            get {
                return ResourceManager.GetString("D3_tempMax", resourceCulture);
            }
        }
        
        internal static string D3_tempMin {
            get {
                return ResourceManager.GetString("D3_tempMin", resourceCulture);
            }
        }
        
        internal static string D3_visibility {
            get {
                return ResourceManager.GetString("D3_visibility", resourceCulture);
            }
        }
        
        internal static string D3_Weather_desc {
            get {
                return ResourceManager.GetString("D3_Weather_desc", resourceCulture);
            }
        }
        
        internal static string D3_Weather_Icon {
            get {
                return ResourceManager.GetString("D3_Weather_Icon", resourceCulture);
            }
        }
        
        internal static string D3_Weather_ID {
            get {
                return ResourceManager.GetString("D3_Weather_ID", resourceCulture);
            }
        }
        
        internal static string D3_wind {
            get {
                return ResourceManager.GetString("D3_wind", resourceCulture);
            }
        }
        
        internal static string D3_winddeg {
            get {
                return ResourceManager.GetString("D3_winddeg", resourceCulture);
            }
        }
        
        internal static string D4_clouds {
            get {
                return ResourceManager.GetString("D4_clouds", resourceCulture);
            }
        }
        
        internal static string D4_dew_point {
            get {
                return ResourceManager.GetString("D4_dew_point", resourceCulture);
            }
        }
        
        internal static string D4_hum {
            get {
                return ResourceManager.GetString("D4_hum", resourceCulture);
            }
        }
        
        internal static string D4_press {
            get {
                return ResourceManager.GetString("D4_press", resourceCulture);
            }
        }
        
        internal static string D4_temp {
            get {
                return ResourceManager.GetString("D4_temp", resourceCulture);
            }
        }
        
        internal static string D4_tempfl {
            get {
                return ResourceManager.GetString("D4_tempfl", resourceCulture);
            }
        }
        
        internal static string D4_tempMax {
            get {
                return ResourceManager.GetString("D4_tempMax", resourceCulture);
            }
        }
        
        internal static string D4_tempMin {
            get {
                return ResourceManager.GetString("D4_tempMin", resourceCulture);
            }
        }
        
        internal static string D4_visibility {
            get {
                return ResourceManager.GetString("D4_visibility", resourceCulture);
            }
        }
        
        internal static string D4_Weather_desc {
            get {
                return ResourceManager.GetString("D4_Weather_desc", resourceCulture);
            }
        }
        
        internal static string D4_Weather_Icon {
            get {
                return ResourceManager.GetString("D4_Weather_Icon", resourceCulture);
            }
        }
        
        internal static string D4_Weather_ID {
            get {
                return ResourceManager.GetString("D4_Weather_ID", resourceCulture);
            }
        }
        
        internal static string D4_wind {
            get {
                return ResourceManager.GetString("D4_wind", resourceCulture);
            }
        }
        
        internal static string D4_winddeg {
            get {
                return ResourceManager.GetString("D4_winddeg", resourceCulture);
            }
        }
        
        internal static string D5_clouds {
            get {
                return ResourceManager.GetString("D5_clouds", resourceCulture);
            }
        }
        
        internal static string D5_dew_point {
            get {
                return ResourceManager.GetString("D5_dew_point", resourceCulture);
            }
        }
        
        internal static string D5_hum {
            get {
                return ResourceManager.GetString("D5_hum", resourceCulture);
            }
        }
        
        internal static string D5_press {
            get {
                return ResourceManager.GetString("D5_press", resourceCulture);
            }
        }
        
        internal static string D5_temp {
            get {
                return ResourceManager.GetString("D5_temp", resourceCulture);
            }
        }
        
        internal static string D5_tempfl {
            get {
                return ResourceManager.GetString("D5_tempfl", resourceCulture);
            }
        }
        
        internal static string D5_tempMax {
            get {
                return ResourceManager.GetString("D5_tempMax", resourceCulture);
            }
        }
        
        internal static string D5_tempMin {
            get {
                return ResourceManager.GetString("D5_tempMin", resourceCulture);
            }
        }
        
        internal static string D5_visibility {
            get {
                return ResourceManager.GetString("D5_visibility", resourceCulture);
            }
        }
        
        internal static string D5_Weather_desc {
            get {
                return ResourceManager.GetString("D5_Weather_desc", resourceCulture);
            }
        }
        
        internal static string D5_Weather_Icon {
            get {
                return ResourceManager.GetString("D5_Weather_Icon", resourceCulture);
            }
        }
        
        internal static string D5_Weather_ID {
            get {
                return ResourceManager.GetString("D5_Weather_ID", resourceCulture);
            }
        }
        
        internal static string D5_wind {
            get {
                return ResourceManager.GetString("D5_wind", resourceCulture);
            }
        }
        
        internal static string D5_winddeg {
            get {
                return ResourceManager.GetString("D5_winddeg", resourceCulture);
            }
        }
        
        internal static string D6_clouds {
            get {
                return ResourceManager.GetString("D6_clouds", resourceCulture);
            }
        }
        
        internal static string D6_dew_point {
            get {
                return ResourceManager.GetString("D6_dew_point", resourceCulture);
            }
        }
        
        internal static string D6_hum {
            get {
                return ResourceManager.GetString("D6_hum", resourceCulture);
            }
        }
        
        internal static string D6_press {
            get {
                return ResourceManager.GetString("D6_press", resourceCulture);
            }
        }
        
        internal static string D6_temp {
            get {
                return ResourceManager.GetString("D6_temp", resourceCulture);
            }
        }
        
        internal static string D6_tempfl {
            get {
                return ResourceManager.GetString("D6_tempfl", resourceCulture);
            }
        }
        
        internal static string D6_tempMax {
            get {
                return ResourceManager.GetString("D6_tempMax", resourceCulture);
            }
        }
        
        internal static string D6_tempMin {
            get {
                return ResourceManager.GetString("D6_tempMin", resourceCulture);
            }
        }
        
        internal static string D6_visibility {
            get {
                return ResourceManager.GetString("D6_visibility", resourceCulture);
            }
        }
        
        internal static string D6_Weather_desc {
            get {
                return ResourceManager.GetString("D6_Weather_desc", resourceCulture);
            }
        }
        
        internal static string D6_Weather_Icon {
            get {
                return ResourceManager.GetString("D6_Weather_Icon", resourceCulture);
            }
        }
        
        internal static string D6_Weather_ID {
            get {
                return ResourceManager.GetString("D6_Weather_ID", resourceCulture);
            }
        }
        
        internal static string D6_wind {
            get {
                return ResourceManager.GetString("D6_wind", resourceCulture);
            }
        }
        
        internal static string D6_winddeg {
            get {
                return ResourceManager.GetString("D6_winddeg", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string dew_pointD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("dew_pointD1ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string dew_pointD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("dew_pointD1ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("dew_pointD1ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD1ValueInterval {
            get {
                return ResourceManager.GetString("dew_pointD1ValueInterval", resourceCulture);
            }
        }
        
        internal static string dew_pointD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("dew_pointD1ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("dew_pointD1ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("dew_pointD1ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string dew_pointD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("dew_pointD1ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dew_pointD1ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("dew_pointD2ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("dew_pointD2ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("dew_pointD2ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueInterval {
            get {
                return ResourceManager.GetString("dew_pointD2ValueInterval", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("dew_pointD2ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("dew_pointD2ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("dew_pointD2ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("dew_pointD2ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dew_pointD2ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("dew_pointD3ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("dew_pointD3ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("dew_pointD3ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueInterval {
            get {
                return ResourceManager.GetString("dew_pointD3ValueInterval", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("dew_pointD3ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("dew_pointD3ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("dew_pointD3ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("dew_pointD3ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dew_pointD3ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("dew_pointD4ValueChangePercentage", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("dew_pointD4ValueChangePercentageCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("dew_pointD4ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueInterval {
            get {
                return ResourceManager.GetString("dew_pointD4ValueInterval", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("dew_pointD4ValueIntervalCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("dew_pointD4ValueIntervalDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("dew_pointD4ValueStoreTrigger", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("dew_pointD4ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        internal static string dew_pointD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("dew_pointD4ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        internal static string dew_pointD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("dew_pointD5ValueChangePercentage", resourceCulture);
            }
        }
    }
}

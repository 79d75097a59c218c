namespace sysComponents.Resources {
    
    
    internal partial class SysOpenWeather {

        internal static string knx_WindDirectionD6Value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindDirectionD6Value_fb_groupDescription", resourceCulture);
            }
        }

        internal static string knx_WindDirectionValue_fb_group {
            get {
                return ResourceManager.GetString("knx_WindDirectionValue_fb_group", resourceCulture);
            }
        }

        internal static string knx_WindDirectionValue_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_WindDirectionValue_fb_groupCat", resourceCulture);
            }
        }

        internal static string knx_WindDirectionValue_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_WindDirectionValue_fb_groupDescription", resourceCulture);
            }
        }
    
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
    
        internal static string LanguageCat {
            get {
                return ResourceManager.GetString("LanguageCat", resourceCulture);
            }
        }
    
        internal static string LanguageDescription {
            get {
                return ResourceManager.GetString("LanguageDescription", resourceCulture);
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

        internal static string MaxCallsEveryHour {
            get {
                return ResourceManager.GetString("MaxCallsEveryHour", resourceCulture);
            }
        }

        internal static string MaxCallsEveryHourCat {
            get {
                return ResourceManager.GetString("MaxCallsEveryHourCat", resourceCulture);
            }
        }

        internal static string MaxCallsEveryHourDescription {
            get {
                return ResourceManager.GetString("MaxCallsEveryHourDescription", resourceCulture);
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

        internal static string PressureD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("PressureD1ValueChangePercentage", resourceCulture);
            }
        }

        internal static string PressureD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("PressureD1ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string PressureD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("PressureD1ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string PressureD1ValueInterval {
            get {
                return ResourceManager.GetString("PressureD1ValueInterval", resourceCulture);
            }
        }

        internal static string PressureD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("PressureD1ValueIntervalCat", resourceCulture);
            }
        }

        internal static string PressureD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("PressureD1ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string PressureD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("PressureD1ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string PressureD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("PressureD1ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string PressureD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("PressureD1ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string PressureD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("PressureD2ValueChangePercentage", resourceCulture);
            }
        }

        internal static string PressureD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("PressureD2ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string PressureD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("PressureD2ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string PressureD2ValueInterval {
            get {
                return ResourceManager.GetString("PressureD2ValueInterval", resourceCulture);
            }
        }

        internal static string PressureD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("PressureD2ValueIntervalCat", resourceCulture);
            }
        }

        internal static string PressureD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("PressureD2ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string PressureD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("PressureD2ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string PressureD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("PressureD2ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string PressureD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("PressureD2ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string PressureD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("PressureD3ValueChangePercentage", resourceCulture);
            }
        }

        internal static string PressureD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("PressureD3ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string PressureD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("PressureD3ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string PressureD3ValueInterval {
            get {
                return ResourceManager.GetString("PressureD3ValueInterval", resourceCulture);
            }
        }

        internal static string PressureD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("PressureD3ValueIntervalCat", resourceCulture);
            }
        }

        internal static string PressureD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("PressureD3ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string PressureD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("PressureD3ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string PressureD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("PressureD3ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string PressureD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("PressureD3ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string PressureD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("PressureD4ValueChangePercentage", resourceCulture);
            }
        }

        internal static string PressureD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("PressureD4ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string PressureD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("PressureD4ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string PressureD4ValueInterval {
            get {
                return ResourceManager.GetString("PressureD4ValueInterval", resourceCulture);
            }
        }

        internal static string PressureD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("PressureD4ValueIntervalCat", resourceCulture);
            }
        }

        internal static string PressureD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("PressureD4ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string PressureD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("PressureD4ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string PressureD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("PressureD4ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string PressureD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("PressureD4ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string PressureD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("PressureD5ValueChangePercentage", resourceCulture);
            }
        }

        internal static string PressureD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("PressureD5ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string PressureD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("PressureD5ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string PressureD5ValueInterval {
            get {
                return ResourceManager.GetString("PressureD5ValueInterval", resourceCulture);
            }
        }

        internal static string PressureD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("PressureD5ValueIntervalCat", resourceCulture);
            }
        }

        internal static string PressureD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("PressureD5ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string PressureD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("PressureD5ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string PressureD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("PressureD5ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string PressureD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("PressureD5ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string PressureD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("PressureD6ValueChangePercentage", resourceCulture);
            }
        }

        internal static string PressureD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("PressureD6ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string PressureD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("PressureD6ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string PressureD6ValueInterval {
            get {
                return ResourceManager.GetString("PressureD6ValueInterval", resourceCulture);
            }
        }

        internal static string PressureD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("PressureD6ValueIntervalCat", resourceCulture);
            }
        }

        internal static string PressureD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("PressureD6ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string PressureD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("PressureD6ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string PressureD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("PressureD6ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string PressureD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("PressureD6ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string PressureValueChangePercentage {
            get {
                return ResourceManager.GetString("PressureValueChangePercentage", resourceCulture);
            }
        }

        internal static string PressureValueChangePercentageCat {
            get {
                return ResourceManager.GetString("PressureValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string PressureValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("PressureValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string PressureValueInterval {
            get {
                return ResourceManager.GetString("PressureValueInterval", resourceCulture);
            }
        }

        internal static string PressureValueIntervalCat {
            get {
                return ResourceManager.GetString("PressureValueIntervalCat", resourceCulture);
            }
        }

        internal static string PressureValueIntervalDescription {
            get {
                return ResourceManager.GetString("PressureValueIntervalDescription", resourceCulture);
            }
        }

        internal static string PressureValueStoreTrigger {
            get {
                return ResourceManager.GetString("PressureValueStoreTrigger", resourceCulture);
            }
        }

        internal static string PressureValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("PressureValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string PressureValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("PressureValueStoreTriggerDescription", resourceCulture);
            }
        }
    
        internal static string RefreshDescriptionCommand {
            get {
                return ResourceManager.GetString("RefreshDescriptionCommand", resourceCulture);
            }
        }

        internal static string RefreshDynamic {
            get {
                return ResourceManager.GetString("RefreshDynamic", resourceCulture);
            }
        }

        internal static string RefreshLabelCommand {
            get {
                return ResourceManager.GetString("RefreshLabelCommand", resourceCulture);
            }
        }

        internal static string show_current {
            get {
                return ResourceManager.GetString("show_current", resourceCulture);
            }
        }

        internal static string show_currentCat {
            get {
                return ResourceManager.GetString("show_currentCat", resourceCulture);
            }
        }

        internal static string show_currentDescription {
            get {
                return ResourceManager.GetString("show_currentDescription", resourceCulture);
            }
        }

        internal static string show_dinamic {
            get {
                return ResourceManager.GetString("show_dinamic", resourceCulture);
            }
        }

        internal static string show_dinamicCat {
            get {
                return ResourceManager.GetString("show_dinamicCat", resourceCulture);
            }
        }

        internal static string show_dinamicDescription {
            get {
                return ResourceManager.GetString("show_dinamicDescription", resourceCulture);
            }
        }

        internal static string show_todayplus1 {
            get {
                return ResourceManager.GetString("show_todayplus1", resourceCulture);
            }
        }

        internal static string show_todayplus1Cat {
            get {
                return ResourceManager.GetString("show_todayplus1Cat", resourceCulture);
            }
        }

        internal static string show_todayplus1Description {
            get {
                return ResourceManager.GetString("show_todayplus1Description", resourceCulture);
            }
        }

        internal static string show_todayplus2 {
            get {
                return ResourceManager.GetString("show_todayplus2", resourceCulture);
            }
        }

        internal static string show_todayplus2Cat {
            get {
                return ResourceManager.GetString("show_todayplus2Cat", resourceCulture);
            }
        }

        internal static string show_todayplus2Description {
            get {
                return ResourceManager.GetString("show_todayplus2Description", resourceCulture);
            }
        }

        internal static string show_todayplus3 {
            get {
                return ResourceManager.GetString("show_todayplus3", resourceCulture);
            }
        }

        internal static string show_todayplus3Cat {
            get {
                return ResourceManager.GetString("show_todayplus3Cat", resourceCulture);
            }
        }

        internal static string show_todayplus3Description {
            get {
                return ResourceManager.GetString("show_todayplus3Description", resourceCulture);
            }
        }

        internal static string show_todayplus4 {
            get {
                return ResourceManager.GetString("show_todayplus4", resourceCulture);
            }
        }

        internal static string show_todayplus4Cat {
            get {
                return ResourceManager.GetString("show_todayplus4Cat", resourceCulture);
            }
        }

        internal static string show_todayplus4Description {
            get {
                return ResourceManager.GetString("show_todayplus4Description", resourceCulture);
            }
        }

        internal static string show_todayplus5 {
            get {
                return ResourceManager.GetString("show_todayplus5", resourceCulture);
            }
        }

        internal static string show_todayplus5Cat {
            get {
                return ResourceManager.GetString("show_todayplus5Cat", resourceCulture);
            }
        }

        internal static string show_todayplus5Description {
            get {
                return ResourceManager.GetString("show_todayplus5Description", resourceCulture);
            }
        }

        internal static string show_todayplus6 {
            get {
                return ResourceManager.GetString("show_todayplus6", resourceCulture);
            }
        }

        internal static string show_todayplus6Cat {
            get {
                return ResourceManager.GetString("show_todayplus6Cat", resourceCulture);
            }
        }

        internal static string show_todayplus6Description {
            get {
                return ResourceManager.GetString("show_todayplus6Description", resourceCulture);
            }
        }

        internal static string tempChangePercentage {
            get {
                return ResourceManager.GetString("tempChangePercentage", resourceCulture);
            }
        }

        internal static string tempChangePercentageCat {
            get {
                return ResourceManager.GetString("tempChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempD1ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempD1ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempD1ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempD1ValueInterval {
            get {
                return ResourceManager.GetString("tempD1ValueInterval", resourceCulture);
            }
        }

        internal static string tempD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempD1ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempD1ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempD1ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempD1ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempD1ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempD2ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempD2ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempD2ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempD2ValueInterval {
            get {
                return ResourceManager.GetString("tempD2ValueInterval", resourceCulture);
            }
        }

        internal static string tempD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempD2ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempD2ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempD2ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempD2ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempD2ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempD3ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempD3ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempD3ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempD3ValueInterval {
            get {
                return ResourceManager.GetString("tempD3ValueInterval", resourceCulture);
            }
        }

        internal static string tempD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempD3ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempD3ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempD3ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempD3ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempD3ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempD4ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempD4ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempD4ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempD4ValueInterval {
            get {
                return ResourceManager.GetString("tempD4ValueInterval", resourceCulture);
            }
        }

        internal static string tempD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempD4ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempD4ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempD4ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempD4ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempD4ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempD5ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempD5ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempD5ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempD5ValueInterval {
            get {
                return ResourceManager.GetString("tempD5ValueInterval", resourceCulture);
            }
        }

        internal static string tempD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempD5ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempD5ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempD5ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempD5ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempD5ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempD6ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempD6ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempD6ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempD6ValueInterval {
            get {
                return ResourceManager.GetString("tempD6ValueInterval", resourceCulture);
            }
        }

        internal static string tempD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempD6ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempD6ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempD6ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempD6ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempD6ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempFLD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempFLD1ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempFLD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempFLD1ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempFLD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempFLD1ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempFLD1ValueInterval {
            get {
                return ResourceManager.GetString("tempFLD1ValueInterval", resourceCulture);
            }
        }

        internal static string tempFLD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempFLD1ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempFLD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempFLD1ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempFLD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempFLD1ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempFLD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempFLD1ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempFLD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempFLD1ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempFLD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempFLD2ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempFLD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempFLD2ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempFLD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempFLD2ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempFLD2ValueInterval {
            get {
                return ResourceManager.GetString("tempFLD2ValueInterval", resourceCulture);
            }
        }

        internal static string tempFLD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempFLD2ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempFLD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempFLD2ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempFLD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempFLD2ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempFLD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempFLD2ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempFLD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempFLD2ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempFLD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempFLD3ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempFLD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempFLD3ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempFLD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempFLD3ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempFLD3ValueInterval {
            get {
                return ResourceManager.GetString("tempFLD3ValueInterval", resourceCulture);
            }
        }

        internal static string tempFLD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempFLD3ValueIntervalCat", resourceCulture);
            }
        }

        internal static string tempFLD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempFLD3ValueIntervalDescription", resourceCulture);
            }
        }

        internal static string tempFLD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempFLD3ValueStoreTrigger", resourceCulture);
            }
        }

        internal static string tempFLD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempFLD3ValueStoreTriggerCat", resourceCulture);
            }
        }

        internal static string tempFLD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempFLD3ValueStoreTriggerDescription", resourceCulture);
            }
        }

        internal static string tempFLD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempFLD4ValueChangePercentage", resourceCulture);
            }
        }

        internal static string tempFLD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempFLD4ValueChangePercentageCat", resourceCulture);
            }
        }

        internal static string tempFLD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempFLD4ValueChangePercentageDescription", resourceCulture);
            }
        }

        internal static string tempFLD4ValueInterval {
            get {
                return ResourceManager.GetString("tempFLD4ValueInterval", resourceCulture);
            }
        }

        internal static string tempFLD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempFLD4ValueIntervalCat", resourceCulture);
            }
        }
    }
}

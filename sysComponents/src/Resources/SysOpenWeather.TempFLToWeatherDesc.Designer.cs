namespace sysComponents.Resources {
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto Visual Studio.
    internal partial class SysOpenWeather {

        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 60..
        /// </summary>
        internal static string tempFLD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempFLD4ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è True.
        /// </summary>
        internal static string tempFLD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempFLD4ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempFLD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempFLD4ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store temp on trigger.
        /// </summary>
        internal static string tempFLD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempFLD4ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 10..
        /// </summary>
        internal static string tempFLD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempFLD5ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempFLD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempFLD5ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempFLD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempFLD5ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 600..
        /// </summary>
        internal static string tempFLD5ValueInterval {
            get {
                return ResourceManager.GetString("tempFLD5ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempFLD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempFLD5ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field minimum temperature 24 hours reading in seconds.
        /// </summary>
        internal static string tempFLD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempFLD5ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempFLD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempFLD5ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempFLD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempFLD5ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field minimum temperature 24 hours value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempFLD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempFLD5ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 10..
        /// </summary>
        internal static string tempFLD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempFLD6ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempFLD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempFLD6ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempFLD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempFLD6ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 600..
        /// </summary>
        internal static string tempFLD6ValueInterval {
            get {
                return ResourceManager.GetString("tempFLD6ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempFLD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempFLD6ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field maximum temperature 24 hours in seconds.
        /// </summary>
        internal static string tempFLD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempFLD6ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempFLD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempFLD6ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempFLD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempFLD6ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field maximum temperature 24 hours value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempFLD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempFLD6ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 10..
        /// </summary>
        internal static string tempFLValueChangePercentage {
            get {
                return ResourceManager.GetString("tempFLValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempFLValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempFLValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempFLValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempFLValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 600..
        /// </summary>
        internal static string tempFLValueInterval {
            get {
                return ResourceManager.GetString("tempFLValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempFLValueIntervalCat {
            get {
                return ResourceManager.GetString("tempFLValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field temperature feel like reading in seconds.
        /// </summary>
        internal static string tempFLValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempFLValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempFLValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempFLValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempFLValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempFLValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature feel like value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempFLValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempFLValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 600..
        /// </summary>
        internal static string tempInterval {
            get {
                return ResourceManager.GetString("tempInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempIntervalCat {
            get {
                return ResourceManager.GetString("tempIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field temperature reading in seconds.
        /// </summary>
        internal static string tempIntervalDescription {
            get {
                return ResourceManager.GetString("tempIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 2..
        /// </summary>
        internal static string tempMaxD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMaxD1ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMaxD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMaxD1ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMaxD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMaxD1ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMaxD1ValueInterval {
            get {
                return ResourceManager.GetString("tempMaxD1ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMaxD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMaxD1ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field max temperature reading for day + 1 in seconds.
        /// </summary>
        internal static string tempMaxD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMaxD1ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMaxD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMaxD1ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMaxD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMaxD1ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field max temperature day + 1 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMaxD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMaxD1ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 2..
        /// </summary>
        internal static string tempMaxD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMaxD2ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMaxD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMaxD2ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMaxD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMaxD2ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMaxD2ValueInterval {
            get {
                return ResourceManager.GetString("tempMaxD2ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMaxD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMaxD2ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field max temperature reading for day + 2 in seconds.
        /// </summary>
        internal static string tempMaxD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMaxD2ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMaxD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMaxD2ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMaxD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMaxD2ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field max temperature day + 2 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMaxD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMaxD2ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 2..
        /// </summary>
        internal static string tempMaxD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMaxD3ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMaxD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMaxD3ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMaxD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMaxD3ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMaxD3ValueInterval {
            get {
                return ResourceManager.GetString("tempMaxD3ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMaxD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMaxD3ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field max temperature reading for day + 3 in seconds.
        /// </summary>
        internal static string tempMaxD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMaxD3ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMaxD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMaxD3ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMaxD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMaxD3ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field max temperature day + 3 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMaxD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMaxD3ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 2..
        /// </summary>
        internal static string tempMaxD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMaxD4ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMaxD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMaxD4ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMaxD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMaxD4ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMaxD4ValueInterval {
            get {
                return ResourceManager.GetString("tempMaxD4ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMaxD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMaxD4ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field max temperature reading for day + 4 in seconds.
        /// </summary>
        internal static string tempMaxD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMaxD4ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMaxD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMaxD4ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMaxD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMaxD4ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field max temperature day + 4 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMaxD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMaxD4ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 2..
        /// </summary>
        internal static string tempMaxD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMaxD5ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMaxD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMaxD5ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMaxD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMaxD5ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMaxD5ValueInterval {
            get {
                return ResourceManager.GetString("tempMaxD5ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMaxD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMaxD5ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field max temperature reading for day + 5 in seconds.
        /// </summary>
        internal static string tempMaxD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMaxD5ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMaxD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMaxD5ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMaxD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMaxD5ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field max temperature day + 5 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMaxD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMaxD5ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 2..
        /// </summary>
        internal static string tempMaxD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMaxD6ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMaxD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMaxD6ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMaxD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMaxD6ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMaxD6ValueInterval {
            get {
                return ResourceManager.GetString("tempMaxD6ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMaxD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMaxD6ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field max temperature reading for day + 6 in seconds.
        /// </summary>
        internal static string tempMaxD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMaxD6ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMaxD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMaxD6ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMaxD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMaxD6ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field max temperature day + 6 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMaxD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMaxD6ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 2..
        /// </summary>
        internal static string tempMaxValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMaxValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMaxValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMaxValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMaxValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMaxValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 600..
        /// </summary>
        internal static string tempMaxValueInterval {
            get {
                return ResourceManager.GetString("tempMaxValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMaxValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMaxValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field max temperature reading today in seconds.
        /// </summary>
        internal static string tempMaxValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMaxValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMaxValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMaxValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMaxValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMaxValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field max temperature value today value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMaxValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMaxValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 1..
        /// </summary>
        internal static string tempMinD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMinD1ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMinD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMinD1ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMinD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMinD1ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMinD1ValueInterval {
            get {
                return ResourceManager.GetString("tempMinD1ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMinD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMinD1ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field temperature day+1 reading in seconds.
        /// </summary>
        internal static string tempMinD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMinD1ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMinD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMinD1ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMinD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMinD1ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature day+1 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMinD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMinD1ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 1..
        /// </summary>
        internal static string tempMinD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMinD2ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMinD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMinD2ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMinD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMinD2ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMinD2ValueInterval {
            get {
                return ResourceManager.GetString("tempMinD2ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMinD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMinD2ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field temperature day+2 reading in seconds.
        /// </summary>
        internal static string tempMinD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMinD2ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMinD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMinD2ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMinD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMinD2ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature day+2 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMinD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMinD2ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 1..
        /// </summary>
        internal static string tempMinD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMinD3ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMinD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMinD3ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMinD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMinD3ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMinD3ValueInterval {
            get {
                return ResourceManager.GetString("tempMinD3ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMinD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMinD3ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field temperature day+3 reading in seconds.
        /// </summary>
        internal static string tempMinD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMinD3ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMinD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMinD3ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMinD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMinD3ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature day+3 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMinD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMinD3ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 1..
        /// </summary>
        internal static string tempMinD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMinD4ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMinD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMinD4ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMinD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMinD4ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMinD4ValueInterval {
            get {
                return ResourceManager.GetString("tempMinD4ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMinD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMinD4ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field temperature day+4 reading in seconds.
        /// </summary>
        internal static string tempMinD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMinD4ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMinD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMinD4ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMinD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMinD4ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature day+4 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMinD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMinD4ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 1..
        /// </summary>
        internal static string tempMinD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMinD5ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMinD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMinD5ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMinD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMinD5ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMinD5ValueInterval {
            get {
                return ResourceManager.GetString("tempMinD5ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMinD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMinD5ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field temperature day+5 reading in seconds.
        /// </summary>
        internal static string tempMinD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMinD5ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMinD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMinD5ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMinD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMinD5ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature day+5 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMinD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMinD5ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 1..
        /// </summary>
        internal static string tempMinD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMinD6ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMinD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMinD6ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMinD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMinD6ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 3600..
        /// </summary>
        internal static string tempMinD6ValueInterval {
            get {
                return ResourceManager.GetString("tempMinD6ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMinD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMinD6ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field temperature day+6 reading in seconds.
        /// </summary>
        internal static string tempMinD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMinD6ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMinD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMinD6ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMinD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMinD6ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature day+6 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMinD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMinD6ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 1..
        /// </summary>
        internal static string tempMinValueChangePercentage {
            get {
                return ResourceManager.GetString("tempMinValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string tempMinValueChangePercentageCat {
            get {
                return ResourceManager.GetString("tempMinValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string tempMinValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("tempMinValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 600..
        /// </summary>
        internal static string tempMinValueInterval {
            get {
                return ResourceManager.GetString("tempMinValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string tempMinValueIntervalCat {
            get {
                return ResourceManager.GetString("tempMinValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of field today min temperature reading in seconds.
        /// </summary>
        internal static string tempMinValueIntervalDescription {
            get {
                return ResourceManager.GetString("tempMinValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string tempMinValueStoreTrigger {
            get {
                return ResourceManager.GetString("tempMinValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempMinValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempMinValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature today min value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempMinValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempMinValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è True.
        /// </summary>
        internal static string tempStoreTrigger {
            get {
                return ResourceManager.GetString("tempStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string tempStoreTriggerCat {
            get {
                return ResourceManager.GetString("tempStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save field temperature value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string tempStoreTriggerDescription {
            get {
                return ResourceManager.GetString("tempStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Description il cui valore è Radar Meteo.
        /// </summary>
        internal static string today_description {
            get {
                return ResourceManager.GetString("today_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Description il cui valore è Radar Day+1.
        /// </summary>
        internal static string todayplus1_description {
            get {
                return ResourceManager.GetString("todayplus1_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Description il cui valore è Radar Day+2.
        /// </summary>
        internal static string todayplus2_description {
            get {
                return ResourceManager.GetString("todayplus2_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Description il cui valore è Radar Day+3.
        /// </summary>
        internal static string todayplus3_description {
            get {
                return ResourceManager.GetString("todayplus3_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Description il cui valore è Radar Day+4.
        /// </summary>
        internal static string todayplus4_description {
            get {
                return ResourceManager.GetString("todayplus4_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Description il cui valore è Radar Day+5.
        /// </summary>
        internal static string todayplus5_description {
            get {
                return ResourceManager.GetString("todayplus5_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Description il cui valore è Radar Day+6.
        /// </summary>
        internal static string todayplus6_description {
            get {
                return ResourceManager.GetString("todayplus6_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo UnitOfMeasure il cui valore è metric.
        /// </summary>
        internal static string UnitOfMeasure {
            get {
                return ResourceManager.GetString("UnitOfMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo UnitOfMeasure il cui valore è Unit Of Measure metric or imperial (metric by default).
        /// </summary>
        internal static string UnitOfMeasureCat {
            get {
                return ResourceManager.GetString("UnitOfMeasureCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo UnitOfMeasure il cui valore è Unit Of Measure metric or imperial.
        /// </summary>
        internal static string UnitOfMeasureDescription {
            get {
                return ResourceManager.GetString("UnitOfMeasureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo UseNVR il cui valore è False.
        /// </summary>
        internal static string use_gateway {
            get {
                return ResourceManager.GetString("use_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo UseGateway il cui valore è Useful to skip if doubt about pass throug gateway or not.
        /// </summary>
        internal static string use_gatewayCat {
            get {
                return ResourceManager.GetString("use_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo UseGateway il cui valore è Useful to skip if doubt about pass throug gateway or not..
        /// </summary>
        internal static string use_gatewayDescription {
            get {
                return ResourceManager.GetString("use_gatewayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo UseSystemPosition il cui valore è False.
        /// </summary>
        internal static string UseSystemPosition {
            get {
                return ResourceManager.GetString("UseSystemPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Use system location il cui valore è Only if system position is -1,-1.
        /// </summary>
        internal static string UseSystemPositionCat {
            get {
                return ResourceManager.GetString("UseSystemPositionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Use system location il cui valore è Only if system position is -1,-1 overriding thiese address fields..
        /// </summary>
        internal static string UseSystemPositionDescription {
            get {
                return ResourceManager.GetString("UseSystemPositionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è 10..
        /// </summary>
        internal static string WeatherDescD1ValueChangePercentage {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è % in difference to notify change.
        /// </summary>
        internal static string WeatherDescD1ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo ValueChangePercentage il cui valore è Percentage in difference to notify value change.
        /// </summary>
        internal static string WeatherDescD1ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è 600..
        /// </summary>
        internal static string WeatherDescD1ValueInterval {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Interval (sec).
        /// </summary>
        internal static string WeatherDescD1ValueIntervalCat {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo Interval il cui valore è Period of description today +1  reading in seconds.
        /// </summary>
        internal static string WeatherDescD1ValueIntervalDescription {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è False.
        /// </summary>
        internal static string WeatherDescD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Store on trigger.
        /// </summary>
        internal static string WeatherDescD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata di tipo StoreTrigger il cui valore è Save description today+1 value on change from previous value. AT SERVER STARTUP IT&apos;S ALWAYS SAVED THE FIRST TIME!.
        /// </summary>
        internal static string WeatherDescD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("WeatherDescD1ValueStoreTriggerDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    internal partial class SysOpenWeather {
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger.
        /// </summary>
        internal static string WindDirectionD1ValueStoreTrigger {
            get {
                return ResourceManager.GetString("WindDirectionD1ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD1ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("WindDirectionD1ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger description.
        /// </summary>
        internal static string WindDirectionD1ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("WindDirectionD1ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage.
        /// </summary>
        internal static string WindDirectionD2ValueChangePercentage {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD2ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage description.
        /// </summary>
        internal static string WindDirectionD2ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger.
        /// </summary>
        internal static string WindDirectionD2ValueInterval {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD2ValueIntervalCat {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger description.
        /// </summary>
        internal static string WindDirectionD2ValueIntervalDescription {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger.
        /// </summary>
        internal static string WindDirectionD2ValueStoreTrigger {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD2ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger description.
        /// </summary>
        internal static string WindDirectionD2ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("WindDirectionD2ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage.
        /// </summary>
        internal static string WindDirectionD3ValueChangePercentage {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD3ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage description.
        /// </summary>
        internal static string WindDirectionD3ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger.
        /// </summary>
        internal static string WindDirectionD3ValueInterval {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD3ValueIntervalCat {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger description.
        /// </summary>
        internal static string WindDirectionD3ValueIntervalDescription {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger.
        /// </summary>
        internal static string WindDirectionD3ValueStoreTrigger {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD3ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger description.
        /// </summary>
        internal static string WindDirectionD3ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("WindDirectionD3ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage.
        /// </summary>
        internal static string WindDirectionD4ValueChangePercentage {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD4ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage description.
        /// </summary>
        internal static string WindDirectionD4ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger.
        /// </summary>
        internal static string WindDirectionD4ValueInterval {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD4ValueIntervalCat {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger description.
        /// </summary>
        internal static string WindDirectionD4ValueIntervalDescription {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger.
        /// </summary>
        internal static string WindDirectionD4ValueStoreTrigger {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD4ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger description.
        /// </summary>
        internal static string WindDirectionD4ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("WindDirectionD4ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage.
        /// </summary>
        internal static string WindDirectionD5ValueChangePercentage {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD5ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage description.
        /// </summary>
        internal static string WindDirectionD5ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger.
        /// </summary>
        internal static string WindDirectionD5ValueInterval {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD5ValueIntervalCat {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger description.
        /// </summary>
        internal static string WindDirectionD5ValueIntervalDescription {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger.
        /// </summary>
        internal static string WindDirectionD5ValueStoreTrigger {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD5ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger description.
        /// </summary>
        internal static string WindDirectionD5ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("WindDirectionD5ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage.
        /// </summary>
        internal static string WindDirectionD6ValueChangePercentage {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD6ValueChangePercentageCat {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage description.
        /// </summary>
        internal static string WindDirectionD6ValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger.
        /// </summary>
        internal static string WindDirectionD6ValueInterval {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD6ValueIntervalCat {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger description.
        /// </summary>
        internal static string WindDirectionD6ValueIntervalDescription {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger.
        /// </summary>
        internal static string WindDirectionD6ValueStoreTrigger {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionD6ValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger description.
        /// </summary>
        internal static string WindDirectionD6ValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("WindDirectionD6ValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage.
        /// </summary>
        internal static string WindDirectionValueChangePercentage {
            get {
                return ResourceManager.GetString("WindDirectionValueChangePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionValueChangePercentageCat {
            get {
                return ResourceManager.GetString("WindDirectionValueChangePercentageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Difference percentage description.
        /// </summary>
        internal static string WindDirectionValueChangePercentageDescription {
            get {
                return ResourceManager.GetString("WindDirectionValueChangePercentageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger.
        /// </summary>
        internal static string WindDirectionValueInterval {
            get {
                return ResourceManager.GetString("WindDirectionValueInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionValueIntervalCat {
            get {
                return ResourceManager.GetString("WindDirectionValueIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger description.
        /// </summary>
        internal static string WindDirectionValueIntervalDescription {
            get {
                return ResourceManager.GetString("WindDirectionValueIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger.
        /// </summary>
        internal static string WindDirectionValueStoreTrigger {
            get {
                return ResourceManager.GetString("WindDirectionValueStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string WindDirectionValueStoreTriggerCat {
            get {
                return ResourceManager.GetString("WindDirectionValueStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger description.
        /// </summary>
        internal static string WindDirectionValueStoreTriggerDescription {
            get {
                return ResourceManager.GetString("WindDirectionValueStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger.
        /// </summary>
        internal static string windInterval {
            get {
                return ResourceManager.GetString("windInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string windIntervalCat {
            get {
                return ResourceManager.GetString("windIntervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger description.
        /// </summary>
        internal static string windIntervalDescription {
            get {
                return ResourceManager.GetString("windIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger.
        /// </summary>
        internal static string windStoreTrigger {
            get {
                return ResourceManager.GetString("windStoreTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Trigger.
        /// </summary>
        internal static string windStoreTriggerCat {
            get {
                return ResourceManager.GetString("windStoreTriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value store trigger description.
        /// </summary>
        internal static string windStoreTriggerDescription {
            get {
                return ResourceManager.GetString("windStoreTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Fixed trigger description: send the status regardless of the changes.
        /// </summary>
        internal static string windValueIntervalDescription {
            get {
                return ResourceManager.GetString("windValueIntervalDescription", resourceCulture);
            }
        }
    }
}

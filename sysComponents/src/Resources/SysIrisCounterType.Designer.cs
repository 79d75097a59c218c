namespace sysComponents.Resources {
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
    internal class SysIrisCounterType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysIrisCounterType() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysIrisCounterType", typeof(SysIrisCounterType).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse tramite questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a $”Service sector”.
        /// </summary>
        internal static string t_Auxiliary {
            get {
                return ResourceManager.GetString("t_Auxiliary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Heating”.
        /// </summary>
        internal static string t_ElectricHeating1 {
            get {
                return ResourceManager.GetString("t_ElectricHeating1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Electric heating”.
        /// </summary>
        internal static string t_ElectricHeating2 {
            get {
                return ResourceManager.GetString("t_ElectricHeating2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”TH - Heating (Only heating in a heat pump system)”.
        /// </summary>
        internal static string t_ElectricHeating3 {
            get {
                return ResourceManager.GetString("t_ElectricHeating3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Heating circuit 3 - TH &amp; DHW (in a three-circuit system)”.
        /// </summary>
        internal static string t_ElectricHeating4 {
            get {
                return ResourceManager.GetString("t_ElectricHeating4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $” Heating circuit 4 - TH &amp; DHW (in a four-circuit system)”.
        /// </summary>
        internal static string t_ElectricHeating5 {
            get {
                return ResourceManager.GetString("t_ElectricHeating5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Cooling generation”.
        /// </summary>
        internal static string t_HeatMeter403_1 {
            get {
                return ResourceManager.GetString("t_HeatMeter403_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Heat meter”.
        /// </summary>
        internal static string t_HeatMeter403_2 {
            get {
                return ResourceManager.GetString("t_HeatMeter403_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Heat meter - Domestic system”.
        /// </summary>
        internal static string t_HeatMeter603_1 {
            get {
                return ResourceManager.GetString("t_HeatMeter603_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Heat meter - Domestic system”.
        /// </summary>
        internal static string t_HeatMeter603_2 {
            get {
                return ResourceManager.GetString("t_HeatMeter603_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Heat pump”.
        /// </summary>
        internal static string t_HeatPump1 {
            get {
                return ResourceManager.GetString("t_HeatPump1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Heat pump”.
        /// </summary>
        internal static string t_HeatPump2 {
            get {
                return ResourceManager.GetString("t_HeatPump2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”External overcome”.
        /// </summary>
        internal static string t_Override {
            get {
                return ResourceManager.GetString("t_Override", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Self-consumption”.
        /// </summary>
        internal static string t_OwnConsumption {
            get {
                return ResourceManager.GetString("t_OwnConsumption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Self-production”.
        /// </summary>
        internal static string t_OwnProduction {
            get {
                return ResourceManager.GetString("t_OwnProduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Photovoltaic array:”.
        /// </summary>
        internal static string t_SolarPanel1 {
            get {
                return ResourceManager.GetString("t_SolarPanel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Photovoltaic panel”.
        /// </summary>
        internal static string t_SolarPanel2 {
            get {
                return ResourceManager.GetString("t_SolarPanel2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Solar system (Thermal)”.
        /// </summary>
        internal static string t_SolarPanel3 {
            get {
                return ResourceManager.GetString("t_SolarPanel3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Solar system (TH / Thermal)”.
        /// </summary>
        internal static string t_SolarPanel4 {
            get {
                return ResourceManager.GetString("t_SolarPanel4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Ventilation Air Handling Unit 1”.
        /// </summary>
        internal static string t_Ventilation1 {
            get {
                return ResourceManager.GetString("t_Ventilation1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a $”Ventilation Air Handling Unit 2”.
        /// </summary>
        internal static string t_Ventilation2 {
            get {
                return ResourceManager.GetString("t_Ventilation2", resourceCulture);
            }
        }
    }
}

namespace UIComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // mediante uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX e quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIAnalogSource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIAnalogSource() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIAnalogSource", typeof(UIAnalogSource).Assembly);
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
        
        internal static string t_Bacnet {
            get {
                return ResourceManager.GetString("t_Bacnet", resourceCulture);
            }
        }
        
        internal static string t_ZenbetoSH {
            get {
                return ResourceManager.GetString("t_ZenbetoSH", resourceCulture);
            }
        }
        
        internal static string t_KNX {
            get {
                return ResourceManager.GetString("t_KNX", resourceCulture);
            }
        }
        
        internal static string t_MODBUS {
            get {
                return ResourceManager.GetString("t_MODBUS", resourceCulture);
            }
        }
        
        internal static string t_SUBPROJECT {
            get {
                return ResourceManager.GetString("t_SUBPROJECT", resourceCulture);
            }
        }
        
        internal static string t_SYS_OBJ {
            get {
                return ResourceManager.GetString("t_SYS_OBJ", resourceCulture);
            }
        }
        
        internal static string t_Zigbee {
            get {
                return ResourceManager.GetString("t_Zigbee", resourceCulture);
            }
        }
        
        internal static string t_ZWave {
            get {
                return ResourceManager.GetString("t_ZWave", resourceCulture);
            }
        }
    }
}

namespace NetworkModel.Nodes.Timer.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WipingRelayViewModel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WipingRelayViewModel() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Timer.Resources.WipingRelayViewModel", typeof(WipingRelayViewModel).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        
        internal static string off_uom {
            get {
                return ResourceManager.GetString("off_uom", resourceCulture);
            }
        }

        internal static string off_uomCat {
            get {
                return ResourceManager.GetString("off_uomCat", resourceCulture);
            }
        }

        internal static string off_uomDescription {
            get {
                return ResourceManager.GetString("off_uomDescription", resourceCulture);
            }
        }

        internal static string on_uom {
            get {
                return ResourceManager.GetString("on_uom", resourceCulture);
            }
        }
        
        internal static string on_uomCat {
            get {
                return ResourceManager.GetString("on_uomCat", resourceCulture);
            }
        }
        
        internal static string on_uomDescription {
            get {
                return ResourceManager.GetString("on_uomDescription", resourceCulture);
            }
        }
        
        internal static string pulse_num {
            get {
                return ResourceManager.GetString("pulse_num", resourceCulture);
            }
        }
        
        internal static string pulse_numCat {
            get {
                return ResourceManager.GetString("pulse_numCat", resourceCulture);
            }
        }
        
        internal static string pulse_numDescription {
            get {
                return ResourceManager.GetString("pulse_numDescription", resourceCulture);
            }
        }
        
        internal static string time_for_off {
            get {
                return ResourceManager.GetString("time_for_off", resourceCulture);
            }
        }
        
        internal static string time_for_offCat {
            get {
                return ResourceManager.GetString("time_for_offCat", resourceCulture);
            }
        }
        
        internal static string time_for_offDescription {
            get {
                return ResourceManager.GetString("time_for_offDescription", resourceCulture);
            }
        }
        
        internal static string time_for_on {
            get {
                return ResourceManager.GetString("time_for_on", resourceCulture);
            }
        }
        
        internal static string time_for_onCat {
            get {
                return ResourceManager.GetString("time_for_onCat", resourceCulture);
            }
        }
        
        internal static string time_for_onDescription {
            get {
                return ResourceManager.GetString("time_for_onDescription", resourceCulture);
            }
        }
    }
}

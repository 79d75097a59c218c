namespace UIComponents.Resources {
    /// <summary>
    ///   Classe di risorse di tipo strongly-typed per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UILampadaGraphicType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UILampadaGraphicType() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UILampadaGraphicType", typeof(UILampadaGraphicType).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse di tipo strongly-typed.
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
        ///   Cerca una stringa localizzata simile a Custom.
        /// </summary>
        internal static string t_custom {
            get {
                return ResourceManager.GetString("t_custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IncButton (MyHome).
        /// </summary>
        internal static string t_inc {
            get {
                return ResourceManager.GetString("t_inc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KeyObjAmbience.
        /// </summary>
        internal static string t_key {
            get {
                return ResourceManager.GetString("t_key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a LedObjAmbience blu.
        /// </summary>
        internal static string t_led_blue {
            get {
                return ResourceManager.GetString("t_led_blue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a LedObjAmbience verde.
        /// </summary>
        internal static string t_led_green {
            get {
                return ResourceManager.GetString("t_led_green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a LedObjAmbience arancio.
        /// </summary>
        internal static string t_led_orange {
            get {
                return ResourceManager.GetString("t_led_orange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a LedObjAmbience rosso.
        /// </summary>
        internal static string t_led_red {
            get {
                return ResourceManager.GetString("t_led_red", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Neon.
        /// </summary>
        internal static string t_neon {
            get {
                return ResourceManager.GetString("t_neon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risparmio energetico.
        /// </summary>
        internal static string t_risp {
            get {
                return ResourceManager.GetString("t_risp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RoundCurtainLight.
        /// </summary>
        internal static string t_round {
            get {
                return ResourceManager.GetString("t_round", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SocketControlObjAmbience.
        /// </summary>
        internal static string t_socket {
            get {
                return ResourceManager.GetString("t_socket", resourceCulture);
            }
        }
    }
}

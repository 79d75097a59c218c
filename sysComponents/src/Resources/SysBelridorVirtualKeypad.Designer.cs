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
    internal class SysBelridorVirtualKeypad {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysBelridorVirtualKeypad() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysBelridorVirtualKeypad", typeof(SysBelridorVirtualKeypad).Assembly);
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
        ///   Cerca una stringa localizzata simile a Stand-By state.
        /// </summary>
        internal static string btn_function {
            get {
                return ResourceManager.GetString("btn_function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Valori bottoni.
        /// </summary>
        internal static string btn_functionCat {
            get {
                return ResourceManager.GetString("btn_functionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indicare a quale valore corrisponde il side button.
        /// </summary>
        internal static string btn_functionDescription {
            get {
                return ResourceManager.GetString("btn_functionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Button_A stub.
        /// </summary>
        internal static string input_button {
            get {
                return ResourceManager.GetString("input_button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Parametri Quantum.
        /// </summary>
        internal static string input_buttonCat {
            get {
                return ResourceManager.GetString("input_buttonCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indicare l&apos;indirizzo del pulsante (bottone lato) (InternalID).
        /// </summary>
        internal static string input_buttonDescription {
            get {
                return ResourceManager.GetString("input_buttonDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a INToUCHW1_Button.
        /// </summary>
        internal static string input_buttonQS {
            get {
                return ResourceManager.GetString("input_buttonQS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni integrazione Quantum.
        /// </summary>
        internal static string input_buttonQSCat {
            get {
                return ResourceManager.GetString("input_buttonQSCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo del bottone Belridor Quantum (InternalID).
        /// </summary>
        internal static string input_buttonQSDescription {
            get {
                return ResourceManager.GetString("input_buttonQSDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxDimmGroup.
        /// </summary>
        internal static string knx_dimm_group {
            get {
                return ResourceManager.GetString("knx_dimm_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_dimm_groupCat {
            get {
                return ResourceManager.GetString("knx_dimm_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando dimmer KNX.
        /// </summary>
        internal static string knx_dimm_groupDescription {
            get {
                return ResourceManager.GetString("knx_dimm_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxLedFbGroup.
        /// </summary>
        internal static string knx_led_fb_group {
            get {
                return ResourceManager.GetString("knx_led_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_led_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_led_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando switch KNX.
        /// </summary>
        internal static string knx_led_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_led_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxSceneGroup.
        /// </summary>
        internal static string knx_scene_group {
            get {
                return ResourceManager.GetString("knx_scene_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_scene_groupCat {
            get {
                return ResourceManager.GetString("knx_scene_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Scene KNX.
        /// </summary>
        internal static string knx_scene_groupDescription {
            get {
                return ResourceManager.GetString("knx_scene_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxSwitchGroup.
        /// </summary>
        internal static string knx_switch_group {
            get {
                return ResourceManager.GetString("knx_switch_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_switch_groupCat {
            get {
                return ResourceManager.GetString("knx_switch_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando switch KNX.
        /// </summary>
        internal static string knx_switch_groupDescription {
            get {
                return ResourceManager.GetString("knx_switch_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stand-By state.
        /// </summary>
        internal static string led_function {
            get {
                return ResourceManager.GetString("led_function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Led tastiera.
        /// </summary>
        internal static string led_functionCat {
            get {
                return ResourceManager.GetString("led_functionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indicare a quale valore corrisponde il led del comando virtuale.
        /// </summary>
        internal static string led_functionDescription {
            get {
                return ResourceManager.GetString("led_functionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a TTF-4BTN-KP.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lasciare vuoto per il nome di default.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stand-By state.
        /// </summary>
        internal static string scene_index {
            get {
                return ResourceManager.GetString("scene_index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Valore Scene KNX.
        /// </summary>
        internal static string scene_indexCat {
            get {
                return ResourceManager.GetString("scene_indexCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indicare il valore Scene da utilizzare per usare la funzionalità Scene.
        /// </summary>
        internal static string scene_indexDescription {
            get {
                return ResourceManager.GetString("scene_indexDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a TTF-4BTN-KP-KNX.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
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
    internal class SysIRoomSourceType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysIRoomSourceType() {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysIRoomSourceType", typeof(SysIRoomSourceType).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Ignora la proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse compiute utilizzando questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a object button1.
        /// </summary>
        internal static string t_button1 {
            get {
                return ResourceManager.GetString("t_button1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object button2.
        /// </summary>
        internal static string t_button2 {
            get {
                return ResourceManager.GetString("t_button2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object button3.
        /// </summary>
        internal static string t_button3 {
            get {
                return ResourceManager.GetString("t_button3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object button4.
        /// </summary>
        internal static string t_button4 {
            get {
                return ResourceManager.GetString("t_button4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object button5.
        /// </summary>
        internal static string t_button5 {
            get {
                return ResourceManager.GetString("t_button5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object button6.
        /// </summary>
        internal static string t_button6 {
            get {
                return ResourceManager.GetString("t_button6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object button7.
        /// </summary>
        internal static string t_button7 {
            get {
                return ResourceManager.GetString("t_button7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object button8.
        /// </summary>
        internal static string t_button8 {
            get {
                return ResourceManager.GetString("t_button8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object homeButton.
        /// </summary>
        internal static string t_homeButton {
            get {
                return ResourceManager.GetString("t_homeButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object input1.
        /// </summary>
        internal static string t_input1 {
            get {
                return ResourceManager.GetString("t_input1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object input2.
        /// </summary>
        internal static string t_input2 {
            get {
                return ResourceManager.GetString("t_input2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object input3.
        /// </summary>
        internal static string t_input3 {
            get {
                return ResourceManager.GetString("t_input3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object input4.
        /// </summary>
        internal static string t_input4 {
            get {
                return ResourceManager.GetString("t_input4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object input5.
        /// </summary>
        internal static string t_input5 {
            get {
                return ResourceManager.GetString("t_input5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object input6.
        /// </summary>
        internal static string t_input6 {
            get {
                return ResourceManager.GetString("t_input6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object input7.
        /// </summary>
        internal static string t_input7 {
            get {
                return ResourceManager.GetString("t_input7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object input8.
        /// </summary>
        internal static string t_input8 {
            get {
                return ResourceManager.GetString("t_input8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a STATUS.
        /// </summary>
        internal static string t_iPad_docking {
            get {
                return ResourceManager.GetString("t_iPad_docking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fading proximity sensor status.
        /// </summary>
        internal static string t_proximity {
            get {
                return ResourceManager.GetString("t_proximity", resourceCulture);
            }
        }
    }
}

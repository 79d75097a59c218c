namespace sysComponents.Resources {
    using System;
    
    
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
    internal class SysGatewayModbusFunctionTypeSlave {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayModbusFunctionTypeSlave() {
        }
        
        /// <summary>
        ///   Restituisce l&apos;istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayModbusFunctionTypeSlave", typeof(SysGatewayModbusFunctionTypeSlave).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l&apos;override della proprietà CurrentUICulture del thread corrente per tutte le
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
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esegue Single Write utilizzando Impulse Output Coil.
        /// </summary>
        internal static string t_FunctImpulseInterel {
            get {
                return ResourceManager.GetString("t_FunctImpulseInterel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esegue Single Read utilizzando Read Input Record.
        /// </summary>
        internal static string t_FunctRead1Interel {
            get {
                return ResourceManager.GetString("t_FunctRead1Interel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esegue Single Read utilizzando Read Holding Registers.
        /// </summary>
        internal static string t_FunctRead2Interel {
            get {
                return ResourceManager.GetString("t_FunctRead2Interel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esegue Single Write utilizzando Preset Single Register.
        /// </summary>
        internal static string t_FunctWriteInterel {
            get {
                return ResourceManager.GetString("t_FunctWriteInterel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FC 1: Read Coli.
        /// </summary>
        internal static string t_r_Funct01 {
            get {
                return ResourceManager.GetString("t_r_Funct01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FC 2: Read Input Status.
        /// </summary>
        internal static string t_r_Funct02 {
            get {
                return ResourceManager.GetString("t_r_Funct02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FC 3: Read Holding Registers.
        /// </summary>
        internal static string t_r_Funct03 {
            get {
                return ResourceManager.GetString("t_r_Funct03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FC 4: Read Input Registers.
        /// </summary>
        internal static string t_r_Funct04 {
            get {
                return ResourceManager.GetString("t_r_Funct04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non supportata in Lettura.
        /// </summary>
        internal static string t_r_Impossibile {
            get {
                return ResourceManager.GetString("t_r_Impossibile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lettura Impossibile.
        /// </summary>
        internal static string t_r_Reuse {
            get {
                return ResourceManager.GetString("t_r_Reuse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FC 5: Write Coil.
        /// </summary>
        internal static string t_w_Funct05 {
            get {
                return ResourceManager.GetString("t_w_Funct05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FC 6: Write Single Register.
        /// </summary>
        internal static string t_w_Funct06 {
            get {
                return ResourceManager.GetString("t_w_Funct06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FC 16: Write Multiple Registers.
        /// </summary>
        internal static string t_w_Funct16 {
            get {
                return ResourceManager.GetString("t_w_Funct16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FC 22: Mask Write Register.
        /// </summary>
        internal static string t_w_Funct22 {
            get {
                return ResourceManager.GetString("t_w_Funct22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non supportata in Scrittura.
        /// </summary>
        internal static string t_w_Impossibile {
            get {
                return ResourceManager.GetString("t_w_Impossibile", resourceCulture);
            }
        }
    }
}

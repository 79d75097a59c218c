namespace NetworkModel.Nodes.Logic.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen oppure Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FilterViewModel {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FilterViewModel() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Logic.Resources.FilterViewModel", typeof(FilterViewModel).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite tramite questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a Fattore.
        /// </summary>
        internal static string delay_factor {
            get {
                return ResourceManager.GetString("delay_factor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selezionare il fattore per l&apos;unità di misura scelta.
        /// </summary>
        internal static string delay_factorCat {
            get {
                return ResourceManager.GetString("delay_factorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fattore.
        /// </summary>
        internal static string delay_factorDescription {
            get {
                return ResourceManager.GetString("delay_factorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unità di misura.
        /// </summary>
        internal static string delay_timebase {
            get {
                return ResourceManager.GetString("delay_timebase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selezionare un&apos;unità di misura per il fattore di ritardo.
        /// </summary>
        internal static string delay_timebaseCat {
            get {
                return ResourceManager.GetString("delay_timebaseCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unità di misura.
        /// </summary>
        internal static string delay_timebaseDescription {
            get {
                return ResourceManager.GetString("delay_timebaseDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di ritardo.
        /// </summary>
        internal static string delay_type {
            get {
                return ResourceManager.GetString("delay_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selezionare se il filtro è trasparente (On Delay) o Cut-off (Off Delay).
        /// </summary>
        internal static string delay_typeCat {
            get {
                return ResourceManager.GetString("delay_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di ritardo.
        /// </summary>
        internal static string delay_typeDescription {
            get {
                return ResourceManager.GetString("delay_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Filter Type.
        /// </summary>
        internal static string filter_type {
            get {
                return ResourceManager.GetString("filter_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona un tipo di filtro: il filtro non introduce modifiche ai segnali digitali.
        /// </summary>
        internal static string filter_typeCat {
            get {
                return ResourceManager.GetString("filter_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Filter Type.
        /// </summary>
        internal static string filter_typeDescription {
            get {
                return ResourceManager.GetString("filter_typeDescription", resourceCulture);
            }
        }
    }
}

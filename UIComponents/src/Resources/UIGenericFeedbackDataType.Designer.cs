namespace UIComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // mediante uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX e quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIGenericFeedbackDataType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIGenericFeedbackDataType() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIGenericFeedbackDataType", typeof(UIGenericFeedbackDataType).Assembly);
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
        
        internal static string t__14byte {
            get {
                return ResourceManager.GetString("t__14byte", resourceCulture);
            }
        }
        
        internal static string t__2byte {
            get {
                return ResourceManager.GetString("t__2byte", resourceCulture);
            }
        }
        
        internal static string t__2byte_float {
            get {
                return ResourceManager.GetString("t__2byte_float", resourceCulture);
            }
        }
        
        internal static string t__2byteSign {
            get {
                return ResourceManager.GetString("t__2byteSign", resourceCulture);
            }
        }
        
        internal static string t__4bits {
            get {
                return ResourceManager.GetString("t__4bits", resourceCulture);
            }
        }
        
        internal static string t__4byte {
            get {
                return ResourceManager.GetString("t__4byte", resourceCulture);
            }
        }
        
        internal static string t__4byte_float {
            get {
                return ResourceManager.GetString("t__4byte_float", resourceCulture);
            }
        }
        
        internal static string t__4byteSign {
            get {
                return ResourceManager.GetString("t__4byteSign", resourceCulture);
            }
        }
        
        internal static string t__bit {
            get {
                return ResourceManager.GetString("t__bit", resourceCulture);
            }
        }
        
        internal static string t__byte {
            get {
                return ResourceManager.GetString("t__byte", resourceCulture);
            }
        }
        
        internal static string t__byteSign {
            get {
                return ResourceManager.GetString("t__byteSign", resourceCulture);
            }
        }
        
        internal static string t__date {
            get {
                return ResourceManager.GetString("t__date", resourceCulture);
            }
        }
        
        internal static string t__longint {
            get {
                return ResourceManager.GetString("t__longint", resourceCulture);
            }
        }
        
        internal static string t__metervalue {
            get {
                return ResourceManager.GetString("t__metervalue", resourceCulture);
            }
        }
        
        internal static string t__time {
            get {
                return ResourceManager.GetString("t__time", resourceCulture);
            }
        }
    }
}

namespace UIComponents.Resources {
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
    internal class UICameraModel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UICameraModel() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UICameraModel", typeof(UICameraModel).Assembly);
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
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2NCamera.
        /// </summary>
        internal static string t__2NCamera {
            get {
                return ResourceManager.GetString("t__2NCamera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aviosys.
        /// </summary>
        internal static string t_Aviosys {
            get {
                return ResourceManager.GetString("t_Aviosys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Axis_H264.
        /// </summary>
        internal static string t_Axis_H264 {
            get {
                return ResourceManager.GetString("t_Axis_H264", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Axis_JPG.
        /// </summary>
        internal static string t_Axis_JPG {
            get {
                return ResourceManager.GetString("t_Axis_JPG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Benke.
        /// </summary>
        internal static string t_Benke {
            get {
                return ResourceManager.GetString("t_Benke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DLink.
        /// </summary>
        internal static string t_DLink {
            get {
                return ResourceManager.GetString("t_DLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DLink2.
        /// </summary>
        internal static string t_DLink2 {
            get {
                return ResourceManager.GetString("t_DLink2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string t_Generic {
            get {
                return ResourceManager.GetString("t_Generic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hikvision_DVR.
        /// </summary>
        internal static string t_HikvisionDVR {
            get {
                return ResourceManager.GetString("t_HikvisionDVR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mobotix.
        /// </summary>
        internal static string t_Mobotix {
            get {
                return ResourceManager.GetString("t_Mobotix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Planet_JPG.
        /// </summary>
        internal static string t_Planet_JPG {
            get {
                return ResourceManager.GetString("t_Planet_JPG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Planet_RTPS.
        /// </summary>
        internal static string t_Planet_RTPS {
            get {
                return ResourceManager.GetString("t_Planet_RTPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sanyo.
        /// </summary>
        internal static string t_Sanyo {
            get {
                return ResourceManager.GetString("t_Sanyo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SanyoVDC.
        /// </summary>
        internal static string t_SanyoVDC {
            get {
                return ResourceManager.GetString("t_SanyoVDC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Siemens.
        /// </summary>
        internal static string t_Siemens {
            get {
                return ResourceManager.GetString("t_Siemens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a TCS.
        /// </summary>
        internal static string t_TCS {
            get {
                return ResourceManager.GetString("t_TCS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a TCS_gateway.
        /// </summary>
        internal static string t_TCS_gateway {
            get {
                return ResourceManager.GetString("t_TCS_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ubiquiti_0.
        /// </summary>
        internal static string t_Ubiquiti_0 {
            get {
                return ResourceManager.GetString("t_Ubiquiti_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ubiquiti_1.
        /// </summary>
        internal static string t_Ubiquiti_1 {
            get {
                return ResourceManager.GetString("t_Ubiquiti_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ubiquiti_2.
        /// </summary>
        internal static string t_Ubiquiti_2 {
            get {
                return ResourceManager.GetString("t_Ubiquiti_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ubiquiti_JPG.
        /// </summary>
        internal static string t_Ubiquiti_JPG {
            get {
                return ResourceManager.GetString("t_Ubiquiti_JPG", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca delle stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysSecDevType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSecDevType() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSecDevType", typeof(SysSecDevType).Assembly);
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
        
        internal static string t_ArrowheadElite {
            get {
                return ResourceManager.GetString("t_ArrowheadElite", resourceCulture);
            }
        }
        
        internal static string t_ATS {
            get {
                return ResourceManager.GetString("t_ATS", resourceCulture);
            }
        }
        
        internal static string t_ATS_advanced {
            get {
                return ResourceManager.GetString("t_ATS_advanced", resourceCulture);
            }
        }
        
        internal static string t_AVSXtream640 {
            get {
                return ResourceManager.GetString("t_AVSXtream640", resourceCulture);
            }
        }
        
        internal static string t_BenAbsoluta {
            get {
                return ResourceManager.GetString("t_BenAbsoluta", resourceCulture);
            }
        }
        
        internal static string t_BentelKyo16 {
            get {
                return ResourceManager.GetString("t_BentelKyo16", resourceCulture);
            }
        }
        
        internal static string t_BentelKyo32 {
            get {
                return ResourceManager.GetString("t_BentelKyo32", resourceCulture);
            }
        }
        
        internal static string t_BentelKyo320 {
            get {
                return ResourceManager.GetString("t_BentelKyo320", resourceCulture);
            }
        }
        
        internal static string t_BentelKyo8 {
            get {
                return ResourceManager.GetString("t_BentelKyo8", resourceCulture);
            }
        }
        
        internal static string t_BrahmsB4CMP16 {
            get {
                return ResourceManager.GetString("t_BrahmsB4CMP16", resourceCulture);
            }
        }
        
        internal static string t_BrahmsB4CMP32 {
            get {
                return ResourceManager.GetString("t_BrahmsB4CMP32", resourceCulture);
            }
        }
        
        internal static string t_BrahmsB4CMP64 {
            get {
                return ResourceManager.GetString("t_BrahmsB4CMP64", resourceCulture);
            }
        }
        
        internal static string t_ElkronMP508TG {
            get {
                return ResourceManager.GetString("t_ElkronMP508TG", resourceCulture);
            }
        }
        
        internal static string t_Elmo {
            get {
                return ResourceManager.GetString("t_Elmo", resourceCulture);
            }
        }
        
        internal static string t_GalaxyDim {
            get {
                return ResourceManager.GetString("t_GalaxyDim", resourceCulture);
            }
        }
        
        internal static string t_Iess {
            get {
                return ResourceManager.GetString("t_Iess", resourceCulture);
            }
        }
        
        internal static string t_InimPrime {
            get {
                return ResourceManager.GetString("t_InimPrime", resourceCulture);
            }
        }
        
        internal static string t_INIMSL10100 {
            get {
                return ResourceManager.GetString("t_INIMSL10100", resourceCulture);
            }
        }
        
        internal static string t_INIMSL1050 {
            get {
                return ResourceManager.GetString("t_INIMSL1050", resourceCulture);
            }
        }
        
        internal static string t_INIMSL515 {
            get {
                return ResourceManager.GetString("t_INIMSL515", resourceCulture);
            }
        }
        
        internal static string t_ParadoxEvo {
            get {
                return ResourceManager.GetString("t_ParadoxEvo", resourceCulture);
            }
        }
        
        internal static string t_RokonetRP {
            get {
                return ResourceManager.GetString("t_RokonetRP", resourceCulture);
            }
        }
        
        internal static string t_RokonetRP_BTE {
            get {
                return ResourceManager.GetString("t_RokonetRP_BTE", resourceCulture);
            }
        }
        
        internal static string t_Satel {
            get {
                return ResourceManager.GetString("t_Satel", resourceCulture);
            }
        }
        
        internal static string t_SiemensSPC {
            get {
                return ResourceManager.GetString("t_SiemensSPC", resourceCulture);
            }
        }
        
        internal static string t_TecnoalarmTP16256 {
            get {
                return ResourceManager.GetString("t_TecnoalarmTP16256", resourceCulture);
            }
        }
        
        internal static string t_TecnoalarmTP20440 {
            get {
                return ResourceManager.GetString("t_TecnoalarmTP20440", resourceCulture);
            }
        }
        
        internal static string t_TecnoalarmTP864 {
            get {
                return ResourceManager.GetString("t_TecnoalarmTP864", resourceCulture);
            }
        }
        
        internal static string t_TecnoalarmTP888 {
            get {
                return ResourceManager.GetString("t_TecnoalarmTP888", resourceCulture);
            }
        }
        
        internal static string t_Urmet1067 {
            get {
                return ResourceManager.GetString("t_Urmet1067", resourceCulture);
            }
        }
        
        internal static string t_Wago {
            get {
                return ResourceManager.GetString("t_Wago", resourceCulture);
            }
        }
    }
}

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
    internal class UIGuestroomOutsideTrendLine {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIGuestroomOutsideTrendLine() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIGuestroomOutsideTrendLine", typeof(UIGuestroomOutsideTrendLine).Assembly);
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
        
        internal static string access_control_checker {
            get {
                return ResourceManager.GetString("access_control_checker", resourceCulture);
            }
        }
        
        internal static string access_control_checkerCat {
            get {
                return ResourceManager.GetString("access_control_checkerCat", resourceCulture);
            }
        }
        
        internal static string access_control_checkerDescription {
            get {
                return ResourceManager.GetString("access_control_checkerDescription", resourceCulture);
            }
        }
        
        internal static string access_control_gateway {
            get {
                return ResourceManager.GetString("access_control_gateway", resourceCulture);
            }
        }
        
        internal static string access_control_gatewayCat {
            get {
                return ResourceManager.GetString("access_control_gatewayCat", resourceCulture);
            }
        }
        
        internal static string access_control_gatewayDescription {
            get {
                return ResourceManager.GetString("access_control_gatewayDescription", resourceCulture);
            }
        }
        
        internal static string bellSize {
            get {
                return ResourceManager.GetString("bellSize", resourceCulture);
            }
        }
        
        internal static string bellSizeCat {
            get {
                return ResourceManager.GetString("bellSizeCat", resourceCulture);
            }
        }
        
        internal static string bellSizeDescription {
            get {
                return ResourceManager.GetString("bellSizeDescription", resourceCulture);
            }
        }
        
        internal static string city {
            get {
                return ResourceManager.GetString("city", resourceCulture);
            }
        }
        
        internal static string cityCat {
            get {
                return ResourceManager.GetString("cityCat", resourceCulture);
            }
        }
        
        internal static string cityDescription {
            get {
                return ResourceManager.GetString("cityDescription", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string hasDND {
            get {
                return ResourceManager.GetString("hasDND", resourceCulture);
            }
        }
        
        internal static string hasDNDCat {
            get {
                return ResourceManager.GetString("hasDNDCat", resourceCulture);
            }
        }
        
        internal static string hasDNDDescription {
            get {
                return ResourceManager.GetString("hasDNDDescription", resourceCulture);
            }
        }
        
        internal static string hasKeypad {
            get {
                return ResourceManager.GetString("hasKeypad", resourceCulture);
            }
        }
        
        internal static string hasKeypadCat {
            get {
                return ResourceManager.GetString("hasKeypadCat", resourceCulture);
            }
        }
        
        internal static string hasKeypadDescription {
            get {
                return ResourceManager.GetString("hasKeypadDescription", resourceCulture);
            }
        }
        
        internal static string hasMUR {
            get {
                return ResourceManager.GetString("hasMUR", resourceCulture);
            }
        }
        
        internal static string hasMURCat {
            get {
                return ResourceManager.GetString("hasMURCat", resourceCulture);
            }
        }
        
        internal static string hasMURDescription {
            get {
                return ResourceManager.GetString("hasMURDescription", resourceCulture);
            }
        }
        
        internal static string hasQrcode {
            get {
                return ResourceManager.GetString("hasQrcode", resourceCulture);
            }
        }
        
        internal static string hasQrcodeCat {
            get {
                return ResourceManager.GetString("hasQrcodeCat", resourceCulture);
            }
        }
        
        internal static string hasQrcodeDescription {
            get {
                return ResourceManager.GetString("hasQrcodeDescription", resourceCulture);
            }
        }
        
        internal static string hasRingbell {
            get {
                return ResourceManager.GetString("hasRingbell", resourceCulture);
            }
        }
        
        internal static string hasRingbellCat {
            get {
                return ResourceManager.GetString("hasRingbellCat", resourceCulture);
            }
        }
        
        internal static string hasRingbellDescription {
            get {
                return ResourceManager.GetString("hasRingbellDescription", resourceCulture);
            }
        }
        
        internal static string isFullScreen {
            get {
                return ResourceManager.GetString("isFullScreen", resourceCulture);
            }
        }
        
        internal static string isFullScreenCat {
            get {
                return ResourceManager.GetString("isFullScreenCat", resourceCulture);
            }
        }
        
        internal static string isFullScreenDescription {
            get {
                return ResourceManager.GetString("isFullScreenDescription", resourceCulture);
            }
        }
        
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        internal static string ringbell_group {
            get {
                return ResourceManager.GetString("ringbell_group", resourceCulture);
            }
        }
        
        internal static string ringbell_groupCat {
            get {
                return ResourceManager.GetString("ringbell_groupCat", resourceCulture);
            }
        }
        
        internal static string ringbell_groupDescription {
            get {
                return ResourceManager.GetString("ringbell_groupDescription", resourceCulture);
            }
        }
        
        internal static string roomName {
            get {
                return ResourceManager.GetString("roomName", resourceCulture);
            }
        }
        
        internal static string roomNameCat {
            get {
                return ResourceManager.GetString("roomNameCat", resourceCulture);
            }
        }
        
        internal static string roomNameDescription {
            get {
                return ResourceManager.GetString("roomNameDescription", resourceCulture);
            }
        }
    }
}

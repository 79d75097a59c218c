#pragma warning disable 1591

namespace UIComponents.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento, ad esempio ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX e quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TrendLine {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TrendLine() {
        }
        
        /// <summary>
        ///   Restituisce la cache di ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.TrendLine", typeof(TrendLine).Assembly);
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
        ///   Cerca una stringa localizzata simile a associated_user.
        /// </summary>
        internal static string associated_user {
            get {
                return ResourceManager.GetString("associated_user", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User.
        /// </summary>
        internal static string associated_userCat {
            get {
                return ResourceManager.GetString("associated_userCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Associated user for trend line.
        /// </summary>
        internal static string associated_userDescription {
            get {
                return ResourceManager.GetString("associated_userDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a can_add_page.
        /// </summary>
        internal static string can_add_page {
            get {
                return ResourceManager.GetString("can_add_page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string can_add_pageCat {
            get {
                return ResourceManager.GetString("can_add_pageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Can add page.
        /// </summary>
        internal static string can_add_pageDescription {
            get {
                return ResourceManager.GetString("can_add_pageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ExternalIP.
        /// </summary>
        internal static string ExternalIp {
            get {
                return ResourceManager.GetString("ExternalIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Other.
        /// </summary>
        internal static string ExternalIpCat {
            get {
                return ResourceManager.GetString("ExternalIpCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a External ip is when a device has internet address vs local network.
        /// </summary>
        internal static string ExternalIpDescription {
            get {
                return ResourceManager.GetString("ExternalIpDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a gridBorderWidth.
        /// </summary>
        internal static string gridBorderWidth {
            get {
                return ResourceManager.GetString("gridBorderWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Appearance.
        /// </summary>
        internal static string gridBorderWidthCat {
            get {
                return ResourceManager.GetString("gridBorderWidthCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a changes gridBorder width.
        /// </summary>
        internal static string gridBorderWidthDescription {
            get {
                return ResourceManager.GetString("gridBorderWidthDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Guid.
        /// </summary>
        internal static string Guid {
            get {
                return ResourceManager.GetString("Guid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string GuidCat {
            get {
                return ResourceManager.GetString("GuidCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object ID.
        /// </summary>
        internal static string GuidDescription {
            get {
                return ResourceManager.GetString("GuidDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Index.
        /// </summary>
        internal static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string IndexCat {
            get {
                return ResourceManager.GetString("IndexCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object index in plc.
        /// </summary>
        internal static string IndexDescription {
            get {
                return ResourceManager.GetString("IndexDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Label.
        /// </summary>
        internal static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string LabelCat {
            get {
                return ResourceManager.GetString("LabelCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Label of the areas / rooms.
        /// </summary>
        internal static string LabelDescription {
            get {
                return ResourceManager.GetString("LabelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a LocalIp.
        /// </summary>
        internal static string LocalIp {
            get {
                return ResourceManager.GetString("LocalIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Other.
        /// </summary>
        internal static string LocalIpCat {
            get {
                return ResourceManager.GetString("LocalIpCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Local ip is when a device has local address in its network.
        /// </summary>
        internal static string LocalIpDescription {
            get {
                return ResourceManager.GetString("LocalIpDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a header_as_dot.
        /// </summary>
        internal static string page_as_dot {
            get {
                return ResourceManager.GetString("page_as_dot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string page_as_dotCat {
            get {
                return ResourceManager.GetString("page_as_dotCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show page as dot.
        /// </summary>
        internal static string page_as_dotDescription {
            get {
                return ResourceManager.GetString("page_as_dotDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ProductType.
        /// </summary>
        internal static string ProductType {
            get {
                return ResourceManager.GetString("ProductType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Other.
        /// </summary>
        internal static string ProductTypeCat {
            get {
                return ResourceManager.GetString("ProductTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type of device of this object.
        /// </summary>
        internal static string ProductTypeDescription {
            get {
                return ResourceManager.GetString("ProductTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial.
        /// </summary>
        internal static string Serial {
            get {
                return ResourceManager.GetString("Serial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string SerialCat {
            get {
                return ResourceManager.GetString("SerialCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Serial number.
        /// </summary>
        internal static string SerialDescription {
            get {
                return ResourceManager.GetString("SerialDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a footer_on.
        /// </summary>
        internal static string show_circle_footer {
            get {
                return ResourceManager.GetString("show_circle_footer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Appearance.
        /// </summary>
        internal static string show_circle_footerCat {
            get {
                return ResourceManager.GetString("show_circle_footerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show or not bottom fast menu bar.
        /// </summary>
        internal static string show_circle_footerDescription {
            get {
                return ResourceManager.GetString("show_circle_footerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualization type.
        /// </summary>
        internal static string VisualizationType {
            get {
                return ResourceManager.GetString("VisualizationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string VisualizationTypeCat {
            get {
                return ResourceManager.GetString("VisualizationTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type of visualization of this control.
        /// </summary>
        internal static string VisualizationTypeDescription {
            get {
                return ResourceManager.GetString("VisualizationTypeDescription", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

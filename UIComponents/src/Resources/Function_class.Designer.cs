#pragma warning disable 1591

namespace UIComponents.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento, ad esempio ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX e quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Function_class {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Function_class() {
        }
        
        /// <summary>
        ///   Restituisce la cache di ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.Function_class", typeof(Function_class).Assembly);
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
        ///   Cerca una stringa localizzata simile a biometrical_protection.
        /// </summary>
        internal static string BiometricalProtection {
            get {
                return ResourceManager.GetString("BiometricalProtection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User.
        /// </summary>
        internal static string BiometricalProtectionCat {
            get {
                return ResourceManager.GetString("BiometricalProtectionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Permissions.
        /// </summary>
        internal static string BiometricalProtectionDescription {
            get {
                return ResourceManager.GetString("BiometricalProtectionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Physical device features..
        /// </summary>
        internal static string Function_description {
            get {
                return ResourceManager.GetString("Function_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a graphic art.
        /// </summary>
        internal static string Graphic {
            get {
                return ResourceManager.GetString("Graphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string GraphicCat {
            get {
                return ResourceManager.GetString("GraphicCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphic art.
        /// </summary>
        internal static string GraphicDescription {
            get {
                return ResourceManager.GetString("GraphicDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a hide_label.
        /// </summary>
        internal static string hide_label {
            get {
                return ResourceManager.GetString("hide_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string hide_labelCat {
            get {
                return ResourceManager.GetString("hide_labelCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Label line.
        /// </summary>
        internal static string hide_labelDescription {
            get {
                return ResourceManager.GetString("hide_labelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a image.
        /// </summary>
        internal static string image {
            get {
                return ResourceManager.GetString("image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string imageCat {
            get {
                return ResourceManager.GetString("imageCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Image with transparency (.png base 64).
        /// </summary>
        internal static string imageDescription {
            get {
                return ResourceManager.GetString("imageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a pin.
        /// </summary>
        internal static string pin_code {
            get {
                return ResourceManager.GetString("pin_code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User.
        /// </summary>
        internal static string pin_codeCat {
            get {
                return ResourceManager.GetString("pin_codeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Access code.
        /// </summary>
        internal static string pin_codeDescription {
            get {
                return ResourceManager.GetString("pin_codeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a pin_protected.
        /// </summary>
        internal static string pin_protected {
            get {
                return ResourceManager.GetString("pin_protected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User.
        /// </summary>
        internal static string pin_protectedCat {
            get {
                return ResourceManager.GetString("pin_protectedCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a pin code protected.
        /// </summary>
        internal static string pin_protectedDescription {
            get {
                return ResourceManager.GetString("pin_protectedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a restrictions.
        /// </summary>
        internal static string restrictions {
            get {
                return ResourceManager.GetString("restrictions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User.
        /// </summary>
        internal static string restrictionsCat {
            get {
                return ResourceManager.GetString("restrictionsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restrictions.
        /// </summary>
        internal static string restrictionsDescription {
            get {
                return ResourceManager.GetString("restrictionsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a show_menu.
        /// </summary>
        internal static string show_menu {
            get {
                return ResourceManager.GetString("show_menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string show_menuCat {
            get {
                return ResourceManager.GetString("show_menuCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a if flag true show menu button.
        /// </summary>
        internal static string show_menuDescription {
            get {
                return ResourceManager.GetString("show_menuDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a relative_url.
        /// </summary>
        internal static string web {
            get {
                return ResourceManager.GetString("web", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string webCat {
            get {
                return ResourceManager.GetString("webCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User management.
        /// </summary>
        internal static string webDescription {
            get {
                return ResourceManager.GetString("webDescription", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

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
    internal class UIBlinds {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIBlinds() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIBlinds", typeof(UIBlinds).Assembly);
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
        
        internal static string inverted {
            get {
                return ResourceManager.GetString("inverted", resourceCulture);
            }
        }
        
        internal static string invertedCat {
            get {
                return ResourceManager.GetString("invertedCat", resourceCulture);
            }
        }
        
        internal static string invertedDescription {
            get {
                return ResourceManager.GetString("invertedDescription", resourceCulture);
            }
        }
        
        internal static string move_group {
            get {
                return ResourceManager.GetString("move_group", resourceCulture);
            }
        }
        
        internal static string move_groupCat {
            get {
                return ResourceManager.GetString("move_groupCat", resourceCulture);
            }
        }
        
        internal static string move_groupDescription {
            get {
                return ResourceManager.GetString("move_groupDescription", resourceCulture);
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
        
        internal static string stop_group {
            get {
                return ResourceManager.GetString("stop_group", resourceCulture);
            }
        }
        
        internal static string stop_groupCat {
            get {
                return ResourceManager.GetString("stop_groupCat", resourceCulture);
            }
        }
        
        internal static string stop_groupDescription {
            get {
                return ResourceManager.GetString("stop_groupDescription", resourceCulture);
            }
        }
        
        internal static string value_fb_group {
            get {
                return ResourceManager.GetString("value_fb_group", resourceCulture);
            }
        }
        
        internal static string value_fb_groupCat {
            get {
                return ResourceManager.GetString("value_fb_groupCat", resourceCulture);
            }
        }
        
        internal static string value_fb_groupDescription {
            get {
                return ResourceManager.GetString("value_fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string value_set_group {
            get {
                return ResourceManager.GetString("value_set_group", resourceCulture);
            }
        }
        
        internal static string value_set_groupCat {
            get {
                return ResourceManager.GetString("value_set_groupCat", resourceCulture);
            }
        }
        
        internal static string value_set_groupDescription {
            get {
                return ResourceManager.GetString("value_set_groupDescription", resourceCulture);
            }
        }
    }
}

namespace UIComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca delle stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class UIBrowserUpnp {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIBrowserUpnp() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIBrowserUpnp", typeof(UIBrowserUpnp).Assembly);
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
        ///   Cerca una stringa localizzata simile a false.
        /// </summary>
        internal static string CanSearchRender {
            get {
                return ResourceManager.GetString("CanSearchRender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a UPnP.
        /// </summary>
        internal static string CanSearchRenderCat {
            get {
                return ResourceManager.GetString("CanSearchRenderCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Can the server search in all the connected renderer?.
        /// </summary>
        internal static string CanSearchRenderDescription {
            get {
                return ResourceManager.GetString("CanSearchRenderDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a #8080FF.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This is an utility to browse the devices upnp. It gives back a button with list of either servers or renderer connected to the wireless..
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BrowserUPnP.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a null.
        /// </summary>
        internal static string RendererName {
            get {
                return ResourceManager.GetString("RendererName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a UPnP.
        /// </summary>
        internal static string RendererNameCat {
            get {
                return ResourceManager.GetString("RendererNameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This is the name of the wanted renderer.
        ///
        ///This name has to be created with the Wireless Project Editor..
        /// </summary>
        internal static string RendererNameDescription {
            get {
                return ResourceManager.GetString("RendererNameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a null.
        /// </summary>
        internal static string Rendereruid {
            get {
                return ResourceManager.GetString("Rendereruid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a UPnP.
        /// </summary>
        internal static string RendereruidCat {
            get {
                return ResourceManager.GetString("RendereruidCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This is the UID of the desired renderer.
        ///
        ///If one renderer is selected only the info from this renderer will be passed on. To find a renderer select the name of the renderer and get its UID from the special tag in the HTML detail of the component..
        /// </summary>
        internal static string RendereruidDescription {
            get {
                return ResourceManager.GetString("RendereruidDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a null.
        /// </summary>
        internal static string ServerName {
            get {
                return ResourceManager.GetString("ServerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a UPnP.
        /// </summary>
        internal static string ServerNameCat {
            get {
                return ResourceManager.GetString("ServerNameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This is the name of the wanted server.
        ///
        ///This name has to be created with the Wireless Project Editor..
        /// </summary>
        internal static string ServerNameDescription {
            get {
                return ResourceManager.GetString("ServerNameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a null.
        /// </summary>
        internal static string Serveruid {
            get {
                return ResourceManager.GetString("Serveruid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a UPnP.
        /// </summary>
        internal static string ServeruidCat {
            get {
                return ResourceManager.GetString("ServeruidCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This is the UID of the desired server.
        ///
        ///If one serveris selected only the info from this server will be passed on. To find a serve rselect the name of the renderer and get its UID from the special tag in the HTML detail of the component..
        /// </summary>
        internal static string ServeruidDescription {
            get {
                return ResourceManager.GetString("ServeruidDescription", resourceCulture);
            }
        }
    }
}

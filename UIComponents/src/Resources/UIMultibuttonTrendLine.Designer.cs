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
    internal class UIMultibuttonTrendLine {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIMultibuttonTrendLine() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIMultibuttonTrendLine", typeof(UIMultibuttonTrendLine).Assembly);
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
        ///   Cerca una stringa localizzata simile a enum(click,toggle).
        /// </summary>
        internal static string btn1_command {
            get {
                return ResourceManager.GetString("btn1_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration.
        /// </summary>
        internal static string btn1_commandCat {
            get {
                return ResourceManager.GetString("btn1_commandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command to be issued on click.
        /// </summary>
        internal static string btn1_commandDescription {
            get {
                return ResourceManager.GetString("btn1_commandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a #6CB113.
        /// </summary>
        internal static string btn1Color {
            get {
                return ResourceManager.GetString("btn1Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Appearance.
        /// </summary>
        internal static string btn1ColorCat {
            get {
                return ResourceManager.GetString("btn1ColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Color of the button when on..
        /// </summary>
        internal static string btn1ColorDescription {
            get {
                return ResourceManager.GetString("btn1ColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a enum(click,toggle).
        /// </summary>
        internal static string btn2_command {
            get {
                return ResourceManager.GetString("btn2_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration.
        /// </summary>
        internal static string btn2_commandCat {
            get {
                return ResourceManager.GetString("btn2_commandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command to be issued on click.
        /// </summary>
        internal static string btn2_commandDescription {
            get {
                return ResourceManager.GetString("btn2_commandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a #6CB113.
        /// </summary>
        internal static string btn2Color {
            get {
                return ResourceManager.GetString("btn2Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Appearance.
        /// </summary>
        internal static string btn2ColorCat {
            get {
                return ResourceManager.GetString("btn2ColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Color of the button when on..
        /// </summary>
        internal static string btn2ColorDescription {
            get {
                return ResourceManager.GetString("btn2ColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a enum(click,toggle).
        /// </summary>
        internal static string btn3_command {
            get {
                return ResourceManager.GetString("btn3_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration.
        /// </summary>
        internal static string btn3_commandCat {
            get {
                return ResourceManager.GetString("btn3_commandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command to be issued on click.
        /// </summary>
        internal static string btn3_commandDescription {
            get {
                return ResourceManager.GetString("btn3_commandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a #6CB113.
        /// </summary>
        internal static string btn3Color {
            get {
                return ResourceManager.GetString("btn3Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Appearance.
        /// </summary>
        internal static string btn3ColorCat {
            get {
                return ResourceManager.GetString("btn3ColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Color of the button when on..
        /// </summary>
        internal static string btn3ColorDescription {
            get {
                return ResourceManager.GetString("btn3ColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a enum(click,toggle).
        /// </summary>
        internal static string btn4_command {
            get {
                return ResourceManager.GetString("btn4_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration.
        /// </summary>
        internal static string btn4_commandCat {
            get {
                return ResourceManager.GetString("btn4_commandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command to be issued on click.
        /// </summary>
        internal static string btn4_commandDescription {
            get {
                return ResourceManager.GetString("btn4_commandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a #6CB113.
        /// </summary>
        internal static string btn4Color {
            get {
                return ResourceManager.GetString("btn4Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Appearance.
        /// </summary>
        internal static string btn4ColorCat {
            get {
                return ResourceManager.GetString("btn4ColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Color of the button when on..
        /// </summary>
        internal static string btn4ColorDescription {
            get {
                return ResourceManager.GetString("btn4ColorDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Lets the user control any number of lights of a different configuration..
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ButtonGroup.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Big.
        /// </summary>
        internal static string SizeType {
            get {
                return ResourceManager.GetString("SizeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration.
        /// </summary>
        internal static string SizeTypeCat {
            get {
                return ResourceManager.GetString("SizeTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Size of light buttons..
        /// </summary>
        internal static string SizeTypeDescription {
            get {
                return ResourceManager.GetString("SizeTypeDescription", resourceCulture);
            }
        }
    }
}

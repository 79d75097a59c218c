namespace UIComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UILedRGB {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UILedRGB() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UILedRGB", typeof(UILedRGB).Assembly);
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
        ///   Cerca una stringa localizzata simile a color_mode.
        /// </summary>
        internal static string color_mode {
            get {
                return ResourceManager.GetString("color_mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Color Mode.
        /// </summary>
        internal static string color_modeCat {
            get {
                return ResourceManager.GetString("color_modeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Color mode for led RGB.*.
        /// </summary>
        internal static string color_modeDescription {
            get {
                return ResourceManager.GetString("color_modeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a enable_white_range.
        /// </summary>
        internal static string enable_white_range {
            get {
                return ResourceManager.GetString("enable_white_range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable white range.
        /// </summary>
        internal static string enable_white_rangeCat {
            get {
                return ResourceManager.GetString("enable_white_rangeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Enable white range for light mode*.
        /// </summary>
        internal static string enable_white_rangeDescription {
            get {
                return ResourceManager.GetString("enable_white_rangeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FileLedOff.
        /// </summary>
        internal static string file_for_off {
            get {
                return ResourceManager.GetString("file_for_off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Grafica (Spenta).
        /// </summary>
        internal static string file_for_offCat {
            get {
                return ResourceManager.GetString("file_for_offCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Grafica per led spento*.
        /// </summary>
        internal static string file_for_offDescription {
            get {
                return ResourceManager.GetString("file_for_offDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FileLedOn.
        /// </summary>
        internal static string file_for_on {
            get {
                return ResourceManager.GetString("file_for_on", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Grafica (ACCESA).
        /// </summary>
        internal static string file_for_onCat {
            get {
                return ResourceManager.GetString("file_for_onCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Grafica per led ACCESA*.
        /// </summary>
        internal static string file_for_onDescription {
            get {
                return ResourceManager.GetString("file_for_onDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a default_obj_label.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Descriizone per la tipologia di led configurato*.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object name (usato nell&apos;html).
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a rgb_element.
        /// </summary>
        internal static string rgb_element {
            get {
                return ResourceManager.GetString("rgb_element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RGB element.
        /// </summary>
        internal static string rgb_elementCat {
            get {
                return ResourceManager.GetString("rgb_elementCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a - 2 element for RGB led where the first is the starting color and the second is the ending color*.
        ///*- 3 element for RGB led where [1] is R, [2] is G and [3] is B*.
        ///*&gt; [1] 0
        ///&gt; [2] 255
        ///&gt; [3] 0*.
        /// </summary>
        internal static string rgb_elementDescription {
            get {
                return ResourceManager.GetString("rgb_elementDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a custom_graph.
        /// </summary>
        internal static string use_custom_graphic {
            get {
                return ResourceManager.GetString("use_custom_graphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Force RGB custom graphics.
        /// </summary>
        internal static string use_custom_graphicCat {
            get {
                return ResourceManager.GetString("use_custom_graphicCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Use RGB custom graphics*.
        /// </summary>
        internal static string use_custom_graphicDescription {
            get {
                return ResourceManager.GetString("use_custom_graphicDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a initState.
        /// </summary>
        internal static string vis_state {
            get {
                return ResourceManager.GetString("vis_state", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stato.
        /// </summary>
        internal static string vis_stateCat {
            get {
                return ResourceManager.GetString("vis_stateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Offset sulla visualizzazione dello stato del led (0 BASSO, 1 ALTO)*.
        /// </summary>
        internal static string vis_stateDescription {
            get {
                return ResourceManager.GetString("vis_stateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a white_max_range.
        /// </summary>
        internal static string white_max_range {
            get {
                return ResourceManager.GetString("white_max_range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a White Max Range Value.
        /// </summary>
        internal static string white_max_rangeCat {
            get {
                return ResourceManager.GetString("white_max_rangeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Max Value for white range*.
        /// </summary>
        internal static string white_max_rangeDescription {
            get {
                return ResourceManager.GetString("white_max_rangeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a white_min_range.
        /// </summary>
        internal static string white_min_range {
            get {
                return ResourceManager.GetString("white_min_range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a White Min Range Value.
        /// </summary>
        internal static string white_min_rangeCat {
            get {
                return ResourceManager.GetString("white_min_rangeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Min Value for white range*.
        /// </summary>
        internal static string white_min_rangeDescription {
            get {
                return ResourceManager.GetString("white_min_rangeDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente tramite la classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen oppure Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX e rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysLogicModule {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysLogicModule() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysLogicModule", typeof(SysLogicModule).Assembly);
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
        ///   Cerca una stringa localizzata simile a File not Found.
        /// </summary>
        internal static string FileNotFoundCaption {
            get {
                return ResourceManager.GetString("FileNotFoundCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &lt;div class=&quot;xdz-data&quot; style=&quot;position: absolute; left: 614px; top: 631px; width: 62px; height: 26px;&quot; data-xdz-id=&quot;23&quot;&gt;
        ///&lt;span class=&quot;xdz-bottom-down&quot;&gt;non trovato&lt;/span&gt;&lt;/div&gt;.
        /// </summary>
        internal static string FileNotFoundMessage {
            get {
                return ResourceManager.GetString("FileNotFoundMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &lt;div class=&quot;xdz-data&quot; style=&quot;position: absolute; left: 614px; top: 631px; width: 62px; height: 26px;&quot; data-xdz-id=&quot;23&quot;&gt;
        ///&lt;span class=&quot;xdz-bottom-down&quot;&gt;Files not Found&lt;/span&gt;&lt;/div&gt;.
        /// </summary>
        internal static string FilesNotFoundMessage {
            get {
                return ResourceManager.GetString("FilesNotFoundMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &lt;svg data-xdz-id=&quot;16&quot; viewBox=&quot;0 0 206 36&quot; width=&quot;206&quot; height=&quot;36&quot; style=&quot;left: 527px; top: 702px; position: absolute; overflow: visible;&quot;&gt;
        /// &lt;defs id=&quot;defs3838&quot;&gt;
        ///&lt;style type=&quot;text/css&quot; id=&quot;current-color-scheme&quot;&gt;
        ///.ColorScheme-Text {
        ///color:#232629;
        ///}
        ///.ColorScheme-Highlight {
        ///color:#3daee9;
        ///}
        ///&lt;/style&gt;
        ///&lt;/defs&gt;&lt;g id=&quot;g3795&quot; transform=&quot;translate(0 -2)&quot;&gt;&lt;style data-xdz-id=&quot;4&quot; transform=&quot;translate(0 -2)&quot; class=&quot;xdz-text-container&quot; type=&quot;text/css&quot;&gt;
        ///.xdz-text {
        ///fill:black;
        ///white-space: pre-wrap;
        ///stroke-width: 0;
        ///font-size: 16px;
        ///font-family: Roboto;
        ///font-style: normal;
        ///font-weight: normal;
        ///Align: bottom;
        ///}
        ///&lt;/style&gt;&lt;text data-xdz-id=&quot;4&quot; transform=&quot;translate(0 -2)&quot; class=&quot;xdz-text&quot; data-xdz-clss=&quot;Object&quot; data-xdz-clss-rel=&quot;Object&quot; y=&quot;28.5&quot; x=&quot;9&quot; stroke-opacity=&quot;1&quot; [il resto della stringa è stato troncato]&quot;;.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scenario.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a LM.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Clicca sul pulsante &quot;...&quot; per selezionare Scenari.
        /// </summary>
        internal static string schemes {
            get {
                return ResourceManager.GetString("schemes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scenario.
        /// </summary>
        internal static string schemesCat {
            get {
                return ResourceManager.GetString("schemesCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modulo di controllo Scenari.
        /// </summary>
        internal static string schemesDescription {
            get {
                return ResourceManager.GetString("schemesDescription", resourceCulture);
            }
        }
    }
}

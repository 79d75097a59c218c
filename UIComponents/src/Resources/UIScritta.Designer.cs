namespace UIComponents.Resources {
    /// <summary>
    ///   Classe di risorse di tipo strongly-typed per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIScritta {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIScritta() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIScritta", typeof(UIScritta).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse di tipo strongly-typed.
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
        ///   Cerca una stringa localizzata simile a Sfondo dichiarazione dei contenuti SIP.
        /// </summary>
        internal static string bg_size_man {
            get {
                return ResourceManager.GetString("bg_size_man", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Immagine.
        /// </summary>
        internal static string bg_size_manCat {
            get {
                return ResourceManager.GetString("bg_size_manCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Larghezza e altezza logiche per l&apos;immagine di sfondo da utilizzare per il calcolo della posizione automatica sul layout.
        /// </summary>
        internal static string bg_size_manDescription {
            get {
                return ResourceManager.GetString("bg_size_manDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa localizzata di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa localizzata di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Specifica la dimensione logica del font che sarà usato per visualizzare la scritta.
        /// </summary>
        internal static string font_size {
            get {
                return ResourceManager.GetString("font_size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Estetica.
        /// </summary>
        internal static string font_sizeCat {
            get {
                return ResourceManager.GetString("font_sizeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Specifica la dimensione logica del font che sarà usato per visualizzare la scritta.
        /// </summary>
        internal static string font_sizeDescription {
            get {
                return ResourceManager.GetString("font_sizeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita font.
        /// </summary>
        internal static string FontEnabled {
            get {
                return ResourceManager.GetString("FontEnabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Estetica.
        /// </summary>
        internal static string FontEnabledCat {
            get {
                return ResourceManager.GetString("FontEnabledCat", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica se i settaggi di carattere inseriti dall&apos;utilizzatore sono abilitati.
        /// </summary>
        internal static string FontEnabledDescription {
            get {
                return ResourceManager.GetString("FontEnabledDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Specifica caratteristiche font.
        /// </summary>
        internal static string FontSelected {
            get {
                return ResourceManager.GetString("FontSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Estetica.
        /// </summary>
        internal static string FontSelectedCat {
            get {
                return ResourceManager.GetString("FontSelectedCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Specifica il carattere che sarà usato per visualizzare la scritta.
        /// </summary>
        internal static string FontSelectedDescription {
            get {
                return ResourceManager.GetString("FontSelectedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Specifica la larghezza del widget che conterrà la scritta.
        /// </summary>
        internal static string max_width {
            get {
                return ResourceManager.GetString("max_width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Estetica.
        /// </summary>
        internal static string max_widthCat {
            get {
                return ResourceManager.GetString("max_widthCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Specifica la larghezza del widget unificato che conterrà la scritta.
        /// </summary>
        internal static string max_widthDescription {
            get {
                return ResourceManager.GetString("max_widthDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Multilinea.
        /// </summary>
        internal static string multiline {
            get {
                return ResourceManager.GetString("multiline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Estetica.
        /// </summary>
        internal static string multilineCat {
            get {
                return ResourceManager.GetString("multilineCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Se abilitato, permette di andare a capo.
        /// </summary>
        internal static string multilineDescription {
            get {
                return ResourceManager.GetString("multilineDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome dell&apos;oggetto.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Denominazione oggetto nel formato IDENTIFICATIVO.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mostra in lista.
        /// </summary>
        internal static string show_in_list {
            get {
                return ResourceManager.GetString("show_in_list", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stile:.
        /// </summary>
        internal static string show_in_listCat {
            get {
                return ResourceManager.GetString("show_in_listCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica se l&apos;oggetto deve apparire in lista.
        /// </summary>
        internal static string show_in_listDescription {
            get {
                return ResourceManager.GetString("show_in_listDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Allineamento testo.
        /// </summary>
        internal static string text_alignment {
            get {
                return ResourceManager.GetString("text_alignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Estetica.
        /// </summary>
        internal static string text_alignmentCat {
            get {
                return ResourceManager.GetString("text_alignmentCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modalità di allineamento della scritta.
        /// </summary>
        internal static string text_alignmentDescription {
            get {
                return ResourceManager.GetString("text_alignmentDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Colore testo.
        /// </summary>
        internal static string text_color {
            get {
                return ResourceManager.GetString("text_color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Estetica.
        /// </summary>
        internal static string text_colorCat {
            get {
                return ResourceManager.GetString("text_colorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Colore del testo in formato HTML.
        /// </summary>
        internal static string text_colorDescription {
            get {
                return ResourceManager.GetString("text_colorDescription", resourceCulture);
            }
        }
    }
}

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
    internal class UIGenericFeedback {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIGenericFeedback() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIGenericFeedback", typeof(UIGenericFeedback).Assembly);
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
        
        internal static string bg_size {
            get {
                return ResourceManager.GetString("bg_size", resourceCulture);
            }
        }
        
        internal static string bg_sizeCat {
            get {
                return ResourceManager.GetString("bg_sizeCat", resourceCulture);
            }
        }
        
        internal static string bg_sizeDescription {
            get {
                return ResourceManager.GetString("bg_sizeDescription", resourceCulture);
            }
        }
        
        internal static string bg_visible {
            get {
                return ResourceManager.GetString("bg_visible", resourceCulture);
            }
        }
        
        internal static string bg_visibleCat {
            get {
                return ResourceManager.GetString("bg_visibleCat", resourceCulture);
            }
        }
        
        internal static string bg_visibleDescription {
            get {
                return ResourceManager.GetString("bg_visibleDescription", resourceCulture);
            }
        }
        
        internal static string confirm_changes {
            get {
                return ResourceManager.GetString("confirm_changes", resourceCulture);
            }
        }
        
        internal static string confirm_title {
            get {
                return ResourceManager.GetString("confirm_title", resourceCulture);
            }
        }
        
        internal static string data_source {
            get {
                return ResourceManager.GetString("data_source", resourceCulture);
            }
        }
        
        internal static string data_sourceCat {
            get {
                return ResourceManager.GetString("data_sourceCat", resourceCulture);
            }
        }
        
        internal static string data_sourceDescription {
            get {
                return ResourceManager.GetString("data_sourceDescription", resourceCulture);
            }
        }
        
        internal static string data_type {
            get {
                return ResourceManager.GetString("data_type", resourceCulture);
            }
        }
        
        internal static string data_typeCat {
            get {
                return ResourceManager.GetString("data_typeCat", resourceCulture);
            }
        }
        
        internal static string data_typeDescription {
            get {
                return ResourceManager.GetString("data_typeDescription", resourceCulture);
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
        
        internal static string default_state {
            get {
                return ResourceManager.GetString("default_state", resourceCulture);
            }
        }
        
        internal static string default_stateCat {
            get {
                return ResourceManager.GetString("default_stateCat", resourceCulture);
            }
        }
        
        internal static string default_stateDescription {
            get {
                return ResourceManager.GetString("default_stateDescription", resourceCulture);
            }
        }
        
        internal static string fb_group {
            get {
                return ResourceManager.GetString("fb_group", resourceCulture);
            }
        }
        
        internal static string fb_groupCat {
            get {
                return ResourceManager.GetString("fb_groupCat", resourceCulture);
            }
        }
        
        internal static string fb_groupDescription {
            get {
                return ResourceManager.GetString("fb_groupDescription", resourceCulture);
            }
        }
        
        internal static string gr_type {
            get {
                return ResourceManager.GetString("gr_type", resourceCulture);
            }
        }
        
        internal static string gr_typeCat {
            get {
                return ResourceManager.GetString("gr_typeCat", resourceCulture);
            }
        }
        
        internal static string gr_typeDescription {
            get {
                return ResourceManager.GetString("gr_typeDescription", resourceCulture);
            }
        }
        
        internal static string obj_size {
            get {
                return ResourceManager.GetString("obj_size", resourceCulture);
            }
        }
        
        internal static string obj_sizeCat {
            get {
                return ResourceManager.GetString("obj_sizeCat", resourceCulture);
            }
        }
        
        internal static string obj_sizeDescription {
            get {
                return ResourceManager.GetString("obj_sizeDescription", resourceCulture);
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
        
        internal static string SkipDelay {
            get {
                return ResourceManager.GetString("SkipDelay", resourceCulture);
            }
        }
        
        internal static string SkipDelayCat {
            get {
                return ResourceManager.GetString("SkipDelayCat", resourceCulture);
            }
        }
        
        internal static string SkipDelayDescription {
            get {
                return ResourceManager.GetString("SkipDelayDescription", resourceCulture);
            }
        }
        
        internal static string states {
            get {
                return ResourceManager.GetString("states", resourceCulture);
            }
        }
        
        internal static string statesCat {
            get {
                return ResourceManager.GetString("statesCat", resourceCulture);
            }
        }
        
        internal static string statesDescription {
            get {
                return ResourceManager.GetString("statesDescription", resourceCulture);
            }
        }
        
        internal static string status_from_sys {
            get {
                return ResourceManager.GetString("status_from_sys", resourceCulture);
            }
        }
        
        internal static string status_from_sysCat {
            get {
                return ResourceManager.GetString("status_from_sysCat", resourceCulture);
            }
        }
        
        internal static string status_from_sysDescription {
            get {
                return ResourceManager.GetString("status_from_sysDescription", resourceCulture);
            }
        }
        
        internal static string text_alignment {
            get {
                return ResourceManager.GetString("text_alignment", resourceCulture);
            }
        }
        
        internal static string text_alignmentCat {
            get {
                return ResourceManager.GetString("text_alignmentCat", resourceCulture);
            }
        }
        
        internal static string text_alignmentDescription {
            get {
                return ResourceManager.GetString("text_alignmentDescription", resourceCulture);
            }
        }
        
        internal static string use_background {
            get {
                return ResourceManager.GetString("use_background", resourceCulture);
            }
        }
        
        internal static string use_backgroundCat {
            get {
                return ResourceManager.GetString("use_backgroundCat", resourceCulture);
            }
        }
        
        internal static string use_backgroundDescription {
            get {
                return ResourceManager.GetString("use_backgroundDescription", resourceCulture);
            }
        }
        
        internal static string visu_state {
            get {
                return ResourceManager.GetString("visu_state", resourceCulture);
            }
        }
        
        internal static string visu_stateCat {
            get {
                return ResourceManager.GetString("visu_stateCat", resourceCulture );
            }
        }
        
        internal static string visu_stateDescription {
            get {
                return ResourceManager.GetString("visu_stateDescription", resourceCulture);
            }
        }
    }
}

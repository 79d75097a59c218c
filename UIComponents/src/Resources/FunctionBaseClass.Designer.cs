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
    internal class FunctionBaseClass {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FunctionBaseClass() {
        }
        
        /// <summary>
        ///   Restituisce la cache di ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.FunctionBaseClass", typeof(FunctionBaseClass).Assembly);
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
        ///   Cerca una stringa localizzata simile a act.
        /// </summary>
        internal static string act {
            get {
                return ResourceManager.GetString("act", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Action.
        /// </summary>
        internal static string actCat {
            get {
                return ResourceManager.GetString("actCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object action, define the action on click.
        /// </summary>
        internal static string actDescription {
            get {
                return ResourceManager.GetString("actDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a font_is_enabled.
        /// </summary>
        internal static string FontEnabled {
            get {
                return ResourceManager.GetString("FontEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Other.
        /// </summary>
        internal static string FontEnabledCat {
            get {
                return ResourceManager.GetString("FontEnabledCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FontSelected is used when we can select the font.
        /// </summary>
        internal static string FontEnabledDescription {
            get {
                return ResourceManager.GetString("FontEnabledDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a font_selected.
        /// </summary>
        internal static string FontSelected {
            get {
                return ResourceManager.GetString("FontSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Other.
        /// </summary>
        internal static string FontSelectedCat {
            get {
                return ResourceManager.GetString("FontSelectedCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FontSelected is used to store the selected font_familiy.
        /// </summary>
        internal static string FontSelectedDescription {
            get {
                return ResourceManager.GetString("FontSelectedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a guid.
        /// </summary>
        internal static string guid {
            get {
                return ResourceManager.GetString("guid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string guidCat {
            get {
                return ResourceManager.GetString("guidCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object ID.
        /// </summary>
        internal static string guidDescription {
            get {
                return ResourceManager.GetString("guidDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a id.
        /// </summary>
        internal static string index {
            get {
                return ResourceManager.GetString("index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string indexCat {
            get {
                return ResourceManager.GetString("indexCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object ID.
        /// </summary>
        internal static string indexDescription {
            get {
                return ResourceManager.GetString("indexDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a object_name.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Other.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a name_description.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a visualize_general_component_translations.
        /// </summary>
        internal static string VisualizeGenericComponentTranslations {
            get {
                return ResourceManager.GetString("VisualizeGenericComponentTranslations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Description Items.
        /// </summary>
        internal static string VisualizeGenericComponentTranslationsCat {
            get {
                return ResourceManager.GetString("VisualizeGenericComponentTranslationsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a visualize_general_component_translations_description.
        /// </summary>
        internal static string VisualizeGenericComponentTranslationsDescription {
            get {
                return ResourceManager.GetString("VisualizeGenericComponentTranslationsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string WorkingAreaLabel {
            get {
                return ResourceManager.GetString("WorkingAreaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Other.
        /// </summary>
        internal static string WorkingAreaLabelCat {
            get {
                return ResourceManager.GetString("WorkingAreaLabelCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generic.
        /// </summary>
        internal static string WorkingAreaLabelDescription {
            get {
                return ResourceManager.GetString("WorkingAreaLabelDescription", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

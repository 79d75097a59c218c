namespace UIComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Pagina_class {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Pagina_class() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.Pagina_class", typeof(Pagina_class).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BackgroundColor {
            get {
                return ResourceManager.GetString("BackgroundColor", resourceCulture);
            }
        }
        
        internal static string BackgroundColorCat {
            get {
                return ResourceManager.GetString("BackgroundColorCat", resourceCulture);
            }
        }
        
        internal static string BackgroundColorDescription {
            get {
                return ResourceManager.GetString("BackgroundColorDescription", resourceCulture);
            }
        }
        
        internal static string BackGroundFillMode {
            get {
                return ResourceManager.GetString("BackGroundFillMode", resourceCulture);
            }
        }
        
        internal static string BackGroundFillModeCat {
            get {
                return ResourceManager.GetString("BackGroundFillModeCat", resourceCulture);
            }
        }
        
        internal static string BackGroundFillModeDescription {
            get {
                return ResourceManager.GetString("BackGroundFillModeDescription", resourceCulture);
            }
        }
        
        internal static string BackgroundImageEnabled {
            get {
                return ResourceManager.GetString("BackgroundImageEnabled", resourceCulture);
            }
        }
        
        internal static string BackgroundImageEnabledCat {
            get {
                return ResourceManager.GetString("BackgroundImageEnabledCat", resourceCulture);
            }
        }
        
        internal static string BackgroundImageEnabledDescription {
            get {
                return ResourceManager.GetString("BackgroundImageEnabledDescription", resourceCulture);
            }
        }
        
        internal static string BackgroundImageOpacity {
            get {
                return ResourceManager.GetString("BackgroundImageOpacity", resourceCulture);
            }
        }
        
        internal static string BackgroundImageOpacityCat {
            get {
                return ResourceManager.GetString("BackgroundImageOpacityCat", resourceCulture);
            }
        }
        
        internal static string BackgroundImageOpacityDescription {
            get {
                return ResourceManager.GetString("BackgroundImageOpacityDescription", resourceCulture);
            }
        }
        
        internal static string BackgroundImageSelected {
            get {
                return ResourceManager.GetString("BackgroundImageSelected", resourceCulture);
            }
        }
        
        internal static string BackgroundImageSelectedCat {
            get {
                return ResourceManager.GetString("BackgroundImageSelectedCat", resourceCulture);
            }
        }
        
        internal static string BackgroundImageSelectedDescription {
            get {
                return ResourceManager.GetString("BackgroundImageSelectedDescription", resourceCulture);
            }
        }
        
        internal static string BackgroundVisible {
            get {
                return ResourceManager.GetString("BackgroundVisible", resourceCulture);
            }
        }
        
        internal static string BackgroundVisibleCat {
            get {
                return ResourceManager.GetString("BackgroundVisibleCat", resourceCulture);
            }
        }
        
        internal static string BackgroundVisibleDescription {
            get {
                return ResourceManager.GetString("BackgroundVisibleDescription", resourceCulture);
            }
        }
        
        internal static string BiometricalProtection {
            get {
                return ResourceManager.GetString("BiometricalProtection", resourceCulture);
            }
        }
        
        internal static string BiometricalProtectionCat {
            get {
                return ResourceManager.GetString("BiometricalProtectionCat", resourceCulture);
            }
        }
        
        internal static string BiometricalProtectionDescription {
            get {
                return ResourceManager.GetString("BiometricalProtectionDescription", resourceCulture);
            }
        }
        
        internal static string CustomBackGroud {
            get {
                return ResourceManager.GetString("CustomBackGroud", resourceCulture);
            }
        }
        
        internal static string CustomBackGroudCat {
            get {
                return ResourceManager.GetString("CustomBackGroudCat", resourceCulture);
            }
        }
        
        internal static string CustomBackGroudDescription {
            get {
                return ResourceManager.GetString("CustomBackGroudDescription", resourceCulture);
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
        
        internal static string FontEnabled {
            get {
                return ResourceManager.GetString("FontEnabled", resourceCulture);
            }
        }
        
        internal static string FontEnabledCat {
            get {
                return ResourceManager.GetString("FontEnabledCat", resourceCulture);
            }
        }
        
        internal static string FontEnabledDescription {
            get {
                return ResourceManager.GetString("FontEnabledDescription", resourceCulture);
            }
        }
        
        internal static string FontSelected {
            get {
                return ResourceManager.GetString("FontSelected", resourceCulture);
            }
        }
        
        internal static string FontSelectedCat {
            get {
                return ResourceManager.GetString("FontSelectedCat", resourceCulture);
            }
        }
        
        internal static string FontSelectedDescription {
            get {
                return ResourceManager.GetString("FontSelectedDescription", resourceCulture);
            }
        }
        
        internal static string guid {
            get {
                return ResourceManager.GetString("guid", resourceCulture);
            }
        }
        
        internal static string guidCat {
            get {
                return ResourceManager.GetString("guidCat", resourceCulture);
            }
        }
        
        internal static string guidDescription {
            get {
                return ResourceManager.GetString("guidDescription", resourceCulture);
            }
        }
        
        internal static string icon {
            get {
                return ResourceManager.GetString("icon", resourceCulture);
            }
        }
        
        internal static string iconCat {
            get {
                return ResourceManager.GetString("iconCat", resourceCulture);
            }
        }
        
        internal static string iconDescription {
            get {
                return ResourceManager.GetString("iconDescription", resourceCulture);
            }
        }
        
        internal static string index {
            get {
                return ResourceManager.GetString("index", resourceCulture);
            }
        }
        
        internal static string indexCat {
            get {
                return ResourceManager.GetString("indexCat", resourceCulture);
            }
        }
        
        internal static string indexDescription {
            get {
                return ResourceManager.GetString("indexDescription", resourceCulture);
            }
        }
        
        internal static string IsHidden {
            get {
                return ResourceManager.GetString("IsHidden", resourceCulture);
            }
        }
        
        internal static string IsHiddenCat {
            get {
                return ResourceManager.GetString("IsHiddenCat", resourceCulture);
            }
        }
        
        internal static string IsHiddenDescription {
            get {
                return ResourceManager.GetString("IsHiddenDescription", resourceCulture);
            }
        }
        
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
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
        
        internal static string pin_code {
            get {
                return ResourceManager.GetString("pin_code", resourceCulture);
            }
        }
        
        internal static string pin_codeCat {
            get {
                return ResourceManager.GetString("pin_codeCat", resourceCulture);
            }
        }
        
        internal static string pin_codeDescription {
            get {
                return ResourceManager.GetString("pin_codeDescription", resourceCulture);
            }
        }
        
        internal static string pin_protected {
            get {
                return ResourceManager.GetString("pin_protected", resourceCulture);
            }
        }
        
        internal static string pin_protectedCat {
            get {
                return ResourceManager.GetString("pin_protectedCat", resourceCulture);
            }
        }
        
        internal static string pin_protectedDescription {
            get {
                return ResourceManager.GetString("pin_protectedDescription", resourceCulture);
            }
        }
        
        internal static string restrictions {
            get {
                return ResourceManager.GetString("restrictions", resourceCulture);
            }
        }
        
        internal static string restrictionsCat {
            get {
                return ResourceManager.GetString("restrictionsCat", resourceCulture);
            }
        }
        
        internal static string restrictionsDescription {
            get {
                return ResourceManager.GetString("restrictionsDescription", resourceCulture);
            }
        }
        
        internal static string UseCustomImageAsBackground {
            get {
                return ResourceManager.GetString("UseCustomImageAsBackground", resourceCulture);
            }
        }
        
        internal static string UseCustomImageAsBackgroundCat {
            get {
                return ResourceManager.GetString("UseCustomImageAsBackgroundCat", resourceCulture);
            }
        }
        
        internal static string UseCustomImageAsBackgroundDescription {
            get {
                return ResourceManager.GetString("UseCustomImageAsBackgroundDescription", resourceCulture);
            }
        }
        
        internal static string VisualizeGenericComponentTranslations {
            get {
                return ResourceManager.GetString("VisualizeGenericComponentTranslations", resourceCulture);
            }
        }
        
        internal static string VisualizeGenericComponentTranslationsCat {
            get {
                return ResourceManager.GetString("VisualizeGenericComponentTranslationsCat", resourceCulture);
            }
        }
        
        internal static string VisualizeGenericComponentTranslationsDescription {
            get {
                return ResourceManager.GetString("VisualizeGenericComponentTranslationsDescription", resourceCulture);
            }
        }
        
        internal static string web {
            get {
                return ResourceManager.GetString("web", resourceCulture);
            }
        }
        
        internal static string webCat {
            get {
                return ResourceManager.GetString("webCat", resourceCulture);
            }
        }
        
        internal static string webDescription {
            get {
                return ResourceManager.GetString("webDescription", resourceCulture);
            }
        }
        
        internal static string WorkingAreaLabel {
            get {
                return ResourceManager.GetString("WorkingAreaLabel", resourceCulture);
            }
        }
        
        internal static string WorkingAreaLabelCat {
            get {
                return ResourceManager.GetString("WorkingAreaLabelCat", resourceCulture);
            }
        }
        
        internal static string WorkingAreaLabelDescription {
            get {
                return ResourceManager.GetString("WorkingAreaLabelDescription", resourceCulture);
            }
        }
    }
}

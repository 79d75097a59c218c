namespace UIComponents.Resources
{
    /// <summary>
    ///   Classe de recurso fortemente tipada, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie seu projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIGenericFeedbackState {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIGenericFeedbackState() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIGenericFeedbackState", typeof(UIGenericFeedbackState).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentCulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipada.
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
        
        internal static string bg_alpha {
            get {
                return ResourceManager.GetString("bg_alpha", resourceCulture);
            }
        }
        
        internal static string bg_alphaCat {
            get {
                return ResourceManager.GetString("bg_alphaCat", resourceCulture);
            }
        }
        
        internal static string bg_alphaDescription {
            get {
                return ResourceManager.GetString("bg_alphaDescription", resourceCulture);
            }
        }
        
        internal static string bg_border_color {
            get {
                return ResourceManager.GetString("bg_border_color", resourceCulture);
            }
        }
        
        internal static string bg_border_colorCat {
            get {
                return ResourceManager.GetString("bg_border_colorCat", resourceCulture);
            }
        }
        
        internal static string bg_border_colorDescription {
            get {
                return ResourceManager.GetString("bg_border_colorDescription", resourceCulture);
            }
        }
        
        internal static string bg_border_thickness {
            get {
                return ResourceManager.GetString("bg_border_thickness", resourceCulture);
            }
        }
        
        internal static string bg_border_thicknessCat {
            get {
                return ResourceManager.GetString("bg_border_thicknessCat", resourceCulture);
            }
        }
        
        internal static string bg_border_thicknessDescription {
            get {
                return ResourceManager.GetString("bg_border_thicknessDescription", resourceCulture);
            }
        }
        
        internal static string bg_color {
            get {
                return ResourceManager.GetString("bg_color", resourceCulture);
            }
        }
        
        internal static string bg_colorCat {
            get {
                return ResourceManager.GetString("bg_colorCat", resourceCulture);
            }
        }
        
        internal static string bg_colorDescription {
            get {
                return ResourceManager.GetString("bg_colorDescription", resourceCulture);
            }
        }
        
        internal static string bg_opacity {
            get {
                return ResourceManager.GetString("bg_opacity", resourceCulture);
            }
        }
        
        internal static string bg_opacityCat {
            get {
                return ResourceManager.GetString("bg_opacityCat", resourceCulture);
            }
        }
        
        internal static string bg_opacityDescription {
            get {
                return ResourceManager.GetString("bg_opacityDescription", resourceCulture);
            }
        }
        
        internal static string bg_radius {
            get {
                return ResourceManager.GetString("bg_radius", resourceCulture);
            }
        }
        
        internal static string bg_radiusCat {
            get {
                return ResourceManager.GetString("bg_radiusCat", resourceCulture);
            }
        }
        
        internal static string bg_radiusDescription {
            get {
                return ResourceManager.GetString("bg_radiusDescription", resourceCulture);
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
        
        internal static string criteria {
            get {
                return ResourceManager.GetString("criteria", resourceCulture);
            }
        }
        
        internal static string criteriaCat {
            get {
                return ResourceManager.GetString("criteriaCat", resourceCulture);
            }
        }
        
        internal static string criteriaDescription {
            get {
                return ResourceManager.GetString("criteriaDescription", resourceCulture);
            }
        }
        
        internal static string Default_name {
            get {
                return ResourceManager.GetString("Default_name", resourceCulture);
            }
        }
        
        internal static string Editor_title {
            get {
                return ResourceManager.GetString("Editor_title", resourceCulture);
            }
        }
        
        internal static string EnableFlashState {
            get {
                return ResourceManager.GetString("EnableFlashState", resourceCulture);
            }
        }
        
        internal static string EnableFlashStateCat {
            get {
                return ResourceManager.GetString("EnableFlashStateCat", resourceCulture);
            }
        }
        
        internal static string EnableFlashStateDescription {
            get {
                return ResourceManager.GetString("EnableFlashStateDescription", resourceCulture);
            }
        }

        internal static string ExtraTextWorkingAreaLabel {
            get {
                return ResourceManager.GetString("ExtraTextWorkingAreaLabel", resourceCulture);
            }
        }

        internal static string ExtraTextWorkingAreaLabelCat {
            get {
                return ResourceManager.GetString("ExtraTextWorkingAreaLabelCat", resourceCulture);
            }
        }

        internal static string ExtraTextWorkingAreaLabelDescription {
            get {
                return ResourceManager.GetString("ExtraTextWorkingAreaLabelDescription", resourceCulture);
            }
        }

        internal static string file_for_graphic {
            get {
                return ResourceManager.GetString("file_for_graphic", resourceCulture);
            }
        }
        
        internal static string file_for_graphicCat {
            get {
                return ResourceManager.GetString("file_for_graphicCat", resourceCulture);
            }
        }
        
        internal static string file_for_graphicDescription {
            get {
                return ResourceManager.GetString("file_for_graphicDescription", resourceCulture);
            }
        }
        
        internal static string fit_always {
            get {
                return ResourceManager.GetString("fit_always", resourceCulture);
            }
        }
        
        internal static string fit_alwaysCat {
            get {
                return ResourceManager.GetString("fit_alwaysCat", resourceCulture);
            }
        }
        
        internal static string fit_alwaysDescription {
            get {
                return ResourceManager.GetString("fit_alwaysDescription", resourceCulture);
            }
        }
        
        internal static string FlashRate {
            get {
                return ResourceManager.GetString("FlashRate", resourceCulture);
            }
        }
        
        internal static string FlashRateCat {
            get {
                return ResourceManager.GetString("FlashRateCat", resourceCulture);
            }
        }
        
        internal static string FlashRateDescription {
            get {
                return ResourceManager.GetString("FlashRateDescription", resourceCulture);
            }
        }
        
        internal static string font_size {
            get {
                return ResourceManager.GetString("font_size", resourceCulture);
            }
        }
        
        internal static string font_sizeCat {
            get {
                return ResourceManager.GetString("font_sizeCat", resourceCulture);
            }
        }
        
        internal static string font_sizeDescription {
            get {
                return ResourceManager.GetString("font_sizeDescription", resourceCulture);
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

        internal static string hold_command {
            get {
                return ResourceManager.GetString("hold_command", resourceCulture);
            }
        }
        
        internal static string hold_commandCat {
            get {
                return ResourceManager.GetString("hold_commandCat", resourceCulture);
            }
        }
        
        internal static string hold_commandDescription {
            get {
                return ResourceManager.GetString("hold_commandDescription", resourceCulture);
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
        
        internal static string image {
            get {
                return ResourceManager.GetString("image", resourceCulture);
            }
        }
        
        internal static string imageCat {
            get {
                return ResourceManager.GetString("imageCat", resourceCulture);
            }
        }
        
        internal static string imageDescription {
            get {
                return ResourceManager.GetString("imageDescription", resourceCulture);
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
        
        internal static string invalid_value {
            get {
                return ResourceManager.GetString("invalid_value", resourceCulture);
            }
        }

        internal static string max_height {
            get {
                return ResourceManager.GetString("max_height", resourceCulture);
            }
        }

        internal static string max_heightCat {
            get {
                return ResourceManager.GetString("max_heightCat", resourceCulture);
            }
        }

        internal static string max_heightDescription {
            get {
                return ResourceManager.GetString("max_heightDescription", resourceCulture);
            }
        }

        internal static string max_width {
            get {
                return ResourceManager.GetString("max_width", resourceCulture);
            }
        }

        internal static string max_widthCat {
            get {
                return ResourceManager.GetString("max_widthCat", resourceCulture);
            }
        }

        internal static string max_widthDescription {
            get {
                return ResourceManager.GetString("max_widthDescription", resourceCulture);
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
        
        internal static string normal_command {
            get {
                return ResourceManager.GetString("normal_command", resourceCulture);
            }
        }
        
        internal static string normal_commandCat {
            get {
                return ResourceManager.GetString("normal_commandCat", resourceCulture);
            }
        }
        
        internal static string normal_commandDescription {
            get {
                return ResourceManager.GetString("normal_commandDescription", resourceCulture);
            }
        }
        
        internal static string prefix_string {
            get {
                return ResourceManager.GetString("prefix_string", resourceCulture);
            }
        }
        
        internal static string prefix_stringCat {
            get {
                return ResourceManager.GetString("prefix_stringCat", resourceCulture);
            }
        }
        
        internal static string prefix_stringDescription {
            get {
                return ResourceManager.GetString("prefix_stringDescription", resourceCulture);
            }
        }
        
        internal static string send_string {
            get {
                return ResourceManager.GetString("send_string", resourceCulture);
            }
        }
        
        internal static string send_stringCat {
            get {
                return ResourceManager.GetString("send_stringCat", resourceCulture);
            }
        }
        
        internal static string send_stringDescription {
            get {
                return ResourceManager.GetString("send_stringDescription", resourceCulture);
            }
        }
        
        internal static string text {
            get {
                return ResourceManager.GetString("text", resourceCulture);
            }
        }
        
        internal static string text_color {
            get {
                return ResourceManager.GetString("text_color", resourceCulture);
            }
        }
        
        internal static string text_colorCat {
            get {
                return ResourceManager.GetString("text_colorCat", resourceCulture);
            }
        }
        
        internal static string text_colorDescription {
            get {
                return ResourceManager.GetString("text_colorDescription", resourceCulture);
            }
        }
        
        internal static string text_thresold {
            get {
                return ResourceManager.GetString("text_thresold", resourceCulture);
            }
        }
        
        internal static string text_thresoldCat {
            get {
                return ResourceManager.GetString("text_thresoldCat", resourceCulture);
            }
        }
        
        internal static string text_thresoldDescription {
            get {
                return ResourceManager.GetString("text_thresoldDescription", resourceCulture);
            }
        }
        
        internal static string textCat {
            get {
                return ResourceManager.GetString("textCat", resourceCulture);
            }
        }
        
        internal static string textDescription {
            get {
                return ResourceManager.GetString("textDescription", resourceCulture);
            }
        }

        internal static string thresold {
            get {
                return ResourceManager.GetString("thresold", resourceCulture);
            }
        }

        internal static string thresoldCat {
            get {
                return ResourceManager.GetString("thresoldCat", resourceCulture);
            }
        }

        internal static string thresoldDescription {
            get {
                return ResourceManager.GetString("thresoldDescription", resourceCulture);
            }
        }

        internal static string use_hold_command {
            get {
                return ResourceManager.GetString("use_hold_command", resourceCulture);
            }
        }

        internal static string use_hold_commandCat {
            get {
                return ResourceManager.GetString("use_hold_commandCat", resourceCulture);
            }
        }

        internal static string use_hold_commandDescription {
            get {
                return ResourceManager.GetString("use_hold_commandDescription", resourceCulture);
            }
        }

        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

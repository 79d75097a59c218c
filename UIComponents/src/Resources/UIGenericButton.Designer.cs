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
    internal class UIGenericButton {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIGenericButton() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIGenericButton", typeof(UIGenericButton).Assembly);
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

        internal static string command {
            get {
                return ResourceManager.GetString("command", resourceCulture);
            }
        }

        internal static string commandCat {
            get {
                return ResourceManager.GetString("commandCat", resourceCulture);
            }
        }

        internal static string commandDescription {
            get {
                return ResourceManager.GetString("commandDescription", resourceCulture);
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

        internal static string extra_label {
            get {
                return ResourceManager.GetString("extra_label", resourceCulture);
            }
        }

        internal static string extra_labelCat {
            get {
                return ResourceManager.GetString("extra_labelCat", resourceCulture);
            }
        }

        internal static string extra_labelDescription {
            get {
                return ResourceManager.GetString("extra_labelDescription", resourceCulture);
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

        internal static string file_for_pressed {
            get {
                return ResourceManager.GetString("file_for_pressed", resourceCulture);
            }
        }
        
        internal static string file_for_pressedCat {
            get {
                return ResourceManager.GetString("file_for_pressedCat", resourceCulture);
            }
        }
        
        internal static string file_for_pressedDescription {
            get {
                return ResourceManager.GetString("file_for_pressedDescription", resourceCulture);
            }
        }
        
        internal static string file_for_released {
            get {
                return ResourceManager.GetString("file_for_released", resourceCulture);
            }
        }
        
        internal static string file_for_releasedCat {
            get {
                return ResourceManager.GetString("file_for_releasedCat", resourceCulture);
            }
        }
        
        internal static string file_for_releasedDescription {
            get {
                return ResourceManager.GetString("file_for_releasedDescription", resourceCulture);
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
        
        internal static string font_type {
            get {
                return ResourceManager.GetString("font_type", resourceCulture);
            }
        }
        
        internal static string font_typeCat {
            get {
                return ResourceManager.GetString("font_typeCat", resourceCulture);
            }
        }
        
        internal static string font_typeDescription {
            get {
                return ResourceManager.GetString("font_typeDescription", resourceCulture);
            }
        }

        internal static string graphic_index {
            get {
                return ResourceManager.GetString("graphic_index", resourceCulture);
            }
        }

        internal static string graphic_indexCat {
            get {
                return ResourceManager.GetString("graphic_indexCat", resourceCulture);
            }
        }

        internal static string graphic_indexDescription {
            get {
                return ResourceManager.GetString("graphic_indexDescription", resourceCulture);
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
        
        internal static string SizeType {
            get {
                return ResourceManager.GetString("SizeType", resourceCulture);
            }
        }
        
        internal static string SizeTypeCat {
            get {
                return ResourceManager.GetString("SizeTypeCat", resourceCulture);
            }
        }
        
        internal static string SizeTypeDescription {
            get {
                return ResourceManager.GetString("SizeTypeDescription", resourceCulture);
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

        internal static string use_custom_graphic {
            get {
                return ResourceManager.GetString("use_custom_graphic", resourceCulture);
            }
        }

        internal static string use_custom_graphicCat {
            get {
                return ResourceManager.GetString("use_custom_graphicCat", resourceCulture);
            }
        }

        internal static string use_custom_graphicDescription {
            get {
                return ResourceManager.GetString("use_custom_graphicDescription", resourceCulture);
            }
        }
    }
}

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
    internal class UILedRGBTrendLine {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UILedRGBTrendLine() {
        }

        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UILedRGBTrendLine", typeof(UILedRGBTrendLine).Assembly);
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

        internal static string brightness {
            get {
                return ResourceManager.GetString("brightness", resourceCulture);
            }
        }

        internal static string brightness_color {
            get {
                return ResourceManager.GetString("brightness_color", resourceCulture);
            }
        }

        internal static string brightness_colorCat {
            get {
                return ResourceManager.GetString("brightness_colorCat", resourceCulture);
            }
        }

        internal static string brightness_colorDescription {
            get {
                return ResourceManager.GetString("brightness_colorDescription", resourceCulture);
            }
        }

        internal static string brightnessCat {
            get {
                return ResourceManager.GetString("brightnessCat", resourceCulture);
            }
        }

        internal static string brightnessDescription {
            get {
                return ResourceManager.GetString("brightnessDescription", resourceCulture);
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
    }
}

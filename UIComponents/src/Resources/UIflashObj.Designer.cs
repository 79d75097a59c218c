namespace UIComponents.Resources
{
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class UIflashObj
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIflashObj()
        {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIflashObj", typeof(UIflashObj).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string bg_border_color
        {
            get
            {
                return ResourceManager.GetString("bg_border_color", resourceCulture);
            }
        }

        internal static string bg_border_colorCat
        {
            get
            {
                return ResourceManager.GetString("bg_border_colorCat", resourceCulture);
            }
        }

        internal static string bg_border_colorDescription
        {
            get
            {
                return ResourceManager.GetString("bg_border_colorDescription", resourceCulture);
            }
        }

        internal static string bg_border_thickness
        {
            get
            {
                return ResourceManager.GetString("bg_border_thickness", resourceCulture);
            }
        }

        internal static string bg_border_thicknessCat
        {
            get
            {
                return ResourceManager.GetString("bg_border_thicknessCat", resourceCulture);
            }
        }

        internal static string bg_border_thicknessDescription
        {
            get
            {
                return ResourceManager.GetString("bg_border_thicknessDescription", resourceCulture);
            }
        }

        internal static string bg_color
        {
            get
            {
                return ResourceManager.GetString("bg_color", resourceCulture);
            }
        }

        internal static string bg_colorCat
        {
            get
            {
                return ResourceManager.GetString("bg_colorCat", resourceCulture);
            }
        }

        internal static string bg_colorDescription
        {
            get
            {
                return ResourceManager.GetString("bg_colorDescription", resourceCulture);
            }
        }

        internal static string bg_opacity
        {
            get
            {
                return ResourceManager.GetString("bg_opacity", resourceCulture);
            }
        }

        internal static string bg_opacityCat
        {
            get
            {
                return ResourceManager.GetString("bg_opacityCat", resourceCulture);
            }
        }

        internal static string bg_opacityDescription
        {
            get
            {
                return ResourceManager.GetString("bg_opacityDescription", resourceCulture);
            }
        }

        internal static string bg_radius
        {
            get
            {
                return ResourceManager.GetString("bg_radius", resourceCulture);
            }
        }

        internal static string bg_radiusCat
        {
            get
            {
                return ResourceManager.GetString("bg_radiusCat", resourceCulture);
            }
        }

        internal static string bg_radiusDescription
        {
            get
            {
                return ResourceManager.GetString("bg_radiusDescription", resourceCulture);
            }
        }

        internal static string bg_size
        {
            get
            {
                return ResourceManager.GetString("bg_size", resourceCulture);
            }
        }

        internal static string bg_sizeCat
        {
            get
            {
                return ResourceManager.GetString("bg_sizeCat", resourceCulture);
            }
        }

        internal static string bg_sizeDescription
        {
            get
            {
                return ResourceManager.GetString("bg_sizeDescription", resourceCulture);
            }
        }

        internal static string bg_visible
        {
            get
            {
                return ResourceManager.GetString("bg_visible", resourceCulture);
            }
        }

        internal static string bg_visibleCat
        {
            get
            {
                return ResourceManager.GetString("bg_visibleCat", resourceCulture);
            }
        }

        internal static string bg_visibleDescription
        {
            get
            {
                return ResourceManager.GetString("bg_visibleDescription", resourceCulture);
            }
        }

        internal static string BiometricalProtection
        {
            get
            {
                return ResourceManager.GetString("BiometricalProtection", resourceCulture);
            }
        }

        internal static string BiometricalProtectionCat
        {
            get
            {
                return ResourceManager.GetString("BiometricalProtectionCat", resourceCulture);
            }
        }

        internal static string BiometricalProtectionDescription
        {
            get
            {
                return ResourceManager.GetString("BiometricalProtectionDescription", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap default_img
        {
            get
            {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Etichetta
        {
            get
            {
                return ResourceManager.GetString("Etichetta", resourceCulture);
            }
        }

        internal static string EtichettaCat
        {
            get
            {
                return ResourceManager.GetString("EtichettaCat", resourceCulture);
            }
        }

        internal static string EtichettaDescription
        {
            get
            {
                return ResourceManager.GetString("EtichettaDescription", resourceCulture);
            }
        }

        internal static string font_size
        {
            get
            {
                return ResourceManager.GetString("font_size", resourceCulture);
            }
        }

        internal static string font_sizeCat
        {
            get
            {
                return ResourceManager.GetString("font_sizeCat", resourceCulture);
            }
        }

        internal static string font_sizeDescription
        {
            get
            {
                return ResourceManager.GetString("font_sizeDescription", resourceCulture);
            }
        }

        internal static string FontEnabled
        {
            get
            {
                return ResourceManager.GetString("FontEnabled", resourceCulture);
            }
        }

        internal static string FontEnabledCat
        {
            get
            {
                return ResourceManager.GetString("FontEnabledCat", resourceCulture);
            }
        }

        internal static string FontEnabledDescription
        {
            get
            {
                return ResourceManager.GetString("FontEnabledDescription", resourceCulture);
            }
        }

        internal static string FontSelected
        {
            get
            {
                return ResourceManager.GetString("FontSelected", resourceCulture);
            }
        }

        internal static string FontSelectedCat
        {
            get
            {
                return ResourceManager.GetString("FontSelectedCat", resourceCulture);
            }
        }

        internal static string FontSelectedDescription
        {
            get
            {
                return ResourceManager.GetString("FontSelectedDescription", resourceCulture);
            }
        }

        internal static string Graphic
        {
            get
            {
                return ResourceManager.GetString("Graphic", resourceCulture);
            }
        }

        internal static string GraphicCat
        {
            get
            {
                return ResourceManager.GetString("GraphicCat", resourceCulture);
            }
        }

        internal static string GraphicDescription
        {
            get
            {
                return ResourceManager.GetString("GraphicDescription", resourceCulture);
            }
        }

        internal static string group_0_description
        {
            get
            {
                return ResourceManager.GetString("group_0_description", resourceCulture);
            }
        }

        internal static string group_100_description
        {
            get
            {
                return ResourceManager.GetString("group_100_description", resourceCulture);
            }
        }

        internal static string group_110_description
        {
            get
            {
                return ResourceManager.GetString("group_110_description", resourceCulture);
            }
        }

        internal static string group_20_description
        {
            get
            {
                return ResourceManager.GetString("group_20_description", resourceCulture);
            }
        }

        internal static string group_200_description
        {
            get
            {
                return ResourceManager.GetString("group_200_description", resourceCulture);
            }
        }

        internal static string group_5_description
        {
            get
            {
                return ResourceManager.GetString("group_5_description", resourceCulture);
            }
        }

        internal static string group_50_description
        {
            get
            {
                return ResourceManager.GetString("group_50_description", resourceCulture);
            }
        }

        internal static string guid
        {
            get
            {
                return ResourceManager.GetString("guid", resourceCulture);
            }
        }

        internal static string guidCat
        {
            get
            {
                return ResourceManager.GetString("guidCat", resourceCulture);
            }
        }

        internal static string guidDescription
        {
            get
            {
                return ResourceManager.GetString("guidDescription", resourceCulture);
            }
        }

        internal static string internal_obj_scale
        {
            get
            {
                return ResourceManager.GetString("internal_obj_scale", resourceCulture);
            }
        }

        internal static string internal_obj_scaleCat
        {
            get
            {
                return ResourceManager.GetString("internal_obj_scaleCat", resourceCulture);
            }
        }

        internal static string internal_obj_scaleDescription
        {
            get
            {
                return ResourceManager.GetString("internal_obj_scaleDescription", resourceCulture);
            }
        }

        internal static string IsHidden
        {
            get
            {
                return ResourceManager.GetString("IsHidden", resourceCulture);
            }
        }

        internal static string IsHiddenCat
        {
            get
            {
                return ResourceManager.GetString("IsHiddenCat", resourceCulture);
            }
        }

        internal static string IsHiddenDescription
        {
            get
            {
                return ResourceManager.GetString("IsHiddenDescription", resourceCulture);
            }
        }

        internal static string max_width
        {
            get
            {
                return ResourceManager.GetString("max_width", resourceCulture);
            }
        }

        internal static string max_widthCat
        {
            get
            {
                return ResourceManager.GetString("max_widthCat", resourceCulture);
            }
        }

        internal static string max_widthDescription
        {
            get
            {
                return ResourceManager.GetString("max_widthDescription", resourceCulture);
            }
        }

        internal static string Mirror
        {
            get
            {
                return ResourceManager.GetString("Mirror", resourceCulture);
            }
        }

        internal static string MirrorCat
        {
            get
            {
                return ResourceManager.GetString("MirrorCat", resourceCulture);
            }
        }

        internal static string MirrorDescription
        {
            get
            {
                return ResourceManager.GetString("MirrorDescription", resourceCulture);
            }
        }

        internal static string multiline
        {
            get
            {
                return ResourceManager.GetString("multiline", resourceCulture);
            }
        }

        internal static string multilineCat
        {
            get
            {
                return ResourceManager.GetString("multilineCat", resourceCulture);
            }
        }

        internal static string multilineDescription
        {
            get
            {
                return ResourceManager.GetString("multilineDescription", resourceCulture);
            }
        }

        internal static string obj_scale_policy
        {
            get
            {
                return ResourceManager.GetString("obj_scale_policy", resourceCulture);
            }
        }

        internal static string obj_scale_policyCat
        {
            get
            {
                return ResourceManager.GetString("obj_scale_policyCat", resourceCulture);
            }
        }

        internal static string obj_scale_policyDescription
        {
            get
            {
                return ResourceManager.GetString("obj_scale_policyDescription", resourceCulture);
            }
        }

        internal static string obj_size
        {
            get
            {
                return ResourceManager.GetString("obj_size", resourceCulture);
            }
        }

        internal static string obj_sizeCat
        {
            get
            {
                return ResourceManager.GetString("obj_sizeCat", resourceCulture);
            }
        }

        internal static string obj_sizeDescription
        {
            get
            {
                return ResourceManager.GetString("obj_sizeDescription", resourceCulture);
            }
        }

        internal static string pin_code
        {
            get
            {
                return ResourceManager.GetString("pin_code", resourceCulture);
            }
        }

        internal static string pin_codeCat
        {
            get
            {
                return ResourceManager.GetString("pin_codeCat", resourceCulture);
            }
        }

        internal static string pin_codeDescription
        {
            get
            {
                return ResourceManager.GetString("pin_codeDescription", resourceCulture);
            }
        }

        internal static string pin_protected
        {
            get
            {
                return ResourceManager.GetString("pin_protected", resourceCulture);
            }
        }

        internal static string pin_protectedCat
        {
            get
            {
                return ResourceManager.GetString("pin_protectedCat", resourceCulture);
            }
        }

        internal static string pin_protectedDescription
        {
            get
            {
                return ResourceManager.GetString("pin_protectedDescription", resourceCulture);
            }
        }

        internal static string Posizione
        {
            get
            {
                return ResourceManager.GetString("Posizione", resourceCulture);
            }
        }

        internal static string PosizioneCat
        {
            get
            {
                return ResourceManager.GetString("PosizioneCat", resourceCulture);
            }
        }

        internal static string PosizioneDescription
        {
            get
            {
                return ResourceManager.GetString("PosizioneDescription", resourceCulture);
            }
        }

        internal static string restrictions
        {
            get
            {
                return ResourceManager.GetString("restrictions", resourceCulture);
            }
        }

        internal static string restrictionsCat
        {
            get
            {
                return ResourceManager.GetString("restrictionsCat", resourceCulture);
            }
        }

        internal static string restrictionsDescription
        {
            get
            {
                return ResourceManager.GetString("restrictionsDescription", resourceCulture);
            }
        }

        internal static string rotation
        {
            get
            {
                return ResourceManager.GetString("rotation", resourceCulture);
            }
        }

        internal static string rotationCat
        {
            get
            {
                return ResourceManager.GetString("rotationCat", resourceCulture);
            }
        }

        internal static string rotationDescription
        {
            get
            {
                return ResourceManager.GetString("rotationDescription", resourceCulture);
            }
        }

        internal static string Scala
        {
            get
            {
                return ResourceManager.GetString("Scala", resourceCulture);
            }
        }

        internal static string ScalaCat
        {
            get
            {
                return ResourceManager.GetString("ScalaCat", resourceCulture);
            }
        }

        internal static string ScalaDescription
        {
            get
            {
                return ResourceManager.GetString("ScalaDescription", resourceCulture);
            }
        }

        internal static string SecurityPasswordEditorTitle
        {
            get
            {
                return ResourceManager.GetString("SecurityPasswordEditorTitle", resourceCulture);
            }
        }

        internal static string show_in_list
        {
            get
            {
                return ResourceManager.GetString("show_in_list", resourceCulture);
            }
        }

        internal static string show_in_listCat
        {
            get
            {
                return ResourceManager.GetString("show_in_listCat", resourceCulture);
            }
        }

        internal static string show_in_listDescription
        {
            get
            {
                return ResourceManager.GetString("show_in_listDescription", resourceCulture);
            }
        }

        internal static string show_w_name
        {
            get
            {
                return ResourceManager.GetString("show_w_name", resourceCulture);
            }
        }

        internal static string show_w_nameCat
        {
            get
            {
                return ResourceManager.GetString("show_w_nameCat", resourceCulture);
            }
        }

        internal static string show_w_nameDescription
        {
            get
            {
                return ResourceManager.GetString("show_w_nameDescription", resourceCulture);
            }
        }

        internal static string solid_btn
        {
            get
            {
                return ResourceManager.GetString("solid_btn", resourceCulture);
            }
        }

        internal static string solid_btnCat
        {
            get
            {
                return ResourceManager.GetString("solid_btnCat", resourceCulture);
            }
        }

        internal static string solid_btnDescription
        {
            get
            {
                return ResourceManager.GetString("solid_btnDescription", resourceCulture);
            }
        }

        internal static string text_alignment
        {
            get
            {
                return ResourceManager.GetString("text_alignment", resourceCulture);
            }
        }

        internal static string text_alignmentCat
        {
            get
            {
                return ResourceManager.GetString("text_alignmentCat", resourceCulture);
            }
        }

        internal static string text_alignmentDescription
        {
            get
            {
                return ResourceManager.GetString("text_alignmentDescription", resourceCulture);
            }
        }

        internal static string text_color
        {
            get
            {
                return ResourceManager.GetString("text_color", resourceCulture);
            }
        }

        internal static string text_colorCat
        {
            get
            {
                return ResourceManager.GetString("text_colorCat", resourceCulture);
            }
        }

        internal static string text_colorDescription
        {
            get
            {
                return ResourceManager.GetString("text_colorDescription", resourceCulture);
            }
        }

        internal static string text_position
        {
            get
            {
                return ResourceManager.GetString("text_position", resourceCulture);
            }
        }

        internal static string text_positionCat
        {
            get
            {
                return ResourceManager.GetString("text_positionCat", resourceCulture);
            }
        }

        internal static string text_positionDescription
        {
            get
            {
                return ResourceManager.GetString("text_positionDescription", resourceCulture);
            }
        }

        internal static string VisualizeGenericComponentTranslations
        {
            get
            {
                return ResourceManager.GetString("VisualizeGenericComponentTranslations", resourceCulture);
            }
        }

        internal static string VisualizeGenericComponentTranslationsCat
        {
            get
            {
                return ResourceManager.GetString("VisualizeGenericComponentTranslationsCat", resourceCulture);
            }
        }

        internal static string VisualizeGenericComponentTranslationsDescription
        {
            get
            {
                return ResourceManager.GetString("VisualizeGenericComponentTranslationsDescription", resourceCulture);
            }
        }

        internal static string web
        {
            get
            {
                return ResourceManager.GetString("web", resourceCulture);
            }
        }

        internal static string webCat
        {
            get
            {
                return ResourceManager.GetString("webCat", resourceCulture);
            }
        }

        internal static string webDescription
        {
            get
            {
                return ResourceManager.GetString("webDescription", resourceCulture);
            }
        }

        internal static string WorkingAreaLabel
        {
            get
            {
                return ResourceManager.GetString("WorkingAreaLabel", resourceCulture);
            }
        }

        internal static string WorkingAreaLabelCat
        {
            get
            {
                return ResourceManager.GetString("WorkingAreaLabelCat", resourceCulture);
            }
        }

        internal static string WorkingAreaLabelDescription
        {
            get
            {
                return ResourceManager.GetString("WorkingAreaLabelDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX e quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayHueElement {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayHueElement() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayHueElement", typeof(SysGatewayHueElement).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte
        ///   le ricerche di risorse tramite questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a CT.
        /// </summary>
        internal static string color_temperature {
            get {
                return ResourceManager.GetString("color_temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string color_temperatureCat {
            get {
                return ResourceManager.GetString("color_temperatureCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Color temperature value in Kelvin from unit minimum value.
        /// </summary>
        internal static string color_temperatureDescription {
            get {
                return ResourceManager.GetString("color_temperatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Curve.
        /// </summary>
        internal static string dimm_curve {
            get {
                return ResourceManager.GetString("dimm_curve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string dimm_curveCat {
            get {
                return ResourceManager.GetString("dimm_curveCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The curve to use for dimmer translation. Insert integer for main value signals (overall.maxValue) or linear for percentage signals (0-100).
        /// </summary>
        internal static string dimm_curveDescription {
            get {
                return ResourceManager.GetString("dimm_curveDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configure element.
        /// </summary>
        internal static string editor_title {
            get {
                return ResourceManager.GetString("editor_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Cerca una stringa localizzata simile a Element type.
        /// </summary>
        internal static string elementType {
            get {
                return ResourceManager.GetString("elementType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string elementTypeCat {
            get {
                return ResourceManager.GetString("elementTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select light element type (simulation or normal).
        /// </summary>
        internal static string elementTypeDescription {
            get {
                return ResourceManager.GetString("elementTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Force color.
        /// </summary>
        internal static string force_color {
            get {
                return ResourceManager.GetString("force_color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string force_colorCat {
            get {
                return ResourceManager.GetString("force_colorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Force light color when turn on ignoring status.
        /// </summary>
        internal static string force_colorDescription {
            get {
                return ResourceManager.GetString("force_colorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group ID.
        /// </summary>
        internal static string group_ID {
            get {
                return ResourceManager.GetString("group_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string group_IDCat {
            get {
                return ResourceManager.GetString("group_IDCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The Philips Hue Bridge gruop id with light element.
        /// </summary>
        internal static string group_IDDescription {
            get {
                return ResourceManager.GetString("group_IDDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group.
        /// </summary>
        internal static string group {
            get {
                return ResourceManager.GetString("group", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string groupCat {
            get {
                return ResourceManager.GetString("groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The Philips Hue Bridge gruop.
        /// </summary>
        internal static string groupDescription {
            get {
                return ResourceManager.GetString("groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx B group.
        /// </summary>
        internal static string knx_B_group {
            get {
                return ResourceManager.GetString("knx_B_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx B group feedback .
        /// </summary>
        internal static string knx_B_group_feedback {
            get {
                return ResourceManager.GetString("knx_B_group_feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_B_group_feedbackCat {
            get {
                return ResourceManager.GetString("knx_B_group_feedbackCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address read to obtain group B colour.
        /// </summary>
        internal static string knx_B_group_feedbackDescription {
            get {
                return ResourceManager.GetString("knx_B_group_feedbackDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_B_groupCat {
            get {
                return ResourceManager.GetString("knx_B_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to control B colour.
        /// </summary>
        internal static string knx_B_groupDescription {
            get {
                return ResourceManager.GetString("knx_B_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx dimm group.
        /// </summary>
        internal static string knx_dimm_group {
            get {
                return ResourceManager.GetString("knx_dimm_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_dimm_groupCat {
            get {
                return ResourceManager.GetString("knx_dimm_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to control dimm.
        /// </summary>
        internal static string knx_dimm_groupDescription {
            get {
                return ResourceManager.GetString("knx_dimm_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx G group.
        /// </summary>
        internal static string knx_G_group {
            get {
                return ResourceManager.GetString("knx_G_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx G group feedback.
        /// </summary>
        internal static string knx_G_group_feedback {
            get {
                return ResourceManager.GetString("knx_G_group_feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_G_group_feedbackCat {
            get {
                return ResourceManager.GetString("knx_G_group_feedbackCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address read to obtain group G colour value.
        /// </summary>
        internal static string knx_G_group_feedbackDescription {
            get {
                return ResourceManager.GetString("knx_G_group_feedbackDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_G_groupCat {
            get {
                return ResourceManager.GetString("knx_G_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to control G colour.
        /// </summary>
        internal static string knx_G_groupDescription {
            get {
                return ResourceManager.GetString("knx_G_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx on off feedback group.
        /// </summary>
        internal static string knx_on_off_fb_group {
            get {
                return ResourceManager.GetString("knx_on_off_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_on_off_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to controll light on or off state.
        /// </summary>
        internal static string knx_on_off_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx on off group.
        /// </summary>
        internal static string knx_on_off_group {
            get {
                return ResourceManager.GetString("knx_on_off_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_on_off_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to read light on or off state.
        /// </summary>
        internal static string knx_on_off_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx R group.
        /// </summary>
        internal static string knx_R_group {
            get {
                return ResourceManager.GetString("knx_R_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx R group feedback .
        /// </summary>
        internal static string knx_R_group_feedback {
            get {
                return ResourceManager.GetString("knx_R_group_feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_R_group_feedbackCat {
            get {
                return ResourceManager.GetString("knx_R_group_feedbackCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address read to obtain group R colour value.
        /// </summary>
        internal static string knx_R_group_feedbackDescription {
            get {
                return ResourceManager.GetString("knx_R_group_feedbackDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_R_groupCat {
            get {
                return ResourceManager.GetString("knx_R_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to control R colour.
        /// </summary>
        internal static string knx_R_groupDescription {
            get {
                return ResourceManager.GetString("knx_R_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx temperature feedback group.
        /// </summary>
        internal static string knx_temperature_fb_group {
            get {
                return ResourceManager.GetString("knx_temperature_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_temperature_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_temperature_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to controll white light temperature.
        /// </summary>
        internal static string knx_temperature_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_temperature_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx temperature group.
        /// </summary>
        internal static string knx_temperature_group {
            get {
                return ResourceManager.GetString("knx_temperature_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_temperature_groupCat {
            get {
                return ResourceManager.GetString("knx_temperature_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to read white light temperature.
        /// </summary>
        internal static string knx_temperature_groupDescription {
            get {
                return ResourceManager.GetString("knx_temperature_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx value feedback group.
        /// </summary>
        internal static string knx_value_fb_group {
            get {
                return ResourceManager.GetString("knx_value_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_value_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to read dimm value.
        /// </summary>
        internal static string knx_value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_groupDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Knx value group.
        /// </summary>
        internal static string knx_value_group {
            get {
                return ResourceManager.GetString("knx_value_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string knx_value_groupCat {
            get {
                return ResourceManager.GetString("knx_value_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert the ETS group address to control dimm value.
        /// </summary>
        internal static string knx_value_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Light.
        /// </summary>
        internal static string light {
            get {
                return ResourceManager.GetString("light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Light ID.
        /// </summary>
        internal static string light_ID {
            get {
                return ResourceManager.GetString("light_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string light_IDCat {
            get {
                return ResourceManager.GetString("light_IDCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The Philips Hue Bridge light id.
        /// </summary>
        internal static string light_IDDescription {
            get {
                return ResourceManager.GetString("light_IDDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Light UID.
        /// </summary>
        internal static string light_UID {
            get {
                return ResourceManager.GetString("light_UID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string light_UIDCat {
            get {
                return ResourceManager.GetString("light_UIDCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The Philips Hue Bridge light gruop.
        /// </summary>
        internal static string light_UIDDescription {
            get {
                return ResourceManager.GetString("light_UIDDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string lightCat {
            get {
                return ResourceManager.GetString("lightCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The Philips Hue Bridge light.
        /// </summary>
        internal static string lightDescription {
            get {
                return ResourceManager.GetString("lightDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Min dimm value.
        /// </summary>
        internal static string minimum_dimm_value {
            get {
                return ResourceManager.GetString("minimum_dimm_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string minimum_dimm_valueCat {
            get {
                return ResourceManager.GetString("minimum_dimm_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The dimm mininum value of the element.
        /// </summary>
        internal static string minimum_dimm_valueDescription {
            get {
                return ResourceManager.GetString("minimum_dimm_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Name.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Main.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a A representative name field for your convenience..
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SYS_GATEWAY_HUE_ELEMENT.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway Hue - Element.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SysGatewayHueElement.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Simulate.
        /// </summary>
        internal static string simulateType {
            get {
                return ResourceManager.GetString("simulateType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string simulateTypeCat {
            get {
                return ResourceManager.GetString("simulateTypeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The type of element behavior.The element with &#34;simulate&#34; does not requre &#34;group&#34;,&#34;light&#34; and &#34;light_UID&#34; parameters.
        /// </summary>
        internal static string simulateTypeDescription {
            get {
                return ResourceManager.GetString("simulateTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a false.
        /// </summary>
        internal static string start_color {
            get {
                return ResourceManager.GetString("start_color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string start_colorCat {
            get {
                return ResourceManager.GetString("start_colorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The light color value of the element at startup if power is on.
        /// </summary>
        internal static string start_colorDescription {
            get {
                return ResourceManager.GetString("start_colorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turn off with value 0.
        /// </summary>
        internal static string turnoff_with_dimm {
            get {
                return ResourceManager.GetString("turnoff_with_dimm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string turnoff_with_dimmCat {
            get {
                return ResourceManager.GetString("turnoff_with_dimmCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turn off the element if the element min value is set to 0.
        /// </summary>
        internal static string turnoff_with_dimmDescription {
            get {
                return ResourceManager.GetString("turnoff_with_dimmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a False.
        /// </summary>
        internal static string use_knx_gateway {
            get {
                return ResourceManager.GetString("use_knx_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string use_knx_gatewayCat {
            get {
                return ResourceManager.GetString("use_knx_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use the knx gateway to control element.
        /// </summary>
        internal static string use_knx_gatewayDescription {
            get {
                return ResourceManager.GetString("use_knx_gatewayDescription", resourceCulture);
            }
        }

    }
}

namespace UIComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Una classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIAnalogVal {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIAnalogVal() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIAnalogVal", typeof(UIAnalogVal).Assembly);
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
        ///   Cerca una stringa localizzata simile a BacNet_Value.
        /// </summary>
        internal static string bacnet_value {
            get {
                return ResourceManager.GetString("bacnet_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BacnetGroup.
        /// </summary>
        internal static string bacnet_valueCat {
            get {
                return ResourceManager.GetString("bacnet_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BacNet Variable.
        /// </summary>
        internal static string bacnet_valueDescription {
            get {
                return ResourceManager.GetString("bacnet_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BacNet_GateWay.
        /// </summary>
        internal static string bacnetGW {
            get {
                return ResourceManager.GetString("bacnetGW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BacnetGroup.
        /// </summary>
        internal static string bacnetGWCat {
            get {
                return ResourceManager.GetString("bacnetGWCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet Gateway.
        /// </summary>
        internal static string bacnetGWDescription {
            get {
                return ResourceManager.GetString("bacnetGWDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Background_Size.
        /// </summary>
        internal static string bg_size {
            get {
                return ResourceManager.GetString("bg_size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Background.
        /// </summary>
        internal static string bg_sizeCat {
            get {
                return ResourceManager.GetString("bg_sizeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Background Size.
        /// </summary>
        internal static string bg_sizeDescription {
            get {
                return ResourceManager.GetString("bg_sizeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Background_Visible.
        /// </summary>
        internal static string bg_visible {
            get {
                return ResourceManager.GetString("bg_visible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Background.
        /// </summary>
        internal static string bg_visibleCat {
            get {
                return ResourceManager.GetString("bg_visibleCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Background Visible.
        /// </summary>
        internal static string bg_visibleDescription {
            get {
                return ResourceManager.GetString("bg_visibleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle_EndAngle.
        /// </summary>
        internal static string circle_endAngle {
            get {
                return ResourceManager.GetString("circle_endAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle.
        /// </summary>
        internal static string circle_endAngleCat {
            get {
                return ResourceManager.GetString("circle_endAngleCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle End Angle.
        /// </summary>
        internal static string circle_endAngleDescription {
            get {
                return ResourceManager.GetString("circle_endAngleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle_Linecap.
        /// </summary>
        internal static string circle_linecap {
            get {
                return ResourceManager.GetString("circle_linecap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle.
        /// </summary>
        internal static string circle_linecapCat {
            get {
                return ResourceManager.GetString("circle_linecapCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle Linecap.
        /// </summary>
        internal static string circle_linecapDescription {
            get {
                return ResourceManager.GetString("circle_linecapDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle_Origin.
        /// </summary>
        internal static string circle_origin {
            get {
                return ResourceManager.GetString("circle_origin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle.
        /// </summary>
        internal static string circle_originCat {
            get {
                return ResourceManager.GetString("circle_originCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle Origin.
        /// </summary>
        internal static string circle_originDescription {
            get {
                return ResourceManager.GetString("circle_originDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Max allowed angle:.
        /// </summary>
        internal static string circle_range_error {
            get {
                return ResourceManager.GetString("circle_range_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle_StartAngle.
        /// </summary>
        internal static string circle_startAngle {
            get {
                return ResourceManager.GetString("circle_startAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle.
        /// </summary>
        internal static string circle_startAngleCat {
            get {
                return ResourceManager.GetString("circle_startAngleCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle Start Angle.
        /// </summary>
        internal static string circle_startAngleDescription {
            get {
                return ResourceManager.GetString("circle_startAngleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle_Thickness.
        /// </summary>
        internal static string circle_thickness {
            get {
                return ResourceManager.GetString("circle_thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle.
        /// </summary>
        internal static string circle_thicknessCat {
            get {
                return ResourceManager.GetString("circle_thicknessCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle Thickness.
        /// </summary>
        internal static string circle_thicknessDescription {
            get {
                return ResourceManager.GetString("circle_thicknessDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle_TrackColor.
        /// </summary>
        internal static string circle_trackColor {
            get {
                return ResourceManager.GetString("circle_trackColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle.
        /// </summary>
        internal static string circle_trackColorCat {
            get {
                return ResourceManager.GetString("circle_trackColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle Track Color.
        /// </summary>
        internal static string circle_trackColorDescription {
            get {
                return ResourceManager.GetString("circle_trackColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle_TrackThickness.
        /// </summary>
        internal static string circle_trackThickness {
            get {
                return ResourceManager.GetString("circle_trackThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle.
        /// </summary>
        internal static string circle_trackThicknessCat {
            get {
                return ResourceManager.GetString("circle_trackThicknessCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Circle Track Thickness.
        /// </summary>
        internal static string circle_trackThicknessDescription {
            get {
                return ResourceManager.GetString("circle_trackThicknessDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cmd_params.
        /// </summary>
        internal static string cmd_params {
            get {
                return ResourceManager.GetString("cmd_params", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send Command.
        /// </summary>
        internal static string cmd_paramsCat {
            get {
                return ResourceManager.GetString("cmd_paramsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send Command Refresh.
        /// </summary>
        internal static string cmd_paramsDescription {
            get {
                return ResourceManager.GetString("cmd_paramsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command.
        /// </summary>
        internal static string command {
            get {
                return ResourceManager.GetString("command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send Command.
        /// </summary>
        internal static string commandCat {
            get {
                return ResourceManager.GetString("commandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send Command Refresh.
        /// </summary>
        internal static string commandDescription {
            get {
                return ResourceManager.GetString("commandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a CurrentAnalogValueAlignment.
        /// </summary>
        internal static string CurrentAnalogValueAlignment {
            get {
                return ResourceManager.GetString("CurrentAnalogValueAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string CurrentAnalogValueAlignmentCat {
            get {
                return ResourceManager.GetString("CurrentAnalogValueAlignmentCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Current Analog Value Alignment.
        /// </summary>
        internal static string CurrentAnalogValueAlignmentDescription {
            get {
                return ResourceManager.GetString("CurrentAnalogValueAlignmentDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca un oggetto System.Drawing.Bitmap simile a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca un oggetto System.Drawing.Bitmap simile a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback is not valide. Closing object..
        /// </summary>
        internal static string feedback_not_valid {
            get {
                return ResourceManager.GetString("feedback_not_valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback not valid.
        /// </summary>
        internal static string feedback_not_valid_title {
            get {
                return ResourceManager.GetString("feedback_not_valid_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Font_Size.
        /// </summary>
        internal static string font_size {
            get {
                return ResourceManager.GetString("font_size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string font_sizeCat {
            get {
                return ResourceManager.GetString("font_sizeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Font Size.
        /// </summary>
        internal static string font_sizeDescription {
            get {
                return ResourceManager.GetString("font_sizeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GateWay.
        /// </summary>
        internal static string gateway {
            get {
                return ResourceManager.GetString("gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet Group.
        /// </summary>
        internal static string gatewayCat {
            get {
                return ResourceManager.GetString("gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bacnet Gateway.
        /// </summary>
        internal static string gatewayDescription {
            get {
                return ResourceManager.GetString("gatewayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GR_Type.
        /// </summary>
        internal static string gr_type {
            get {
                return ResourceManager.GetString("gr_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphic.
        /// </summary>
        internal static string gr_typeCat {
            get {
                return ResourceManager.GetString("gr_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a It describe the type of the graphic in the view. Wait Analog (Bar) object.
        /// </summary>
        internal static string gr_typeDescription {
            get {
                return ResourceManager.GetString("gr_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GWSmartHome_Analog.
        /// </summary>
        internal static string GWSmartHome_Analog {
            get {
                return ResourceManager.GetString("GWSmartHome_Analog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GWSmartHome_Analog.
        /// </summary>
        internal static string GWSmartHome_AnalogCat {
            get {
                return ResourceManager.GetString("GWSmartHome_AnalogCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GWSmartHome_Analog.
        /// </summary>
        internal static string GWSmartHome_AnalogDescription {
            get {
                return ResourceManager.GetString("GWSmartHome_AnalogDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GWSmartHomeHub.
        /// </summary>
        internal static string GWSmartHomeHub {
            get {
                return ResourceManager.GetString("GWSmartHomeHub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GWSmartHomeHub.
        /// </summary>
        internal static string GWSmartHomeHubCat {
            get {
                return ResourceManager.GetString("GWSmartHomeHubCat", resourceCulture);
            }
        }
        
        internal static string GWSmartHomeHubDescription {
            get {
                return ResourceManager.GetString("GWSmartHomeHubDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Number of Levels.
        /// </summary>
        internal static string levels {
            get {
                return ResourceManager.GetString("levels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Levels.
        /// </summary>
        internal static string levelsCat {
            get {
                return ResourceManager.GetString("levelsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a It describes the number of Ranges or Levels.This Object supports only 2 Levels.
        /// </summary>
        internal static string levelsDescription {
            get {
                return ResourceManager.GetString("levelsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Measure_Unit.
        /// </summary>
        internal static string measure_unit {
            get {
                return ResourceManager.GetString("measure_unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string measure_unitCat {
            get {
                return ResourceManager.GetString("measure_unitCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Measure Unit.
        /// </summary>
        internal static string measure_unitDescription {
            get {
                return ResourceManager.GetString("measure_unitDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Width_&amp;_Height.
        /// </summary>
        internal static string obj_size {
            get {
                return ResourceManager.GetString("obj_size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dimensions.
        /// </summary>
        internal static string obj_sizeCat {
            get {
                return ResourceManager.GetString("obj_sizeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set Width and Height object.
        /// </summary>
        internal static string obj_sizeDescription {
            get {
                return ResourceManager.GetString("obj_sizeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object_default_label.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Description.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object_nameinHtml.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RulerColor.
        /// </summary>
        internal static string RulerColor {
            get {
                return ResourceManager.GetString("RulerColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string RulerColorCat {
            get {
                return ResourceManager.GetString("RulerColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ruler Color Description.
        /// </summary>
        internal static string RulerColorDescription {
            get {
                return ResourceManager.GetString("RulerColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RulerMarkMajorFrequency.
        /// </summary>
        internal static string RulerMarkMajorFrequency {
            get {
                return ResourceManager.GetString("RulerMarkMajorFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string RulerMarkMajorFrequencyCat {
            get {
                return ResourceManager.GetString("RulerMarkMajorFrequencyCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ruler Mark Major Frequency Description.
        /// </summary>
        internal static string RulerMarkMajorFrequencyDescription {
            get {
                return ResourceManager.GetString("RulerMarkMajorFrequencyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RulerMarkMinorFrequency.
        /// </summary>
        internal static string RulerMarkMinorFrequency {
            get {
                return ResourceManager.GetString("RulerMarkMinorFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string RulerMarkMinorFrequencyCat {
            get {
                return ResourceManager.GetString("RulerMarkMinorFrequencyCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ruler Mark Minor Frequency Description.
        /// </summary>
        internal static string RulerMarkMinorFrequencyDescription {
            get {
                return ResourceManager.GetString("RulerMarkMinorFrequencyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send_to_ZWAve.
        /// </summary>
        internal static string send_to_zwave {
            get {
                return ResourceManager.GetString("send_to_zwave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-wave.
        /// </summary>
        internal static string send_to_zwaveCat {
            get {
                return ResourceManager.GetString("send_to_zwaveCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-wave operation.
        /// </summary>
        internal static string send_to_zwaveDescription {
            get {
                return ResourceManager.GetString("send_to_zwaveDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ShowGraphicNameInView.
        /// </summary>
        internal static string ShowGraphicNameInView {
            get {
                return ResourceManager.GetString("ShowGraphicNameInView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string ShowGraphicNameInViewCat {
            get {
                return ResourceManager.GetString("ShowGraphicNameInViewCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show or Hide the name of the graphic in the view.
        /// </summary>
        internal static string ShowGraphicNameInViewDescription {
            get {
                return ResourceManager.GetString("ShowGraphicNameInViewDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ShowGraphicValueInView.
        /// </summary>
        internal static string ShowGraphicValueInView {
            get {
                return ResourceManager.GetString("ShowGraphicValueInView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string ShowGraphicValueInViewCat {
            get {
                return ResourceManager.GetString("ShowGraphicValueInViewCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show or Hide the value of the Analog Object in the view.
        /// </summary>
        internal static string ShowGraphicValueInViewDescription {
            get {
                return ResourceManager.GetString("ShowGraphicValueInViewDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ShowRuler.
        /// </summary>
        internal static string ShowRuler {
            get {
                return ResourceManager.GetString("ShowRuler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string ShowRulerCat {
            get {
                return ResourceManager.GetString("ShowRulerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show/Hide the ruler.
        /// </summary>
        internal static string ShowRulerDescription {
            get {
                return ResourceManager.GetString("ShowRulerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ShowSliderButton.
        /// </summary>
        internal static string ShowSliderButton {
            get {
                return ResourceManager.GetString("ShowSliderButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string ShowSliderButtonCat {
            get {
                return ResourceManager.GetString("ShowSliderButtonCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show Slider Button.
        /// </summary>
        internal static string ShowSliderButtonDescription {
            get {
                return ResourceManager.GetString("ShowSliderButtonDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Site.
        /// </summary>
        internal static string site {
            get {
                return ResourceManager.GetString("site", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a List_Sites.
        /// </summary>
        internal static string site_val {
            get {
                return ResourceManager.GetString("site_val", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Site.
        /// </summary>
        internal static string site_valCat {
            get {
                return ResourceManager.GetString("site_valCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select the Site where you have to retrieve the value code.Click on the text box to select the value. The Seriale/LAM variables are used to retrieve the correct variable.Attention. A Graphic variable can&apos;t link a DataPoint and a BacNetValue or Z-AVE value.If you select more than one sites you will need to know the value type.You can use the value with an EIB Key.
        /// </summary>
        internal static string site_valDescription {
            get {
                return ResourceManager.GetString("site_valDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Site.
        /// </summary>
        internal static string siteCat {
            get {
                return ResourceManager.GetString("siteCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Site where the variable is.
        /// </summary>
        internal static string siteDescription {
            get {
                return ResourceManager.GetString("siteDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SliderButtonOpacity.
        /// </summary>
        internal static string SliderButtonOpacity {
            get {
                return ResourceManager.GetString("SliderButtonOpacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string SliderButtonOpacityCat {
            get {
                return ResourceManager.GetString("SliderButtonOpacityCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Show Slider Button Opacity.
        /// </summary>
        internal static string SliderButtonOpacityDescription {
            get {
                return ResourceManager.GetString("SliderButtonOpacityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SliderButtonsBackgroundColor.
        /// </summary>
        internal static string SliderButtonsBackgroundColor {
            get {
                return ResourceManager.GetString("SliderButtonsBackgroundColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string SliderButtonsBackgroundColorCat {
            get {
                return ResourceManager.GetString("SliderButtonsBackgroundColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sliders Background Color.
        /// </summary>
        internal static string SliderButtonsBackgroundColorDescription {
            get {
                return ResourceManager.GetString("SliderButtonsBackgroundColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SliderButtonsColor.
        /// </summary>
        internal static string SliderButtonsColor {
            get {
                return ResourceManager.GetString("SliderButtonsColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string SliderButtonsColorCat {
            get {
                return ResourceManager.GetString("SliderButtonsColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sliders Buttons Color.
        /// </summary>
        internal static string SliderButtonsColorDescription {
            get {
                return ResourceManager.GetString("SliderButtonsColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Size.
        /// </summary>
        internal static string SliderButtonSize {
            get {
                return ResourceManager.GetString("SliderButtonSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog value.
        /// </summary>
        internal static string SliderButtonSizeCat {
            get {
                return ResourceManager.GetString("SliderButtonSizeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set Size Object.
        /// </summary>
        internal static string SliderButtonSizeDescription {
            get {
                return ResourceManager.GetString("SliderButtonSizeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SliderCursorShape.
        /// </summary>
        internal static string SliderCursorShape {
            get {
                return ResourceManager.GetString("SliderCursorShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string SliderCursorShapeCat {
            get {
                return ResourceManager.GetString("SliderCursorShapeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SliderCursorShape Description.
        /// </summary>
        internal static string SliderCursorShapeDescription {
            get {
                return ResourceManager.GetString("SliderCursorShapeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Grip_Color.
        /// </summary>
        internal static string SliderGripColor {
            get {
                return ResourceManager.GetString("SliderGripColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string SliderGripColorCat {
            get {
                return ResourceManager.GetString("SliderGripColorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Slider Grip Color.
        /// </summary>
        internal static string SliderGripColorDescription {
            get {
                return ResourceManager.GetString("SliderGripColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Size must be between 8 and 50.
        /// </summary>
        internal static string SliderSizeButtonError {
            get {
                return ResourceManager.GetString("SliderSizeButtonError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Point source.
        /// </summary>
        internal static string source {
            get {
                return ResourceManager.GetString("source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data_Point.
        /// </summary>
        internal static string sourceCat {
            get {
                return ResourceManager.GetString("sourceCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Monitor the read address of the Data Point.
        /// </summary>
        internal static string sourceDescription {
            get {
                return ResourceManager.GetString("sourceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Status_From SYS.
        /// </summary>
        internal static string status_from_sys {
            get {
                return ResourceManager.GetString("status_from_sys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphic.
        /// </summary>
        internal static string status_from_sysCat {
            get {
                return ResourceManager.GetString("status_from_sysCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Status from SYS.
        /// </summary>
        internal static string status_from_sysDescription {
            get {
                return ResourceManager.GetString("status_from_sysDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Internal_Status.
        /// </summary>
        internal static string status_internal {
            get {
                return ResourceManager.GetString("status_internal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphic.
        /// </summary>
        internal static string status_internalCat {
            get {
                return ResourceManager.GetString("status_internalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Initial status value.
        /// </summary>
        internal static string status_internalDescription {
            get {
                return ResourceManager.GetString("status_internalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Step_Slider.
        /// </summary>
        internal static string step_slider {
            get {
                return ResourceManager.GetString("step_slider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dimmer Slider.
        /// </summary>
        internal static string step_sliderCat {
            get {
                return ResourceManager.GetString("step_sliderCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Step to increase or decrease on the dimmer slider.
        /// </summary>
        internal static string step_sliderDescription {
            get {
                return ResourceManager.GetString("step_sliderDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Text Postion.
        /// </summary>
        internal static string text_position {
            get {
                return ResourceManager.GetString("text_position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphic.
        /// </summary>
        internal static string text_positionCat {
            get {
                return ResourceManager.GetString("text_positionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set Where the name will be in the view.
        /// </summary>
        internal static string text_positionDescription {
            get {
                return ResourceManager.GetString("text_positionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a TrackHeight.
        /// </summary>
        internal static string TrackHeight {
            get {
                return ResourceManager.GetString("TrackHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string TrackHeightCat {
            get {
                return ResourceManager.GetString("TrackHeightCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set the Heigth of the Circular Track.
        /// </summary>
        internal static string TrackHeightDescription {
            get {
                return ResourceManager.GetString("TrackHeightDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use_Modbus.
        /// </summary>
        internal static string use_modbus {
            get {
                return ResourceManager.GetString("use_modbus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphic.
        /// </summary>
        internal static string use_modbusCat {
            get {
                return ResourceManager.GetString("use_modbusCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use modbus address and command..
        /// </summary>
        internal static string use_modbusDescription {
            get {
                return ResourceManager.GetString("use_modbusDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pop_Up.
        /// </summary>
        internal static string use_pop_up {
            get {
                return ResourceManager.GetString("use_pop_up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string use_pop_upCat {
            get {
                return ResourceManager.GetString("use_pop_upCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set if you use a pop-up.
        /// </summary>
        internal static string use_pop_upDescription {
            get {
                return ResourceManager.GetString("use_pop_upDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use_standard_Font.
        /// </summary>
        internal static string use_standard_font {
            get {
                return ResourceManager.GetString("use_standard_font", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graph.
        /// </summary>
        internal static string use_standard_fontCat {
            get {
                return ResourceManager.GetString("use_standard_fontCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use Standard Font.
        /// </summary>
        internal static string use_standard_fontDescription {
            get {
                return ResourceManager.GetString("use_standard_fontDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VCoeff.
        /// </summary>
        internal static string v_coeff {
            get {
                return ResourceManager.GetString("v_coeff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variable.
        /// </summary>
        internal static string v_coeffCat {
            get {
                return ResourceManager.GetString("v_coeffCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a V = v*coeff + V0.
        /// </summary>
        internal static string v_coeffDescription {
            get {
                return ResourceManager.GetString("v_coeffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a V_Decimal.
        /// </summary>
        internal static string v_decimal {
            get {
                return ResourceManager.GetString("v_decimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variable.
        /// </summary>
        internal static string v_decimalCat {
            get {
                return ResourceManager.GetString("v_decimalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Decimal Rappresentation.
        /// </summary>
        internal static string v_decimalDescription {
            get {
                return ResourceManager.GetString("v_decimalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VFontSize.
        /// </summary>
        internal static string v_font_size {
            get {
                return ResourceManager.GetString("v_font_size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string v_font_sizeCat {
            get {
                return ResourceManager.GetString("v_font_sizeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Font Size Value.
        /// </summary>
        internal static string v_font_sizeDescription {
            get {
                return ResourceManager.GetString("v_font_sizeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VMax.
        /// </summary>
        internal static string v_max {
            get {
                return ResourceManager.GetString("v_max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variable.
        /// </summary>
        internal static string v_maxCat {
            get {
                return ResourceManager.GetString("v_maxCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Max Value v.
        /// </summary>
        internal static string v_maxDescription {
            get {
                return ResourceManager.GetString("v_maxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VMin.
        /// </summary>
        internal static string v_min {
            get {
                return ResourceManager.GetString("v_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variable.
        /// </summary>
        internal static string v_minCat {
            get {
                return ResourceManager.GetString("v_minCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Min Value v.
        /// </summary>
        internal static string v_minDescription {
            get {
                return ResourceManager.GetString("v_minDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a V_Text_Color.
        /// </summary>
        internal static string v_text_color {
            get {
                return ResourceManager.GetString("v_text_color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variable.
        /// </summary>
        internal static string v_text_colorCat {
            get {
                return ResourceManager.GetString("v_text_colorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value v Text color.
        /// </summary>
        internal static string v_text_colorDescription {
            get {
                return ResourceManager.GetString("v_text_colorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a V_value.
        /// </summary>
        internal static string v_value {
            get {
                return ResourceManager.GetString("v_value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Analog Value.
        /// </summary>
        internal static string v_valueCat {
            get {
                return ResourceManager.GetString("v_valueCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value to store.
        /// </summary>
        internal static string v_valueDescription {
            get {
                return ResourceManager.GetString("v_valueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a V_with_sign.
        /// </summary>
        internal static string v_with_sign {
            get {
                return ResourceManager.GetString("v_with_sign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variable.
        /// </summary>
        internal static string v_with_signCat {
            get {
                return ResourceManager.GetString("v_with_signCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Auth with _de sign.
        /// </summary>
        internal static string v_with_signDescription {
            get {
                return ResourceManager.GetString("v_with_signDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value_DP.
        /// </summary>
        internal static string value_DP {
            get {
                return ResourceManager.GetString("value_DP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string value_DPCat {
            get {
                return ResourceManager.GetString("value_DPCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Point.
        /// </summary>
        internal static string value_DPDescription {
            get {
                return ResourceManager.GetString("value_DPDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value_Group.
        /// </summary>
        internal static string value_group {
            get {
                return ResourceManager.GetString("value_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string value_groupCat {
            get {
                return ResourceManager.GetString("value_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group.
        /// </summary>
        internal static string value_groupDescription {
            get {
                return ResourceManager.GetString("value_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value_send_DP.
        /// </summary>
        internal static string value_send_DP {
            get {
                return ResourceManager.GetString("value_send_DP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string value_send_DPCat {
            get {
                return ResourceManager.GetString("value_send_DPCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Point.
        /// </summary>
        internal static string value_send_DPDescription {
            get {
                return ResourceManager.GetString("value_send_DPDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ValueSendGroup.
        /// </summary>
        internal static string value_send_group {
            get {
                return ResourceManager.GetString("value_send_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string value_send_groupCat {
            get {
                return ResourceManager.GetString("value_send_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group to Send.
        /// </summary>
        internal static string value_send_groupDescription {
            get {
                return ResourceManager.GetString("value_send_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Value_type.
        /// </summary>
        internal static string value_type {
            get {
                return ResourceManager.GetString("value_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messages.
        /// </summary>
        internal static string value_typeCat {
            get {
                return ResourceManager.GetString("value_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bus Type.
        /// </summary>
        internal static string value_typeDescription {
            get {
                return ResourceManager.GetString("value_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Zigbee_GateWay.
        /// </summary>
        internal static string Zigbee_Analog {
            get {
                return ResourceManager.GetString("Zigbee_Analog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Zigbee.
        /// </summary>
        internal static string Zigbee_AnalogCat {
            get {
                return ResourceManager.GetString("Zigbee_AnalogCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Zigbee Gateway.
        /// </summary>
        internal static string Zigbee_AnalogDescription {
            get {
                return ResourceManager.GetString("Zigbee_AnalogDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ZigbeeGateway.
        /// </summary>
        internal static string ZigbeeGateway {
            get {
                return ResourceManager.GetString("ZigbeeGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ZigbeeGateway.
        /// </summary>
        internal static string ZigbeeGatewayCat {
            get {
                return ResourceManager.GetString("ZigbeeGatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ZigbeeGateway.
        /// </summary>
        internal static string ZigbeeGatewayDescription {
            get {
                return ResourceManager.GetString("ZigbeeGatewayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Zavewave_Istance.
        /// </summary>
        internal static string zwave_instance {
            get {
                return ResourceManager.GetString("zwave_instance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Zwave_instance_send.
        /// </summary>
        internal static string zwave_instance_send {
            get {
                return ResourceManager.GetString("zwave_instance_send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-wave.
        /// </summary>
        internal static string zwave_instance_sendCat {
            get {
                return ResourceManager.GetString("zwave_instance_sendCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-Wave Node sending.
        /// </summary>
        internal static string zwave_instance_sendDescription {
            get {
                return ResourceManager.GetString("zwave_instance_sendDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphic.
        /// </summary>
        internal static string zwave_instanceCat {
            get {
                return ResourceManager.GetString("zwave_instanceCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-Wave Instance address.
        /// </summary>
        internal static string zwave_instanceDescription {
            get {
                return ResourceManager.GetString("zwave_instanceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Zwave_node.
        /// </summary>
        internal static string zwave_node {
            get {
                return ResourceManager.GetString("zwave_node", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z_Wave_NODE_SEND.
        /// </summary>
        internal static string zwave_node_send {
            get {
                return ResourceManager.GetString("zwave_node_send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-wave.
        /// </summary>
        internal static string zwave_node_sendCat {
            get {
                return ResourceManager.GetString("zwave_node_sendCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-Wave Node address to send a new value.
        /// </summary>
        internal static string zwave_node_sendDecription {
            get {
                return ResourceManager.GetString("zwave_node_sendDecription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Graphic.
        /// </summary>
        internal static string zwave_nodeCat {
            get {
                return ResourceManager.GetString("zwave_nodeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-Wave Node address.
        /// </summary>
        internal static string zwave_nodeDescription {
            get {
                return ResourceManager.GetString("zwave_nodeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Zwave_Controller.
        /// </summary>
        internal static string zwaveCtrl {
            get {
                return ResourceManager.GetString("zwaveCtrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-Wave.
        /// </summary>
        internal static string zwaveCtrlCat {
            get {
                return ResourceManager.GetString("zwaveCtrlCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Z-Wave Controller address.
        /// </summary>
        internal static string zwaveCtrlDescription {
            get {
                return ResourceManager.GetString("zwaveCtrlDescription", resourceCulture);
            }
        }
    }
}

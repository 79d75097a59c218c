namespace NetworkModel.Resources {
    /// <summary>
    ///   Classe di risorse con segnaposto tipizzati per eseguire ricerche in base alla stringa e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NodesInfo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NodesInfo() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NetworkModel.Resources.NodesInfo", typeof(NodesInfo).Assembly);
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
        internal static System.Drawing.Bitmap Analog {
            get {
                object obj = ResourceManager.GetObject("Analog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_Comparator {
            get {
                return ResourceManager.GetString("Analog_Comparator", resourceCulture);
            }
        }
        internal static string Analog_Comparator_Help {
            get {
                return ResourceManager.GetString("Analog_Comparator_Help", resourceCulture);
            }
        }
        internal static string Analog_Comparator_Img {
            get {
                return ResourceManager.GetString("Analog_Comparator_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_Comparator_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_Comparator_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_MultiThreshold {
            get {
                return ResourceManager.GetString("Analog_MultiThreshold", resourceCulture);
            }
        }
        internal static string Analog_MultiThreshold_Help {
            get {
                return ResourceManager.GetString("Analog_MultiThreshold_Help", resourceCulture);
            }
        }
        internal static string Analog_MultiThreshold_Img {
            get {
                return ResourceManager.GetString("Analog_MultiThreshold_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_MultiThreshold_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_MultiThreshold_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_PIDController {
            get {
                return ResourceManager.GetString("Analog_PIDController", resourceCulture);
            }
        }
        internal static string Analog_PIDController_Help {
            get {
                return ResourceManager.GetString("Analog_PIDController_Help", resourceCulture);
            }
        }
        internal static string Analog_PIDController_Img {
            get {
                return ResourceManager.GetString("Analog_PIDController_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_PIDController_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_PIDController_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_PWM {
            get {
                return ResourceManager.GetString("Analog_PWM", resourceCulture);
            }
        }
        internal static string Analog_PWM_Help {
            get {
                return ResourceManager.GetString("Analog_PWM_Help", resourceCulture);
            }
        }
        internal static string Analog_PWM_Img {
            get {
                return ResourceManager.GetString("Analog_PWM_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_PWM_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_PWM_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_Ramp {
            get {
                return ResourceManager.GetString("Analog_Ramp", resourceCulture);
            }
        }
        internal static string Analog_Ramp_Help {
            get {
                return ResourceManager.GetString("Analog_Ramp_Help", resourceCulture);
            }
        }
        internal static string Analog_Ramp_Img {
            get {
                return ResourceManager.GetString("Analog_Ramp_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_Ramp_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_Ramp_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_RangeVerif {
            get {
                return ResourceManager.GetString("Analog_RangeVerif", resourceCulture);
            }
        }
        internal static string Analog_RangeVerif_Help {
            get {
                return ResourceManager.GetString("Analog_RangeVerif_Help", resourceCulture);
            }
        }
        internal static string Analog_RangeVerif_Img {
            get {
                return ResourceManager.GetString("Analog_RangeVerif_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_RangeVerif_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_RangeVerif_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_ThermostatAuto {
            get {
                return ResourceManager.GetString("Analog_ThermostatAuto", resourceCulture);
            }
        }
        internal static string Analog_ThermostatAuto_Help {
            get {
                return ResourceManager.GetString("Analog_ThermostatAuto_Help", resourceCulture);
            }
        }
        internal static string Analog_ThermostatAuto_Img {
            get {
                return ResourceManager.GetString("Analog_ThermostatAuto_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_ThermostatAuto_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_ThermostatAuto_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_ThermostatSetpoint {
            get {
                return ResourceManager.GetString("Analog_ThermostatSetpoint", resourceCulture);
            }
        }
        internal static string Analog_ThermostatSetpoint_Help {
            get {
                return ResourceManager.GetString("Analog_ThermostatSetpoint_Help", resourceCulture);
            }
        }
        internal static string Analog_ThermostatSetpoint_Img {
            get {
                return ResourceManager.GetString("Analog_ThermostatSetpoint_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_ThermostatSetpoint_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_ThermostatSetpoint_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_ThermostatSetpointReverse {
            get {
                return ResourceManager.GetString("Analog_ThermostatSetpointReverse", resourceCulture);
            }
        }
        internal static string Analog_ThermostatSetpointReverse_Help {
            get {
                return ResourceManager.GetString("Analog_ThermostatSetpointReverse_Help", resourceCulture);
            }
        }
        internal static string Analog_ThermostatSetpointReverse_Img {
            get {
                return ResourceManager.GetString("Analog_ThermostatSetpointReverse_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_ThermostatSetpointReverse_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_ThermostatSetpointReverse_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_ThresholdFilterNode {
            get {
                return ResourceManager.GetString("Analog_ThresholdFilterNode", resourceCulture);
            }
        }
        internal static string Analog_ThresholdFilterNode_Help {
            get {
                return ResourceManager.GetString("Analog_ThresholdFilterNode_Help", resourceCulture);
            }
        }
        internal static string Analog_ThresholdFilterNode_Img {
            get {
                return ResourceManager.GetString("Analog_ThresholdFilterNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_ThresholdFilterNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_ThresholdFilterNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Analog_TimeFilterNode {
            get {
                return ResourceManager.GetString("Analog_TimeFilterNode", resourceCulture);
            }
        }
        internal static string Analog_TimeFilterNode_Help {
            get {
                return ResourceManager.GetString("Analog_TimeFilterNode_Help", resourceCulture);
            }
        }
        internal static string Analog_TimeFilterNode_Img {
            get {
                return ResourceManager.GetString("Analog_TimeFilterNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Analog_TimeFilterNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Analog_TimeFilterNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Comment_Comment {
            get {
                return ResourceManager.GetString("Comment_Comment", resourceCulture);
            }
        }
        internal static string Comment_Comment_Help {
            get {
                return ResourceManager.GetString("Comment_Comment_Help", resourceCulture);
            }
        }
        internal static string Comment_Comment_Img {
            get {
                return ResourceManager.GetString("Comment_Comment_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Comment_Comment_Tree {
            get {
                object obj = ResourceManager.GetObject("Comment_Comment_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Counter_StatCounter {
            get {
                return ResourceManager.GetString("Counter_StatCounter", resourceCulture);
            }
        }
        internal static string Counter_StatCounter_Help {
            get {
                return ResourceManager.GetString("Counter_StatCounter_Help", resourceCulture);
            }
        }
        internal static string Counter_StatCounter_Img {
            get {
                return ResourceManager.GetString("Counter_StatCounter_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Counter_StatCounter_Tree {
            get {
                object obj = ResourceManager.GetObject("Counter_StatCounter_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Counter_TimeCounter {
            get {
                return ResourceManager.GetString("Counter_TimeCounter", resourceCulture);
            }
        }
        internal static string Counter_TimeCounter_Help {
            get {
                return ResourceManager.GetString("Counter_TimeCounter_Help", resourceCulture);
            }
        }
        internal static string Counter_TimeCounter_Img {
            get {
                return ResourceManager.GetString("Counter_TimeCounter_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Counter_TimeCounter_Tree {
            get {
                object obj = ResourceManager.GetObject("Counter_TimeCounter_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Counter_UpDownCounter {
            get {
                return ResourceManager.GetString("Counter_UpDownCounter", resourceCulture);
            }
        }
        internal static string Counter_UpDownCounter_Help {
            get {
                return ResourceManager.GetString("Counter_UpDownCounter_Help", resourceCulture);
            }
        }
        internal static string Counter_UpDownCounter_Img {
            get {
                return ResourceManager.GetString("Counter_UpDownCounter_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Counter_UpDownCounter_Tree {
            get {
                object obj = ResourceManager.GetObject("Counter_UpDownCounter_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string gate_label {
            get {
                return ResourceManager.GetString("gate_label", resourceCulture);
            }
        }
        internal static string group_analog {
            get {
                return ResourceManager.GetString("group_analog", resourceCulture);
            }
        }
        internal static string group_counter {
            get {
                return ResourceManager.GetString("group_counter", resourceCulture);
            }
        }
        internal static string group_input {
            get {
                return ResourceManager.GetString("group_input", resourceCulture);
            }
        }
        internal static string group_logic {
            get {
                return ResourceManager.GetString("group_logic", resourceCulture);
            }
        }
        internal static string group_math {
            get {
                return ResourceManager.GetString("group_math", resourceCulture);
            }
        }
        internal static string group_output {
            get {
                return ResourceManager.GetString("group_output", resourceCulture);
            }
        }
        internal static string group_timer {
            get {
                return ResourceManager.GetString("group_timer", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Input {
            get {
                object obj = ResourceManager.GetObject("Input", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Input_InternalStatus {
            get {
                return ResourceManager.GetString("Input_InternalStatus", resourceCulture);
            }
        }
        internal static string Input_InternalStatus_Help {
            get {
                return ResourceManager.GetString("Input_InternalStatus_Help", resourceCulture);
            }
        }
        internal static string Input_InternalStatus_Img {
            get {
                return ResourceManager.GetString("Input_InternalStatus_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Input_InternalStatus_Tree {
            get {
                object obj = ResourceManager.GetObject("Input_InternalStatus_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Input_KNXinput {
            get {
                return ResourceManager.GetString("Input_KNXinput", resourceCulture);
            }
        }
        internal static string Input_KNXinput_Help {
            get {
                return ResourceManager.GetString("Input_KNXinput_Help", resourceCulture);
            }
        }
        internal static string Input_KNXinput_Img {
            get {
                return ResourceManager.GetString("Input_KNXinput_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Input_KNXinput_Tree {
            get {
                object obj = ResourceManager.GetObject("Input_KNXinput_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string input_label {
            get {
                return ResourceManager.GetString("input_label", resourceCulture);
            }
        }
        internal static string Input_Number {
            get {
                return ResourceManager.GetString("Input_Number", resourceCulture);
            }
        }
        internal static string Input_Number_Help {
            get {
                return ResourceManager.GetString("Input_Number_Help", resourceCulture);
            }
        }
        internal static string Input_Number_Img {
            get {
                return ResourceManager.GetString("Input_Number_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Input_Number_Tree {
            get {
                object obj = ResourceManager.GetObject("Input_Number_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Input_SheetInput {
            get {
                return ResourceManager.GetString("Input_SheetInput", resourceCulture);
            }
        }
        internal static string Input_SheetInput_Help {
            get {
                return ResourceManager.GetString("Input_SheetInput_Help", resourceCulture);
            }
        }
        internal static string Input_SheetInput_Img {
            get {
                return ResourceManager.GetString("Input_SheetInput_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Input_SheetInput_Tree {
            get {
                object obj = ResourceManager.GetObject("Input_SheetInput_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Input_TrueFalseNode {
            get {
                return ResourceManager.GetString("Input_TrueFalseNode", resourceCulture);
            }
        }
        internal static string Input_TrueFalseNode_Img {
            get {
                return ResourceManager.GetString("Input_TrueFalseNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Input_TrueFalseNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Input_TrueFalseNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_AndNode {
            get {
                return ResourceManager.GetString("Logic_AndNode", resourceCulture);
            }
        }
        internal static string Logic_AndNode_Help {
            get {
                return ResourceManager.GetString("Logic_AndNode_Help", resourceCulture);
            }
        }
        internal static string Logic_AndNode_Img {
            get {
                return ResourceManager.GetString("Logic_AndNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_AndNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_AndNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_FilterNode {
            get {
                return ResourceManager.GetString("Logic_FilterNode", resourceCulture);
            }
        }
        internal static string Logic_FilterNode_Help {
            get {
                return ResourceManager.GetString("Logic_FilterNode_Help", resourceCulture);
            }
        }
        internal static string Logic_FilterNode_Img {
            get {
                return ResourceManager.GetString("Logic_FilterNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_FilterNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_FilterNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_IfNode {
            get {
                return ResourceManager.GetString("Logic_IfNode", resourceCulture);
            }
        }
        internal static string Logic_IfNode_Help {
            get {
                return ResourceManager.GetString("Logic_IfNode_Help", resourceCulture);
            }
        }
        internal static string Logic_IfNode_Img {
            get {
                return ResourceManager.GetString("Logic_IfNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_IfNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_IfNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_LatchingRelayNode {
            get {
                return ResourceManager.GetString("Logic_LatchingRelayNode", resourceCulture);
            }
        }
        internal static string Logic_LatchingRelayNode_Help {
            get {
                return ResourceManager.GetString("Logic_LatchingRelayNode_Help", resourceCulture);
            }
        }
        internal static string Logic_LatchingRelayNode_Img {
            get {
                return ResourceManager.GetString("Logic_LatchingRelayNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_LatchingRelayNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_LatchingRelayNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_LogicMatrixNode {
            get {
                return ResourceManager.GetString("Logic_LogicMatrixNode", resourceCulture);
            }
        }
        internal static string Logic_LogicMatrixNode_Help {
            get {
                return ResourceManager.GetString("Logic_LogicMatrixNode_Help", resourceCulture);
            }
        }
        internal static string Logic_LogicMatrixNode_Img {
            get {
                return ResourceManager.GetString("Logic_LogicMatrixNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_LogicMatrixNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_LogicMatrixNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Logic_LogicMemoryNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_LogicMemoryNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_MemoryNode {
            get {
                return ResourceManager.GetString("Logic_MemoryNode", resourceCulture);
            }
        }
        internal static string Logic_MemoryNode_Help {
            get {
                return ResourceManager.GetString("Logic_MemoryNode_Help", resourceCulture);
            }
        }
        internal static string Logic_MemoryNode_Img {
            get {
                return ResourceManager.GetString("Logic_MemoryNode_Img", resourceCulture);
            }
        }
        internal static string Logic_NandNode {
            get {
                return ResourceManager.GetString("Logic_NandNode", resourceCulture);
            }
        }
        internal static string Logic_NandNode_Help {
            get {
                return ResourceManager.GetString("Logic_NandNode_Help", resourceCulture);
            }
        }
        internal static string Logic_NandNode_Img {
            get {
                return ResourceManager.GetString("Logic_NandNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_NandNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_NandNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_NorNode {
            get {
                return ResourceManager.GetString("Logic_NorNode", resourceCulture);
            }
        }
        internal static string Logic_NorNode_Help {
            get {
                return ResourceManager.GetString("Logic_NorNode_Help", resourceCulture);
            }
        }
        internal static string Logic_NorNode_Img {
            get {
                return ResourceManager.GetString("Logic_NorNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_NorNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_NorNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_NotNode {
            get {
                return ResourceManager.GetString("Logic_NotNode", resourceCulture);
            }
        }
        internal static string Logic_NotNode_Help {
            get {
                return ResourceManager.GetString("Logic_NotNode_Help", resourceCulture);
            }
        }
        internal static string Logic_NotNode_Img {
            get {
                return ResourceManager.GetString("Logic_NotNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_NotNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_NotNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_OrNode {
            get {
                return ResourceManager.GetString("Logic_OrNode", resourceCulture);
            }
        }
        internal static string Logic_OrNode_Help {
            get {
                return ResourceManager.GetString("Logic_OrNode_Help", resourceCulture);
            }
        }
        internal static string Logic_OrNode_Img {
            get {
                return ResourceManager.GetString("Logic_OrNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_OrNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_OrNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_PulseRelayNode {
            get {
                return ResourceManager.GetString("Logic_PulseRelayNode", resourceCulture);
            }
        }
        internal static string Logic_PulseRelayNode_Help {
            get {
                return ResourceManager.GetString("Logic_PulseRelayNode_Help", resourceCulture);
            }
        }
        internal static string Logic_PulseRelayNode_Img {
            get {
                return ResourceManager.GetString("Logic_PulseRelayNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_PulseRelayNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_PulseRelayNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_XandNode {
            get {
                return ResourceManager.GetString("Logic_XandNode", resourceCulture);
            }
        }
        internal static string Logic_XandNode_Help {
            get {
                return ResourceManager.GetString("Logic_XandNode_Help", resourceCulture);
            }
        }
        internal static string Logic_XandNode_Img {
            get {
                return ResourceManager.GetString("Logic_XandNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_XandNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_XandNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Logic_XorNode {
            get {
                return ResourceManager.GetString("Logic_XorNode", resourceCulture);
            }
        }
        internal static string Logic_XorNode_Help {
            get {
                return ResourceManager.GetString("Logic_XorNode_Help", resourceCulture);
            }
        }
        internal static string Logic_XorNode_Img {
            get {
                return ResourceManager.GetString("Logic_XorNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Logic_XorNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Logic_XorNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_AbsNode {
            get {
                return ResourceManager.GetString("Math_AbsNode", resourceCulture);
            }
        }
        internal static string Math_AbsNode_Help {
            get {
                return ResourceManager.GetString("Math_AbsNode_Help", resourceCulture);
            }
        }
        internal static string Math_AbsNode_Img {
            get {
                return ResourceManager.GetString("Math_AbsNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_AbsNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_AbsNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_AddNode {
            get {
                return ResourceManager.GetString("Math_AddNode", resourceCulture);
            }
        }
        internal static string Math_AddNode_Help {
            get {
                return ResourceManager.GetString("Math_AddNode_Help", resourceCulture);
            }
        }
        internal static string Math_AddNode_Img {
            get {
                return ResourceManager.GetString("Math_AddNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_AddNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_AddNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_AvgNode {
            get {
                return ResourceManager.GetString("Math_AvgNode", resourceCulture);
            }
        }
        internal static string Math_AvgNode_Help {
            get {
                return ResourceManager.GetString("Math_AvgNode_Help", resourceCulture);
            }
        }
        internal static string Math_AvgNode_Img {
            get {
                return ResourceManager.GetString("Math_AvgNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_AvgNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_AvgNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_DivideNode {
            get {
                return ResourceManager.GetString("Math_DivideNode", resourceCulture);
            }
        }
        internal static string Math_DivideNode_Help {
            get {
                return ResourceManager.GetString("Math_DivideNode_Help", resourceCulture);
            }
        }
        internal static string Math_DivideNode_Img {
            get {
                return ResourceManager.GetString("Math_DivideNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_DivideNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_DivideNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_ExpressionNode {
            get {
                return ResourceManager.GetString("Math_ExpressionNode", resourceCulture);
            }
        }
        internal static string Math_ExpressionNode_Help {
            get {
                return ResourceManager.GetString("Math_ExpressionNode_Help", resourceCulture);
            }
        }
        internal static string Math_ExpressionNode_Img {
            get {
                return ResourceManager.GetString("Math_ExpressionNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_ExpressionNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_ExpressionNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_LinearCombNode {
            get {
                return ResourceManager.GetString("Math_LinearCombNode", resourceCulture);
            }
        }
        internal static string Math_LinearCombNode_Help {
            get {
                return ResourceManager.GetString("Math_LinearCombNode_Help", resourceCulture);
            }
        }
        internal static string Math_LinearCombNode_Img {
            get {
                return ResourceManager.GetString("Math_LinearCombNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_LinearCombNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_LinearCombNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_LogarithmNode {
            get {
                return ResourceManager.GetString("Math_LogarithmNode", resourceCulture);
            }
        }
        internal static string Math_LogarithmNode_Help {
            get {
                return ResourceManager.GetString("Math_LogarithmNode_Help", resourceCulture);
            }
        }
        internal static string Math_LogarithmNode_Img {
            get {
                return ResourceManager.GetString("Math_LogarithmNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_LogarithmNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_LogarithmNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_MaxNode {
            get {
                return ResourceManager.GetString("Math_MaxNode", resourceCulture);
            }
        }
        internal static string Math_MaxNode_Help {
            get {
                return ResourceManager.GetString("Math_MaxNode_Help", resourceCulture);
            }
        }
        internal static string Math_MaxNode_Img {
            get {
                return ResourceManager.GetString("Math_MaxNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_MaxNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_MaxNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_MinNode {
            get {
                return ResourceManager.GetString("Math_MinNode", resourceCulture);
            }
        }
        internal static string Math_MinNode_Help {
            get {
                return ResourceManager.GetString("Math_MinNode_Help", resourceCulture);
            }
        }
        internal static string Math_MinNode_Img {
            get {
                return ResourceManager.GetString("Math_MinNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_MinNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_MinNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_MultiNode {
            get {
                return ResourceManager.GetString("Math_MultiNode", resourceCulture);
            }
        }
        internal static string Math_MultiNode_Help {
            get {
                return ResourceManager.GetString("Math_MultiNode_Help", resourceCulture);
            }
        }
        internal static string Math_MultiNode_Img {
            get {
                return ResourceManager.GetString("Math_MultiNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_MultiNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_MultiNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_PowNode {
            get {
                return ResourceManager.GetString("Math_PowNode", resourceCulture);
            }
        }
        internal static string Math_PowNode_Help {
            get {
                return ResourceManager.GetString("Math_PowNode_Help", resourceCulture);
            }
        }
        internal static string Math_PowNode_Img {
            get {
                return ResourceManager.GetString("Math_PowNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_PowNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_PowNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_RemainderNode {
            get {
                return ResourceManager.GetString("Math_RemainderNode", resourceCulture);
            }
        }
        internal static string Math_RemainderNode_Help {
            get {
                return ResourceManager.GetString("Math_RemainderNode_Help", resourceCulture);
            }
        }
        internal static string Math_RemainderNode_Img {
            get {
                return ResourceManager.GetString("Math_RemainderNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_RemainderNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_RemainderNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_RoundNode {
            get {
                return ResourceManager.GetString("Math_RoundNode", resourceCulture);
            }
        }
        internal static string Math_RoundNode_Help {
            get {
                return ResourceManager.GetString("Math_RoundNode_Help", resourceCulture);
            }
        }
        internal static string Math_RoundNode_Img {
            get {
                return ResourceManager.GetString("Math_RoundNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_RoundNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_RoundNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Math_SubtractNode {
            get {
                return ResourceManager.GetString("Math_SubtractNode", resourceCulture);
            }
        }
        internal static string Math_SubtractNode_Help {
            get {
                return ResourceManager.GetString("Math_SubtractNode_Help", resourceCulture);
            }
        }
        internal static string Math_SubtractNode_Img {
            get {
                return ResourceManager.GetString("Math_SubtractNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Math_SubtractNode_Tree {
            get {
                object obj = ResourceManager.GetObject("Math_SubtractNode_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Other {
            get {
                object obj = ResourceManager.GetObject("Other", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Output {
            get {
                object obj = ResourceManager.GetObject("Output", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Output_Command {
            get {
                return ResourceManager.GetString("Output_Command", resourceCulture);
            }
        }
        internal static string Output_Command_Help {
            get {
                return ResourceManager.GetString("Output_Command_Help", resourceCulture);
            }
        }
        internal static string Output_Command_Img {
            get {
                return ResourceManager.GetString("Output_Command_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Output_Command_Tree {
            get {
                object obj = ResourceManager.GetObject("Output_Command_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Output_KNXoutput {
            get {
                return ResourceManager.GetString("Output_KNXoutput", resourceCulture);
            }
        }
        internal static string Output_KNXoutput_Help {
            get {
                return ResourceManager.GetString("Output_KNXoutput_Help", resourceCulture);
            }
        }
        internal static string Output_KNXoutput_Img {
            get {
                return ResourceManager.GetString("Output_KNXoutput_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Output_KNXoutput_Tree {
            get {
                object obj = ResourceManager.GetObject("Output_KNXoutput_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string output_label {
            get {
                return ResourceManager.GetString("output_label", resourceCulture);
            }
        }
        internal static string Output_SheetOutput {
            get {
                return ResourceManager.GetString("Output_SheetOutput", resourceCulture);
            }
        }
        internal static string Output_SheetOutput_Help {
            get {
                return ResourceManager.GetString("Output_SheetOutput_Help", resourceCulture);
            }
        }
        internal static string Output_SheetOutput_Img {
            get {
                return ResourceManager.GetString("Output_SheetOutput_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Output_SheetOutput_Tree {
            get {
                object obj = ResourceManager.GetObject("Output_SheetOutput_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string reset_label {
            get {
                return ResourceManager.GetString("reset_label", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Root {
            get {
                object obj = ResourceManager.GetObject("Root", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Scripting_ScriptingNode {
            get {
                return ResourceManager.GetString("Scripting_ScriptingNode", resourceCulture);
            }
        }
        internal static string Scripting_ScriptingNode_Help {
            get {
                return ResourceManager.GetString("Scripting_ScriptingNode_Help", resourceCulture);
            }
        }
        internal static string Scripting_ScriptingNode_Img {
            get {
                return ResourceManager.GetString("Scripting_ScriptingNode_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Scripting_Tree {
            get {
                object obj = ResourceManager.GetObject("Scripting_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ScriptingNode {
            get {
                return ResourceManager.GetString("ScriptingNode", resourceCulture);
            }
        }
        internal static string selector_label {
            get {
                return ResourceManager.GetString("selector_label", resourceCulture);
            }
        }
        internal static string Sheet_Sheet {
            get {
                return ResourceManager.GetString("Sheet_Sheet", resourceCulture);
            }
        }
        internal static string Sheet_Sheet_Help {
            get {
                return ResourceManager.GetString("Sheet_Sheet_Help", resourceCulture);
            }
        }
        internal static string Sheet_Sheet_Img {
            get {
                return ResourceManager.GetString("Sheet_Sheet_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Sheet_Sheet_Tree {
            get {
                object obj = ResourceManager.GetObject("Sheet_Sheet_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Timer_DateConverter {
            get {
                return ResourceManager.GetString("Timer_DateConverter", resourceCulture);
            }
        }
        internal static string Timer_DateConverter_Help {
            get {
                return ResourceManager.GetString("Timer_DateConverter_Help", resourceCulture);
            }
        }
        internal static string Timer_DateConverter_Img {
            get {
                return ResourceManager.GetString("Timer_DateConverter_Img", resourceCulture);
            }
        }
        internal static string Timer_OnOffDelay {
            get {
                return ResourceManager.GetString("Timer_OnOffDelay", resourceCulture);
            }
        }
        internal static string Timer_OnOffDelay_Help {
            get {
                return ResourceManager.GetString("Timer_OnOffDelay_Help", resourceCulture);
            }
        }
        internal static string Timer_OnOffDelay_Img {
            get {
                return ResourceManager.GetString("Timer_OnOffDelay_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Timer_OnOffDelay_Tree {
            get {
                object obj = ResourceManager.GetObject("Timer_OnOffDelay_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Timer_PulseAt {
            get {
                return ResourceManager.GetString("Timer_PulseAt", resourceCulture);
            }
        }
        internal static string Timer_PulseAt_Help {
            get {
                return ResourceManager.GetString("Timer_PulseAt_Help", resourceCulture);
            }
        }
        internal static string Timer_PulseAt_Img {
            get {
                return ResourceManager.GetString("Timer_PulseAt_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Timer_PulseAt_Tree {
            get {
                object obj = ResourceManager.GetObject("Timer_PulseAt_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Timer_PulseGenerator {
            get {
                return ResourceManager.GetString("Timer_PulseGenerator", resourceCulture);
            }
        }
        internal static string Timer_PulseGenerator_Help {
            get {
                return ResourceManager.GetString("Timer_PulseGenerator_Help", resourceCulture);
            }
        }
        internal static string Timer_PulseGenerator_Img {
            get {
                return ResourceManager.GetString("Timer_PulseGenerator_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Timer_PulseGenerator_Tree {
            get {
                object obj = ResourceManager.GetObject("Timer_PulseGenerator_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Timer_Random {
            get {
                return ResourceManager.GetString("Timer_Random", resourceCulture);
            }
        }
        internal static string Timer_Random_Help {
            get {
                return ResourceManager.GetString("Timer_Random_Help", resourceCulture);
            }
        }
        internal static string Timer_Random_Img {
            get {
                return ResourceManager.GetString("Timer_Random_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Timer_Random_Tree {
            get {
                object obj = ResourceManager.GetObject("Timer_Random_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Timer_Stairwell {
            get {
                return ResourceManager.GetString("Timer_Stairwell", resourceCulture);
            }
        }
        internal static string Timer_Stairwell_Help {
            get {
                return ResourceManager.GetString("Timer_Stairwell_Help", resourceCulture);
            }
        }
        internal static string Timer_Stairwell_Img {
            get {
                return ResourceManager.GetString("Timer_Stairwell_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Timer_Stairwell_Tree {
            get {
                object obj = ResourceManager.GetObject("Timer_Stairwell_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Timer_Stopwatch {
            get {
                return ResourceManager.GetString("Timer_Stopwatch", resourceCulture);
            }
        }
        internal static string Timer_Stopwatch_Help {
            get {
                return ResourceManager.GetString("Timer_Stopwatch_Help", resourceCulture);
            }
        }
        internal static string Timer_Stopwatch_Img {
            get {
                return ResourceManager.GetString("Timer_Stopwatch_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Timer_Stopwatch_Tree {
            get {
                object obj = ResourceManager.GetObject("Timer_Stopwatch_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Timer_TimeConverter {
            get {
                return ResourceManager.GetString("Timer_TimeConverter", resourceCulture);
            }
        }
        internal static string Timer_TimeConverter_Help {
            get {
                return ResourceManager.GetString("Timer_TimeConverter_Help", resourceCulture);
            }
        }
        internal static string Timer_TimeConverter_Img {
            get {
                return ResourceManager.GetString("Timer_TimeConverter_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Timer_TimeConverter_Tree {
            get {
                object obj = ResourceManager.GetObject("Timer_TimeConverter_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Timer_WipingRelay {
            get {
                return ResourceManager.GetString("Timer_WipingRelay", resourceCulture);
            }
        }
        internal static string Timer_WipingRelay_Help {
            get {
                return ResourceManager.GetString("Timer_WipingRelay_Help", resourceCulture);
            }
        }
        internal static string Timer_WipingRelay_Img {
            get {
                return ResourceManager.GetString("Timer_WipingRelay_Img", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Timer_WipingRelay_Tree {
            get {
                object obj = ResourceManager.GetObject("Timer_WipingRelay_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string trigger_label {
            get {
                return ResourceManager.GetString("trigger_label", resourceCulture);
            }
        }
        internal static string value_label {
            get {
                return ResourceManager.GetString("value_label", resourceCulture);
            }
        }
    }
}

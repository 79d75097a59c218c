namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysLogicMatrix {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysLogicMatrix() {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysLogicMatrix", typeof(SysLogicMatrix).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Ignora la proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse compiute utilizzando questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a Data type.
        /// </summary>
        internal static string data_type {
            get {
                return ResourceManager.GetString("data_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object - Data type.
        /// </summary>
        internal static string data_typeCat {
            get {
                return ResourceManager.GetString("data_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data type of all elements and of sources.
        /// </summary>
        internal static string data_typeDescription {
            get {
                return ResourceManager.GetString("data_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa localizzata di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa localizzata di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Input default label.
        /// </summary>
        internal static string default_input_obj {
            get {
                return ResourceManager.GetString("default_input_obj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default input - Object.
        /// </summary>
        internal static string default_input_objCat {
            get {
                return ResourceManager.GetString("default_input_objCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default label for input objects. When the input objects is generat
        ///from the import of a DWG, this label is assign to all input objects..
        /// </summary>
        internal static string default_input_objDescription {
            get {
                return ResourceManager.GetString("default_input_objDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default output.
        /// </summary>
        internal static string default_output {
            get {
                return ResourceManager.GetString("default_output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object - Default output.
        /// </summary>
        internal static string default_outputCat {
            get {
                return ResourceManager.GetString("default_outputCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default first output to start at startup. The value is 1 at startup (first output), 2 at second startup.etc.
        /// </summary>
        internal static string default_outputDescription {
            get {
                return ResourceManager.GetString("default_outputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gate mode inverted.
        /// </summary>
        internal static string gate_mode_inverted {
            get {
                return ResourceManager.GetString("gate_mode_inverted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a .
        /// </summary>
        internal static string gate_mode_invertedCat {
            get {
                return ResourceManager.GetString("gate_mode_invertedCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If checked in gate mode the gate switch to off when the inputs object has on value.
        ///If uncheced the switching is regular. In this mode the iniziale gate state should be checked..
        /// </summary>
        internal static string gate_mode_invertedDescription {
            get {
                return ResourceManager.GetString("gate_mode_invertedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gate stauts at startup.
        /// </summary>
        internal static string gate_status_at_startup {
            get {
                return ResourceManager.GetString("gate_status_at_startup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a .
        /// </summary>
        internal static string gate_status_at_startupCat {
            get {
                return ResourceManager.GetString("gate_status_at_startupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If checked in gate mode the gate is open at startup.
        ///Should be unchecked if the inputs is also at startup..
        /// </summary>
        internal static string gate_status_at_startupDescription {
            get {
                return ResourceManager.GetString("gate_status_at_startupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error with input data type.
        /// </summary>
        internal static string input_error {
            get {
                return ResourceManager.GetString("input_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inputs.
        /// </summary>
        internal static string inputs {
            get {
                return ResourceManager.GetString("inputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 0 - Inputs.
        /// </summary>
        internal static string inputsCat {
            get {
                return ResourceManager.GetString("inputsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a List of inputs..
        /// </summary>
        internal static string inputsDescription {
            get {
                return ResourceManager.GetString("inputsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX gate group.
        /// </summary>
        internal static string KNX_gate_group {
            get {
                return ResourceManager.GetString("KNX_gate_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Events - KNX gate group.
        /// </summary>
        internal static string KNX_gate_groupCat {
            get {
                return ResourceManager.GetString("KNX_gate_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group to enable the gate.
        /// </summary>
        internal static string KNX_gate_groupDescription {
            get {
                return ResourceManager.GetString("KNX_gate_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX object to select input.
        /// </summary>
        internal static string KNX_input_selector {
            get {
                return ResourceManager.GetString("KNX_input_selector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Events - KNX object to select input.
        /// </summary>
        internal static string KNX_input_selectorCat {
            get {
                return ResourceManager.GetString("KNX_input_selectorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 
        ///.
        /// </summary>
        internal static string KNX_input_selectorDescription {
            get {
                return ResourceManager.GetString("KNX_input_selectorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX object to select output.
        /// </summary>
        internal static string KNX_output_selector {
            get {
                return ResourceManager.GetString("KNX_output_selector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Events - KNX object to select output.
        /// </summary>
        internal static string KNX_output_selectorCat {
            get {
                return ResourceManager.GetString("KNX_output_selectorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX 2 octs object to select the transmit output.
        ///.
        /// </summary>
        internal static string KNX_output_selectorDescription {
            get {
                return ResourceManager.GetString("KNX_output_selectorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Settings.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2 - Settings.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Label of the logic matrix..
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Outputs errore.
        /// </summary>
        internal static string output_error {
            get {
                return ResourceManager.GetString("output_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Outputs.
        /// </summary>
        internal static string outputs {
            get {
                return ResourceManager.GetString("outputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 0 - Outputs.
        /// </summary>
        internal static string outputsCat {
            get {
                return ResourceManager.GetString("outputsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a List of outputs of the matrix..
        /// </summary>
        internal static string outputsDescription {
            get {
                return ResourceManager.GetString("outputsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 
        ///If checked send also the output object when temporary gate state change. On the program output will appear the actual value of the object as usual, not the temporary gate value..
        /// </summary>
        internal static string send_alway_outputDescription {
            get {
                return ResourceManager.GetString("send_alway_outputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send always input value at output.
        /// </summary>
        internal static string send_always_input {
            get {
                return ResourceManager.GetString("send_always_input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 0 - Send always input value at output.
        /// </summary>
        internal static string send_always_inputCat {
            get {
                return ResourceManager.GetString("send_always_inputCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If checked send also the input object when gate selector open.
        ///If unchecked send the objet only when the gate value change because of input/output object..
        /// </summary>
        internal static string send_always_inputDescription {
            get {
                return ResourceManager.GetString("send_always_inputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Send alway output when temporary gate status change.
        /// </summary>
        internal static string send_always_output {
            get {
                return ResourceManager.GetString("send_always_output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Funzioni - Send alway output.
        /// </summary>
        internal static string send_always_outputCat {
            get {
                return ResourceManager.GetString("send_always_outputCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use gate function.
        /// </summary>
        internal static string use_gate_function {
            get {
                return ResourceManager.GetString("use_gate_function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object - Use gate..
        /// </summary>
        internal static string use_gate_functionCat {
            get {
                return ResourceManager.GetString("use_gate_functionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If checked you can use the gate function. In addition to yhe outputs the gata function act like gate  / switch of one input object as indicated in gate selector. Gate status wait a KNX event to switch..
        /// </summary>
        internal static string use_gate_functionDescription {
            get {
                return ResourceManager.GetString("use_gate_functionDescription", resourceCulture);
            }
        }
    }
}

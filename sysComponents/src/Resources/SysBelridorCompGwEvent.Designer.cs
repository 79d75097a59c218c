#pragma warning disable 1591

namespace sysComponents.Resources {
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
    internal class SysBelridorCompGwEvent {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysBelridorCompGwEvent() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysBelridorCompGwEvent", typeof(SysBelridorCompGwEvent).Assembly);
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
        
        internal static string button_action {
            get {
                return ResourceManager.GetString("button_action", resourceCulture);
            }
        }
        
        internal static string button_actionCat {
            get {
                return ResourceManager.GetString("button_actionCat", resourceCulture);
            }
        }
        
        internal static string button_actionDescription {
            get {
                return ResourceManager.GetString("button_actionDescription", resourceCulture);
            }
        }
        
        internal static string cond_1_command {
            get {
                return ResourceManager.GetString("cond_1_command", resourceCulture);
            }
        }
        
        internal static string cond_1_commandCat {
            get {
                return ResourceManager.GetString("cond_1_commandCat", resourceCulture);
            }
        }
        
        internal static string cond_1_commandDescription {
            get {
                return ResourceManager.GetString("cond_1_commandDescription", resourceCulture);
            }
        }
        
        internal static string cond_1_comp {
            get {
                return ResourceManager.GetString("cond_1_comp", resourceCulture);
            }
        }
        
        internal static string cond_1_comp_param {
            get {
                return ResourceManager.GetString("cond_1_comp_param", resourceCulture);
            }
        }
        
        internal static string cond_1_comp_paramCat {
            get {
                return ResourceManager.GetString("cond_1_comp_paramCat", resourceCulture);
            }
        }
        
        internal static string cond_1_comp_paramDescription {
            get {
                return ResourceManager.GetString("cond_1_comp_paramDescription", resourceCulture);
            }
        }
        
        internal static string cond_1_compCat {
            get {
                return ResourceManager.GetString("cond_1_compCat", resourceCulture);
            }
        }
        
        internal static string cond_1_compDescription {
            get {
                return ResourceManager.GetString("cond_1_compDescription", resourceCulture);
            }
        }
        
        internal static string cond_1_enable {
            get {
                return ResourceManager.GetString("cond_1_enable", resourceCulture);
            }
        }
        
        internal static string cond_1_enableCat {
            get {
                return ResourceManager.GetString("cond_1_enableCat", resourceCulture);
            }
        }
        
        internal static string cond_1_enableDescription {
            get {
                return ResourceManager.GetString("cond_1_enableDescription", resourceCulture);
            }
        }
        
        internal static string cond_1_parameters {
            get {
                return ResourceManager.GetString("cond_1_parameters", resourceCulture);
            }
        }
        
        internal static string cond_1_parametersCat {
            get {
                return ResourceManager.GetString("cond_1_parametersCat", resourceCulture);
            }
        }
        
        internal static string cond_1_parametersDescription {
            get {
                return ResourceManager.GetString("cond_1_parametersDescription", resourceCulture);
            }
        }
        
        internal static string cond_2_command {
            get {
                return ResourceManager.GetString("cond_2_command", resourceCulture);
            }
        }
        
        internal static string cond_2_commandCat {
            get {
                return ResourceManager.GetString("cond_2_commandCat", resourceCulture);
            }
        }
        
        internal static string cond_2_commandDescription {
            get {
                return ResourceManager.GetString("cond_2_commandDescription", resourceCulture);
            }
        }
        
        internal static string cond_2_comp {
            get {
                return ResourceManager.GetString("cond_2_comp", resourceCulture);
            }
        }
        
        internal static string cond_2_comp_param {
            get {
                return ResourceManager.GetString("cond_2_comp_param", resourceCulture);
            }
        }
        
        internal static string cond_2_comp_paramCat {
            get {
                return ResourceManager.GetString("cond_2_comp_paramCat", resourceCulture);
            }
        }
        
        internal static string cond_2_comp_paramDescription {
            get {
                return ResourceManager.GetString("cond_2_comp_paramDescription", resourceCulture);
            }
        }
        
        internal static string cond_2_compCat {
            get {
                return ResourceManager.GetString("cond_2_compCat", resourceCulture);
            }
        }
        
        internal static string cond_2_compDescription {
            get {
                return ResourceManager.GetString("cond_2_compDescription", resourceCulture);
            }
        }
        
        internal static string cond_2_enable {
            get {
                return ResourceManager.GetString("cond_2_enable", resourceCulture);
            }
        }
        
        internal static string cond_2_enableCat {
            get {
                return ResourceManager.GetString("cond_2_enableCat", resourceCulture);
            }
        }
        
        internal static string cond_2_enableDescription {
            get {
                return ResourceManager.GetString("cond_2_enableDescription", resourceCulture);
            }
        }
        
        internal static string cond_2_parameters {
            get {
                return ResourceManager.GetString("cond_2_parameters", resourceCulture);
            }
        }
        
        internal static string cond_2_parametersCat {
            get {
                return ResourceManager.GetString("cond_2_parametersCat", resourceCulture);
            }
        }
        
        internal static string cond_2_parametersDescription {
            get {
                return ResourceManager.GetString("cond_2_parametersDescription", resourceCulture);
            }
        }
        
        internal static string cond_3_command {
            get {
                return ResourceManager.GetString("cond_3_command", resourceCulture);
            }
        }
        
        internal static string cond_3_commandCat {
            get {
                return ResourceManager.GetString("cond_3_commandCat", resourceCulture);
            }
        }
        
        internal static string cond_3_commandDescription {
            get {
                return ResourceManager.GetString("cond_3_commandDescription", resourceCulture);
            }
        }
        
        internal static string cond_3_comp {
            get {
                return ResourceManager.GetString("cond_3_comp", resourceCulture);
            }
        }
        
        internal static string cond_3_comp_param {
            get {
                return ResourceManager.GetString("cond_3_comp_param", resourceCulture);
            }
        }
        
        internal static string cond_3_comp_paramCat {
            get {
                return ResourceManager.GetString("cond_3_comp_paramCat", resourceCulture);
            }
        }
        
        internal static string cond_3_comp_paramDescription {
            get {
                return ResourceManager.GetString("cond_3_comp_paramDescription", resourceCulture);
            }
        }
        
        internal static string cond_3_compCat {
            get {
                return ResourceManager.GetString("cond_3_compCat", resourceCulture);
            }
        }
        
        internal static string cond_3_compDescription {
            get {
                return ResourceManager.GetString("cond_3_compDescription", resourceCulture);
            }
        }
        
        internal static string cond_3_enable {
            get {
                return ResourceManager.GetString("cond_3_enable", resourceCulture);
            }
        }
        
        internal static string cond_3_enableCat {
            get {
                return ResourceManager.GetString("cond_3_enableCat", resourceCulture);
            }
        }
        
        internal static string cond_3_enableDescription {
            get {
                return ResourceManager.GetString("cond_3_enableDescription", resourceCulture);
            }
        }
        
        internal static string cond_3_parameters {
            get {
                return ResourceManager.GetString("cond_3_parameters", resourceCulture);
            }
        }
        
        internal static string cond_3_parametersCat {
            get {
                return ResourceManager.GetString("cond_3_parametersCat", resourceCulture);
            }
        }
        
        internal static string cond_3_parametersDescription {
            get {
                return ResourceManager.GetString("cond_3_parametersDescription", resourceCulture);
            }
        }
        
        internal static string gateway_type {
            get {
                return ResourceManager.GetString("gateway_type", resourceCulture);
            }
        }
        
        internal static string gateway_typeCat {
            get {
                return ResourceManager.GetString("gateway_typeCat", resourceCulture);
            }
        }
        
        internal static string gateway_typeDescription {
            get {
                return ResourceManager.GetString("gateway_typeDescription", resourceCulture);
            }
        }
        
        internal static string input_button {
            get {
                return ResourceManager.GetString("input_button", resourceCulture);
            }
        }
        
        internal static string input_buttonCat {
            get {
                return ResourceManager.GetString("input_buttonCat", resourceCulture);
            }
        }
        
        internal static string input_buttonDescription {
            get {
                return ResourceManager.GetString("input_buttonDescription", resourceCulture);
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
        
        internal static string output_group {
            get {
                return ResourceManager.GetString("output_group", resourceCulture);
            }
        }
        
        internal static string output_groupCat {
            get {
                return ResourceManager.GetString("output_groupCat", resourceCulture);
            }
        }
        
        internal static string output_groupDescription {
            get {
                return ResourceManager.GetString("output_groupDescription", resourceCulture);
            }
        }
        
        internal static string teleType {
            get {
                return ResourceManager.GetString("teleType", resourceCulture);
            }
        }
        
        internal static string teleTypeCat {
            get {
                return ResourceManager.GetString("teleTypeCat", resourceCulture);
            }
        }
        
        internal static string teleTypeDescription {
            get {
                return ResourceManager.GetString("teleTypeDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

namespace sysComponents.Resources {
    /// <summary>
    ///  A strongly-typed resource class, created by StronglyTypedResourceBuilder.
    ///</summary>
    // Questo file di supporto e' stato generato da StronglyTypedResourceBuilder mediante classe StronglyTypedResourceBuilder.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione RESX, eseguire nuovamente ResGen
    // (con l'opzione /str) oppure rigenerare questo progetto di Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0"), 
     global::System.Diagnostics.DebuggerNonUserCodeAttribute(), 
     global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysLogEventSource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysLogEventSource() {
        }
        
        /// <summary>
        ///  Restituisce l' istanza memorizzata nella cache di ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysLogEventSource", typeof(SysLogEventSource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  Esegue l' override della proprietà CurrentUICulture del thread corrente per tutte le ricerche di risorse utilizzando la classe System.Resources.ResourceManager.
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
        
        internal static string category {
            get {
                return ResourceManager.GetString("category", resourceCulture);
            }
        }
        
        internal static string categoryCat {
            get {
                return ResourceManager.GetString("categoryCat", resourceCulture);
            }
        }
        
        internal static string categoryDescription {
            get {
                return ResourceManager.GetString("categoryDescription", resourceCulture);
            }
        }
        
        internal static string clear_mode {
            get {
                return ResourceManager.GetString("clear_mode", resourceCulture);
            }
        }
        
        internal static string clear_modeCat {
            get {
                return ResourceManager.GetString("clear_modeCat", resourceCulture);
            }
        }
        
        internal static string clear_modeDescription {
            get {
                return ResourceManager.GetString("clear_modeDescription", resourceCulture);
            }
        }
        
        internal static string conversion_factor {
            get {
                return ResourceManager.GetString("conversion_factor", resourceCulture);
            }
        }
        
        internal static string conversion_factorCat {
            get {
                return ResourceManager.GetString("conversion_factorCat", resourceCulture);
            }
        }
        
        internal static string conversion_factorDescription {
            get {
                return ResourceManager.GetString("conversion_factorDescription", resourceCulture);
            }
        }
        
        internal static string emailAccount {
            get {
                return ResourceManager.GetString("emailAccount", resourceCulture);
            }
        }
        
        internal static string emailAccountCat {
            get {
                return ResourceManager.GetString("emailAccountCat", resourceCulture);
            }
        }
        
        internal static string emailAccountDescription {
            get {
                return ResourceManager.GetString("emailAccountDescription", resourceCulture);
            }
        }
        
        internal static string emailRecipients {
            get {
                return ResourceManager.GetString("emailRecipients", resourceCulture);
            }
        }
        
        internal static string emailRecipientsCat {
            get {
                return ResourceManager.GetString("emailRecipientsCat", resourceCulture);
            }
        }
        
        internal static string emailRecipientsDescription {
            get {
                return ResourceManager.GetString("emailRecipientsDescription", resourceCulture);
            }
        }
        
        internal static string emailTypes {
            get {
                return ResourceManager.GetString("emailTypes", resourceCulture);
            }
        }
        
        internal static string emailTypesCat {
            get {
                return ResourceManager.GetString("emailTypesCat", resourceCulture);
            }
        }
        
        internal static string emailTypesDescription {
            get {
                return ResourceManager.GetString("emailTypesDescription", resourceCulture);
            }
        }
        
        internal static string enableEmail {
            get {
                return ResourceManager.GetString("enableEmail", resourceCulture);
            }
        }
        
        internal static string enableEmailCat {
            get {
                return ResourceManager.GetString("enableEmailCat", resourceCulture);
            }
        }
        
        internal static string enableEmailDescription {
            get {
                return ResourceManager.GetString("enableEmailDescription", resourceCulture);
            }
        }
        
        internal static string enablePush {
            get {
                return ResourceManager.GetString("enablePush", resourceCulture);
            }
        }
        
        internal static string enablePushCat {
            get {
                return ResourceManager.GetString("enablePushCat", resourceCulture);
            }
        }
        
        internal static string enablePushDescription {
            get {
                return ResourceManager.GetString("enablePushDescription", resourceCulture);
            }
        }
        
        internal static string evaluate_on_change {
            get {
                return ResourceManager.GetString("evaluate_on_change", resourceCulture);
            }
        }
        
        internal static string evaluate_on_changeCat {
            get {
                return ResourceManager.GetString("evaluate_on_changeCat", resourceCulture);
            }
        }
        
        internal static string evaluate_on_changeDescription {
            get {
                return ResourceManager.GetString("evaluate_on_changeDescription", resourceCulture);
            }
        }
        
        internal static string gateway {
            get {
                return ResourceManager.GetString("gateway", resourceCulture);
            }
        }
        
        internal static string gatewayCat {
            get {
                return ResourceManager.GetString("gatewayCat", resourceCulture);
            }
        }
        
        internal static string gatewayDescription {
            get {
                return ResourceManager.GetString("gatewayDescription", resourceCulture);
            }
        }
        
        internal static string KNX_group {
            get {
                return ResourceManager.GetString("KNX_group", resourceCulture);
            }
        }
        
        internal static string KNX_groupCat {
            get {
                return ResourceManager.GetString("KNX_groupCat", resourceCulture);
            }
        }
        
        internal static string KNX_groupDescription {
            get {
                return ResourceManager.GetString("KNX_groupDescription", resourceCulture);
            }
        }
        
        internal static string limit_high {
            get {
                return ResourceManager.GetString("limit_high", resourceCulture);
            }
        }
        
        internal static string limit_highCat {
            get {
                return ResourceManager.GetString("limit_highCat", resourceCulture);
            }
        }
        
        internal static string limit_highDescription {
            get {
                return ResourceManager.GetString("limit_highDescription", resourceCulture);
            }
        }
        
        internal static string limit_low {
            get {
                return ResourceManager.GetString("limit_low", resourceCulture);
            }
        }
        
        internal static string limit_lowCat {
            get {
                return ResourceManager.GetString("limit_lowCat", resourceCulture);
            }
        }
        
        internal static string limit_lowDescription {
            get {
                return ResourceManager.GetString("limit_lowDescription", resourceCulture);
            }
        }
        
        internal static string modbus_group {
            get {
                return ResourceManager.GetString("modbus_group", resourceCulture);
            }
        }
        
        internal static string modbus_groupCat {
            get {
                return ResourceManager.GetString("modbus_groupCat", resourceCulture);
            }
        }
        
        internal static string modbus_groupDescription {
            get {
                return ResourceManager.GetString("modbus_groupDescription", resourceCulture);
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
        
        internal static string pushTypes {
            get {
                return ResourceManager.GetString("pushTypes", resourceCulture);
            }
        }
        
        internal static string pushTypesCat {
            get {
                return ResourceManager.GetString("pushTypesCat", resourceCulture);
            }
        }
        
        internal static string pushTypesDescription {
            get {
                return ResourceManager.GetString("pushTypesDescription", resourceCulture);
            }
        }
        
        internal static string specific_value {
            get {
                return ResourceManager.GetString("specific_value", resourceCulture);
            }
        }
        
        internal static string specific_valueCat {
            get {
                return ResourceManager.GetString("specific_valueCat", resourceCulture);
            }
        }
        
        internal static string specific_valueDescription {
            get {
                return ResourceManager.GetString("specific_valueDescription", resourceCulture);
            }
        }
        
        internal static string store_trigger {
            get {
                return ResourceManager.GetString("store_trigger", resourceCulture);
            }
        }
        
        internal static string store_triggerCat {
            get {
                return ResourceManager.GetString("store_triggerCat", resourceCulture);
            }
        }
        
        internal static string store_triggerDescription {
            get {
                return ResourceManager.GetString("store_triggerDescription", resourceCulture);
            }
        }
        
        internal static string SysLogValueEditorTitle {
            get {
                return ResourceManager.GetString("SysLogValueEditorTitle", resourceCulture);
            }
        }
        
        internal static string SysLogValueName {
            get {
                return ResourceManager.GetString("SysLogValueName", resourceCulture);
            }
        }
        
        internal static string track_cleareance {
            get {
                return ResourceManager.GetString("track_cleareance", resourceCulture);
            }
        }
        
        internal static string track_cleareanceCat {
            get {
                return ResourceManager.GetString("track_cleareanceCat", resourceCulture);
            }
        }
        
        internal static string track_cleareanceDescription {
            get {
                return ResourceManager.GetString("track_cleareanceDescription", resourceCulture);
            }
        }
        
        internal static string val_source {
            get {
                return ResourceManager.GetString("val_source", resourceCulture);
            }
        }
        
        internal static string val_sourceCat {
            get {
                return ResourceManager.GetString("val_sourceCat", resourceCulture);
            }
        }
        
        internal static string val_sourceDescription {
            get {
                return ResourceManager.GetString("val_sourceDescription", resourceCulture);
            }
        }
        
        internal static string val_type {
            get {
                return ResourceManager.GetString("val_type", resourceCulture);
            }
        }
        
        internal static string val_typeCat {
            get {
                return ResourceManager.GetString("val_typeCat", resourceCulture);
            }
        }
        
        internal static string val_typeDescription {
            get {
                return ResourceManager.GetString("val_typeDescription", resourceCulture);
            }
        }
        
        internal static string VariableName {
            get {
                return ResourceManager.GetString("VariableName", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

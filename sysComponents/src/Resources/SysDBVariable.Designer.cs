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
    internal class SysDBVariable {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysDBVariable() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysDBVariable", typeof(SysDBVariable).Assembly);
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
        
        internal static string after_6month_gap {
            get {
                return ResourceManager.GetString("after_6month_gap", resourceCulture);
            }
        }
        
        internal static string after_6month_gapCat {
            get {
                return ResourceManager.GetString("after_6month_gapCat", resourceCulture);
            }
        }
        
        internal static string after_6month_gapDescription {
            get {
                return ResourceManager.GetString("after_6month_gapDescription", resourceCulture);
            }
        }
        
        internal static string after_6month_purge {
            get {
                return ResourceManager.GetString("after_6month_purge", resourceCulture);
            }
        }
        
        internal static string after_6month_purgeCat {
            get {
                return ResourceManager.GetString("after_6month_purgeCat", resourceCulture);
            }
        }
        
        internal static string after_6month_purgeDescription {
            get {
                return ResourceManager.GetString("after_6month_purgeDescription", resourceCulture);
            }
        }
        
        internal static string after_day_gap {
            get {
                return ResourceManager.GetString("after_day_gap", resourceCulture);
            }
        }
        
        internal static string after_day_gapCat {
            get {
                return ResourceManager.GetString("after_day_gapCat", resourceCulture);
            }
        }
        
        internal static string after_day_gapDescription {
            get {
                return ResourceManager.GetString("after_day_gapDescription", resourceCulture);
            }
        }
        
        internal static string after_day_purge {
            get {
                return ResourceManager.GetString("after_day_purge", resourceCulture);
            }
        }
        
        internal static string after_day_purgeCat {
            get {
                return ResourceManager.GetString("after_day_purgeCat", resourceCulture);
            }
        }
        
        internal static string after_day_purgeDescription {
            get {
                return ResourceManager.GetString("after_day_purgeDescription", resourceCulture);
            }
        }
        
        internal static string after_month_gap {
            get {
                return ResourceManager.GetString("after_month_gap", resourceCulture);
            }
        }
        
        internal static string after_month_gapCat {
            get {
                return ResourceManager.GetString("after_month_gapCat", resourceCulture);
            }
        }
        
        internal static string after_month_gapDescription {
            get {
                return ResourceManager.GetString("after_month_gapDescription", resourceCulture);
            }
        }
        
        internal static string after_month_purge {
            get {
                return ResourceManager.GetString("after_month_purge", resourceCulture);
            }
        }
        
        internal static string after_month_purgeCat {
            get {
                return ResourceManager.GetString("after_month_purgeCat", resourceCulture);
            }
        }
        
        internal static string after_month_purgeDescription {
            get {
                return ResourceManager.GetString("after_month_purgeDescription", resourceCulture);
            }
        }
        
        internal static string after_week_gap {
            get {
                return ResourceManager.GetString("after_week_gap", resourceCulture);
            }
        }
        
        internal static string after_week_gapCat {
            get {
                return ResourceManager.GetString("after_week_gapCat", resourceCulture);
            }
        }
        
        internal static string after_week_gapDescription {
            get {
                return ResourceManager.GetString("after_week_gapDescription", resourceCulture);
            }
        }
        
        internal static string after_week_purge {
            get {
                return ResourceManager.GetString("after_week_purge", resourceCulture);
            }
        }
        
        internal static string after_week_purgeCat {
            get {
                return ResourceManager.GetString("after_week_purgeCat", resourceCulture);
            }
        }
        
        internal static string after_week_purgeDescription {
            get {
                return ResourceManager.GetString("after_week_purgeDescription", resourceCulture);
            }
        }
        
        internal static string after_year_gap {
            get {
                return ResourceManager.GetString("after_year_gap", resourceCulture);
            }
        }
        
        internal static string after_year_gapCat {
            get {
                return ResourceManager.GetString("after_year_gapCat", resourceCulture);
            }
        }
        
        internal static string after_year_gapDescription {
            get {
                return ResourceManager.GetString("after_year_gapDescription", resourceCulture);
            }
        }
        
        internal static string after_year_purge {
            get {
                return ResourceManager.GetString("after_year_purge", resourceCulture);
            }
        }
        
        internal static string after_year_purgeCat {
            get {
                return ResourceManager.GetString("after_year_purgeCat", resourceCulture);
            }
        }
        
        internal static string after_year_purgeDescription {
            get {
                return ResourceManager.GetString("after_year_purgeDescription", resourceCulture);
            }
        }
        
        internal static string change_percentage {
            get {
                return ResourceManager.GetString("change_percentage", resourceCulture);
            }
        }
        
        internal static string change_percentageCat {
            get {
                return ResourceManager.GetString("change_percentageCat", resourceCulture);
            }
        }
        
        internal static string change_percentageDescription {
            get {
                return ResourceManager.GetString("change_percentageDescription", resourceCulture);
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
        
        internal static string force_read {
            get {
                return ResourceManager.GetString("force_read", resourceCulture);
            }
        }
        
        internal static string force_readCat {
            get {
                return ResourceManager.GetString("force_readCat", resourceCulture);
            }
        }
        
        internal static string force_readDescription {
            get {
                return ResourceManager.GetString("force_readDescription", resourceCulture);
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
        
        internal static string read_gap {
            get {
                return ResourceManager.GetString("read_gap", resourceCulture);
            }
        }
        
        internal static string read_gapCat {
            get {
                return ResourceManager.GetString("read_gapCat", resourceCulture);
            }
        }
        
        internal static string read_gapDescription {
            get {
                return ResourceManager.GetString("read_gapDescription", resourceCulture);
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
        
        internal static string store_val {
            get {
                return ResourceManager.GetString("store_val", resourceCulture);
            }
        }
        
        internal static string store_valCat {
            get {
                return ResourceManager.GetString("store_valCat", resourceCulture);
            }
        }
        
        internal static string store_valDescription {
            get {
                return ResourceManager.GetString("store_valDescription", resourceCulture);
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
        
        internal static string unit_of_measure {
            get {
                return ResourceManager.GetString("unit_of_measure", resourceCulture);
            }
        }
        
        internal static string unit_of_measureCat {
            get {
                return ResourceManager.GetString("unit_of_measureCat", resourceCulture);
            }
        }
        
        internal static string unit_of_measureDescription {
            get {
                return ResourceManager.GetString("unit_of_measureDescription", resourceCulture);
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

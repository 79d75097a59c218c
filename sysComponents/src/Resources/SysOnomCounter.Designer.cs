namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysOnomCounter {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysOnomCounter() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysOnomCounter", typeof(SysOnomCounter).Assembly);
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
        ///   Cerca una stringa localizzata simile a additive_to_building.
        /// </summary>
        internal static string additive_to_building {
            get {
                return ResourceManager.GetString("additive_to_building", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string additive_to_buildingCat {
            get {
                return ResourceManager.GetString("additive_to_buildingCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set this counter as additive to building consumption value.
        /// </summary>
        internal static string additive_to_buildingDescription {
            get {
                return ResourceManager.GetString("additive_to_buildingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a additive_to_personal.
        /// </summary>
        internal static string additive_to_personal {
            get {
                return ResourceManager.GetString("additive_to_personal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string additive_to_personalCat {
            get {
                return ResourceManager.GetString("additive_to_personalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set this counter as additive to personal consumption value.
        /// </summary>
        internal static string additive_to_personalDescription {
            get {
                return ResourceManager.GetString("additive_to_personalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a compute_also_variation.
        /// </summary>
        internal static string compute_also_variation {
            get {
                return ResourceManager.GetString("compute_also_variation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string compute_also_variationCat {
            get {
                return ResourceManager.GetString("compute_also_variationCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set this counter to compute also variation with average.
        /// </summary>
        internal static string compute_also_variationDescription {
            get {
                return ResourceManager.GetString("compute_also_variationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a counter_bus.
        /// </summary>
        internal static string counter_bus {
            get {
                return ResourceManager.GetString("counter_bus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string counter_busCat {
            get {
                return ResourceManager.GetString("counter_busCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter comm bus to use in the combo list.
        /// </summary>
        internal static string counter_busDescription {
            get {
                return ResourceManager.GetString("counter_busDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a default_bundle.
        /// </summary>
        internal static string default_bundle {
            get {
                return ResourceManager.GetString("default_bundle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string default_bundleCat {
            get {
                return ResourceManager.GetString("default_bundleCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default bundle index to use in the combo list.
        /// </summary>
        internal static string default_bundleDescription {
            get {
                return ResourceManager.GetString("default_bundleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a impulse_group.
        /// </summary>
        internal static string impulse_group {
            get {
                return ResourceManager.GetString("impulse_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string impulse_groupCat {
            get {
                return ResourceManager.GetString("impulse_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group of impulse counter with relative 485device.
        /// </summary>
        internal static string impulse_groupDescription {
            get {
                return ResourceManager.GetString("impulse_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a is_also_production.
        /// </summary>
        internal static string is_also_production {
            get {
                return ResourceManager.GetString("is_also_production", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string is_also_productionCat {
            get {
                return ResourceManager.GetString("is_also_productionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set this counter as energy source counter.
        /// </summary>
        internal static string is_also_productionDescription {
            get {
                return ResourceManager.GetString("is_also_productionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a modbus_counter_id.
        /// </summary>
        internal static string modbus_counter_id {
            get {
                return ResourceManager.GetString("modbus_counter_id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string modbus_counter_idCat {
            get {
                return ResourceManager.GetString("modbus_counter_idCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter serial port number (modbus protocol) to use in the combo list.
        /// </summary>
        internal static string modbus_counter_idDescription {
            get {
                return ResourceManager.GetString("modbus_counter_idDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a modbus_counter_model.
        /// </summary>
        internal static string modbus_counter_model {
            get {
                return ResourceManager.GetString("modbus_counter_model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string modbus_counter_modelCat {
            get {
                return ResourceManager.GetString("modbus_counter_modelCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter model that apply default modbus address and communication parameters when it will be added.
        /// </summary>
        internal static string modbus_counter_modelDescription {
            get {
                return ResourceManager.GetString("modbus_counter_modelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a modbus_gateway.
        /// </summary>
        internal static string modbus_gateway {
            get {
                return ResourceManager.GetString("modbus_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string modbus_gatewayCat {
            get {
                return ResourceManager.GetString("modbus_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter modbus gateway id to use in the combo list.
        /// </summary>
        internal static string modbus_gatewayDescription {
            get {
                return ResourceManager.GetString("modbus_gatewayDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Counter name.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a partecipate_to_building.
        /// </summary>
        internal static string partecipate_to_building {
            get {
                return ResourceManager.GetString("partecipate_to_building", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string partecipate_to_buildingCat {
            get {
                return ResourceManager.GetString("partecipate_to_buildingCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set this counter to partecipate to building consumption value.
        /// </summary>
        internal static string partecipate_to_buildingDescription {
            get {
                return ResourceManager.GetString("partecipate_to_buildingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a partecipate_to_personal.
        /// </summary>
        internal static string partecipate_to_personal {
            get {
                return ResourceManager.GetString("partecipate_to_personal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sys Options.
        /// </summary>
        internal static string partecipate_to_personalCat {
            get {
                return ResourceManager.GetString("partecipate_to_personalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set this counter to partecipate to personal consumption value.
        /// </summary>
        internal static string partecipate_to_personalDescription {
            get {
                return ResourceManager.GetString("partecipate_to_personalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a VariableName.
        /// </summary>
        internal static string VariableName {
            get {
                return ResourceManager.GetString("VariableName", resourceCulture);
            }
        }
    }
}

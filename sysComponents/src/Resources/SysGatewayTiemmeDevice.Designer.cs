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
    internal class SysGatewayTiemmeDevice {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayTiemmeDevice() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayTiemmeDevice", typeof(SysGatewayTiemmeDevice).Assembly);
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
        
        internal static string actual_CO2_group {
            get {
                return ResourceManager.GetString("actual_CO2_group", resourceCulture);
            }
        }
        
        internal static string actual_CO2_groupCat {
            get {
                return ResourceManager.GetString("actual_CO2_groupCat", resourceCulture);
            }
        }
        
        internal static string actual_CO2_groupDescription {
            get {
                return ResourceManager.GetString("actual_CO2_groupDescription", resourceCulture);
            }
        }
        
        internal static string actual_rh_group {
            get {
                return ResourceManager.GetString("actual_rh_group", resourceCulture);
            }
        }
        
        internal static string actual_rh_groupCat {
            get {
                return ResourceManager.GetString("actual_rh_groupCat", resourceCulture);
            }
        }
        
        internal static string actual_rh_groupDescription {
            get {
                return ResourceManager.GetString("actual_rh_groupDescription", resourceCulture);
            }
        }
        
        internal static string actual_temp_group {
            get {
                return ResourceManager.GetString("actual_temp_group", resourceCulture);
            }
        }
        
        internal static string actual_temp_groupCat {
            get {
                return ResourceManager.GetString("actual_temp_groupCat", resourceCulture);
            }
        }
        
        internal static string actual_temp_groupDescription {
            get {
                return ResourceManager.GetString("actual_temp_groupDescription", resourceCulture);
            }
        }
        
        internal static string bus {
            get {
                return ResourceManager.GetString("bus", resourceCulture);
            }
        }
        
        internal static string busCat {
            get {
                return ResourceManager.GetString("busCat", resourceCulture);
            }
        }
        
        internal static string busDescription {
            get {
                return ResourceManager.GetString("busDescription", resourceCulture);
            }
        }
        
        internal static string mode_on_off_group {
            get {
                return ResourceManager.GetString("mode_on_off_group", resourceCulture);
            }
        }
        
        internal static string mode_on_off_groupCat {
            get {
                return ResourceManager.GetString("mode_on_off_groupCat", resourceCulture);
            }
        }
        
        internal static string mode_on_off_groupDescription {
            get {
                return ResourceManager.GetString("mode_on_off_groupDescription", resourceCulture);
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
        
        internal static string set_rh_group {
            get {
                return ResourceManager.GetString("set_rh_group", resourceCulture);
            }
        }
        
        internal static string set_rh_groupCat {
            get {
                return ResourceManager.GetString("set_rh_groupCat", resourceCulture);
            }
        }
        
        internal static string set_rh_groupDescription {
            get {
                return ResourceManager.GetString("set_rh_groupDescription", resourceCulture);
            }
        }
        
        internal static string set_temp_group {
            get {
                return ResourceManager.GetString("set_temp_group", resourceCulture);
            }
        }
        
        internal static string set_temp_group_fb {
            get {
                return ResourceManager.GetString("set_temp_group_fb", resourceCulture);
            }
        }
        
        internal static string set_temp_group_fbCat {
            get {
                return ResourceManager.GetString("set_temp_group_fbCat", resourceCulture);
            }
        }
        
        internal static string set_temp_group_fbDescription {
            get {
                return ResourceManager.GetString("set_temp_group_fbDescription", resourceCulture);
            }
        }
        
        internal static string set_temp_groupCat {
            get {
                return ResourceManager.GetString("set_temp_groupCat", resourceCulture);
            }
        }
        
        internal static string set_temp_groupDescription {
            get {
                return ResourceManager.GetString("set_temp_groupDescription", resourceCulture);
            }
        }
        
        internal static string zone {
            get {
                return ResourceManager.GetString("zone", resourceCulture);
            }
        }
        
        internal static string zoneCat {
            get {
                return ResourceManager.GetString("zoneCat", resourceCulture);
            }
        }
        
        internal static string zoneDescription {
            get {
                return ResourceManager.GetString("zoneDescription", resourceCulture);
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

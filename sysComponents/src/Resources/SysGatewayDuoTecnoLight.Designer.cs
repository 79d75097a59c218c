namespace sysComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayDuoTecnoLight {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayDuoTecnoLight() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayDuoTecnoLight", typeof(SysGatewayDuoTecnoLight).Assembly);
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
        ///   Cerca una stringa localizzata simile a valore.
        /// </summary>
        internal static string knx_dimm_group {
            get {
                return ResourceManager.GetString("knx_dimm_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazione gruppo dimmer.
        /// </summary>
        internal static string knx_dimm_groupCat {
            get {
                return ResourceManager.GetString("knx_dimm_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore del dimmer da inviare attraverso KNX.
        /// </summary>
        internal static string knx_dimm_groupDescription {
            get {
                return ResourceManager.GetString("knx_dimm_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore.
        /// </summary>
        internal static string knx_on_off_fb_group {
            get {
                return ResourceManager.GetString("knx_on_off_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazione gruppo feedback on/off.
        /// </summary>
        internal static string knx_on_off_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore di feedback on/off da inviare attraverso KNX.
        /// </summary>
        internal static string knx_on_off_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore.
        /// </summary>
        internal static string knx_on_off_group {
            get {
                return ResourceManager.GetString("knx_on_off_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazione gruppo ON/OFF.
        /// </summary>
        internal static string knx_on_off_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore di stato On/Off del dispositivo.
        /// </summary>
        internal static string knx_on_off_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore.
        /// </summary>
        internal static string knx_value_fb_group {
            get {
                return ResourceManager.GetString("knx_value_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazione gruppo feedback valore.
        /// </summary>
        internal static string knx_value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_value_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore del dimmer da inviare attraverso KNX.
        /// </summary>
        internal static string knx_value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore.
        /// </summary>
        internal static string knx_value_group {
            get {
                return ResourceManager.GetString("knx_value_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazione gruppo valore.
        /// </summary>
        internal static string knx_value_groupCat {
            get {
                return ResourceManager.GetString("knx_value_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a valore del valore da inviare attraverso KNX.
        /// </summary>
        internal static string knx_value_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipologia.
        /// </summary>
        internal static string light_type {
            get {
                return ResourceManager.GetString("light_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipologia dispositivo.
        /// </summary>
        internal static string light_typeCat {
            get {
                return ResourceManager.GetString("light_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipologia del dispositivo.
        /// </summary>
        internal static string light_typeDescription {
            get {
                return ResourceManager.GetString("light_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generali.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome decorazione logico.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo Bus.
        /// </summary>
        internal static string node_address {
            get {
                return ResourceManager.GetString("node_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DUOTECNO Gateway.
        /// </summary>
        internal static string node_addressCat {
            get {
                return ResourceManager.GetString("node_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo del Gateway al Driver DUOTECNO.
        /// </summary>
        internal static string node_addressDescription {
            get {
                return ResourceManager.GetString("node_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome Decorazione Fisico.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SCS-Light.
        /// </summary>
        internal static string unit_address {
            get {
                return ResourceManager.GetString("unit_address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DUOTECNO Light.
        /// </summary>
        internal static string unit_addressCat {
            get {
                return ResourceManager.GetString("unit_addressCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo SCS Light.
        /// </summary>
        internal static string unit_addressDescription {
            get {
                return ResourceManager.GetString("unit_addressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gateway.
        /// </summary>
        internal static string use_gateway {
            get {
                return ResourceManager.GetString("use_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DUOTECNO Gateway.
        /// </summary>
        internal static string use_gatewayCat {
            get {
                return ResourceManager.GetString("use_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utilizza il Gateway KNX/DUOTECNO.
        /// </summary>
        internal static string use_gatewayDescription {
            get {
                return ResourceManager.GetString("use_gatewayDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Luce DUOTECNO.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

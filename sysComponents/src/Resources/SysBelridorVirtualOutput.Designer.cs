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
    internal class SysBelridorVirtualOutput {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysBelridorVirtualOutput() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysBelridorVirtualOutput", typeof(SysBelridorVirtualOutput).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse tramite questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a lamelle abilitata.
        /// </summary>
        internal static string enable_lamelle {
            get {
                return ResourceManager.GetString("enable_lamelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando lamelle.
        /// </summary>
        internal static string enable_lamelleCat {
            get {
                return ResourceManager.GetString("enable_lamelleCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita funzioni Lamelle.
        /// </summary>
        internal static string enable_lamelleDescription {
            get {
                return ResourceManager.GetString("enable_lamelleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxDimmGroup.
        /// </summary>
        internal static string knx_dimm_group {
            get {
                return ResourceManager.GetString("knx_dimm_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_dimm_groupCat {
            get {
                return ResourceManager.GetString("knx_dimm_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando dimmer KNX.
        /// </summary>
        internal static string knx_dimm_groupDescription {
            get {
                return ResourceManager.GetString("knx_dimm_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxMoveGroup.
        /// </summary>
        internal static string knx_move_group {
            get {
                return ResourceManager.GetString("knx_move_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxMoveGroupR.
        /// </summary>
        internal static string knx_move_group_r {
            get {
                return ResourceManager.GetString("knx_move_group_r", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_move_group_rCat {
            get {
                return ResourceManager.GetString("knx_move_group_rCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Shade (R) KNX.
        /// </summary>
        internal static string knx_move_group_rDescription {
            get {
                return ResourceManager.GetString("knx_move_group_rDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_move_groupCat {
            get {
                return ResourceManager.GetString("knx_move_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Shade KNX.
        /// </summary>
        internal static string knx_move_groupDescription {
            get {
                return ResourceManager.GetString("knx_move_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxStopGroup.
        /// </summary>
        internal static string knx_stop_group {
            get {
                return ResourceManager.GetString("knx_stop_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxStopGroupR.
        /// </summary>
        internal static string knx_stop_group_r {
            get {
                return ResourceManager.GetString("knx_stop_group_r", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_stop_group_rCat {
            get {
                return ResourceManager.GetString("knx_stop_group_rCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Shade (R) KNX.
        /// </summary>
        internal static string knx_stop_group_rDescription {
            get {
                return ResourceManager.GetString("knx_stop_group_rDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_stop_groupCat {
            get {
                return ResourceManager.GetString("knx_stop_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Shade KNX.
        /// </summary>
        internal static string knx_stop_groupDescription {
            get {
                return ResourceManager.GetString("knx_stop_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxSwitchFbGroup.
        /// </summary>
        internal static string knx_switch_fb_group {
            get {
                return ResourceManager.GetString("knx_switch_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_switch_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_switch_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando switch KNX.
        /// </summary>
        internal static string knx_switch_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_switch_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxSwitchGroup.
        /// </summary>
        internal static string knx_switch_group {
            get {
                return ResourceManager.GetString("knx_switch_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_switch_groupCat {
            get {
                return ResourceManager.GetString("knx_switch_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando switch KNX.
        /// </summary>
        internal static string knx_switch_groupDescription {
            get {
                return ResourceManager.GetString("knx_switch_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KnxValueFbGroup.
        /// </summary>
        internal static string knx_value_fb_group {
            get {
                return ResourceManager.GetString("knx_value_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KnxValueFbGroupR.
        /// </summary>
        internal static string knx_value_fb_group_r {
            get {
                return ResourceManager.GetString("knx_value_fb_group_r", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_value_fb_group_rCat {
            get {
                return ResourceManager.GetString("knx_value_fb_group_rCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Scene (R) KNX.
        /// </summary>
        internal static string knx_value_fb_group_rDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_group_rDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_value_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Scene KNX.
        /// </summary>
        internal static string knx_value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxValueGroup.
        /// </summary>
        internal static string knx_value_group {
            get {
                return ResourceManager.GetString("knx_value_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxValueGroupR.
        /// </summary>
        internal static string knx_value_group_r {
            get {
                return ResourceManager.GetString("knx_value_group_r", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_value_group_rCat {
            get {
                return ResourceManager.GetString("knx_value_group_rCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Scene (R) KNX.
        /// </summary>
        internal static string knx_value_group_rDescription {
            get {
                return ResourceManager.GetString("knx_value_group_rDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni indirizzi di gruppo KNX.
        /// </summary>
        internal static string knx_value_groupCat {
            get {
                return ResourceManager.GetString("knx_value_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni comando Scene KNX.
        /// </summary>
        internal static string knx_value_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a output_1.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lasciare vuoto per il nome di default.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a output_1.
        /// </summary>
        internal static string output {
            get {
                return ResourceManager.GetString("output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a outputQS.
        /// </summary>
        internal static string output_qs {
            get {
                return ResourceManager.GetString("output_qs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni integrazione Quantum.
        /// </summary>
        internal static string output_qsCat {
            get {
                return ResourceManager.GetString("output_qsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo dell&apos;output Belridor Quantum (InternalID).
        /// </summary>
        internal static string output_qsDescription {
            get {
                return ResourceManager.GetString("output_qsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lasciare vuoto per il nome di default.
        /// </summary>
        internal static string outputCat {
            get {
                return ResourceManager.GetString("outputCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo della scheda logica Output 1 del dispositivo TTF-DMR-4CH.
        /// </summary>
        internal static string outputDescription {
            get {
                return ResourceManager.GetString("outputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a shadeGroupQS.
        /// </summary>
        internal static string shadegroup_qs {
            get {
                return ResourceManager.GetString("shadegroup_qs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni integrazione Quantum.
        /// </summary>
        internal static string shadegroup_qsCat {
            get {
                return ResourceManager.GetString("shadegroup_qsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo del gruppo a tendine Belridor Quantum (InternalID).
        /// </summary>
        internal static string shadegroup_qsDescription {
            get {
                return ResourceManager.GetString("shadegroup_qsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a use_shade_group.
        /// </summary>
        internal static string use_shade_group {
            get {
                return ResourceManager.GetString("use_shade_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Caratteristiche.
        /// </summary>
        internal static string use_shade_groupCat {
            get {
                return ResourceManager.GetString("use_shade_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indicare se si tratta di un output di tipo Shade Group.
        /// </summary>
        internal static string use_shade_groupDescription {
            get {
                return ResourceManager.GetString("use_shade_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a knxDefaultName.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

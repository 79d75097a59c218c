#pragma warning disable 1591

namespace commComponents.Resources {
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
    internal class UserObj {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UserObj() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("commComponents.Resources.UserObj", typeof(UserObj).Assembly);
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
        
        internal static string AccessWallet {
            get {
                return ResourceManager.GetString("AccessWallet", resourceCulture);
            }
        }
        
        internal static string AccessWalletCat {
            get {
                return ResourceManager.GetString("AccessWalletCat", resourceCulture);
            }
        }
        
        internal static string AccessWalletDescription {
            get {
                return ResourceManager.GetString("AccessWalletDescription", resourceCulture);
            }
        }
        
        internal static string block_swipe {
            get {
                return ResourceManager.GetString("block_swipe", resourceCulture);
            }
        }
        
        internal static string block_swipeCat {
            get {
                return ResourceManager.GetString("block_swipeCat", resourceCulture);
            }
        }
        
        internal static string block_swipeDescription {
            get {
                return ResourceManager.GetString("block_swipeDescription", resourceCulture);
            }
        }
        
        internal static string cloud_password {
            get {
                return ResourceManager.GetString("cloud_password", resourceCulture);
            }
        }
        
        internal static string cloud_passwordCat {
            get {
                return ResourceManager.GetString("cloud_passwordCat", resourceCulture);
            }
        }
        
        internal static string cloud_passwordDescription {
            get {
                return ResourceManager.GetString("cloud_passwordDescription", resourceCulture);
            }
        }
        
        internal static string confirm_changes {
            get {
                return ResourceManager.GetString("confirm_changes", resourceCulture);
            }
        }
        
        internal static string confirm_title {
            get {
                return ResourceManager.GetString("confirm_title", resourceCulture);
            }
        }
        
        internal static string display_cursor {
            get {
                return ResourceManager.GetString("display_cursor", resourceCulture);
            }
        }
        
        internal static string display_cursorCat {
            get {
                return ResourceManager.GetString("display_cursorCat", resourceCulture);
            }
        }
        
        internal static string display_cursorDescription {
            get {
                return ResourceManager.GetString("display_cursorDescription", resourceCulture);
            }
        }
        
        internal static string FavouriteEnabled {
            get {
                return ResourceManager.GetString("FavouriteEnabled", resourceCulture);
            }
        }
        
        internal static string FavouriteEnabledCat {
            get {
                return ResourceManager.GetString("FavouriteEnabledCat", resourceCulture);
            }
        }
        
        internal static string FavouriteEnabledDescription {
            get {
                return ResourceManager.GetString("FavouriteEnabledDescription", resourceCulture);
            }
        }
        
        internal static string full_screen {
            get {
                return ResourceManager.GetString("full_screen", resourceCulture);
            }
        }
        
        internal static string full_screenCat {
            get {
                return ResourceManager.GetString("full_screenCat", resourceCulture);
            }
        }
        
        internal static string full_screenDescription {
            get {
                return ResourceManager.GetString("full_screenDescription", resourceCulture);
            }
        }
        
        internal static string header_visible {
            get {
                return ResourceManager.GetString("header_visible", resourceCulture);
            }
        }
        
        internal static string header_visibleCat {
            get {
                return ResourceManager.GetString("header_visibleCat", resourceCulture);
            }
        }
        
        internal static string header_visibleDescription {
            get {
                return ResourceManager.GetString("header_visibleDescription", resourceCulture);
            }
        }
        
        internal static string inactivity_function {
            get {
                return ResourceManager.GetString("inactivity_function", resourceCulture);
            }
        }
        
        internal static string inactivity_functionCat {
            get {
                return ResourceManager.GetString("inactivity_functionCat", resourceCulture);
            }
        }
        
        internal static string inactivity_functionDescription {
            get {
                return ResourceManager.GetString("inactivity_functionDescription", resourceCulture);
            }
        }
        
        internal static string inactivity_interval {
            get {
                return ResourceManager.GetString("inactivity_interval", resourceCulture);
            }
        }
        
        internal static string inactivity_intervalCat {
            get {
                return ResourceManager.GetString("inactivity_intervalCat", resourceCulture);
            }
        }
        
        internal static string inactivity_intervalDescription {
            get {
                return ResourceManager.GetString("inactivity_intervalDescription", resourceCulture);
            }
        }
        
        internal static string inactivity_page {
            get {
                return ResourceManager.GetString("inactivity_page", resourceCulture);
            }
        }
        
        internal static string inactivity_pageCat {
            get {
                return ResourceManager.GetString("inactivity_pageCat", resourceCulture);
            }
        }
        
        internal static string inactivity_pageDescription {
            get {
                return ResourceManager.GetString("inactivity_pageDescription", resourceCulture);
            }
        }
        
        internal static string LogAvailable {
            get {
                return ResourceManager.GetString("LogAvailable", resourceCulture);
            }
        }
        
        internal static string LogAvailableCat {
            get {
                return ResourceManager.GetString("LogAvailableCat", resourceCulture);
            }
        }
        
        internal static string LogAvailableDescription {
            get {
                return ResourceManager.GetString("LogAvailableDescription", resourceCulture);
            }
        }
        
        internal static string manage_access_control {
            get {
                return ResourceManager.GetString("manage_access_control", resourceCulture);
            }
        }
        
        internal static string manage_access_controlCat {
            get {
                return ResourceManager.GetString("manage_access_controlCat", resourceCulture);
            }
        }
        
        internal static string manage_access_controlDescription {
            get {
                return ResourceManager.GetString("manage_access_controlDescription", resourceCulture);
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
        
        internal static string RecordClientSpecificEnabled {
            get {
                return ResourceManager.GetString("RecordClientSpecificEnabled", resourceCulture);
            }
        }
        
        internal static string RecordClientSpecificEnabledCat {
            get {
                return ResourceManager.GetString("RecordClientSpecificEnabledCat", resourceCulture);
            }
        }
        
        internal static string RecordClientSpecificEnabledDescription {
            get {
                return ResourceManager.GetString("RecordClientSpecificEnabledDescription", resourceCulture);
            }
        }
        
        internal static string reduce_long_press {
            get {
                return ResourceManager.GetString("reduce_long_press", resourceCulture);
            }
        }
        
        internal static string reduce_long_pressCat {
            get {
                return ResourceManager.GetString("reduce_long_pressCat", resourceCulture);
            }
        }
        
        internal static string reduce_long_pressDescription {
            get {
                return ResourceManager.GetString("reduce_long_pressDescription", resourceCulture);
            }
        }
        
        internal static string register {
            get {
                return ResourceManager.GetString("register", resourceCulture);
            }
        }
        
        internal static string registerCat {
            get {
                return ResourceManager.GetString("registerCat", resourceCulture);
            }
        }
        
        internal static string registerDescription {
            get {
                return ResourceManager.GetString("registerDescription", resourceCulture);
            }
        }
        
        internal static string resetPinEnabled {
            get {
                return ResourceManager.GetString("resetPinEnabled", resourceCulture);
            }
        }
        
        internal static string resetPinEnabledCat {
            get {
                return ResourceManager.GetString("resetPinEnabledCat", resourceCulture);
            }
        }
        
        internal static string resetPinEnabledDescription {
            get {
                return ResourceManager.GetString("resetPinEnabledDescription", resourceCulture);
            }
        }
        
        internal static string restore_page_after_doorcom {
            get {
                return ResourceManager.GetString("restore_page_after_doorcom", resourceCulture);
            }
        }
        
        internal static string restore_page_after_doorcomCat {
            get {
                return ResourceManager.GetString("restore_page_after_doorcomCat", resourceCulture);
            }
        }
        
        internal static string restore_page_after_doorcomDescription {
            get {
                return ResourceManager.GetString("restore_page_after_doorcomDescription", resourceCulture);
            }
        }
        
        internal static string RingDisableKnxGroup {
            get {
                return ResourceManager.GetString("RingDisableKnxGroup", resourceCulture);
            }
        }
        
        internal static string RingDisableKnxGroupCat {
            get {
                return ResourceManager.GetString("RingDisableKnxGroupCat", resourceCulture);
            }
        }
        
        internal static string RingDisableKnxGroupDescription {
            get {
                return ResourceManager.GetString("RingDisableKnxGroupDescription", resourceCulture);
            }
        }
        
        internal static string sch_pin_code {
            get {
                return ResourceManager.GetString("sch_pin_code", resourceCulture);
            }
        }
        
        internal static string sch_pin_codeCat {
            get {
                return ResourceManager.GetString("sch_pin_codeCat", resourceCulture);
            }
        }
        
        internal static string sch_pin_codeDescription {
            get {
                return ResourceManager.GetString("sch_pin_codeDescription", resourceCulture);
            }
        }
        
        internal static string sch_pin_protected {
            get {
                return ResourceManager.GetString("sch_pin_protected", resourceCulture);
            }
        }
        
        internal static string sch_pin_protectedCat {
            get {
                return ResourceManager.GetString("sch_pin_protectedCat", resourceCulture);
            }
        }
        
        internal static string sch_pin_protectedDescription {
            get {
                return ResourceManager.GetString("sch_pin_protectedDescription", resourceCulture);
            }
        }
        
        internal static string scheduler_show {
            get {
                return ResourceManager.GetString("scheduler_show", resourceCulture);
            }
        }
        
        internal static string scheduler_showCat {
            get {
                return ResourceManager.GetString("scheduler_showCat", resourceCulture);
            }
        }
        
        internal static string scheduler_showDescription {
            get {
                return ResourceManager.GetString("scheduler_showDescription", resourceCulture);
            }
        }
        
        internal static string sip_client {
            get {
                return ResourceManager.GetString("sip_client", resourceCulture);
            }
        }
        
        internal static string sip_client_random_port {
            get {
                return ResourceManager.GetString("sip_client_random_port", resourceCulture);
            }
        }
        
        internal static string sip_client_random_portCat {
            get {
                return ResourceManager.GetString("sip_client_random_portCat", resourceCulture);
            }
        }
        
        internal static string sip_client_random_portDescription {
            get {
                return ResourceManager.GetString("sip_client_random_portDescription", resourceCulture);
            }
        }
        
        internal static string sip_clientCat {
            get {
                return ResourceManager.GetString("sip_clientCat", resourceCulture);
            }
        }
        
        internal static string sip_clientDescription {
            get {
                return ResourceManager.GetString("sip_clientDescription", resourceCulture);
            }
        }
        
        internal static string sip_ip_to_publish {
            get {
                return ResourceManager.GetString("sip_ip_to_publish", resourceCulture);
            }
        }
        
        internal static string sip_ip_to_publishCat {
            get {
                return ResourceManager.GetString("sip_ip_to_publishCat", resourceCulture);
            }
        }
        
        internal static string sip_ip_to_publishDescription {
            get {
                return ResourceManager.GetString("sip_ip_to_publishDescription", resourceCulture);
            }
        }
        
        internal static string sip_password {
            get {
                return ResourceManager.GetString("sip_password", resourceCulture);
            }
        }
        
        internal static string sip_passwordCat {
            get {
                return ResourceManager.GetString("sip_passwordCat", resourceCulture);
            }
        }
        
        internal static string sip_passwordDescription {
            get {
                return ResourceManager.GetString("sip_passwordDescription", resourceCulture);
            }
        }
        
        internal static string sip_pbx_ip {
            get {
                return ResourceManager.GetString("sip_pbx_ip", resourceCulture);
            }
        }
        
        internal static string sip_pbx_ipCat {
            get {
                return ResourceManager.GetString("sip_pbx_ipCat", resourceCulture);
            }
        }
        
        internal static string sip_pbx_ipDescription {
            get {
                return ResourceManager.GetString("sip_pbx_ipDescription", resourceCulture);
            }
        }
        
        internal static string sip_pbx_port {
            get {
                return ResourceManager.GetString("sip_pbx_port", resourceCulture);
            }
        }
        
        internal static string sip_pbx_portCat {
            get {
                return ResourceManager.GetString("sip_pbx_portCat", resourceCulture);
            }
        }
        
        internal static string sip_pbx_portDescription {
            get {
                return ResourceManager.GetString("sip_pbx_portDescription", resourceCulture);
            }
        }
        
        internal static string sip_protocol {
            get {
                return ResourceManager.GetString("sip_protocol", resourceCulture);
            }
        }
        
        internal static string sip_protocolCat {
            get {
                return ResourceManager.GetString("sip_protocolCat", resourceCulture);
            }
        }
        
        internal static string sip_protocolDescription {
            get {
                return ResourceManager.GetString("sip_protocolDescription", resourceCulture);
            }
        }
        
        internal static string sip_publish_ip {
            get {
                return ResourceManager.GetString("sip_publish_ip", resourceCulture);
            }
        }
        
        internal static string sip_publish_ipCat {
            get {
                return ResourceManager.GetString("sip_publish_ipCat", resourceCulture);
            }
        }
        
        internal static string sip_publish_ipDescription {
            get {
                return ResourceManager.GetString("sip_publish_ipDescription", resourceCulture);
            }
        }
        
        internal static string sip_ringtone {
            get {
                return ResourceManager.GetString("sip_ringtone", resourceCulture);
            }
        }
        
        internal static string sip_ringtoneCat {
            get {
                return ResourceManager.GetString("sip_ringtoneCat", resourceCulture);
            }
        }
        
        internal static string sip_ringtoneDescription {
            get {
                return ResourceManager.GetString("sip_ringtoneDescription", resourceCulture);
            }
        }
        
        internal static string sip_username {
            get {
                return ResourceManager.GetString("sip_username", resourceCulture);
            }
        }
        
        internal static string sip_usernameCat {
            get {
                return ResourceManager.GetString("sip_usernameCat", resourceCulture);
            }
        }
        
        internal static string sip_usernameDescription {
            get {
                return ResourceManager.GetString("sip_usernameDescription", resourceCulture);
            }
        }
        
        internal static string sound_on_click {
            get {
                return ResourceManager.GetString("sound_on_click", resourceCulture);
            }
        }
        
        internal static string sound_on_clickCat {
            get {
                return ResourceManager.GetString("sound_on_clickCat", resourceCulture);
            }
        }
        
        internal static string sound_on_clickDescription {
            get {
                return ResourceManager.GetString("sound_on_clickDescription", resourceCulture);
            }
        }
        
        internal static string status_bar {
            get {
                return ResourceManager.GetString("status_bar", resourceCulture);
            }
        }
        
        internal static string status_barCat {
            get {
                return ResourceManager.GetString("status_barCat", resourceCulture);
            }
        }
        
        internal static string status_barDescription {
            get {
                return ResourceManager.GetString("status_barDescription", resourceCulture);
            }
        }
        
        internal static string sys_pbx_user {
            get {
                return ResourceManager.GetString("sys_pbx_user", resourceCulture);
            }
        }
        
        internal static string sys_pbx_userCat {
            get {
                return ResourceManager.GetString("sys_pbx_userCat", resourceCulture);
            }
        }
        
        internal static string sys_pbx_userDescription {
            get {
                return ResourceManager.GetString("sys_pbx_userDescription", resourceCulture);
            }
        }
        
        internal static string use_inactivity_timer {
            get {
                return ResourceManager.GetString("use_inactivity_timer", resourceCulture);
            }
        }
        
        internal static string use_inactivity_timerCat {
            get {
                return ResourceManager.GetString("use_inactivity_timerCat", resourceCulture);
            }
        }
        
        internal static string use_inactivity_timerDescription {
            get {
                return ResourceManager.GetString("use_inactivity_timerDescription", resourceCulture);
            }
        }
        
        internal static string use_navigation {
            get {
                return ResourceManager.GetString("use_navigation", resourceCulture);
            }
        }
        
        internal static string use_navigationCat {
            get {
                return ResourceManager.GetString("use_navigationCat", resourceCulture);
            }
        }
        
        internal static string use_navigationDescription {
            get {
                return ResourceManager.GetString("use_navigationDescription", resourceCulture);
            }
        }
        
        internal static string use_sys_pbx {
            get {
                return ResourceManager.GetString("use_sys_pbx", resourceCulture);
            }
        }
        
        internal static string use_sys_pbxCat {
            get {
                return ResourceManager.GetString("use_sys_pbxCat", resourceCulture);
            }
        }
        
        internal static string use_sys_pbxDescription {
            get {
                return ResourceManager.GetString("use_sys_pbxDescription", resourceCulture);
            }
        }
        
        internal static string visualization_type {
            get {
                return ResourceManager.GetString("visualization_type", resourceCulture);
            }
        }
        
        internal static string visualization_typeCat {
            get {
                return ResourceManager.GetString("visualization_typeCat", resourceCulture);
            }
        }
        
        internal static string visualization_typeDescription {
            get {
                return ResourceManager.GetString("visualization_typeDescription", resourceCulture);
            }
        }
    }
}

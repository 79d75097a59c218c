namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysTesterTest {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysTesterTest() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysTesterTest", typeof(SysTesterTest).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite mediante questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a testClass.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test editor.
        /// </summary>
        internal static string EditorTitle {
            get {
                return ResourceManager.GetString("EditorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Execution interval.
        /// </summary>
        internal static string execution_interval {
            get {
                return ResourceManager.GetString("execution_interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test performance.
        /// </summary>
        internal static string execution_intervalCat {
            get {
                return ResourceManager.GetString("execution_intervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a milliseconds.
        /// </summary>
        internal static string execution_intervalDescription {
            get {
                return ResourceManager.GetString("execution_intervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fail command.
        /// </summary>
        internal static string fail_command {
            get {
                return ResourceManager.GetString("fail_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command.
        /// </summary>
        internal static string fail_commandCat {
            get {
                return ResourceManager.GetString("fail_commandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sends a TCP/IP command when a failure occurs.
        /// </summary>
        internal static string fail_commandDescription {
            get {
                return ResourceManager.GetString("fail_commandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Retry count.
        /// </summary>
        internal static string fail_retry {
            get {
                return ResourceManager.GetString("fail_retry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test performance.
        /// </summary>
        internal static string fail_retryCat {
            get {
                return ResourceManager.GetString("fail_retryCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test retry count.
        /// </summary>
        internal static string fail_retryDescription {
            get {
                return ResourceManager.GetString("fail_retryDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Timeout count.
        /// </summary>
        internal static string fail_timeout {
            get {
                return ResourceManager.GetString("fail_timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test performance.
        /// </summary>
        internal static string fail_timeoutCat {
            get {
                return ResourceManager.GetString("fail_timeoutCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test timeout. Starts the failure procedure.
        /// </summary>
        internal static string fail_timeoutDescription {
            get {
                return ResourceManager.GetString("fail_timeoutDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX data type.
        /// </summary>
        internal static string knx_data_type {
            get {
                return ResourceManager.GetString("knx_data_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string knx_data_typeCat {
            get {
                return ResourceManager.GetString("knx_data_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data type, for example, 1: is the number of bits.
        /// </summary>
        internal static string knx_data_typeDescription {
            get {
                return ResourceManager.GetString("knx_data_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX feedback group.
        /// </summary>
        internal static string knx_fb_group {
            get {
                return ResourceManager.GetString("knx_fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string knx_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback group, for example,X/Y/Z0.
        /// </summary>
        internal static string knx_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group.
        /// </summary>
        internal static string KNX_group {
            get {
                return ResourceManager.GetString("KNX_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string KNX_groupCat {
            get {
                return ResourceManager.GetString("KNX_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group address, for example, X/Y/Z.
        /// </summary>
        internal static string KNX_groupDescription {
            get {
                return ResourceManager.GetString("KNX_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX invert result.
        /// </summary>
        internal static string knx_invert_result {
            get {
                return ResourceManager.GetString("knx_invert_result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string knx_invert_resultCat {
            get {
                return ResourceManager.GetString("knx_invert_resultCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inverts the result. 0-&gt;1, 1-&gt;0.
        /// </summary>
        internal static string knx_invert_resultDescription {
            get {
                return ResourceManager.GetString("knx_invert_resultDescription", resourceCulture);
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
        ///   Cerca una stringa localizzata simile a Test.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test name. It will identify this test among the others..
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Success command.
        /// </summary>
        internal static string success_command {
            get {
                return ResourceManager.GetString("success_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command.
        /// </summary>
        internal static string success_commandCat {
            get {
                return ResourceManager.GetString("success_commandCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sends a TCP/IP command when the test succeeds.
        /// </summary>
        internal static string success_commandDescription {
            get {
                return ResourceManager.GetString("success_commandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNXnet/IP target IP.
        /// </summary>
        internal static string target_ip {
            get {
                return ResourceManager.GetString("target_ip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string target_ipCat {
            get {
                return ResourceManager.GetString("target_ipCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ipv4 address to send the data.
        /// </summary>
        internal static string target_ipDescription {
            get {
                return ResourceManager.GetString("target_ipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNXnet/IP physical address.
        /// </summary>
        internal static string target_ph_addr {
            get {
                return ResourceManager.GetString("target_ph_addr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string target_ph_addrCat {
            get {
                return ResourceManager.GetString("target_ph_addrCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Physical address, for example, X.Y.Z.
        /// </summary>
        internal static string target_ph_addrDescription {
            get {
                return ResourceManager.GetString("target_ph_addrDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNXnet/IP target port.
        /// </summary>
        internal static string target_port {
            get {
                return ResourceManager.GetString("target_port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string target_portCat {
            get {
                return ResourceManager.GetString("target_portCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Port to send the data.
        /// </summary>
        internal static string target_portDescription {
            get {
                return ResourceManager.GetString("target_portDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test type.
        /// </summary>
        internal static string test_type {
            get {
                return ResourceManager.GetString("test_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Test.
        /// </summary>
        internal static string test_typeCat {
            get {
                return ResourceManager.GetString("test_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type of the test, for example, KNX.
        /// </summary>
        internal static string test_typeDescription {
            get {
                return ResourceManager.GetString("test_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use KNX gateway.
        /// </summary>
        internal static string use_knx_gateway {
            get {
                return ResourceManager.GetString("use_knx_gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX.
        /// </summary>
        internal static string use_knx_gatewayCat {
            get {
                return ResourceManager.GetString("use_knx_gatewayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use the PC KNX gateway to send the KNX data. If false use KNX net/IP destination in the KNX gateway managment..
        /// </summary>
        internal static string use_knx_gatewayDescription {
            get {
                return ResourceManager.GetString("use_knx_gatewayDescription", resourceCulture);
            }
        }
    }
}

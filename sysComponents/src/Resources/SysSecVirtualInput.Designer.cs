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
    internal class SysSecVirtualInput {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSecVirtualInput() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSecVirtualInput", typeof(SysSecVirtualInput).Assembly);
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
        ///   Cerca una stringa, localizzata simile a Central unit index (for multiple installations).
        /// </summary>
        internal static string central_index {
            get {
                return ResourceManager.GetString("central_index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a KNX.
        /// </summary>
        internal static string central_indexCat {
            get {
                return ResourceManager.GetString("central_indexCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Central unit index (for multiple installations) description.
        /// </summary>
        internal static string central_indexDescription {
            get {
                return ResourceManager.GetString("central_indexDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a KNX group.
        /// </summary>
        internal static string KNX_group {
            get {
                return ResourceManager.GetString("KNX_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Value.
        /// </summary>
        internal static string KNX_groupCat {
            get {
                return ResourceManager.GetString("KNX_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Please select the correct KNX Group (Gxx-y-z or Gxxx-yy-zz) or leave blank to send the command in broadcast to the whole BUS.
        /// </summary>
        internal static string KNX_groupDescription {
            get {
                return ResourceManager.GetString("KNX_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Name.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Identification.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Name label.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Input.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a &lt;br /&gt;It allows the corversion from the incoming command to a KNX telegram.&lt;br /&gt;Set-up KNX Device group and features.&lt;br /&gt;.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a &lt;data fK=&quot;1026&quot; fS=&quot;10a&quot; fV=&quot;{0}&quot; /&gt;.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Virtual KNX push button.
        /// </summary>
        internal static string VirtualInputDefaultName {
            get {
                return ResourceManager.GetString("VirtualInputDefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa, localizzata simile a Virtual input.
        /// </summary>
        internal static string VirtualInputEditorTitle {
            get {
                return ResourceManager.GetString("VirtualInputEditorTitle", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Una classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file. con estensione ResX ed eseguire di nuovo ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysEtsComp {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysEtsComp() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysEtsComp", typeof(SysEtsComp).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l&apos;override della proprietà CurrentUICulture del thread corrente per tutte le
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
        ///   Cerca una stringa localizzata simile a File path.
        /// </summary>
        internal static string csv_filename {
            get {
                return ResourceManager.GetString("csv_filename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string csv_filenameCat {
            get {
                return ResourceManager.GetString("csv_filenameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Csv file path.
        /// </summary>
        internal static string csv_filenameDescription {
            get {
                return ResourceManager.GetString("csv_filenameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string detectedEncoding {
            get {
                return ResourceManager.GetString("detectedEncoding", resourceCulture);
            }
        }
        
        internal static string detectedEncodingCat {
            get {
                return ResourceManager.GetString("detectedEncodingCat", resourceCulture);
            }
        }
        
        internal static string detectedEncodingDescription {
            get {
                return ResourceManager.GetString("detectedEncodingDescription", resourceCulture);
            }
        }
        
        internal static string forcedEncoding {
            get {
                return ResourceManager.GetString("forcedEncoding", resourceCulture);
            }
        }
        
        internal static string forcedEncodingCat {
            get {
                return ResourceManager.GetString("forcedEncodingCat", resourceCulture);
            }
        }
        
        internal static string forcedEncodingDescription {
            get {
                return ResourceManager.GetString("forcedEncodingDescription", resourceCulture);
            }
        }
        
        internal static string license {
            get {
                return ResourceManager.GetString("license", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connector ETS.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object allows you to get/set class object properties programmatically, using write/read group address value..
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connector-ETS.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error opening log file..
        /// </summary>
        internal static string OpenStreamError {
            get {
                return ResourceManager.GetString("OpenStreamError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Additional interfaces.
        /// </summary>
        internal static string SecondaryInterfaces {
            get {
                return ResourceManager.GetString("SecondaryInterfaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Function addresses.
        /// </summary>
        internal static string SecondaryInterfacesCat {
            get {
                return ResourceManager.GetString("SecondaryInterfacesCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Addditional interfaces IP/settings as JSON in format:
        ///[{&quot;add&quot;:&lt;interface IP address&gt;,&quot;port&quot;:&lt;port&gt;,&quot;static&quot;:&quot;true/false&quot;,&quot;NAT&quot;:&quot;true/false&quot;]
        ///You can insert more interface address separated by &quot;,&quot;.
        /// </summary>
        internal static string SecondaryInterfacesDescription {
            get {
                return ResourceManager.GetString("SecondaryInterfacesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable/disable additional interfaces.
        /// </summary>
        internal static string SecondaryInterfacesEnabled {
            get {
                return ResourceManager.GetString("SecondaryInterfacesEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string SecondaryInterfacesEnabledCat {
            get {
                return ResourceManager.GetString("SecondaryInterfacesEnabledCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Enable/Disable the Interface additional Interfaces.
        /// </summary>
        internal static string SecondaryInterfacesEnabledDescription {
            get {
                return ResourceManager.GetString("SecondaryInterfacesEnabledDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Can&apos;t position in csv reading stream..
        /// </summary>
        internal static string SeekError {
            get {
                return ResourceManager.GetString("SeekError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Index of field separator out of range ({1} not in [{0},{2}]).
        /// </summary>
        internal static string SeparatorError {
            get {
                return ResourceManager.GetString("SeparatorError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Autodetect encoding.
        /// </summary>
        internal static string use_encoding_auto {
            get {
                return ResourceManager.GetString("use_encoding_auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string use_encoding_autoCat {
            get {
                return ResourceManager.GetString("use_encoding_autoCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FilePath encoding is Autodetected (with limitations).
        /// </summary>
        internal static string use_encoding_autoDescription {
            get {
                return ResourceManager.GetString("use_encoding_autoDescription", resourceCulture);
            }
        }
    }
}

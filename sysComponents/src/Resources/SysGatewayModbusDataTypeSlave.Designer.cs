namespace sysComponents.Resources {
    using System;
    
    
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
    internal class SysGatewayModbusDataTypeSlave {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayModbusDataTypeSlave() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayModbusDataTypeSlave", typeof(SysGatewayModbusDataTypeSlave).Assembly);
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
        ///   Cerca una stringa localizzata simile a 1byte.
        /// </summary>
        internal static string t__1byte {
            get {
                return ResourceManager.GetString("t__1byte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2byte Float.
        /// </summary>
        internal static string t__2byte_float {
            get {
                return ResourceManager.GetString("t__2byte_float", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2byte Float little endian.
        /// </summary>
        internal static string t__2byte_float_le {
            get {
                return ResourceManager.GetString("t__2byte_float_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2byte Int.
        /// </summary>
        internal static string t__2byte_int {
            get {
                return ResourceManager.GetString("t__2byte_int", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2byte Int little endian.
        /// </summary>
        internal static string t__2byte_int_le {
            get {
                return ResourceManager.GetString("t__2byte_int_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2byte UInt.
        /// </summary>
        internal static string t__2byte_uint {
            get {
                return ResourceManager.GetString("t__2byte_uint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2byte UInt little endian.
        /// </summary>
        internal static string t__2byte_uint_le {
            get {
                return ResourceManager.GetString("t__2byte_uint_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2byte con Maschera.
        /// </summary>
        internal static string t__2byte_withMask {
            get {
                return ResourceManager.GetString("t__2byte_withMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4byte Float.
        /// </summary>
        internal static string t__4byte_float {
            get {
                return ResourceManager.GetString("t__4byte_float", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4byte Float little endian.
        /// </summary>
        internal static string t__4byte_float_le {
            get {
                return ResourceManager.GetString("t__4byte_float_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4byte Int.
        /// </summary>
        internal static string t__4byte_int {
            get {
                return ResourceManager.GetString("t__4byte_int", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4byte Int little endian.
        /// </summary>
        internal static string t__4byte_int_le {
            get {
                return ResourceManager.GetString("t__4byte_int_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4byte UInt.
        /// </summary>
        internal static string t__4byte_uint {
            get {
                return ResourceManager.GetString("t__4byte_uint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 4byte UInt little endian.
        /// </summary>
        internal static string t__4byte_uint_le {
            get {
                return ResourceManager.GetString("t__4byte_uint_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8byte Double.
        /// </summary>
        internal static string t__8byte_double {
            get {
                return ResourceManager.GetString("t__8byte_double", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8byte Double little endian.
        /// </summary>
        internal static string t__8byte_double_le {
            get {
                return ResourceManager.GetString("t__8byte_double_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8byte Int.
        /// </summary>
        internal static string t__8byte_int {
            get {
                return ResourceManager.GetString("t__8byte_int", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8byte Int little endian.
        /// </summary>
        internal static string t__8byte_int_le {
            get {
                return ResourceManager.GetString("t__8byte_int_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8byte UInt.
        /// </summary>
        internal static string t__8byte_uint {
            get {
                return ResourceManager.GetString("t__8byte_uint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 8byte UInt little endian.
        /// </summary>
        internal static string t__8byte_uint_le {
            get {
                return ResourceManager.GetString("t__8byte_uint_le", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bit.
        /// </summary>
        internal static string t__bit {
            get {
                return ResourceManager.GetString("t__bit", resourceCulture);
            }
        }
    }
}

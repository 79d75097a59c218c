namespace sysComponents.Resources {
    using System;
    
    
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
    internal class SysIrrigationZone {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysIrrigationZone() {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysIrrigationZone", typeof(SysIrrigationZone).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Ignora la proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse compiute utilizzando questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a Command object.
        /// </summary>
        internal static string command_group {
            get {
                return ResourceManager.GetString("command_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Output - Command object.
        /// </summary>
        internal static string command_groupCat {
            get {
                return ResourceManager.GetString("command_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group to open/close valve..
        /// </summary>
        internal static string command_groupDescription {
            get {
                return ResourceManager.GetString("command_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default duration.
        /// </summary>
        internal static string default_duration {
            get {
                return ResourceManager.GetString("default_duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Function - Defaul duration.
        /// </summary>
        internal static string default_durationCat {
            get {
                return ResourceManager.GetString("default_durationCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default duration in second for irrigation..
        /// </summary>
        internal static string default_durationDescription {
            get {
                return ResourceManager.GetString("default_durationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa localizzata di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Feedback from the zone.
        /// </summary>
        internal static string fb_group {
            get {
                return ResourceManager.GetString("fb_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inputs - Feedback from the zone.
        /// </summary>
        internal static string fb_groupCat {
            get {
                return ResourceManager.GetString("fb_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group to receibe feeback that valve is open..
        /// </summary>
        internal static string fb_groupDescription {
            get {
                return ResourceManager.GetString("fb_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Humidity sensor KNX group.
        /// </summary>
        internal static string HumiditySensorKnxWriteGroup {
            get {
                return ResourceManager.GetString("HumiditySensorKnxWriteGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object - Humidity sensor KNX group.
        /// </summary>
        internal static string HumiditySensorKnxWriteGroupCat {
            get {
                return ResourceManager.GetString("HumiditySensorKnxWriteGroupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group wi write the humidity percenatge that is returneb from the senosro. Send an intiial value (0-100) to have automatic activation of irrigation with humidity sensor..
        /// </summary>
        internal static string HumiditySensorKnxWriteGroupDescription {
            get {
                return ResourceManager.GetString("HumiditySensorKnxWriteGroupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Irrigation zone.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object - Area name.
        /// </summary>
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object  description.
        /// </summary>
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use humidity sensor.
        /// </summary>
        internal static string UseHumiditySensor {
            get {
                return ResourceManager.GetString("UseHumiditySensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object - Use humidity sensor.
        /// </summary>
        internal static string UseHumiditySensorCat {
            get {
                return ResourceManager.GetString("UseHumiditySensorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If checked in this zone is used the function to force irrigation when soil moisture is low..
        /// </summary>
        internal static string UseHumiditySensorDescription {
            get {
                return ResourceManager.GetString("UseHumiditySensorDescription", resourceCulture);
            }
        }

        internal static string default_name
        {
            get
            {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}

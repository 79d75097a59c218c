namespace UIComponents.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UIAlarmSensor {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UIAlarmSensor() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UIComponents.Resources.UIAlarmSensor", typeof(UIAlarmSensor).Assembly);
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
        ///   Cerca una stringa localizzata simile a allow_exclusion.
        /// </summary>
        internal static string allow_exclusion {
            get {
                return ResourceManager.GetString("allow_exclusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esclusione.
        /// </summary>
        internal static string allow_exclusionCat {
            get {
                return ResourceManager.GetString("allow_exclusionCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Indica se il sensore può essere escluso dall&apos;allarme, valori possibili sono [true/false]*.
        /// </summary>
        internal static string allow_exclusionDescription {
            get {
                return ResourceManager.GetString("allow_exclusionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a CENTRAL*.
        /// </summary>
        internal static string central {
            get {
                return ResourceManager.GetString("central", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Centrali.
        /// </summary>
        internal static string centralCat {
            get {
                return ResourceManager.GetString("centralCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Indica la centrale a cui la sensoristica di tipo allarme sensore appartiene*.
        /// </summary>
        internal static string centralDescription {
            get {
                return ResourceManager.GetString("centralDescription", resourceCulture);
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
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FileImgAlarm.
        /// </summary>
        internal static string file_for_alarm {
            get {
                return ResourceManager.GetString("file_for_alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Grafica (Animazione).
        /// </summary>
        internal static string file_for_alarmCat {
            get {
                return ResourceManager.GetString("file_for_alarmCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Grafica per il colore del tag integratatore simulato quando l&apos;allarme è ATTIVO*.
        /// </summary>
        internal static string file_for_alarmDescription {
            get {
                return ResourceManager.GetString("file_for_alarmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a FileImgSteady.
        /// </summary>
        internal static string file_for_steady {
            get {
                return ResourceManager.GetString("file_for_steady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Grafica (Uno stato).
        /// </summary>
        internal static string file_for_steadyCat {
            get {
                return ResourceManager.GetString("file_for_steadyCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Grafica per il colore del tag integratatore simulato quando l&apos;allarme è INATTIVO*.
        /// </summary>
        internal static string file_for_steadyDescription {
            get {
                return ResourceManager.GetString("file_for_steadyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a default_obj_label.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Descriizone per la tipologia di sensore configurato*.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a sensor_allrmmonitor.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SENSOR*.
        /// </summary>
        internal static string sensor {
            get {
                return ResourceManager.GetString("sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a sensor_type.
        /// </summary>
        internal static string sensor_type {
            get {
                return ResourceManager.GetString("sensor_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sensore.
        /// </summary>
        internal static string sensor_typeCat {
            get {
                return ResourceManager.GetString("sensor_typeCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Indica la sensoristica collegata, valori possibili sono [area/perimetral/outdoor/indoor/input/output]*.
        /// </summary>
        internal static string sensor_typeDescription {
            get {
                return ResourceManager.GetString("sensor_typeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sensori.
        /// </summary>
        internal static string sensorCat {
            get {
                return ResourceManager.GetString("sensorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Indica il sensore collegato*.
        /// </summary>
        internal static string sensorDescription {
            get {
                return ResourceManager.GetString("sensorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a initState.
        /// </summary>
        internal static string vis_state {
            get {
                return ResourceManager.GetString("vis_state", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stato.
        /// </summary>
        internal static string vis_stateCat {
            get {
                return ResourceManager.GetString("vis_stateCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a *Offset sulla visualizzazione dello stato del sensore; valori 0 o 1*.
        /// </summary>
        internal static string vis_stateDescription {
            get {
                return ResourceManager.GetString("vis_stateDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysIrrigation {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysIrrigation() {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysIrrigation", typeof(SysIrrigation).Assembly);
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
        ///   Cerca una stringa localizzata simile a Available zones.
        /// </summary>
        internal static string available_zones {
            get {
                return ResourceManager.GetString("available_zones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object - Available zones.
        /// </summary>
        internal static string available_zonesCat {
            get {
                return ResourceManager.GetString("available_zonesCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a List of available zones..
        /// </summary>
        internal static string available_zonesDescription {
            get {
                return ResourceManager.GetString("available_zonesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Util. Chrono.
        /// </summary>
        internal static string Chrono {
            get {
                return ResourceManager.GetString("Chrono", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Irrigation enable.
        /// </summary>
        internal static string cmd_enable_par0 {
            get {
                return ResourceManager.GetString("cmd_enable_par0", resourceCulture);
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
        ///   Cerca una risorsa localizzata di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Delay after rain.
        /// </summary>
        internal static string delay_after_rain {
            get {
                return ResourceManager.GetString("delay_after_rain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Function - Delay after rain.
        /// </summary>
        internal static string delay_after_rainCat {
            get {
                return ResourceManager.GetString("delay_after_rainCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Delay in seconds to restart irrigation after the rain has stop.
        ///.
        /// </summary>
        internal static string delay_after_rainDescription {
            get {
                return ResourceManager.GetString("delay_after_rainDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group to enable irrigation.
        /// </summary>
        internal static string enable_knx_group {
            get {
                return ResourceManager.GetString("enable_knx_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Events - KNX group.
        /// </summary>
        internal static string enable_knx_groupCat {
            get {
                return ResourceManager.GetString("enable_knx_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group to enable irrigation seetomg..
        /// </summary>
        internal static string enable_knx_groupDescription {
            get {
                return ResourceManager.GetString("enable_knx_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Force send command.
        /// </summary>
        internal static string force_send {
            get {
                return ResourceManager.GetString("force_send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Functions - Force send.
        /// </summary>
        internal static string force_sendCat {
            get {
                return ResourceManager.GetString("force_sendCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Force the sending of KNX poll command to all photovoltaic electricity meter.
        ///.
        /// </summary>
        internal static string force_sendDescription {
            get {
                return ResourceManager.GetString("force_sendDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Irrigation.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Main control.
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Irrigation.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pump control.
        /// </summary>
        internal static string pump_control {
            get {
                return ResourceManager.GetString("pump_control", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Output - Pump control.
        /// </summary>
        internal static string pump_controlCat {
            get {
                return ResourceManager.GetString("pump_controlCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group to switchh on/off pump..
        /// </summary>
        internal static string pump_controlDescription {
            get {
                return ResourceManager.GetString("pump_controlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pump ok feedback.
        /// </summary>
        internal static string pump_fb {
            get {
                return ResourceManager.GetString("pump_fb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inputs - Pump ok feedback.
        /// </summary>
        internal static string pump_fbCat {
            get {
                return ResourceManager.GetString("pump_fbCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX object to receibe the feedback from pump telling that it is ok..
        /// </summary>
        internal static string pump_fbDescription {
            get {
                return ResourceManager.GetString("pump_fbDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pump off delay.
        /// </summary>
        internal static string pump_off_delay {
            get {
                return ResourceManager.GetString("pump_off_delay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Function - Pump off delay.
        /// </summary>
        internal static string pump_off_delayCat {
            get {
                return ResourceManager.GetString("pump_off_delayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Foreced delay in second for pump switch off..
        /// </summary>
        internal static string pump_off_delayDescription {
            get {
                return ResourceManager.GetString("pump_off_delayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pump on/off command.
        /// </summary>
        internal static string pump_onoff {
            get {
                return ResourceManager.GetString("pump_onoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Parameter - Pump on/off command.
        /// </summary>
        internal static string pump_onoffCat {
            get {
                return ResourceManager.GetString("pump_onoffCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Parameter to switch on/off pump using KNX group: 
        ///0 = Always off
        ///1 = Always off
        ///2 = Control by output
        ///.
        /// </summary>
        internal static string pump_onoffDescription {
            get {
                return ResourceManager.GetString("pump_onoffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group to disable irrigation.
        /// </summary>
        internal static string rain_knx_group {
            get {
                return ResourceManager.GetString("rain_knx_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Events - KNX group.
        /// </summary>
        internal static string rain_knx_groupCat {
            get {
                return ResourceManager.GetString("rain_knx_groupCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a KNX group to disable irrigation seetomg..
        /// </summary>
        internal static string rain_knx_groupDescription {
            get {
                return ResourceManager.GetString("rain_knx_groupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Use rain sensor.
        /// </summary>
        internal static string use_rain_sensor {
            get {
                return ResourceManager.GetString("use_rain_sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Object - Use rain sensor.
        /// </summary>
        internal static string use_rain_sensorCat {
            get {
                return ResourceManager.GetString("use_rain_sensorCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a If checked the proram use the signal from rain sensor to close irrigation valves.
        ///.
        /// </summary>
        internal static string use_rain_sensorDescription {
            get {
                return ResourceManager.GetString("use_rain_sensorDescription", resourceCulture);
            }
        }
    }
}

namespace sysComponents.Resources {
    using System;
    
    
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
    internal class SysGroupManager {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGroupManager() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGroupManager", typeof(SysGroupManager).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche delle risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Duplicated name!.
        /// </summary>
        internal static string duplicate_object_message {
            get {
                return ResourceManager.GetString("duplicate_object_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Duplicated Object.
        /// </summary>
        internal static string duplicate_object_title {
            get {
                return ResourceManager.GetString("duplicate_object_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Form Editor Lights Group.
        /// </summary>
        internal static string editor_light {
            get {
                return ResourceManager.GetString("editor_light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Form Editor Shutters Group.
        /// </summary>
        internal static string editor_shutter {
            get {
                return ResourceManager.GetString("editor_shutter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Form Editor Thermostats Group.
        /// </summary>
        internal static string editor_thermo {
            get {
                return ResourceManager.GetString("editor_thermo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lights.
        /// </summary>
        internal static string lights {
            get {
                return ResourceManager.GetString("lights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string lightsCat {
            get {
                return ResourceManager.GetString("lightsCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Array of Objects to manage..
        /// </summary>
        internal static string lightsDescription {
            get {
                return ResourceManager.GetString("lightsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lights.
        /// </summary>
        internal static string name_light {
            get {
                return ResourceManager.GetString("name_light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Shutters.
        /// </summary>
        internal static string name_shutter {
            get {
                return ResourceManager.GetString("name_shutter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Thermostats.
        /// </summary>
        internal static string name_thermo {
            get {
                return ResourceManager.GetString("name_thermo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group Manager.
        /// </summary>
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration object to manage Calravia&apos;s elrivex group..
        /// </summary>
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group Manager.
        /// </summary>
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sets all thermos in ther group to a specific modality.
        /// </summary>
        internal static string setAllThermoModality {
            get {
                return ResourceManager.GetString("setAllThermoModality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a New modality enumerator [0 = Off; 1 = Heating; 2 = Cooling;3 = Heating and Cooling ...].
        /// </summary>
        internal static string setAllThermoModalityParameter {
            get {
                return ResourceManager.GetString("setAllThermoModalityParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Return all thermos in the group to nomal function.
        /// </summary>
        internal static string setAllThermoProtectionDisabled {
            get {
                return ResourceManager.GetString("setAllThermoProtectionDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Brings all thermos in the group to protection mode.
        /// </summary>
        internal static string setAllThermoProtectionEnabled {
            get {
                return ResourceManager.GetString("setAllThermoProtectionEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Shutters.
        /// </summary>
        internal static string shutters {
            get {
                return ResourceManager.GetString("shutters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string shuttersCat {
            get {
                return ResourceManager.GetString("shuttersCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Array of Objects to manage..
        /// </summary>
        internal static string shuttersDescription {
            get {
                return ResourceManager.GetString("shuttersDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sets fans speed all units of the group.
        /// </summary>
        internal static string thermoFanSpeed {
            get {
                return ResourceManager.GetString("thermoFanSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fans Speed [0 (OFF) - 1- 2 - 3 (MAX)].
        /// </summary>
        internal static string thermoFanSpeedParameter {
            get {
                return ResourceManager.GetString("thermoFanSpeedParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Set all thermos protection mode.
        /// </summary>
        internal static string thermoProtection {
            get {
                return ResourceManager.GetString("thermoProtection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Protection enumerator [Disabled, Enabled].
        /// </summary>
        internal static string thermoProtectionParameter {
            get {
                return ResourceManager.GetString("thermoProtectionParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Thermostats.
        /// </summary>
        internal static string thermos {
            get {
                return ResourceManager.GetString("thermos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a General.
        /// </summary>
        internal static string thermosCat {
            get {
                return ResourceManager.GetString("thermosCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Array of Objects to manage..
        /// </summary>
        internal static string thermosDescription {
            get {
                return ResourceManager.GetString("thermosDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sets temperature setpoint to a specified value on all thermos in the group.
        /// </summary>
        internal static string thermoTempSetpoint {
            get {
                return ResourceManager.GetString("thermoTempSetpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SetPoint Celsius [foat].
        /// </summary>
        internal static string thermoTempSetpointParameter {
            get {
                return ResourceManager.GetString("thermoTempSetpointParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Roller shutter close.
        /// </summary>
        internal static string turnRollerAllClosed {
            get {
                return ResourceManager.GetString("turnRollerAllClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turns all lamellas in clockwise.
        /// </summary>
        internal static string turnRollerAllLamellasClockwise {
            get {
                return ResourceManager.GetString("turnRollerAllLamellasClockwise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turns all lamellas in counterclockwise.
        /// </summary>
        internal static string turnRollerAllLamellasCounterClockwise {
            get {
                return ResourceManager.GetString("turnRollerAllLamellasCounterClockwise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turns all lamellas to predefined position.
        /// </summary>
        internal static string turnRollerAllLamellasPosition {
            get {
                return ResourceManager.GetString("turnRollerAllLamellasPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a % int32.
        /// </summary>
        internal static string turnRollerAllLamellasPositionParameter {
            get {
                return ResourceManager.GetString("turnRollerAllLamellasPositionParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Roller shutter open.
        /// </summary>
        internal static string turnRollerAllOpen {
            get {
                return ResourceManager.GetString("turnRollerAllOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turns off all lights of the group.
        /// </summary>
        internal static string turnSwitchAllPowerOff {
            get {
                return ResourceManager.GetString("turnSwitchAllPowerOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turns all lights of the group.
        /// </summary>
        internal static string turnSwitchAllPowerOn {
            get {
                return ResourceManager.GetString("turnSwitchAllPowerOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turns all lights of the group using dimmer.
        /// </summary>
        internal static string turnSwitchDimmered {
            get {
                return ResourceManager.GetString("turnSwitchDimmered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a % int32.
        /// </summary>
        internal static string turnSwitchDimmeredParameter {
            get {
                return ResourceManager.GetString("turnSwitchDimmeredParameter", resourceCulture);
            }
        }
    }
}

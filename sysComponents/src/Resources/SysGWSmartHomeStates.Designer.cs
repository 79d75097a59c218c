namespace sysComponents.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class SysGWSmartHomeStates {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SysGWSmartHomeStates() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGWSmartHomeStates", typeof(SysGWSmartHomeStates).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Analog values.
        /// </summary>
        internal static string analog_group {
            get {
                return ResourceManager.GetString("analog_group", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        internal static string analog_value {
            get {
                return ResourceManager.GetString("analog_value", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Brightness.
        /// </summary>
        internal static string light_dimm {
            get {
                return ResourceManager.GetString("light_dimm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to On/Off.
        /// </summary>
        internal static string light_onoff {
            get {
                return ResourceManager.GetString("light_onoff", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shutters.
        /// </summary>
        internal static string shutter_group {
            get {
                return ResourceManager.GetString("shutter_group", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Position.
        /// </summary>
        internal static string shutter_position {
            get {
                return ResourceManager.GetString("shutter_position", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tilt.
        /// </summary>
        internal static string shutter_tilt {
            get {
                return ResourceManager.GetString("shutter_tilt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Actual temperature.
        /// </summary>
        internal static string thermostat_actualtemp {
            get {
                return ResourceManager.GetString("thermostat_actualtemp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cooling setpoint.
        /// </summary>
        internal static string thermostat_coolsetpoint {
            get {
                return ResourceManager.GetString("thermostat_coolsetpoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thermostats.
        /// </summary>
        internal static string thermostat_group {
            get {
                return ResourceManager.GetString("thermostat_group", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Heating/Cooling.
        /// </summary>
        internal static string thermostat_heatcool {
            get {
                return ResourceManager.GetString("thermostat_heatcool", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Heating setpoint.
        /// </summary>
        internal static string thermostat_heatsetpoint {
            get {
                return ResourceManager.GetString("thermostat_heatsetpoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mode.
        /// </summary>
        internal static string thermostat_modality {
            get {
                return ResourceManager.GetString("thermostat_modality", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Running state.
        /// </summary>
        internal static string thermostat_runningstate {
            get {
                return ResourceManager.GetString("thermostat_runningstate", resourceCulture);
            }
        }
    }
}

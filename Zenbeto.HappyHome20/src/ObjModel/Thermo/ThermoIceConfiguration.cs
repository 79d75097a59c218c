/*
 * Thermostat configuration record deriving from the empty abstract InnerConfiguration. It holds
 * display, humidity, temperature and lock settings, a nested AlgoParams, and a jagged array of
 * TimeTable entries.
 */
namespace Zenbeto.HappyHome20.ObjModel.Thermo
{
    public class ThermoIceConfiguration : InnerConfiguration
    {
        public string InstallationName { get; set; }
        public string DeviceName { get; set; }
        public bool AssociationOpen { get; set; }
        public int HumidityThreshold { get; set; }
        public int HumidityThresholdHysteresis { get; set; }
        public int LockSettings { get; set; }
        public bool HotelMode { get; set; }
        public float HotelSetpointMaxDelta { get; set; }
        public float TemperatureAdjustValue { get; set; }
        public int Thermoregulation { get; set; }
        public AlgoParams AlgoParams { get; set; }
        public bool EnablePreactivation { get; set; }
        public int HumidityAdjustValue { get; set; }
        public int HumidityRegulation { get; set; }
        public string TemperatureUnit { get; set; }
        public int Backlight { get; set; }
        public bool DisplayOffInStandby { get; set; }
        public bool AlternateDisplay { get; set; }
        public bool Buzzer { get; set; }
        public bool Proximity { get; set; }
        public int AuxTemperatureSensor { get; set; }
        public int AuxTemperatureSensorWeigth { get; set; }
        public float FloorTemperatureAlarmValue { get; set; }
        /// <summary>
        /// Timetables is jagged: each inner array can hold a different number of TimeTable entries,
        /// and any inner array may be null.
        /// </summary>
        public TimeTable[][] Timetables { get; set; }
    }

    /// <summary>
    /// Empty abstract base; ThermoIceConfiguration is its only subclass in this file.
    /// </summary>
    public abstract class InnerConfiguration
    {
    }

    /// <summary>
    /// Holds two integers and a string with no validation or range checks.
    /// </summary>
    public class TimeTable
    {
        public int H { get; set; }
        public int M { get; set; }
        public string T { get; set; }
    }
}

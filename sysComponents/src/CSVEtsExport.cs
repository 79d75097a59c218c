using Newtonsoft.Json;


namespace sysComponents
{
    public enum CSVSeparator
    {
        semicolon = 0,
        tabSpace = 1,
        custom = 2
    }
    public enum DeviceInputOutputTypes
    {
        /// <summary>
        /// Values are implicit, counting from 0 in declaration order, so inserting or reordering
        /// members renumbers every later one.
        /// </summary>
        EnvironmentAmbientSensors,
        ReleOutput,
        DigitalOutput,
        AnalogInput,
        DigitalInput,
        TemperatureProbe
    }

    public enum AccessMode
    {
        /// <summary>
        /// configure
        /// </summary>
        configure = 0,
        /// <summary>
        /// edit
        /// </summary>
        edit = 1
    }





}

namespace sysComponents
{
    public enum AlexaLightTypeEnum
    {
        /// <summary>
        /// Members are alphabetical with implicit values, so inserting one in order renumbers those
        /// after it.
        /// </summary>
        AIR_CONDITIONER,
        AIR_FRESHENER,
        AIR_PURIFIER,
        CHRISTMAS_TREE,
        COFFEE_MAKER,
        COMPUTER,
        DISHWASHER,
        DRYER,
        GAME_CONSOLE,
        LAPTOP,
        LIGHT,
        MICROWAVE,
        MUSIC_SYSTEM,
        NETWORK_HARDWARE,
        OTHER,
        OVEN,
        PRINTER,
        ROUTER,
        SLOW_COOKER,
        SMARTPLUG,
        SWITCH,
        TV,
        VACUUM_CLEANER,
        WASHER,
        WATER_HEATER,
    }

    public enum AlexaShutterTypeEnum
    {
        EXTERIOR_BLIND,
        GARAGE_DOOR,
        INTERIOR_BLIND,
        OTHER,
    }

    public enum AlexaThermostatTypeEnum
    {
        /// <summary>
        /// OTHER comes first here, which makes it the default value 0.
        /// </summary>
        OTHER,
        TEMPERATURE_SENSOR,
        THERMOSTAT
    }

}

/*
 * Ties each device trait and device type to its dotted action.devices string, so code can move
 * between enum members and the text form. Each member carries that string twice: once in a
 * Description attribute for reflection lookups and once in EnumMember for serializers, and in
 * every member the two copies match. Only DeviceTraits is marked for Newtonsoft.Json's
 * StringEnumConverter, so only it turns into those strings on its own. DeviceType becomes text
 * only when the serializer it is used with brings a string converter.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace sysComponents.GoogleHome
{
    /// <summary>
    /// StringEnumConverter honours EnumMember, so OnOff is written as "action.devices.traits.OnOff"
    /// and that exact text reads back as OnOff; a string that matches no member makes
    /// deserialization throw.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum DeviceTraits
    {
        /// <summary>
        /// Numbers are implicit in declaration order, from OpenClose at 0 to Toggles at 17;
        /// inserting a member shifts every later number, which matters wherever a trait is cast to
        /// or from int.
        /// </summary>
        [Description("action.devices.traits.OpenClose")]
        [EnumMember(Value = "action.devices.traits.OpenClose")]
        OpenClose,

        [Description("action.devices.traits.Rotation")]
        [EnumMember(Value = "action.devices.traits.Rotation")]
        Rotation,

        [Description("action.devices.traits.Brightness")]
        [EnumMember(Value = "action.devices.traits.Brightness")]
        Brightness,

        [Description("action.devices.traits.CameraStream")]
        [EnumMember(Value = "action.devices.traits.CameraStream")]
        CameraStream,

        [Description("action.devices.traits.ColorSetting")]
        [EnumMember(Value = "action.devices.traits.ColorSetting")]
        ColorSetting,

        [Description("action.devices.traits.ColorSpectrum")]
        [EnumMember(Value = "action.devices.traits.ColorSpectrum")]
        ColorSpectrum,

        [Description("action.devices.traits.ColorTemperature")]
        [EnumMember(Value = "action.devices.traits.ColorTemperature")]
        ColorTemperature,

        [Description("action.devices.traits.Dock")]
        [EnumMember(Value = "action.devices.traits.Dock")]
        Dock,

        [Description("action.devices.traits.FanSpeed")]
        [EnumMember(Value = "action.devices.traits.FanSpeed")]
        FanSpeed,

        [Description("action.devices.traits.Locator")]
        [EnumMember(Value = "action.devices.traits.Locator")]
        Locator,

        [Description("action.devices.traits.Modes")]
        [EnumMember(Value = "action.devices.traits.Modes")]
        Modes,

        [Description("action.devices.traits.OnOff")]
        [EnumMember(Value = "action.devices.traits.OnOff")]
        OnOff,

        [Description("action.devices.traits.RunCycle")]
        [EnumMember(Value = "action.devices.traits.RunCycle")]
        RunCycle,

        [Description("action.devices.traits.Scene")]
        [EnumMember(Value = "action.devices.traits.Scene")]
        Scene,

        [Description("action.devices.traits.StartStop")]
        [EnumMember(Value = "action.devices.traits.StartStop")]
        StartStop,

        [Description("action.devices.traits.TemperatureControl")]
        [EnumMember(Value = "action.devices.traits.TemperatureControl")]
        TemperatureControl,

        [Description("action.devices.traits.TemperatureSetting")]
        [EnumMember(Value = "action.devices.traits.TemperatureSetting")]
        TemperatureSetting,

        [Description("action.devices.traits.Toggles")]
        [EnumMember(Value = "action.devices.traits.Toggles")]
        Toggles
    }

    /// <summary>
    /// This enum has no converter attribute, so by default Newtonsoft.Json writes it as its number,
    /// from AC_UNIT at 0 to WASHER at 19; the EnumMember strings apply only when a
    /// StringEnumConverter is supplied.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// When a type string changes, update Description and EnumMember together, or a lookup
        /// through one attribute will give different text from a lookup through the other.
        /// </summary>
        [Description("action.devices.types.AC_UNIT")]
        [EnumMember(Value = "action.devices.types.AC_UNIT")]
        AC_UNIT,

        [Description("action.devices.types.BLINDS")]
        [EnumMember(Value = "action.devices.types.BLINDS")]
        BLINDS,

        /// <summary>
        /// SHUTTER is 2 here but 10 in GoogleShutterTypeEnum, and BLINDS is 1 here but 2 there, so
        /// map between these enums by name.
        /// </summary>
        [Description("action.devices.types.SHUTTER")]
        [EnumMember(Value = "action.devices.types.SHUTTER")]
        SHUTTER,

        [Description("action.devices.types.AIRPURIFIER")]
        [EnumMember(Value = "action.devices.types.AIRPURIFIER")]
        AIRPURIFIER,

        [Description("action.devices.types.CAMERA")]
        [EnumMember(Value = "action.devices.types.CAMERA")]
        CAMERA,

        [Description("action.devices.types.COFFEE_MAKER")]
        [EnumMember(Value = "action.devices.types.COFFEE_MAKER")]
        COFFEE_MAKER,

        [Description("action.devices.types.DISHWASHER")]
        [EnumMember(Value = "action.devices.types.DISHWASHER")]
        DISHWASHER,

        [Description("action.devices.types.DRYER")]
        [EnumMember(Value = "action.devices.types.DRYER")]
        DRYER,

        [Description("action.devices.types.FAN")]
        [EnumMember(Value = "action.devices.types.FAN")]
        FAN,

        [Description("action.devices.types.KETTLE")]
        [EnumMember(Value = "action.devices.types.KETTLE")]
        KETTLE,

        /// <summary>
        /// LIGHT is 10 here but 13 in GoogleLightTypeEnum in sysEnums.cs, so converting between the
        /// two enums needs a name match, not a cast.
        /// </summary>
        [Description("action.devices.types.LIGHT")]
        [EnumMember(Value = "action.devices.types.LIGHT")]
        LIGHT,

        [Description("action.devices.types.OUTLET")]
        [EnumMember(Value = "action.devices.types.OUTLET")]
        OUTLET,

        [Description("action.devices.types.OVEN")]
        [EnumMember(Value = "action.devices.types.OVEN")]
        OVEN,

        [Description("action.devices.types.REFRIGERATOR")]
        [EnumMember(Value = "action.devices.types.REFRIGERATOR")]
        REFRIGERATOR,

        [Description("action.devices.types.SCENE")]
        [EnumMember(Value = "action.devices.types.SCENE")]
        SCENE,

        [Description("action.devices.types.SPRINKLER")]
        [EnumMember(Value = "action.devices.types.SPRINKLER")]
        SPRINKLER,

        [Description("action.devices.types.SWITCH")]
        [EnumMember(Value = "action.devices.types.SWITCH")]
        SWITCH,

        [Description("action.devices.types.THERMOSTAT")]
        [EnumMember(Value = "action.devices.types.THERMOSTAT")]
        THERMOSTAT,

        [Description("action.devices.types.VACUUM")]
        [EnumMember(Value = "action.devices.types.VACUUM")]
        VACUUM,

        [Description("action.devices.types.WASHER")]
        [EnumMember(Value = "action.devices.types.WASHER")]
        WASHER
    }
}

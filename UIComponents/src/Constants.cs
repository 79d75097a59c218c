/*
 * Sets project-wide aliases for the commComponents property grid and colour dialog, imports Utils
 * everywhere, and then declares the enums and two interfaces shared by the UI components. Every
 * enum member carries an explicit number, so reordering members never changes a value, and several
 * enums give one number more than one name. The two interfaces pair an XML node with a Windows
 * Forms tree node under a read-only guid and name. Only the container interface adds description
 * XML and initialization.
 */
global using GlobalizedPropertyGrid = commComponents.GlobalizedPropertyGrid;
global using ModColorDialog = commComponents.ModColorDialog;
global using Utils;
namespace UIComponents
{

public enum GraphicType
{
    Standard = 0,
    Custom = 1,
    Double = 2,
}

public enum IconTypeEnum
{
    SolarPanel = 0,
    House = 1,
}

/// <summary>
/// Both node properties are settable while guid and name are read-only, so an implementer can be
/// pointed at other XML and tree nodes without its guid changing.
/// </summary>
public interface InterfaceContainer
{
    string guid { get; }
    System.Xml.XmlNode my_node { get; set; }
    System.Windows.Forms.TreeNode tr_node { get; set; }
    string name { get; }
    string getDescriptionXml();

    bool initWithFunction(System.Xml.XmlElement parent, int index);
}

/// <summary>
/// Shares the four identity and node members of InterfaceContainer but has no description or
/// initialization methods; the two interfaces are unrelated types, so neither converts to the
/// other.
/// </summary>
public interface InterfaceFunction
{
    string guid { get; }
    System.Xml.XmlNode my_node { get; set; }
    System.Windows.Forms.TreeNode tr_node { get; set; }
    string name { get; }
}

public enum RotationRange
{
    From0To90 = 0,
    From0To180 = 1,
}

public enum SliderCursorShape
{
    Rectangular = 0,
    Round = 1,
}

public enum UIAlarmSensorVisualState
{
    Allarme = 0,
    Riposo = 1,
}

/// <summary>
/// Values are sparse (0, 1, 2, then 20 upward), so a loop from 0 to the member count, or using a
/// value as an array index, misses members; Enum.GetValues lists them all.
/// </summary>
public enum UIAnalogSource
{
    KNX = 0,
    MODBUS = 1,
    SYS_OBJ = 2,
    /// <summary>
    /// Several bus enums share numbers such as ZWave 20, Bacnet 34, ZenbetoSH 37 and SUBPROJECT 99,
    /// but others differ, so values cannot be cast between these enums safely.
    /// </summary>
    ZWave = 20,
    Bacnet = 34,
    /// <summary>
    /// Dorvador is 40 here but 36 in UIComfortSource, 25 in UILampadaBusType and 24 in UIRollerBusType.
    /// </summary>
    Dorvador = 40,
    /// <summary>
    /// ZenbetoSH and Zigbee are declared after Dorvador but numbered below it; Enum.GetValues sorts
    /// by value, so the last five declared come back as 34, 37, 38, 40, 99.
    /// </summary>
    ZenbetoSH = 37,
    Zigbee = 38,
    SUBPROJECT = 99,
}

public enum UIAnalogValEIBType
{
    onebyte = 0,
    twobyte = 1,
    fourbyte = 2,
    fourbyteintunsigned = 3,
    fourbyteintsigned = 4,
    twobyteintunsigned = 5,
    twobyteintsigned = 6,
    onebytesigned = 7,
    metervalue = 8,
    longint = 9,
}

public enum UIAnalogValGraphicType
{
    value = 0,
    straight = 1,
    circle = 2,
    slider = 3,
}

public enum UIAudiofyTheme
{
    Audiofy_Blue = 0,
    Audiofy_Yellow = 1,
    Elrivex_Blue = 2,
    Elrivex_Yellow = 3,
}

public enum UICameraModel
{
    Mobotix = 0,
    Axis_JPG = 1,
    DLink = 2,
    Generic = 3,
    _2NCamera = 4,
    Sanyo = 5,
    TCS = 6,
    Aviosys = 7,
    Benke = 8,
    Siemens = 9,
    SanyoVDC = 10,
    TCS_gateway = 11,
    Ubiquiti_0 = 12,
    Ubiquiti_1 = 13,
    Ubiquiti_2 = 14,
    Ubiquiti_JPG = 15,
    Planet_JPG = 16,
    Planet_RTPS = 17,
    Axis_H264 = 18,
    HikvisionDVR = 19,
    DLink2 = 20,
}

public enum UICameraNativeResolution
{
    r320x240 = 0,
    r640x480 = 1,
    rFull = 2,
    rCustom = 3,
}

public enum UICameraTimestampMode
{
    disabled = 0,
    enabled = 1,
    special = 2,
}

public enum UIChartAxisPosition
{
    normal = 0,
    reverse = 1,
}

public enum UIChartAxisType
{
    x = 0,
    y = 1,
}

/// <summary>
/// Members step by 10, so a cast such as (UIChartInterval)1 yields a value with no name, for which
/// Enum.IsDefined is false and ToString prints 1.
/// </summary>
public enum UIChartInterval
{
    day = 0,
    week = 10,
    month = 20,
    year = 30,
}

public enum UIChartLegendPosition
{
    middle = 0,
    left = 1,
    right = 2,
}

public enum UIChartSerieType
{
    line = 0,
    column = 1,
    point = 2,
}

public enum UIChartType
{
    hystogram = 0,
    pie = 1,
    line = 2,
}

public enum UIChronoSwitchType
{
    Chrono = 0,
    Timeout = 1,
    ChronoTimeout = 2,
}

public enum UIComfortFanDataType
{
    bit = 0,
    UInt_1byte = 1,
}

public enum UIComfortSetpointType
{
    absolute = 0,
    /// <summary>
    /// Temperatura is an alias of absolute, so parsing either name gives 0, but ToString on 0 may
    /// return either name; compare values, not names.
    /// </summary>
    Temperatura = absolute,
    relative = 1,
    relative_1byte = 2,
}

public enum UIComfortSource
{
    KNX = 0,
    MODBUS = 1,
    Tiemme = 10,
    ZWave = 20,
    MyHome = 30,
    Bacnet = 34,
    DuoTecno = 35,
    Dorvador = 36,
    ZenbetoSH = 37,
    SUBPROJECT = 99,
}

public enum UIComfortValveDataType
{
    bit = 0,
    /// <summary>
    /// Bool_1bit and bit are one value, 0, and UInt_1byte stays 1.
    /// </summary>
    Bool_1bit = bit,
    UInt_1byte = 1,
}

public enum UIComfortValveType
{
    _2valves = 0,
    /// <summary>
    /// _2valves, OnOff and thermostat all equal 0, so this enum has only two distinct values and a
    /// switch can have just two cases.
    /// </summary>
    OnOff = _2valves,
    thermostat = _2valves,
    valve_and_season = 1,
}

public enum UIFlashObjectMirror
{
    None = 0,
    Horizontal = 1,
    Vertical = 2,
    HorizontalVertical = 3,
}



public enum UIGenericButtonExtraTextType
{
    Symbols = 0,
    SymbolsAndText = 1,
    Text = 2,
}



public enum UIGenericFeedbackDataSource
{
    KNX = 0,
    SYS_OBJ = 1,
}

public enum UIGenericFeedbackDataType
{
    _bit = 0,
    _byte = 1,
    _byteSign = 2,
    _2byte = 3,
    _2byteSign = 4,
    _4byte = 5,
    _4byteSign = 6,
    _2byte_float = 7,
    _4byte_float = 8,
    _14byte = 9,
    _date = 10,
    _time = 11,
    _metervalue = 12,
    _longint = 13,
    _4bits = 14,
}

public enum UIGenericFeedbackGrType
{
    Graphic = 0,
    Text = 1,
}

public enum UIGenericFeedbackStateCriteria
{
    ifEqual = 0,
    ifContains = 1,
}



public enum UILampadaAccType
{
    on_off_NA = 0,
    on_off_NC = 1,
    onP = 2,
    offP = 3,
    onP_offR = 4,
    offP_onR = 5,
    dimm = 6,
    sendSpecificValueP = 7,
    sendSpecificValueR = 8,
    sendSpecificValueP_R = 9,
}

/// <summary>
/// Order does not follow value: Belridor is 2 here but 30 in UIRollerBusType, and MyHome is 4 here
/// but 1 there.
/// </summary>
public enum UILampadaBusType
{
    KNX = 0,
    Modbus = 1,
    Belridor = 2,
    Hue = 3,
    MyHome = 4,
    ZWave = 20,
    Dorvador = 25,
    DuoTecno = 30,
    Philio = 31,
    MQTT = 32,
    ETHERNET_GW = 33,
    Bacnet = 34,
    ZenbetoSH = 37,
    Zigbee = 38,
    SUBPROJECT = 99,
    TEST = 100,
}



public enum UILampadaSliderPosition
{
    hide = 0,
    left = 1,
    right = 2,
    top = 3,
    bottom = 4,
}

public enum UILampadaVisualState
{
    st_on = 0,
    st_off = 1,
    st_dimm = 2,
}

public enum UIRGBColorMode
{
    RGB = 0,
    White = 1,
    Both = 2,
}

/// <summary>
/// DuoTecno (25) is declared before Dorvador (24); the numbers, not the order, are what matter.
/// </summary>
public enum UIRollerBusType
{
    KNX = 0,
    MyHome = 1,
    ZWave = 20,
    DuoTecno = 25,
    Dorvador = 24,
    Belridor = 30,
    Velux = 32,
    Bacnet = 34,
    ZenbetoSH = 37,
    SUBPROJECT = 99,
}

public enum UIRollerMovementType
{
    Roller = 0,
    Blinds = 1,
    Both = 2,
    LeftRight = 3,
}

public enum UIRollerVisualState
{
    st_close = 0,
    st_open = 1,
    st_mean = 2,
}

public enum UISceneTextPosition
{
    hidden = 0,
    /// <summary>
    /// hidden, OFF and NONE are all 0, and top and TOP are both 1; Enum.Parse is case-sensitive by
    /// default, so both spellings of top parse to the same value.
    /// </summary>
    OFF = hidden,
    NONE = hidden,
    top = 1,
    TOP = top,
    right = 2,
    bottom = 3,
    left = 4,
}

public enum UIScrittaAlignment
{
    Left = 0,
    Center = 1,
    Right = 2,
}

public enum UIWidgetSizeTypeEnum
{
    small = 0,
    medium = 1,
    big = 2,
    smallLong = 3,
}



public enum UIflashObjScalePolicy
{
    native = 0,
    fit = 1,


}

public enum ValueSend
{
    SendValueOnChangingPositionAndOnRelease = 0,
    SendValueOnlyOnRelease = 1,
}

}

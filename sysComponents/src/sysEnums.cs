/*
 * Declares the fixed choice lists used across the system's settings: messaging command codes, log
 * and alert options, security panels, logic gates, weather and calendar options, AV devices,
 * gateway bus data types and energy integrations. Most members carry explicit numbers. Several
 * enums reuse the same member names with different numbers, so mapping one enum to another has to
 * go by name, not by cast. Where numbers are implicit, declaration order fixes them, and inserting
 * a member shifts every later one. An unset field of any of these enums holds 0, which is the
 * member numbered 0 where there is one.
 */
using System.Collections.Concurrent;
using System.Data.Common;

using System.Linq.Expressions;

using System.ComponentModel;

using Newtonsoft.Json;
using commComponents;

namespace sysComponents
{
    /// <summary>
    /// Command codes of the e-mail account (numbers made up next to the SMS command's 540; the
    /// gateway's own are not known).
    /// </summary>
    public static class enm_objectFuncs
    {
        /// <summary>
        /// These are const, so their values are compiled into every assembly that uses them; a
        /// changed value reaches those assemblies only after they are rebuilt.
        /// </summary>
        public const int OF_SENDEMAIL = 541;
        public const int OF_SENDEMAILGROUP = 542;
    }

    /// <summary>
    /// Command groups; e-mail sits with the other messaging commands (SMS, IFTTT: 10).
    /// </summary>
    public enum enm_categorieCommand
    {
        /// <summary>
        /// CC_EMAIL is the only member, so a default or zeroed value of 0 names nothing here.
        /// </summary>
        CC_EMAIL = 10
    }

    /// <summary>
    /// Command codes of the IFTTT webhook account.
    /// </summary>
    public enum UICOMPONENT_TYPES
    {
        /// <summary>
        /// The numbers are implicit: IFTTT_WEBHOOK_ACCOUNT is 0 and the WITH_PARAMS variant is 1.
        /// </summary>
        IFTTT_WEBHOOK_ACCOUNT,
        IFTTT_WEBHOOK_ACCOUNT_WITH_PARAMS
    }

    /// <summary>
    /// alert clear mode
    /// </summary>
    public enum SysLogEventClearMode
    {
        /// <summary>
        /// manual acknowledge
        /// </summary>
        manually = 0,

        /// <summary>
        /// automatic acknowledge on trigger release
        /// </summary>
        auto = 1
    }

    /// <summary>
    /// Alert triggered or released
    /// </summary>
    public enum SysLogEventType
    {
        /// <summary>
        /// event triggered
        /// </summary>
        Triggered = 0,

        /// <summary>
        /// event triggered and acknowledged
        /// </summary>
        TriggeredAcknowledge = 1,

        /// <summary>
        /// event released
        /// </summary>
        Released = 2,

        /// <summary>
        /// event released and acknowledged
        /// </summary>
        ReleasedAcknowledge = 3
    }


    /// <summary>
    /// options to handle multiple datapoints per measure
    /// </summary>
    public enum SysLogValuePurgeTechnique
    {
        /// <summary>
        /// DoNothing is 0, so it is what an unset field holds.
        /// </summary>
        DoNothing = 0,              // do nothing
        Discard_values = 1,         // discard older values
        Simple_mean = 2,            // mean of all collected values in interval
        /// <summary>
        /// Weighted_mean is 3 here but 2 in SysLogValueStoreVal, and Simple_mean is 2 here but 1
        /// there, so same-named members of the two enums do not share numbers.
        /// </summary>
        Weighted_mean = 3,
        Assign_random_val = 4       // older values get a random value
    }

    /// <summary>
    /// System exists only in this enum, and Modbus is 2 here but 1 in SysLogValueSource. A cast
    /// between the two enums turns Modbus into System in one direction and into an unnamed 2 in the
    /// other.
    /// </summary>
    public enum SysLogEventValueSource
    {
        KNX = 0,
        System = 1,
        Modbus = 2
    }

    /// <summary>
    /// Logging system
    /// </summary>
    public enum SysLogValueSource
    {
        KNX = 0,
        Modbus = 1
    }

    /// <summary>
    /// Logged value selector
    /// </summary>
    public enum SysLogValueStoreVal
    {
        /// <summary>
        /// Last_value is 0 and therefore the default; the numbers climb from 0 to 4 with no gaps.
        /// </summary>
        Last_value = 0,
        Simple_mean = 1,
        Weighted_mean = 2,
        Integral = 3,
        Derivative = 4
    }

    /// <summary>
    /// Alert triggering conditions
    /// </summary>
    public enum SysLogEventValueStoreTrigger
    {
        /// <summary>
        /// The numbers run from 0 to 4 without gaps; OverThreshold, at 0, is what an unset trigger
        /// holds.
        /// </summary>
        OverThreshold = 0,
        UnderThreshold = 1,
        OutOfRange = 2,

        /// <summary>
        /// triggered when measured value is equal to desired value
        /// </summary>
        SpecificValue = 3,

        /// <summary>
        /// value to be filled with every value
        /// </summary>
        EveryValue = 4
    }

    /// <summary>
    /// log categories layout priority
    /// </summary>
    public enum SysLogCategoryPriority
    {
        /// <summary>
        /// default color (transparent)
        /// </summary>
        Generic = 0,

        /// <summary>
        /// light blue
        /// </summary>
        Low = 1,

        /// <summary>
        /// yellow
        /// </summary>
        Medium = 2,

        /// <summary>
        /// red
        /// </summary>
        High = 3,

        /// <summary>
        /// red, bold, blinking
        /// </summary>
        Critical = 4
    }


    /// <summary>
    /// Energy production variables forming order in KNX
    /// </summary>
    public enum SysKNXVariablesWriteSequence
    {
        /// <summary>
        /// var1 for contribution and var3 for consumption
        /// </summary>
        BeforeReadingPlantStats = 0,

        /// <summary>
        /// var1 for consumption and var3 for contribution
        /// </summary>
        AfterReadingPlantStats = 1 //(Symmetric = var1 for read, var3 for sendigg)
    }

    /// <summary>
    /// Scenery Parameter Types
    /// </summary>
    public enum SysSceneryValueType
    {
        bit = 0,                // 1 bit value
        UInt_1byte = 1,         // 1 byte unsigned value
    }


    /// <summary>
    /// Scenery Parameter Bit Value
    /// </summary>
    public enum SysSceneryBitValue
    {
        /// <summary>
        /// The numbers are not the bit they accept: only_1 is 1 but only_0 is 2, and anyvalue is 0,
        /// the default. Comparing the enum's number with a bit value therefore mismatches only_0.
        /// </summary>
        anyvalue = 0,
        only_1 = 1,
        only_0 = 2
    }

    /// <summary>
    /// security device type
    /// </summary>
    public enum SysSecDevType
    {
        /// <summary>
        /// The numbers are consecutive only up to 22; after that come 25, 30 and 35 to 41. The
        /// values 23, 24, 26–29 and 31–34 name no device, and 41 is the highest.
        /// </summary>
        BentelKyo8 = 0,
        BentelKyo16 = 1,
        BentelKyo32 = 2,
        BentelKyo320 = 3,
        TecnoalarmTP864 = 4,
        TecnoalarmTP16256 = 5,
        ElkronMP508TG = 6,
        BrahmsB4CMP16 = 7,
        BrahmsB4CMP32 = 8,
        BrahmsB4CMP64 = 9,
        ATS = 10, //standard ATS
        AVSXtream640 = 11,
        INIMSL515 = 12,
        INIMSL1050 = 13,
        INIMSL10100 = 14,
        GalaxyDim = 15,
        RokonetRP_BTE = 16,
        Urmet1067 = 17,
        RokonetRP = 18,
        TecnoalarmTP888 = 19,
        BenAbsoluta = 20,
        SiemensSPC = 21,
        TecnoalarmTP20440 = 22,
        ATS_advanced = 25,
        ArrowheadElite = 30,
        ParadoxEvo = 35,
        Elmo = 36,
        Iess = 37,
        Wago = 38,
        InimPrime = 39,
        Satel = 40,
        KNX = 41
    }

    /// <summary>
    /// security AVS partition type
    /// </summary>
    public enum SysSecPartitionAVSType
    {
        /// <summary>
        /// On is 0 and so the default; Home, Area and Perimeter follow as 1 to 3.
        /// </summary>
        On = 0,
        Home = 1,
        Area = 2,
        Perimeter = 3
    }

    /// <summary>
    /// communication channel
    /// </summary>
    public enum SysSecCommType
    {
        /// <summary>
        /// RS232 is 0, the default; the values run from 0 to 2.
        /// </summary>
        RS232 = 0,
        RS232overTCP_IP = 1,
        TCP_IP = 2,
    }





    /// <summary>
    /// ZERO to NINE carry their own digit as their value, so (int)key gives the digit; for example,
    /// SEVEN is 7. Only the values 10 to 13 are non-digit keys, so (int)key &lt;= 9 tests for a
    /// digit.
    /// </summary>
    public enum SysAccessControlKeyDigit
    {
        ZERO = 0,
        ONE = 1,
        TWO = 2,
        THREE = 3,
        FOUR = 4,
        FIVE = 5,
        SIX = 6,
        SEVEN = 7,
        EIGHT = 8,
        NINE = 9,
        DELETE = 10,
        HASH = 11,
        ASTERISK = 12,
        RING = 13,
    }


    /// <summary>
    /// The numbers are offset from the values they name: val0 is 1 and val1 is 2, while all is 0
    /// and is the default.
    /// </summary>
    public enum SysLogicValueType
    {
        all = 0,
        val0 = 1,
        val1 = 2,
    }


    /// <summary>
    /// normal is 0, the default; always0 and always1 are 2 and 3, not 0 and 1.
    /// </summary>
    public enum SysLogicInputType
    {
        normal = 0,
        inverted = 1,
        always0 = 2,
        always1 = 3,
    }

    /// <summary>
    /// AND is 0, so an unset operation is AND.
    /// </summary>
    public enum SysLogicOperationType
    {
        AND = 0,
        OR = 1,
        XOR = 2,
    }

    public enum SysLogicMultiplexerGateType
    {
        no_comm     = 0,
        i_eA        = 1,
        i_eB        = 2,
        /// <summary>
        /// i_eA_eB (3) equals i_eA (1) | i_eB (2) bit by bit, though the enum has no Flags
        /// attribute, so the value 3 prints as i_eA_eB rather than as both names.
        /// </summary>
        i_eA_eB     = 3,
    }



    /// <summary>
    /// The values are positions 0 to 6, not hours: Within3Hours is 2 and Within1Day is 5, so the
    /// number cannot be used as a time span.
    /// </summary>
    public enum SysOWMWhenCheckValues
    {
        Now = 0,
        Within1Hour = 1,
        Within3Hours = 2,
        Within6Hours = 3,
        Within12Hours = 4,
        Within1Day = 5,
        Within2Days = 6
    }

    /// <summary>
    /// Languages of the weather service; each shows its Resources.SysOpenWeatherAvailableLanguages
    /// text (t_ + name).
    /// </summary>
    public enum SysOpenWeatherAvailableLanguages
    {
        /// <summary>
        /// The numbers are implicit, from Afrikaans at 0 to Zulu at 45 in declaration order. The
        /// default is therefore Afrikaans, English is 13, and adding a member anywhere but the end
        /// shifts every later language.
        /// </summary>
        Afrikaans,
        Albanian,
        Arabic,
        Azerbaijani,
        Basque,
        Bulgarian,
        Catalan,
        ChineseSimplified,
        ChineseTraditional,
        Croatian,
        Czech,
        Danish,
        Dutch,
        English,
        Finnish,
        French,
        Galician,
        German,
        Greek,
        Hebrew,
        Hindi,
        Hungarian,
        Indonesian,
        Italian,
        Japanese,
        Korean,
        Latvian,
        Lithuanian,
        Macedonian,
        Norwegian,
        Persian,
        Polish,
        PortuguesBrasil,
        Portuguese,
        Romanian,
        Russian,
        Serbian,
        Slovak,
        Slovenian,
        Spanish,
        Swedish,
        Thai,
        Turkish,
        Ukrainian,
        Vietnamese,
        Zulu,
    }

    public enum SysOpenWeatherAvailableUnitSystems
    {
        /// <summary>
        /// Standard, at 0, is the default, not Metric.
        /// </summary>
        Standard = 0,
        Metric = 1,
        Imperial = 2
    }

    /// <summary>
    /// OWM parameter to follow
    /// </summary>
    public enum SysOWMCheckableValues
    {
        /// <summary>
        /// Temperature is 0 and so it is the parameter an unset field follows.
        /// </summary>
        Temperature = 0,
        Rain = 1,
        Wind = 2
    }

    /// <summary>
    /// OWM limit type
    /// </summary>
    public enum SysOWMConditions
    {
        /// <summary>
        /// Greater is 0, the default condition; Equal is 2.
        /// </summary>
        Greater = 0,
        Lower = 1,
        Equal = 2
    }

    public enum SysOWMKNXAlertValues
    {
        /// <summary>
        /// Zero and One carry 0 and 1, as their names say; Unchanged is 2, so only Zero and One
        /// have numbers that fit in a single bit.
        /// </summary>
        Zero = 0,
        One = 1,
        Unchanged = 2
    }

    public enum SysRelCalendarType
    {
        /// <summary>
        /// Catholic is 0 and so it is the default calendar.
        /// </summary>
        Catholic = 0,
        Muslim = 1
    }

    /// <summary>
    /// The events sit in numbered bands: 0 to 11, 100 to 108, then 110 to 116, with 109 unused. A
    /// range test such as (int)e &gt;= 100 splits the first band from the rest.
    /// </summary>
    public enum SysRelCalendarEvents
    {

        HolyMother = 0,
        Epiphany = 1,
        AshWednesday = 2,
        PalmSunday = 3,
        GoodFriday = 4,
        Easter = 5,
        Pentecost = 6,
        CorpusChristi = 7,
        Assumption = 8,
        AllSaints = 9,
        Immaculate = 10,
        Christmas = 11,



        Imsak = 100,
        Fajr = 101,
        Sunrise = 102,
        Dhuhr = 103,
        Asr = 104,
        Sunset = 105,
        Maghrib = 106,
        Isha = 107,
        Midnight = 108,


        IslamicNewYear = 110,
        Ashura = 111,
        AlBaraat = 112,
        Ramadan1st = 113,
        EidAlFitr = 114,
        Arafah = 115,
        EidAlAdha = 116
    }


    public enum SysSunTimesEvents
    {
        /// <summary>
        /// SunRise is 0, the default; the values run from 0 to 4.
        /// </summary>
        SunRise = 0,
        Sunset = 1,
        CivilDawn = 2,
        CivilDusk = 3,
        Noon = 4,
    }

    public enum SysTVSetDevice
    {
        /// <summary>
        /// The values run from 0 to 3, and the 0 member is the default.
        /// </summary>
        LGTV = 0,
        NECTV = 1,
        SanyoProjector = 2,
        GenericIP = 3,
    }

    public enum SysHomeTheaterDevice
    {
        CambridgeAzur = 0,
        DenonAVR = 1,
        OnkyoISCP = 2,
    }

    /// <summary>
    /// Ids of the home theater's statuses and commands.
    /// </summary>
    public enum SysHomeTheaterCommandIds
    {
        /// <summary>
        /// The ids run from 0 to 38 without gaps. The GET_ members are 0 to 5 plus 19 and 20, and
        /// CUSTOM_COMMAND is the last at 38.
        /// </summary>
        GET_ACTIVE_INPUT = 0,
        GET_VOLUME = 1,
        GET_POWER_STATUS = 2,
        GET_DISPLAY_TEXT = 3,
        GET_AUDIO_TYPE = 4,
        GET_VIDEO_TYPE = 5,
        SET_POWER_STATE = 6,
        SET_MUTE_STATE = 7,
        SET_VOLUME_UP = 8,
        SET_VOLUME_DOWN = 9,
        SET_VOLUME = 10,
        SET_BASS_UP = 11,
        SET_BASS_DOWN = 12,
        SET_TREBLE_UP = 13,
        SET_TREBLE_DOWN = 14,
        SET_SUB_ON = 15,
        SET_MAIN_SOURCE = 16,
        SET_AUDIO_SOURCE = 17,
        SET_VIDEO_SOURCE = 18,
        GET_TUNER_FREQ = 19,
        GET_TUNER_STATION = 20,
        SET_FREQ_FW = 21,
        SET_FREQ_BW = 22,
        SET_TUNER_UP = 23,
        SET_TUNER_DOWN = 24,
        SET_FREQ_SEARCH = 25,
        SET_FREQ_STOP_SEARCH = 26,
        SET_DIGITAL_MODE = 27,
        SET_SURROUND_MODE = 28,
        SET_OSD_ON = 29,
        SET_OSD_UP = 30,
        SET_OSD_DOWN = 31,
        SET_OSD_RIGHT = 32,
        SET_OSD_LEFT = 33,
        SET_OSD_ENTER = 34,
        SET_OSD_BACK = 35,
        SET_OPTION_MENU = 36,
        SET_INFO_MENU = 37,
        CUSTOM_COMMAND = 38,
    }

    /// <summary>
    /// Ids of the Belridor processor's commands.
    /// </summary>
    public enum SysBelridorCompEvents
    {
        /// <summary>
        /// The ids run from 0 to 33 without gaps. Single-item and _GROUP versions of each movement
        /// sit in separate blocks; for example, STOP_SHADE is 7 and STOP_SHADE_GROUP is 19.
        /// </summary>
        SLUTRONCOMP_EVENT_KEYPADBUTTONPRESS = 0,
        SLUTRONCOMP_EVENT_KEYPADBUTTONRELEASE = 1,
        SLUTRONCOMP_EVENT_KEYPADBUTTONHOLD = 2,
        SLUTRONCOMP_EVENT_KEYPADBUTTONDOUBLETAP = 3,
        SLUTRONCOMP_EVENT_SELECT_SIVOIASTATE = 4,
        SLUTRONCOMP_EVENT_START_LOWER_SHADE = 5,
        SLUTRONCOMP_EVENT_START_RAISE_SHADE = 6,
        SLUTRONCOMP_EVENT_STOP_SHADE = 7,
        SLUTRONCOMP_EVENT_SET_SHADE = 8,
        SLUTRONCOMP_EVENT_START_LOWER_TILT = 9,
        SLUTRONCOMP_EVENT_START_RAISE_TILT = 10,
        SLUTRONCOMP_EVENT_STOP_TILT = 11,
        SLUTRONCOMP_EVENT_START_LOWER_LIFT = 12,
        SLUTRONCOMP_EVENT_START_RAISE_LIFT = 13,
        SLUTRONCOMP_EVENT_STOP_LIFT = 14,
        SLUTRONCOMP_EVENT_SET_TILT = 15,
        SLUTRONCOMP_EVENT_SET_LIFT_TILT = 16,
        SLUTRONCOMP_EVENT_START_LOWER_SHADE_GROUP = 17,
        SLUTRONCOMP_EVENT_START_RAISE_SHADE_GROUP = 18,
        SLUTRONCOMP_EVENT_STOP_SHADE_GROUP = 19,
        SLUTRONCOMP_EVENT_SET_SHADE_GROUP = 20,
        SLUTRONCOMP_EVENT_START_LOWER_TILT_GROUP = 21,
        SLUTRONCOMP_EVENT_START_RAISE_TILT_GROUP = 22,
        SLUTRONCOMP_EVENT_STOP_TILT_GROUP = 23,
        SLUTRONCOMP_EVENT_SET_TILT_GROUP = 24,
        SLUTRONCOMP_EVENT_START_LOWER_LIFT_GROUP = 25,
        SLUTRONCOMP_EVENT_START_RAISE_LIFT_GROUP = 26,
        SLUTRONCOMP_EVENT_STOP_LIFT_GROUP = 27,
        SLUTRONCOMP_EVENT_SET_LIFT_TILT_GROUP = 28,
        SLUTRONCOMP_EVENT_SELECT_GRAFIK_SCENE = 29,
        SLUTRONCOMP_EVENT_SELECT_LEVEL_LIGHTS = 30,
        SLUTRONCOMP_EVENT_START_RAISING_LIGHTS = 31,
        SLUTRONCOMP_EVENT_START_LOWERING_LIGHTS = 32,
        SLUTRONCOMP_EVENT_STOP_RAISING_LOWERING_LIGHTS = 33,
    }

    public enum SysIntercomDeviceType
    {
        /// <summary>
        /// The values run from 0 to 4; Generic is 4, not 0, so an unset field is the 0 member.
        /// </summary>
        TCSnative = 0,
        TCSgateway = 1,
        Mobotix = 2,
        DueN = 3,
        Generic = 4,
    }

    public enum SysRGBDataType
    {
        /// <summary>
        /// The values run from 0 to 9 without gaps; _1byte is 0 and thus the default.
        /// </summary>
        _1byte = 0,
        _3byte = 1,
        _rgbw_1byte = 2,
        _rgbw_4byte = 3,
        _w_1byte = 4,
        _hsv_1byte = 5,
        _xy = 6,
        _w_1bytefloat = 7,
        _w_1byte2bytes = 8,
        ANAC_RGBW = 9,
    }

    public enum SysGWSmartHomeLightType
    {
        /// <summary>
        /// both is 2, a value of its own, not on_off | dimmer, which would be 1.
        /// </summary>
        on_off = 0,
        dimmer = 1,
        both = 2
    }

    public enum SysGWSmartHomeThermostatLoadType
    {
        ON_OFF = 0,
        FanCoil = 1,
    }

    public enum SysGWSmartHomeThermostatModeType
    {
        heating = 0,
        cooling = 1,
        /// <summary>
        /// heating_and_cooling is 2, not heating | cooling, which would be 0 | 1 = 1.
        /// </summary>
        heating_and_cooling = 2
    }

    public enum ProbeType
    {
        /// <summary>
        /// NTC is 0, the default; the values run from 0 to 3.
        /// </summary>
        NTC = 0,
        PTC = 1,
        PT100 = 2,
        PT1000 = 3
    }


    public enum SysRebootServerType
    {
        /// <summary>
        /// disabled is 0 and so it is the default.
        /// </summary>
        disabled = 0,
        softRestart = 1,
        fullRestart = 2
    }

    public enum SysProvisioningType
    {
        /// <summary>
        /// The 0 member is the default; SERVERCLIENT is 2.
        /// </summary>
        Envision = 0,
        Generic = 1,
        SERVERCLIENT = 2
    }

    public enum OutputKind
    {
        Bistable = 0,
        Monostable = 1
    }

    public enum SupportedExtensions
    {
        /// <summary>
        /// The member names equal the extensions without the dot, so ToString gives "knxproj", and
        /// Enum.TryParse accepts "csv" but not ".csv".
        /// </summary>
        csv = 0,
        esf = 1,
        knxproj = 2
    }

    /// <summary>
    /// The numbers are not Modbus function codes: Funct16 is 6, Funct22 is 13 and Funct15 is 14,
    /// while 9 to 12 name nothing, so the number cannot be read as the code.
    /// </summary>
    public enum SysGatewayModbusFunctionType
    {
        Funct01 = 0,
        Funct02 = 1,
        Funct03 = 2,
        Funct04 = 3,
        Funct05 = 4,
        Funct06 = 5,
        Funct16 = 6,
        Reuse = 7,
        Impossibile = 8,

        Funct22 = 13,
        Funct15 = 14,
    }

    /// <summary>
    /// This enum shares numbers with SysGatewayModbusFunctionType for every member it has, so a
    /// cast keeps the name for 0 to 6, 8 and 13; it has no Reuse (7) and no Funct15 (14).
    /// </summary>
    public enum SysGatewayModbusFunctionTypeSlave
    {
        Funct01 = 0,
        Funct02 = 1,
        Funct03 = 2,
        Funct04 = 3,
        Funct05 = 4,
        Funct06 = 5,
        Funct16 = 6,
        Impossibile = 8,

        Funct22 = 13,
    }

    /// <summary>
    /// The numbers follow neither size nor order, though each value from 0 to 20 is used exactly
    /// once. For example, _2byte_uint is 2 but _2byte_int is 8, and all _le members lie between 10
    /// and 20.
    /// </summary>
    public enum SysGatewayModbusDataType
    {
        _bit = 0,
        _1byte = 1,
        _2byte_int = 8,
        _2byte_uint = 2,
        _2byte_int_le = 10,
        _2byte_uint_le = 11,
        _2byte_float = 12,
        _2byte_withMask = 5,
        _2byte_float_le = 13,

        _4byte_int = 3,
        _4byte_uint = 14,
        _4byte_float = 4,
        _4byte_int_le = 15,
        _4byte_uint_le = 16,
        _4byte_float_le = 17,

        _8byte_int = 6,
        _8byte_uint = 7,
        _8byte_double = 9,
        _8byte_int_le = 18,
        _8byte_uint_le = 19,
        _8byte_double_le = 20,
    }



    /// <summary>
    /// Every member has the same name and number as in SysGatewayModbusDataType, so a cast between
    /// the two keeps its meaning.
    /// </summary>
    public enum SysGatewayModbusDataTypeSlave
    {
        _bit = 0,
        _1byte = 1,
        _2byte_int = 8,
        _2byte_uint = 2,
        _2byte_int_le = 10,
        _2byte_uint_le = 11,
        _2byte_float = 12,
        _2byte_withMask = 5,
        _2byte_float_le = 13,

        _4byte_int = 3,
        _4byte_uint = 14,
        _4byte_float = 4,
        _4byte_int_le = 15,
        _4byte_uint_le = 16,
        _4byte_float_le = 17,

        _8byte_int = 6,
        _8byte_uint = 7,
        _8byte_double = 9,
        _8byte_int_le = 18,
        _8byte_uint_le = 19,
        _8byte_double_le = 20,
    }



    public enum SysGatewayHueDimmCurve
    {
        /// <summary>
        /// linear is 0, the default curve.
        /// </summary>
        linear = 0,
        log = 1,
    }

    public enum SysGatewayHueElementSimulate
    {
        /// <summary>
        /// The values run from 0 to 12 without gaps; on_off_white is 0 and so the default.
        /// </summary>
        on_off_white = 0,
        on_off_color = 1,
        dimmer_white = 2,
        dimmer_color = 3,
        RGB = 4,
        RGB_TunableWhite = 5,
        TunableWhite = 6,
        T02 = 7,
        T03 = 8,
        dimmer = 9,
        light = 10,
        momentaryPush = 11,
        relay = 12
    }

    public enum SysGatewayHueElementType
    {
        /// <summary>
        /// Light and Group are 0 and 1, the same numbers as Node and Group in
        /// SysGatewayVeluxElementType.
        /// </summary>
        Light = 0,
        Group = 1,
    }

    public enum SysGatewayVeluxElementType
    {
        Node = 0,
        Group = 1,
    }


    public enum SysGenericGwFromKnxType
    {
        /// <summary>
        /// The values run from 0 to 12 without gaps but are not grouped by width: Int_2byte is 4,
        /// after float_4byte at 3, and the unsigned kinds are 6 to 8.
        /// </summary>
        bit = 0,
        Int_1byte = 1,
        float_2byte = 2,
        float_4byte = 3,
        Int_2byte = 4,
        Int_4byte = 5,
        UInt_1byte = 6,
        UInt_2byte = 7,
        UInt_4byte = 8,
        metervalue = 9,
        longint = 10,
        bits_4  = 11,
        string_val = 12
    }

    public enum SysGenericGwKnxComparisonCondition
    {
        /// <summary>
        /// sendIfEqual is 0, so the default is sendIfEqual, not sendAlways (3).
        /// </summary>
        sendIfEqual = 0,
        sendIfHigher = 1,
        sendIfLower = 2,
        sendAlways = 3,
        sendIfBetween = 4
    }

    public enum SysGenCounterType
    {
        impulse = 0,
        incremental = 1,
        impulse_with_factor = 2
    }

    public enum SysGenCounterIKnxType
    {
        /// <summary>
        /// The input and output counter types number the same kinds differently: float_4byte is 2
        /// here and 0 in SysGenCounterOKnxType, and int_4byte is 4 here and 1 there, so map between
        /// them by name.
        /// </summary>
        int_1byte = 0,
        float_2byte = 1,
        float_4byte = 2,
        int_2byte = 3,
        int_4byte = 4,
        uint_1byte = 5,
        uint_2byte = 6,
        uint_4byte = 7
    }

    public enum SysGenCounterOKnxType
    {
        /// <summary>
        /// Only the three 4-byte kinds exist here; float_4byte, at 0, is the default.
        /// </summary>
        float_4byte = 0,
        int_4byte = 1,
        uint_4byte = 2
    }


    public enum SysCDZDeviceProtoType
    {
        /// <summary>
        /// GENERIC is 3, the last; the 0 member is the default.
        /// </summary>
        ZENNIODD = 0,
        ZENNIOIRSC = 1,
        INTESISBOX = 2,
        GENERIC = 3
    }

    /// <summary>
    /// TypeConverterAttribute makes TypeDescriptor.GetConverter, and so property-grid style
    /// editors, use MyEnumExpandableConverter for this enum instead of the standard EnumConverter.
    /// </summary>
    [TypeConverter(typeof(MyEnumExpandableConverter))]
    public enum SysGWSmartHomeLoadType
    {
        CLOUD = 0,
        LOCAL = 1
    }

    /// <summary>
    /// DorvadorDevices jumps to 10, and 4 to 9 are unused.
    /// </summary>
    public enum SysCDZControllerType
    {
        Mitsubishy_AG150 = 0,
        KNX_interfaceSimple = 1,
        KNX_interfaceExtended = 2,
        CoolMasterNet = 3,

        DorvadorDevices = 10,

    }

    public enum SysCDZFanValInterpretation
    {
        OrderedThreshold = 0,
        SpecificValue = 1,
    }


    /// <summary>
    /// overriding policy effectiveness type
    /// </summary>
    public enum OverrideType
    {
        /// <summary>
        /// Direct
        /// </summary>
        Direct = 0,

        /// <summary>
        /// Cloud
        /// </summary>
        Cloud = 1
    }


    #region AV devices
    public enum SysMatrixAudioDevice
    {
        /// <summary>
        /// The values are explicit from 0 to 7; the one member name shared with
        /// SysMatrixVideoDevice is 1 here but 4 there.
        /// </summary>
        AMXPrecis = 0,
        KramerProtocol2000 = 1,
        ExtronMAVPlus = 2,
        TutondoMTx816 = 3,
        AudacM2 = 4,
        AudacR2 = 5,
        EclerMIMO1616 = 6,
        KramerVS = 7,
    }


    public enum SysMatrixVideoDevice
    {
        /// <summary>
        /// The numbers are implicit, 0 to 11 in declaration order; the blank line does not reset
        /// them, so the first of the last three members is 9.
        /// </summary>
        DBXZonePro,
        ExtronMVX,
        CAT5HDMI,
        AtlonaHDMI,
        KramerProtocol2000,
        GefenHDMI,
        HDAnywheremHub,
        AtlonaUHDPRO3,
        FoxunSX_MX88,

        Blustream4x4,
        Blustream6x6,
        Blustream8x8,
    }
    #endregion

    #region Muslim Prayer Enums
    public enum SysMuslimAsrJuristicMethod
    {
        Shafii = 0,
        Hanafi = 1
    }

    public enum SysMuslimHighLatitudeAdjustmentMethod
    {
        /// <summary>
        /// None is 0, the default; the values run from 0 to 3.
        /// </summary>
        None = 0,
        MidNight = 1,
        OneSeventh = 2,
        AngleBased = 3
    }

    public enum SysMuslimCalendarType
    {
        /// <summary>
        /// Custom is 6, the last; the 0 member is the default.
        /// </summary>
        Jafari = 0,
        Karachi = 1,
        ISNA = 2,
        MWL = 3,
        Makkah = 4,
        Egypt = 5,
        Custom = 6
    }
    #endregion


    #region Google Home Enums
    public enum GoogleLightTypeEnum
    {
        /// <summary>
        /// The values are explicit from 0 to 26, but they differ from GoogleHome.DeviceType for the
        /// same names: COFFEE_MAKER is 4 here and 5 there, so convert by name.
        /// </summary>
        AIRFRESHENER = 0,
        AIRPURIFIER = 1,
        BLENDER = 2,
        BOILER = 3,
        COFFEE_MAKER = 4,
        COOKTOP = 5,
        DEHUMIDIFIER = 6,
        DEHYDRATOR = 7,
        FIREPLACE = 8,
        FREEZER = 9,
        FRYER = 10,
        HUMIDIFIER = 11,
        KETTLE = 12,
        LIGHT = 13,
        MULTICOOKER = 14,
        OUTLET = 15,
        OVEN = 16,
        PRESSURECOOKER = 17,
        RADIATOR = 18,
        REFRIGERATOR = 19,
        SOUSVIDE = 20,
        STANDMIXER = 21,
        SWITCH = 22,
        WATERHEATER = 23,
        WATERPURIFIER = 24,
        WATERSOFTENER = 25,
        YOGURTMAKER = 26
    }

    public enum GoogleShutterTypeEnum
    {
        /// <summary>
        /// The values run from 0 to 12 without gaps; SHUTTER is 10 here but 2 in
        /// GoogleHome.DeviceType.
        /// </summary>
        CLOSET = 0,
        AWNING = 1,
        BLINDS = 2,
        CURTAIN = 3,
        DOOR = 4,
        DRAWER = 5,
        GARAGE = 6,
        GATE = 7,
        HOOD = 8,
        PERGOLA = 9,
        SHUTTER = 10,
        VALVE = 11,
        WINDOW = 12
    }

    public enum GoogleThermostatTypeEnum
    {
        /// <summary>
        /// THERMOSTAT is the single member at 0, which is also the default.
        /// </summary>
        THERMOSTAT = 0,
    }

    #endregion

    #region LoadControl Integration Enums
    public enum LoadControl_BusType_Enum
    {
        /// <summary>
        /// LoadControl_MeterType_Enum and GridMeter_BusType_Enum use the same four names with the
        /// same numbers, so casts among the three keep the member.
        /// </summary>
        KNX = 0,
        MODBUS = 1,
        MQTT = 2,
        GW = 3,
    }
    public enum LoadControl_MeterType_Enum
    {
        KNX = 0,
        MODBUS = 1,
        MQTT = 2,
        GW = 3,
    }
    #endregion

    #region SelfProduction Integration Enums
    public enum SelfProduction_InverterType_Enum
    {
        /// <summary>
        /// KNX and MODBUS keep 0 and 1, as in the bus enums; 2 to 4 are vendor-specific members.
        /// </summary>
        KNX = 0,
        MODBUS = 1,
        Fronius = 2,
        SMA = 3,
        SolarEdge = 4,
    }

    public enum SelfProduction_FroniusCommunicationType_Enum
    {
        /// <summary>
        /// The 0 member, SolarJSONAPI, is the default.
        /// </summary>
        SolarJSONAPI = 0,
        ModbusTCP = 1,
    }
    #endregion

    #region GridMeter Integration Enums
    public enum GridMeter_BusType_Enum
    {
        KNX = 0,
        MODBUS = 1,
        MQTT = 2,
        GW = 3,
    }
    #endregion

    #region ChronoSwitch BusType Enums
    public enum SysChronoSwitchValue
    {
        /// <summary>
        /// bit at 0 and unsigned_byte at 1 match the numbers of bit and UInt_1byte in
        /// SysSceneryValueType.
        /// </summary>
        bit = 0,
        unsigned_byte = 1,
    }
    #endregion

    public enum SysCloudConnectionPolicy
    {
        /// <summary>
        /// LocalAndCloud is 0, the default policy.
        /// </summary>
        LocalAndCloud = 0,
        LocalRemoteAndCloud = 1,
    }

    /// <summary>
    /// This enum uses MyEnumExpandableConverter, as SysGWSmartHomeLoadType does; on_off at 0 and
    /// dimmer at 1 match SysGWSmartHomeLightType, which adds both as 2.
    /// </summary>
    [TypeConverter(typeof(MyEnumExpandableConverter))]
    public enum ZigbeeLightType
    {
        on_off = 0,
        dimmer = 1
    }


}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using commComponents.DataFormat;
using Ionic.BZip2;

namespace commComponents
{
    /// <summary>
    /// Member order fixes each value's implicit number, so new backgrounds must be appended at the
    /// end or stored selections shift to a different image.
    /// </summary>
    public enum BackGroundImageSelected
    {
        concrete_gray,
        crumpled_paper_1,
        crumpled_paper_2,
        fabric1_blue,
        fabric1_magenta,
        fabric1_rust,
        fabric2_red_pink,
        fabric2_teal_blue,
        fabric2_yellow_orange,
        fabric3_dark_blue,
        fabric3_red,
        fabric4_gold_yellow,
        fabric4_light_green,
        gradient_1,
        gradient_2,
        gradient_3,
        gradient_4_sky,
        gradient_5_sun,
        gradient_6_with_texture,
        hexagons_gray,
        hexagons_gray_blue,
        hexagons_gray_dark,
        net_black,
        pattern1_light_blue,
        pattern1_light_red,
        pattern1_white,
        smoke_dark_gray,
        smoke_pink,
        squared_room_gray,
        texture_1,
        texture_2,
        texture_3,
        texture_dark_blue,
        texture_white,
        triangles_mesh_acid,
        triangles_mesh_blue,
        triangles_mesh_green_lime,
        triangles_mesh_hot_centered,
        triangles_mesh_hot_colors,
        triangles_mesh_multicolors,
        triangles_mesh_pink,
        triangles_mesh_pink_light,
        triangles_mesh_pink_violet
    }
    /// <summary>
    /// The values are signed so the rotation direction can serve directly as a sign multiplier on
    /// an angle step.
    /// </summary>
    public enum RotationType
    {
        Clockwise = 1,
        CounterClockwise = -1
    };
    public enum ValidatedResource
    {
        Unsupported,
        NewAdded,
        ExistingAndAddedAgain,
        Cancel,
        Recycle
    }
    public enum NavigationTypeEnum
    {
        HeaderAndFooter,
        Footer,
        Header,
        None,
        // Members the widgets (UIComponents) use.
        NORMAL,
        GRID
    }
    public enum CmdSeparator
    {
        None,
        Unix,
        DOS,
        Special
    }
    public enum RequestType
    {
        GET,
        PUT,
        POST,
        SNMP
    }
    public enum VpnReachabilityStatus
    {
        Reachable,
        BlockedByFirewallOrRestrictions,
        NoInternet,
        DnsLookupFailed
    }
    /// <summary>
    /// The index is passed by ref so the validator can report which resource slot the new file
    /// matched or was given.
    /// </summary>
    public delegate bool d_validateNewFile(string file_name, ref int res_index);
    public delegate void d_updatePasswordAfterModify(object password);
    public delegate bool d_removeResource(string res_key);
    public delegate void d_setTextPropertyWithDelegate(string new_text);
    public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

    #region Querinteface

    public delegate bool CheckIfWidgetArePresentInProLineDelegate();
    /// <summary>
    /// The returned table holds the resources still in use; the out label names the first object
    /// found using one of the keys being removed.
    /// </summary>
    public delegate System.Collections.Hashtable GetUsedResourcesDelegate(IEnumerable<string> toRemoveKeys, out string labelOfFirstObjectHit, out Hashtable usedFonts);
    public delegate LineTypeEnum GetLineType();

    #endregion

    #region Init resources (e.g.: ButtonPefs or tasks)
    /// <summary>
    /// A null function guid is the default, so callers may omit it.
    /// </summary>
    public delegate Dictionary<string, ComponentInfo> GetPagesByFunctionDelegate(string selectedFunctionGuid = null);
    #endregion

    #region Design tree view Delegates

    public delegate void addDeviceDelegate(int devicetype, TreeView treeView, string Sender, int countFotType);

    #endregion

    #region KnownDevices Refresh in TreeView

    public delegate void RefreshTreeViewDelegate(TreeNodeCollection treeNodeCollection);

    #endregion

    #region LinkedObjs Delegates
    public delegate TreeNodeCollection GetDevicesDelegate();

    #endregion

    #region WorkingAreIntroduction

    public delegate void d_setProjProperty(string attribute, object value);
    public delegate void d_Refresh();


    #endregion

    #region PageInfo

    //It's used for pass the refresh command for updating the status and command descriptions
    public delegate void d_setPageProperty(int f_index, int p_index, String attribute, String value);
    public delegate void d_setPagePropertyByGuid(string functionId, string pageId, String attributeName, String value);
    //It's used for pass the deleg for searching and getting the status desc
    public delegate List<GenericStatusDesc> d_searchStatusDescs(bool sys);

    //It's used for pass the deleg for searching and getting the status desc
    public delegate List<GenericCommandDesc> d_searchCommandDescs(bool sys);

    //It's used for passing the view_in_landscape_check
    public delegate bool d_ViewInLandscape();

    #endregion

    #region PageObjInfo

    /// <summary>
    /// The sys flag is passed through unchanged, which separates mibera from user objects
    /// in the search.
    /// </summary>
    public delegate List<object> d_searchObjByType(Type type, bool sys);
    public delegate List<object> d_CheckRestrictedObjects(object groupUser);
    public delegate void d_setObjProperty(string guid, string attribute, String value);
    public delegate void d_setObjPropertyExt(string attribute, String value, bool setForAllSelected);

    #endregion

    #region TaskPage
    public delegate void d_setFunctProperty(int index, string attribute, String value);
    public delegate void d_setFunctionPropertyByGuid(string functionId, string attributeName, String value);
    /// <summary>
    /// The object arrives both as XML text and as an instance, so both should describe the same
    /// object.
    /// </summary>
    public delegate void d_AddObjectToPageInFuntion(int functionIndex, int pageOrPopupIndex, string objextXML, object obj);

    #endregion

    #region Resources

    /// <summary>
    /// The target is chosen by name at runtime, so renaming a callee breaks callers silently rather
    /// than at compile time.
    /// </summary>
    public delegate object d_Call(string functionName, params object[] arguments);
    public delegate bool d_FontExists(int fontIndex);
    /// <summary>
    /// A false result means the index has no font, and the out strings should then not be used.
    /// </summary>
    public delegate bool d_GetFont(int fontIndex, out string fontFamily, out string fontStyle, out string fontFile);
    /// <summary>
    /// The selection is passed by ref so adding the font may replace it with the stored entry.
    /// </summary>
    public delegate bool d_AddFont(ref FontSelected selectedFont);

    #endregion

    #region Project Properties
    public enum UserValidityMode
    {
        Infinite,
        FromTo,
    }

    #endregion

    #region Virtual components

    public enum DeployUserStatus
    {
        NoUserAvailable,
        UserSelected,
        Cancel
    }
    /// <summary>
    /// At the moment this enum is supported only from the webserverVirtual.
    /// e.g.: Html plugin uses this enum for specify if the VirtualInput is reading from a Listener mode (the vw as a tcp/udp client reading from a virtual device)
    /// or requests as http request.
    /// </summary>
    public enum VirtualInputListenerMode
    {
        TCP,
        UDP,
        MANUAL
    }
    /// <summary>
    /// At the moment this enum is supported only from the webserverVirtual.
    /// e.g.: Html plugin uses this enum for specify if the VirtualInput is reading from a Listener mode (the vw as a tcp/udp client reading from a virtual device)
    /// or requests as http request.
    /// </summary>
    public enum VirtualInputMode
    {
        REQUEST,
        LISTENER
    }

    /// <summary>
    /// Only MyXmlElement and InputMode can be set; every other setting is read-only through this
    /// contract.
    /// </summary>
    public interface IVirtualDevice
    {
        /// <summary>
        /// E' necessario poter aggiorare il parametro dataformat
        /// </summary>
        System.Xml.XmlElement MyXmlElement { get; set; }
        object parent { get; }
        bool UseCredentials { get; }
        DataFormatHolder Dataformat { get; }
        string Username { get; }
        string Password { get; }
        string Topic { get; }
        string Url { get; }
        VirtualType Type { get; }
        RequestType RequestType { get; }
        VirtualInputMode InputMode { get; set; }
        int Timeout { get; }
        int Retry { get; }
        TimeSpan RefreshRate { get; }
    }

    #endregion

    #region SIP

    public enum SysIntercomAccountType
    {
        /// <summary>
        /// Explicit values pin the number each account type maps to, so reordering the members
        /// keeps it.
        /// </summary>
        local = 0,
        remote = 1,
    }

    public enum CommSipProtocolType
    {
        TCP = 0,
        UDP = 1,
        TLS = 2,
    }

    public enum SipRingtone
    {
        /// <summary>
        /// The trailing hex comments give each ringtone's implicit value, so new tones go at the
        /// end to keep them valid.
        /// </summary>
        Doorcom_1, // 0x00
        Doorcom_2, // 0x01
        Birds, // 0x02
        Bleeper, // 0x03
        Ding_Dong, // 0x04
        Door_Knocks, // 0x05
        Gong, // 0x06
        Horn, // 0x07
        Jazz, // 0x08
        Melody, // 0x09
        Musicbox, // 0x0A
        Organic, // 0x0B
        Owl, // 0x0C
        Peace, // 0x0D
        PizzicatoMix, // 0x0E
        Scala, // 0x0F
        Siesta, // 0x10
        Sonar, // 0x11
        Sunrise, // 0x12
        Tropical, // 0x13
        Young // 0x14
    }

    #endregion

    #region KNX

    public interface IKNXObj
    {
        string From { get; set; }
        string To { get; set; }
        bool HasKNXGroup(string knxGroup);
        CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup);
        CollectionEditorPlusItemPointer CollObjPtr { get; set; }
        string GetTreeNodeText();
        void SelectObject();
    }

    public enum GroupableTypes
    {
        All,
        Rollershutters,
        Switch,
        Thermocomfort,
        None,
    }

    #endregion

    #region SysLogInfo
    public enum LineTypeEnum
    {
        /// <summary>
        /// Unset is -1 so it stays clear of the real line types, which start at zero.
        /// </summary>
        Unset = -1,
        ProLine = 0,
        TrendLine = 1
    }
    public enum TrendLineProductTypes
    {
        Unresolved = -1,
        Piccolo = 0,
        K = 1,
        K2 = 2
    };
    public enum SyncActionType
    {
        New = 0,
        Update = 1,
        Rename = 2,
        Delete = 3,
        NoChange = 4
    }

    public enum KNXTelegramType
    {
        Bit,
        TwoBit,
        FourBit,
        Charset,
        ByteUnsigned,
        ByteSigned,
        WordUnsigned,
        WordSigned,
        WordFloat,
        time,
        date,
        DoubleWordUnsigned,
        DoubleWordSigned,
        DoubleWordFloat,
        Access,
        String,
        /// <summary>
        /// Setting 16 explicitly makes the members after it continue from 17 regardless of the
        /// members above.
        /// </summary>
        TP_UART_TYPE = 16,
        time_without_day,//17
        _3byteRGB,//18
        _6Bytes_DPT229,//19
        _8bytesUnsignedInt,//20
        _6Bytes_DPT251,//21
        FourBits_unsigned,//22
        _10bytes,//23
        _6BytesUnsigned,//24
        _6Bytes_DPT242,//25 vedi DPT mappa file mg32
        _8bytesSetpointArray,//26
        date_time,//27 date and time in one value (003 reports)
        /// <summary>
        /// 999 lies well outside the sequential range, so it cannot collide with a type added at
        /// the end.
        /// </summary>
        TP_NO_DATA_TYPE = 999 //NON_RIGUARDA_DATATYPE
    }

    /// <summary>
    /// Flag che permette di indicare la "сontinuità" del segnale attraverso i vari stadi logici dei filtri e duplicatori
    /// </summary>
    public enum SysLogicSendType
    {
        /// <summary>
        /// The continuity flag chooses between sending only on a changed result or on every
        /// incoming telegram.
        /// </summary>
        on_out_change, //Invia il segnale solo quando cambia il risultato di ot (out1 se doppio filtro)after last stage. //per duplicator e filtri singoli
        on_input_telegram, //Invia il segnale ogni volta che arriva un telegramma nell’IF (if1 se doppio filtro)
        // Members the system components (sysComponents) use.
        ON_START_AND_CHANGE,
        SEND_ALWAYS,
        Value,
        WriteOnGateOpen,
    }

    public enum SysLogicFilterType
    {
        /// <summary>
        /// The leading underscores let names start with a digit; the digits give the action for
        /// input 1, then for input 0.
        /// </summary>
        _1pass0stop,//pass if Input = 1 and stop if Input = 0
        _1stop0pass,//stop if Input = 1 and pass if Input = 0
        pass_all,   //always pass
        _1stop0disable,//deletes i0 pending command if any; stop if Input1; allows 0 command if Input = 0
        _1stop0send1,
        _1send00stop,
        _1send00send1,
        _1toggle0stop,
        _1stop0toggle,
        _1toggle0toggle,
        // Members the system components (sysComponents) use.
        SingleShot,
    }

    public enum SysLogInputTriggerType
    {
        Always, //any 
        Only1, //only if input value =1
        Only0, //only if input value =0
        OnChange, // if input value <> prev input value
        none // the logic editor's input with no engine connector
    }

    public enum SysLogValueType
    {
        bit,
        Int_1byte,//1byte
        Int_2byte,//2byte
        Int_4byte,//4byte
        UInt_1byte,//1byte
        UInt_2byte,//2byte
        UInt_4byte,//4byte
        /// <summary>
        /// As described, 1 sign bit, 3 exponent bits and 12 value bits fill the 16 bits of two
        /// bytes.
        /// </summary>
        float_2byte, //Intero with segno 1 bit di segno, 3 bit di exp (10^exp) da -3 a +4, 12 bit di valore 
        float_4byte, //2byte	Float point autodefinito Intero 1 bit di segno, 8 bit di exp 2^exp , 3 byte di valore
        /// <summary>
        /// A 30-bit value plus a 2-bit exponent fills four bytes, so the exponent ranges 0 to 3.
        /// </summary>
        metervalue,    // valore 30 bit di valore e 2 bit di exp 10^exp , 00:exp =0, 01:exp=1, 10: exp=2, 11:exp=3
        longint, //289 da --> DPT_Value_4_Count DPT_Value_4_Ucount a --> : 239 DPT_FlaggedScaling
        time,//3byte	Special date format 
        date,//3byte	Special time format
        bits_4, //da 290 a 297 DPT_Value_1_Ucount	1 byte unsigned (decimal number) corresponds to (as 10 bits)
        string14, //14 byte da 299 e 300 DPT_String_ASCII, da 301 a 303 DPT_String_ISO_8859_1 da 304 a 314 DPT_HVAC_PB_Action, da 315 a DPT_HVAC_PB_Action_LS da 316 a 318 DPT_SceneNumber, da: 320 a 326 DPT_HVAC_Cont_Mode,DPT_Start_Stop    OK
        UInt_6bytes, //da 327 DPT_OperatingModeNote            OK
        setpoint_dpt275_100,	//vedi dpt275.100
        // Members the system components (sysComponents) use.
        ACTIVATION,
        ALARMCLASS,
        BLIND,
        BYTE_OBJSTATE,
        BlindU8,
        Byte,
        CONCENTRATION,
        Color_RGB,
        Color_hsv,
        CommObjType_generic,
        Count,
        D8B,
        DATETIME,
        DEWPOINT,
        DIMMING,
        DPT17,
        DPT1_STEP,
        DPT1_U8,
        DPT5_I8,
        DPT5_I8_STEP,
        DPT5_U8_SCENE,
        DPT6_1BYTE_BITMASK,
        DPTx,
        DPTx_STEP,
        DayTimeArray,
        Dec3,
        Dec6,
        Dim_4_Bit_ValueType,
        DimmingControl,
        ELECTRICCURRENT,
        ENERGY,
        FLOAT_R1,
        Float,
        Float_ValueType,
        Float_ValueType2,
        GENERIC_STRING,
        GW_UPTIME,
        HSV,
        HUMIDITY,
        HumidityPercentU8,
        INT,
        Int15,
        Int16UnsignedDivided100,
        Int32,
        IntUnsigned,
        LIGHT,
        LONG,
        LUMINOSITY,
        Modbus,
        NONE,
        NotExistent,
        Numeric,
        PERCENTAGE,
        POWER,
        PT_1B_V21,
        PowerActiveKW,
        RGB,
        RPI_CPU_USAGE,
        RPI_FREE_DISK_SPACE,
        RainU8,
        RawTransfer,
        SCANNER,
        SCENE,
        SLVT_64BIT_SIGNED,
        SLVT_ANGLE,
        SLVT_PERCENT_U32BIT,
        SLVT_PERCENT_U8BIT,
        SLVT_SCALING,
        SLVT_STRING,
        SWITCH,
        SceneNumber,
        Scene_ValueType,
        ShutterU8,
        SignedInt,
        String,
        SunPowerWM2PercentU8,
        TEMPERATURE,
        TEXT,
        TIMED_DATE,
        TimePeriodSec,
        UBYTE_PCT,
        UBit3,
        UInt4,
        UNSIGNED,
        Unknown,
        VALIDATED_PERC,
        VALIDATED_TEMP,
        VALUE24BIT,
        VALUE2BIT,
        VALUE2BITENUM,
        VALUE4BIT,
        VOLUME,
        VOLUMETRIC_FLOW,
        WindspeedKmhPercentU8,
        blinds,
        fmtType_blinds,
        fmtType_double,
        fmtType_float,
        fmtType_int,
        fmtType_switch,
        fmtType_version,
        heating,
        inconly,
        incremental,
        integer_t,
        lightSensor,
        onoff,
        raw,
        scale,
        scenary,
        specific_value_t,
        tempSensor,
        threshold,
        time_t,
    }

    public enum SysLogicInputType
    {
        Trigger_bit,
        Independent
    }

    public enum SysLogicCommandTrigger
    {
        Trigger_bit,
        Param_change,
    }

    public enum SysLogValueStoreTrigger
    {
        Fixed_interval, //fixed interval (in secs)
        Change, // change in Input value (whatever the change might be)
        Change_and_Fixed_interval, // first storage based on Input change, thereafter based on the fixed store-interval
        /// <summary>
        /// Unlike plain Fixed_interval, storing depends on a new value arriving.
        /// </summary>
        On_new_value,		// stores a new value with a fixed interval (see Desc for further info)
        // Members the system components (sysComponents) use.
        ChangePercentage,
        ChangePercentageAndInterval,
        EVENTS,
        Manual,
        Never,
        OnIntervalWithMemory,
        OnIntervaledChangeOverAThreshold,
        OnSuddenChange,
        REFRESH_WITH_CHANGE_THRESHOLD_1,
        REFRESH_WITH_CHANGE_THRESHOLD_2,
        STORE_DIFFERENCE,
        STORE_DIFFERENCE_AND_TIMED,
        none,
        polling,
        val,
        val_time,
    }

    public enum SysLogicStartValue
    {
        /// <summary>
        /// The trailing comments give each start value's implicit number, which depends on the
        /// member order.
        /// </summary>
        Read, //0
        Wait, //1
        Val0, //2
        Val1,//3
        // Members the system components (sysComponents) use.
        LAST_STATE,
    }
    public enum SysLogicFilterTimebaseType
    {
        sec,
        min,
        hour,
        // Members the system components (sysComponents) use.
    }

    public enum SysLogicFilterDelayType
    {
        no_use,
        use_if1,
        use_if0,
        use_always,
        // Members the system components (sysComponents) use.
    }
    #endregion

    #region ProxyInfo
    /// <summary>
    /// Both equals Percentage | Text, so callers can test each flag bit on its own.
    /// </summary>
    [Flags]
    public enum TextDisplayModes
    {
        None = 0,
        Percentage = 1,
        Text = 2,
        Both = 3,
    }
    #endregion

    #region Interfaces

    public interface ITranslatableComponent
    {
        string WorkingAreaLabel { get; set; }
        string GetTypeLabel();
        string GetInvariantTypeLabel();
        string GetName();
        void SetTranslatorKey(bool updateWorkingAreaLabel, string name);
        string GetExtraText();

        bool TryGetComponentTranslation(string languageKey, out string translatedValue);
        bool TryGetAllComponentTranslations(out Dictionary<string, string> genericComponentTranslations);
        bool TryGetExtraTextInstance(out ITranslatableComponent iTranslatableComponent);

        void SetComponentTranslation(string languageKey, string translatedValue);
        void ClearTranslations();

        System.Windows.Forms.TreeView GetSourceTreeView();
    }

    public interface IDynamicHiddenEnum
    {
        IEnumerable<object> GetDynamicHiddenEnumValues(string propertyName);
    }

    public interface IFontSelected
    {
        bool FontEnabled { get; set; }
        FontSelected FontSelected { get; set; }

        ArrayList GetUsedFonts();
    }

    #endregion
}

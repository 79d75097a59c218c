/*
 * Declares the object model's value sets as enums. The main one is ActuationModes, whose members
 * carry attribute metadata that ties a mode to Zigbee clusters, readable and writable attributes,
 * commands in either direction, an alarm marker or an IotHub property. The enums hold no logic;
 * behaviour comes from whatever reads their attributes or numeric values. Most take implicit
 * values from declaration order, three are byte-backed, and several pin explicit numbers that must
 * be kept when members are added.
 */
using Zenbeto.HappyHome20.Attributes;

namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// NOTE THAT: if alarms need to be included in supervisions, they must be instantiated in a com obj extension class (e.g CO_HVACThermostat)
    /// and take care of overriding the *BaseElem* define step method
    /// </summary>

    public enum ActuationModes
    {
        /// <summary>
        /// Member order sets each numeric value; new modes must be appended at the end so stored
        /// values keep their meaning. The cluster IDs in the Zigbee strings are written in hex.
        /// </summary>
        [ZigbeeAutoBind("0000.0006")]
        [ZigbeeProperty("OnOff", "0000/0006.0000")]
        [ZigbeeDownstreamCommand("On", "0000/0006.01")]
        [ZigbeeDownstreamCommand("Off", "0000/0006.00")]
        [ZigbeeDownstreamCommand("Toggle", "0000/0006.02")]
        OnOff,
        /// <summary>
        /// This is the only mode here that carries property, auto-bind and alarm attributes
        /// together.
        /// </summary>
        [ZigbeeProperty("PresenceTrigger", "0000/0406.0000")]
        [ZigbeeAutoBind("0000.0406")]
        [ZigbeeAlarmAttribute]
        PresenceTrigger,
        /// <summary>
        /// ValveHeat through IASWD have no attributes, so none of them gets an auto-bind, property
        /// or command mapping from this declaration. Their values still follow position: OnOff is
        /// 0, PresenceTrigger 1, so ValveHeat is 2 and IASWD is 11.
        /// </summary>
        ValveHeat,
        ValveCool,
        ValveCoolHeat,
        Valve,
        HumidityValve,
        ProportionalValveHeat,
        ProportionalValveCool,
        ProportionalValveCoolHeat,
        ProportionalValve,
        IASWD,
        /// <summary>
        /// The last argument is a byte type code for the write; it varies between writes, for
        /// example 0x21 here, 0x30 for SystemMode and 0x29 for the setpoints.
        /// </summary>
        [ZigbeeAutoBind("1994.FD72")]
        [ZigbeeWriteProperty("TimingDuration", "1994.FD72/0002", 0x21)]
        Timed,
        /// <summary>
        /// Delayed only auto-binds its cluster, with no property, write or command, unlike Timed
        /// just above it.
        /// </summary>
        [ZigbeeAutoBind("1994.FD73")]
        Delayed,
        /// <summary>
        /// Lock through DimmingValue carry no attributes; the DimmingValue mode here is separate
        /// from the DimmingValue property name declared on DimmingUpDown below.
        /// </summary>
        Lock,
        OpenClose,
        PriorityOnOff,
        PriorityUpDown,
        DimmingValue,
        /// <summary>
        /// Auto-binds two clusters, 0006 and 0008, so on/off and level are bound together.
        /// </summary>
        [ZigbeeAutoBind("0000.0006", "0000.0008")]
        [ZigbeeProperty("DimmingValue", "0000/0008.0000")]
        [ZigbeeDownstreamCommand("DimTo", "0000/0008.04")]
        [ZigbeeDownstreamCommand("StepPercent", "0000/0008.06")]
        DimmingUpDown,
        /// <summary>
        /// Auto-bind strings put a dot between prefix and cluster, while property and command
        /// strings put a slash there and then a dot before the number; properties give four hex
        /// digits after the dot, commands give two.
        /// </summary>
        [ZigbeeAutoBind("0000.0400")]
        [ZigbeeProperty("LightIntensity", "0000/0400.0000")]
        LightIntensity,
        LuxThreshold,
        RGB,
        /// <summary>
        /// ShutterUpDown carries the full cover mapping of position and movement properties plus
        /// stop, lift and tilt commands. IsMoving and MovingDirection use the 1994 prefix while
        /// Position uses 0000, all on cluster 0102; ShutterPosition after it has no attributes.
        /// </summary>
        [ZigbeeAutoBind("0000.0102")]
        [ZigbeeProperty("Position", "0000/0102.0008")]
        [ZigbeeProperty("IsMoving", "1994/0102.0100")]
        [ZigbeeProperty("MovingDirection", "1994/0102.0110")]
        [ZigbeeDownstreamCommand("Up", "0000/0102.00")]
        [ZigbeeDownstreamCommand("Down", "0000/0102.01")]
        [ZigbeeDownstreamCommand("StopMovement", "0000/0102.02")]
        [ZigbeeDownstreamCommand("GoToLiftPosition", "0000/0102.05")]
        [ZigbeeDownstreamCommand("GoToTiltPosition", "0000/0102.08")]
        ShutterUpDown,
        ShutterPosition,
        /// <summary>
        /// VenetianUpDown binds the same cluster as ShutterUpDown but maps only the stop and lift
        /// commands and reads no property.
        /// </summary>
        [ZigbeeAutoBind("0000.0102")]
        [ZigbeeDownstreamCommand("StopMovement", "0000/0102.02")]
        [ZigbeeDownstreamCommand("GoToLiftPosition", "0000/0102.05")]
        VenetianUpDown,
        VenetianPosition,
        /// <summary>
        /// LamellaeUpDown uses cluster 0102 again; its step commands are numbered 00 and 01 under
        /// the 1994 prefix, the same numbers that Up and Down use under 0000 on ShutterUpDown, so
        /// only the prefix tells them apart.
        /// </summary>
        [ZigbeeAutoBind("0000.0102")]
        [ZigbeeProperty("LamellaePosition", "0000/0102.0009")]
        [ZigbeeDownstreamCommand("LamellaeStepUp", "1994/0102.00")]
        [ZigbeeDownstreamCommand("LamellaeStepDown", "1994/0102.01")]
        [ZigbeeDownstreamCommand("GoToTiltPosition", "0000/0102.08")]
        LamellaeUpDown,
        LamellaePosition,
        /// <summary>
        /// The last IotHubProperty argument is a per-property number, 1.0 for Temperature and 100.0
        /// for Humidity.
        /// </summary>
        [ZigbeeAutoBind("0000.0402")]
        [ZigbeeProperty("Temperature", "0000/0402.0000")]
        [IotHubProperty("ThermoICE", "Temperature", 1.0)]
        Temperature,
        /// <summary>
        /// Setpoint, CurrentSetpoint and SetpointMode have no mapping; the thermostat setpoint
        /// attributes are all declared on CoolHeat below.
        /// </summary>
        Setpoint,
        CurrentSetpoint,
        SetpointMode,
        /// <summary>
        /// Humidity follows the Temperature pattern of one auto-bind, one property and one IotHub
        /// property under the same ThermoICE name.
        /// </summary>
        [ZigbeeAutoBind("0000.0405")]
        [ZigbeeProperty("Humidity", "0000/0405.0000")]
        [IotHubProperty("ThermoICE", "Humidity", 100.0)]
        Humidity,
        /// <summary>
        /// Has two ZigbeeAutoBind attributes, so this mode binds two clusters.
        /// </summary>
        [ZigbeeAutoBind("0000.0201")]
        [ZigbeeAutoBind("1994.FD80")]
        [ZigbeeProperty("LocalTemperature", "0000/0201.0000")]
        [ZigbeeProperty("SystemMode", "0000/0201.001C")]
        [ZigbeeWriteProperty("SystemMode", "0000/0201.001C", 0x30)]
        [ZigbeeProperty("ThermostatRunningState", "0000/0201.0029")]
        [ZigbeeProperty("ThermostatControlAlgorithmHeat", "1994/0201.0400")]
        [ZigbeeProperty("ThermostatControlAlgorithmCool", "1994/0201.0500")]
        [ZigbeeProperty("ThermostatHeatCoolMode", "1994/0201.0600")]
        [ZigbeeProperty("ThermostatWindowContactStatus", "1994/0201.0700")]
        [ZigbeeProperty("RemoteTemperature", "1994/FD80.0004")]
        [ZigbeeProperty("OccupiedHeatingSetpoint", "0000/0201.0012")]
        [ZigbeeProperty("OccupiedCoolingSetpoint", "0000/0201.0011")]
        [ZigbeeWriteProperty("OccupiedHeatingSetpoint", "0000/0201.0012", 0x29)]
        [ZigbeeWriteProperty("OccupiedCoolingSetpoint", "0000/0201.0011", 0x29)]
        [ZigbeeProperty("TemporaryForcedSetpoint", "1994/0201.0800")]
        [ZigbeeWriteProperty("TemporaryForcedSetpoint", "1994/0201.0800", 0x29)]
        [ZigbeeProperty("TemporaryForcedSetpointDuration", "1994/0201.0801")]
        [ZigbeeProperty("RemoteControlMode", "1994/0201.0900")]
        [ZigbeeWriteProperty("RemoteControlMode", "1994/0201.0900", 0x10)]
        [ZigbeeWriteProperty("RemoteControlOccupiedHeatSetpoint", "1994/0201.0901", 0x29)]
        [ZigbeeWriteProperty("RemoteControlOccupiedCoolSetpoint", "1994/0201.0902", 0x29)]
        [ZigbeeProperty("RemoteControlOccupiedHeatSetpoint", "1994/0201.0901")]
        [ZigbeeProperty("RemoteControlOccupiedCoolSetpoint", "1994/0201.0902")]
        [IotHubProperty("ThermoICE", "PropertySetpoint", 1.0)]
        CoolHeat,
        /// <summary>
        /// HVACMode onward has no attributes, so HVACMode is value 35, right after CoolHeat at 34.
        /// The eight setpoint members pair Heat and Cool with the suffixes Com, Pre, Eco and Off,
        /// running from HVACSetpoint_HeatCom at 37 to HVACSetpoint_CoolOff at 44.
        /// </summary>
        HVACMode,
        HVACPreviousMode,
        HVACSetpoint_HeatCom,
        HVACSetpoint_HeatPre,
        HVACSetpoint_HeatEco,
        HVACSetpoint_HeatOff,
        HVACSetpoint_CoolCom,
        HVACSetpoint_CoolPre,
        HVACSetpoint_CoolEco,
        HVACSetpoint_CoolOff,
        /// <summary>
        /// Date through ElectricFrequency carry no mapping; the cluster for current, voltage and
        /// power factor is mapped only on ElectricPower below.
        /// </summary>
        Date,
        Time,
        ElectricCurrent,
        ElectricPowerFactor,
        ElectricVoltage,
        ElectricFrequency,
        /// <summary>
        /// The ConsumedPower mapping appears twice with the same path; any code that builds a keyed
        /// map from these attributes must tolerate the repeat.
        /// </summary>
        [ZigbeeAutoBind("0000.0B04")]
        [ZigbeeProperty("PowerFactor", "0000/0B04.0510")]
        [ZigbeeProperty("RMSCurrent", "0000/0B04.0508")]
        [ZigbeeProperty("ConsumedPower", "0000/0B04.050B")]
        [ZigbeeProperty("RMSVoltage", "0000/0B04.0505")]
        [ZigbeeProperty("ReactivePower", "0000/0B04.050E")]
        [ZigbeeProperty("ApparentPower", "0000/0B04.050F")]
        [ZigbeeProperty("ConsumedPower", "0000/0B04.050B")]
        [ZigbeeProperty("NetPower", "0000/0B04.0304")]
        ElectricPower,
        /// <summary>
        /// The reactive, apparent and per-phase power members have no attributes, even though
        /// ElectricPower already maps ReactivePower and ApparentPower properties on its cluster.
        /// </summary>
        ElectricReactivePower,
        ElectricApparentPower,
        ElectricPowerL1,
        ElectricPowerL2,
        ElectricPowerL3,
        ElectricPowerTotal,
        ElectricPowerThreshold,
        /// <summary>
        /// ElectricEnergy reads consumed and produced energy as attributes 0000 and 0001 of cluster
        /// 0702; the per-phase and reactive energy members after it have no mapping.
        /// </summary>
        [ZigbeeAutoBind("0000.0702")]
        [ZigbeeProperty("ConsumedEnergy", "0000/0702.0000")]
        [ZigbeeProperty("ProducedEnergy", "0000/0702.0001")]
        ElectricEnergy,
        ElectricEnergyL1,
        ElectricEnergyL2,
        ElectricEnergyL3,
        ElectricEnergyTotal,
        ElectricReactiveEnergy,
        ElectricReactiveEnergyL1,
        ElectricReactiveEnergyL2,
        ElectricReactiveEnergyL3,
        ElectricReactiveEnergyTotal,
        /// <summary>
        /// CanEnable through CurrentStandbyMode carry no attributes, so nothing in this declaration
        /// ties them to a cluster.
        /// </summary>
        CanEnable,
        EnableDisable,
        IncludeExclude,
        SetCurrentSetpoint,
        ThermostatManualMode,
        UITouchEnableDisable,
        ThermalGradient,
        CurrentStandbyMode,
        /// <summary>
        /// Generic binds cluster 000F and reads a single attribute, 0055, under the property name
        /// Generic.
        /// </summary>
        [ZigbeeAutoBind("0000.000F")]
        [ZigbeeProperty("Generic", "0000/000F.0055")]
        Generic,
        /// <summary>
        /// Scene only auto-binds cluster 0005; the ExecuteScene command on that cluster is declared
        /// on WildCard below, not here.
        /// </summary>
        [ZigbeeAutoBind("0000.0005")]
        Scene,
        ConnectionStats,
        Restart,
        Autotest,
        SceneLearn,
        SceneSequencePlay,
        SceneSequencePause,
        SceneSequenceStop,
        ExecuteAction,
        /// <summary>
        /// Holds no attributes; the Zigbee battery mappings are on PowerConfiguration below.
        /// </summary>
        BatteryLevel,
        /// <summary>
        /// PowerConfiguration lists its properties before its auto-bind; attribute order on a
        /// member does not change the member's value. Battery level and percentage are read as
        /// attributes 0020 and 0021.
        /// </summary>
        [ZigbeeProperty("BatteryLevel", "0000/0001.0020")]
        [ZigbeeProperty("BatteryPercentage", "0000/0001.0021")]
        [ZigbeeProperty("BatteryAlarmState", "0000/0001.003E")]
        [ZigbeeAutoBind("0000.0001")]
        PowerConfiguration,
        /// <summary>
        /// ThermalComfort through PlateBorderLedColor carry no attributes.
        /// </summary>
        ThermalComfort,
        SpeakerGroupPlaybackState,
        SpeakerGroupPlayMode,
        CurrentSoundTrack,
        Volume,
        DistanceMeasurement,
        PlateBorderLedColor,
        /// <summary>
        /// PlateMatrixDisplay declares no auto-bind, so its cluster FD7A is not bound through this
        /// declaration. It pairs a DisplayText command numbered 01 with a property at attribute
        /// 01FF on the same cluster.
        /// </summary>
        [ZigbeeDownstreamCommand("DisplayText", "1994/FD7A.01")]
        [ZigbeeProperty("SmartplateFirmwareVersion", "1994/FD7A.01FF")]
        PlateMatrixDisplay,
        GroupController,
        PlateTimeDisplay,
        /// <summary>
        /// Alarms binds cluster 0009 and declares upstream commands, the opposite direction to the
        /// downstream ones above; both entries use command 00, one under each prefix.
        /// </summary>
        [ZigbeeAutoBind("0000.0009")]
        [ZigbeeUpstreamCommand("AlarmCommand", "0000/0009.00")]
        [ZigbeeUpstreamCommand("CustomAlarmCommand", "1994/0009.00")] // W/A Meianqi switch
        Alarms,
        /// <summary>
        /// IASZone reads three zone attributes and takes a status-change notification upstream, but
        /// it declares no auto-bind.
        /// </summary>
        [ZigbeeProperty("ZoneState", "0000/0500.0000")]
        [ZigbeeProperty("ZoneType", "0000/0500.0001")]
        [ZigbeeProperty("ZoneStatus", "0000/0500.0002")]
        [ZigbeeUpstreamCommand("ZoneStatusChangeNotification", "0000/0500.00")]
        IASZone,
        /// <summary>
        /// LQI uses the 2000 prefix, the only prefix here besides 0000 and 1994, with cluster and
        /// attribute both 0000.
        /// </summary>
        [ZigbeeProperty("LQI", "2000/0000.0000")]
        LQI,
        /// <summary>
        /// Maps the same AlarmCommand path as Alarms above.
        /// </summary>
        [ZigbeeUpstreamCommand("AlarmCommand", "0000/0009.00")]
        ReachabilityAlarms,
        Wifi,
        /// <summary>
        /// WildCard declares ExecuteScene in both directions with one path and three upstream
        /// commands on cluster 0021. It has no auto-bind or property.
        /// </summary>
        [ZigbeeUpstreamCommand("GpPairing", "0000/0021.01")]
        [ZigbeeUpstreamCommand("GpPressed", "0000/0021.00")]
        [ZigbeeUpstreamCommand("MiniGW-GpPairing", "0000/0021.04")]
        [ZigbeeDownstreamCommand("ExecuteScene", "0000/0005.05")]
        [ZigbeeUpstreamCommand("ExecuteScene", "0000/0005.05")]
        WildCard,
        /// <summary>
        /// From here on, members carry only the alarm marker and no Zigbee mapping.
        /// </summary>
        [ZigbeeAlarmAttribute]
        GasAlarm,
        [ZigbeeAlarmAttribute]
        PresenceTriggerLegacy,
        [ZigbeeAlarmAttribute]
        ConnectivityAlarm,
        [ZigbeeAlarmAttribute]
        LoadNotPresent,
        [ZigbeeAlarmAttribute]
        Overload,
        [ZigbeeAlarmAttribute]
        PowerThresholdAlarms,
        [ZigbeeAlarmAttribute]
        HighHumidityAlarm,
        [ZigbeeAlarmAttribute]
        LowHumidityAlarm,
        [ZigbeeAlarmAttribute]
        LoadSwitchOff,
        [ZigbeeAlarmAttribute]
        TamperAlarm,
        [ZigbeeAlarmAttribute]
        TroubleAlarm,
        [ZigbeeAlarmAttribute]
        ACAlarm,
        [ZigbeeAlarmAttribute]
        TestAlarm,
        [ZigbeeAlarmAttribute]
        BatteryAlarm,
        [ZigbeeAlarmAttribute]
        FloorTemperatureAlarm,
        [ZigbeeAlarmAttribute]
        WindAlarm,
        [ZigbeeAlarmAttribute]
        RainAlarm,
        [ZigbeeAlarmAttribute]
        IceAlarm,
        [ZigbeeAlarmAttribute]
        COAlarm,
        [ZigbeeAlarmAttribute]
        FloodAlarm,
        [ZigbeeAlarmAttribute]
        FireAlarm,
        [ZigbeeAlarmAttribute]
        ContactSwitch,
        [ZigbeeAlarmAttribute]
        MotionAlarm,
        [ZigbeeAlarmAttribute]
        GenericAlarm,
        [ZigbeeAlarmAttribute]
        FloorTemperatureAlarmGW10800,
        [ZigbeeAlarmAttribute]
        WetFloorAlarmGW10800,
        /// <summary>
        /// DelayedTiming through ZC_WriteAttributes carry no attributes at all; under the ordering
        /// rule above, a new mode still goes after ZC_WriteAttributes.
        /// </summary>
        DelayedTiming,
        Four,
        HvacFCU,
        HvacFanCoil,
        HvacFanController,
        HvactFan,
        Id_switch,
        Lamp,
        LampOutput,
        LampOutputColor,
        LevelControl,
        Lift,
        LiftAndTilt,
        LightBlink,
        Main,
        /// <summary>
        /// None sits near the end, so it is not the default value: default(ActuationModes) and any
        /// unassigned field of this type are OnOff, value 0.
        /// </summary>
        None,
        OffsetTimeSynchronization,
        OnOffConfiguration,
        Output,
        ProtectionUnit,
        RGBStripOutputColor,
        SM_HvacFan,
        StartupOnOff,
        ThermostatHvac,
        Three,
        Tilt,
        Timing,
        Two,
        Water,
        WindAndRainSensor,
        ZC_DisplayText,
        ZC_WriteAttributes
    }

    public enum ClusterDirection
    {
        Client,
        Server
    }

    /// <summary>
    /// Auto is first, so a default HvacMode is Auto. The other four match the Com, Pre, Eco and Off
    /// suffixes of the HVACSetpoint modes by name only; no value links them.
    /// </summary>
    public enum HvacMode
    {
        Auto,
        Comfort,
        Precomfort,
        Eco,
        Off
    }

    public enum FunctionCategory
    {
        Actuator,
        Light,
        Thermoregulation,
        EnergyManagement,
        Sensor,
        Motor,
        BurglarAlarm,
        AlwaysOnBehaviour,
        Music,
        DoorLock
    };

    /// <summary>
    /// None is 0, so an unset Functions value reads as None. All members use implicit numbering, so
    /// inserting one anywhere shifts every value after it.
    /// </summary>
    public enum Functions
    {
        None,
        OnOff,
        OnOffSensor,
        OnOffActuator,
        OnOffLight,
        WarningDevice,
        Dimmer,
        DimmableLight,
        SmokeSensor,
        COSensor,
        FloodSensor,
        ContactSwitchSensor,
        MotionSensor,
        GenericAlarm,
        LightSensor,
        PresenceSensor,
        PresenceSensor_Actuator,
        RGBLight,
        Shutter,
        Venetian,
        HVACMaster,
        TemperatureSensor,
        HumiditySensor,
        RemoteFanController,
        RemoteValveController,
        RemoteHumidityController,
        HVACThermostat,
        SetpointThermostat,
        DateTimeClock,
        LoadControllerActuator,
        EnergyMeter,
        EnergyMeterActuator,
        EnergyMeterThreePhases,
        GenericIO,
        RemoteController,
        Restart,
        BurglarAlarmCentral,
        BurglarAlarmArea,
        BurglarAlarmSector,
        BurglarAlarmSensorIncludeExclude,
        BurglarAlarmSensor,
        BatteryMeasurement,
        SmartLock,
        ThermoICE,
        SonosSpeakerGroup,
        SonosSpeaker,
        ProximitySensor,
        SmartPlate,
        ThermoICEWiFi,
        SwitchOnOff,
        SwitchStatus,
        TOGGLE,
        DindDimmStep,
        DindDimmAbsoluteSetpoint,
        SHUTTER_HB,
        VENETIAN_BLIND_HB,
        TEMP_REGULATOR,
        TEMP_REGULATOR_HEAT_COOL,
        HEATING_ON_OFF,
        COOLING_ON_OFF,
        HOLIDAY_FUNCTION,
        DegConsolidatedStatus
    };

    /// <summary>
    /// ALARM_NOTIFICATIONS at 14 is the highest named type below EMPTY_TYPE. Casting an unnamed
    /// integer such as 3 to this enum still succeeds, because C# enums do not check membership.
    /// </summary>
    public enum SmartplateAlarmsEnum
    {
        /// <summary>
        /// These values are explicit and not contiguous: 2 to 6 are unused and 99 marks no type.
        /// Keep the numbers when adding members.
        /// </summary>
        Flooding = 0, //GW10606-RELEASE-2142
        Smoke = 1, //GW10606-RELEASE-2142
        Window = 7, //GW10606-RELEASE-2142
        Motion = 8, //GW10606-RELEASE-2142
        Humidity = 9, //GW10606-RELEASE-2142
        LoadSwitchOff = 10, //GW10606-RELEASE-2142
        PowerThreshold = 11, //GW10606-RELEASE-2142
        PresenceTrigger = 12, //GW10606-RELEASE-2142
        Connectivity = 13, //GW10606-RELEASE-2142
        ALARM_NOTIFICATIONS = 14,
        EMPTY_TYPE = 99 //GW10606-RELEASE-2142
    }

    public enum SensorTypeEnum
    {
        SINGLE_CHANNEL,
        MULTIPLE_CHANNEL,
        Infrared
    } // GW10373

    /// <summary>
    /// NO_ACTION is last at 3, so a default behaviour value is OFF, value 0, rather than NO_ACTION.
    /// </summary>
    public enum SensorTargetBehaviourEnum
    {
        OFF,
        ON,
        TOGGLE,
        NO_ACTION
    } // GW10373

    /// <summary>
    /// TextEffect, ShowTimePolicy and LedEffect are byte-backed, so their values lie in 0 to 255;
    /// the declared members take 0 to 2, or 0 to 3 for LedEffect.
    /// </summary>
    public enum TextEffect : byte
    {
        Normal,
        ScrollLeft,
        ScrollRight
    }

    public enum ShowTimePolicy : byte
    {
        Never,
        WhenUserApproaches,
        Always
    }

    public enum LedEffect : byte
    {
        Solid,
        Blink1Hz,
        Blink2Hz,
        Blink05H
    }

    /// <summary>
    /// This SetpointMode type shares its name with the ActuationModes member SetpointMode but is a
    /// separate enum, with Auto at 0.
    /// </summary>
    public enum SetpointMode
    {
        Auto,
        Manual,
        Off
    }

    /// <summary>
    /// NO_SMART is explicitly 15, apart from the role values 0 to 2.
    /// </summary>
    public enum GangRole : int
    {
        /// <summary>
        /// VERTICAL and UNDEFINED follow implicitly as 3 and 4, so the values 5 to 14 have no name.
        /// </summary>
        PRIMARY,
        AUX1,
        AUX2,
        VERTICAL,
        UNDEFINED,
        NO_SMART = 15
    }

    public enum UpDown
    {
        Up,
        Down
    }

    /// <summary>
    /// HEAT_OFF_COOL_OFF is 2, after Cool at 0 and Heat at 1; a default value is Cool.
    /// </summary>
    public enum CoolHeatMode
    {
        Cool,
        Heat,
        HEAT_OFF_COOL_OFF
    }

    /// <summary>
    /// The four module and button combinations take 0 to 3, and the upper-case shape names take 4
    /// to 7.
    /// </summary>
    public enum SmartPlateDeviceShape
    {
        oneModuleOneButton,
        oneModuleTwoButton,
        twoModuleOneButton,
        twoModuleTwoButton,
        TROPEZ,
        ACROPOLIS,
        BRICK,
        PAMPELONNE
    }

    /// <summary>
    /// The numeric values 120 and 110 are the values themselves, not an ordinal position.
    /// </summary>
    public enum ShiftFunction // SEE GW10845-170
    {
        SHIFT_120 = 120,
        SHIFT_110 = 110,
        /// <summary>
        /// SHIFT_UP and SHIFT_DOWN are aliases equal to 120 and 110. For 120, ToString or
        /// Enum.GetName may return either SHIFT_120 or SHIFT_UP, so compare the numbers, not the
        /// names.
        /// </summary>
        SHIFT_UP = SHIFT_120,
        SHIFT_DOWN = SHIFT_110
    };

    /// <summary>
    /// Values are explicit and run from 3 down to 1 in declaration order, so the numbers, not the
    /// order, carry the meaning.
    /// </summary>
    public enum LodSwitchOffRuleEnum // GW10802-114
    {
        /// <summary>
        /// No member is 0, so a default or unset value of this enum is 0 and matches none of the
        /// names.
        /// </summary>
        leastSerioutToMostSerious = 3,
        mostSeriousToLeastSerious = 2,
        lowestToHighest = 1
    } // GW10802-114

    /// <summary>
    /// This enum follows the same pattern, with values counting down from 3 to 1 and no member at
    /// 0, so a default value has no name.
    /// </summary>
    public enum LodSwitchOnRuleEnum // GW10802-114
    {
        manualReconnectionOnly = 3,
        reverseToSwitchOff = 2,
        sameAsSwitchOff = 1
    } // GW10802-114

    /// <summary>
    /// The explicit numbers 0 to 3 equal what implicit numbering would give; DONT_SHOW is the
    /// default.
    /// </summary>
    public enum DisplayInformationWhenStandby // GW10867
    {
        DONT_SHOW = 0, CURRENT_TIME = 1, TEMPERATURE_C = 2, TEMPERATURE_F = 3
    } // GW10867

    public enum PlotType
    {
        Line, Histogram, HistogramDelta, Pie, StepLine
    }

    /// <summary>
    /// This type shares its name with an ActuationModes member but is a separate enum; Buffering is
    /// 0 and the default.
    /// </summary>
    public enum SpeakerGroupPlaybackState
    {
        Buffering, Idle, Paused, Playing
    }

    /// <summary>
    /// This type also shares its name with an ActuationModes member; Repeat is 0, so a default
    /// value is Repeat.
    /// </summary>
    public enum SpeakerGroupPlayMode
    {
        Repeat, RepeatOne, Crossfade, Shuffle
    }
}

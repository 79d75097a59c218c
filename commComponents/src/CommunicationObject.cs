/*
 * Defines what a communication point carries and provides helpers that check KNX address strings
 * and convert them to other forms. CommunicationObject is a plain holder. It pairs a protocol
 * family (ObjType) with a function kind (ObjFunctionType), an index and a flag, and has no
 * behaviour of its own. KNXObject stands for a group-address entry. Its static validators split an
 * address on any of the shared separators, count and range-check the parts, and return a canonical
 * string through ref or a packed number through out. fromFunctType links the two classes by
 * turning a function kind into a KNXTelegramType. None of the static helpers read instance state;
 * the group-address checks read the shared delimiters array.
 */
using System;
using System.Collections;

namespace commComponents
{
    /// <summary>
    /// Public-field record with no validation, so whoever fills the fields decides whether they are
    /// consistent. A new instance starts as EIBKNX, on_off, index 0 and not part of a multiple
    /// read, because both enums have a member at zero.
    /// </summary>
    public class CommunicationObject
    {
        /// <summary>
        /// Protocol family of the point. Values outside the declared members can still be stored
        /// here, since a C# enum field accepts any value of its underlying int.
        /// </summary>
        public CommunicationObject.ObjType _type;
        /// <summary>
        /// Function kind of the point. fromFunctType turns it into a telegram format and treats any
        /// kind it does not list as one bit.
        /// </summary>
        public CommunicationObject.ObjFunctionType _funct_type;
        /// <summary>
        /// Plain int with no range check; it is 0 after construction.
        /// </summary>
        public int _index;

        /// <summary>
        /// Marks the object as taking part in a read-multiple request.
        /// </summary>
        public bool _used_multiple;    //used in read multiple

        /// <summary>
        /// Sets nothing, so _type, _funct_type and _index must be assigned by the caller.
        /// </summary>
        public CommunicationObject()
        {
        }




        /// <summary>
        /// Function kinds with explicit numbers. The numbers have gaps, for example 94 to 99 and
        /// 213 to 499 are unused. They fall in bands: 0-93 for bus points, 100-108 and 200-212 for
        /// internal points, and 500 and up for skip_modbus and kinds used by other components. Only
        /// members below 500 ever get a specific format in fromFunctType, and not all of them do.
        /// Reusing an existing number would make two names equal, so a new member needs an unused
        /// value.
        /// </summary>
        public enum ObjFunctionType
        {
            /*27/01/2008 !!! STANDARD KNX USES ON=TRUE AND OFF=FALSE*/

            //Lights and analog control
            on_off = 0,
            /// <summary>
            /// Each member with the _fb suffix maps to the same telegram format as the member of
            /// the same name without the suffix. For example, on_off and on_offfb are both Bit, and
            /// setpoint_temp and setpoint_temp_fb are both WordFloat.
            /// </summary>
            on_offfb = 1,
            /// <summary>
            /// dimm carries a four-bit step (FourBit), while lamp_value is a full unsigned byte.
            /// </summary>
            dimm = 2,
            lamp_value = 3,
            lamp_value_fb = 4,

            //climate control
            actual_temp = 5,
            setpoint_temp = 6,
            /// <summary>
            /// temp_mode and its feedback are one unsigned byte, not a float like the temperatures
            /// around them.
            /// </summary>
            temp_mode = 7,
            temp_mode_fb = 8,

            //motion control
            mot_start = 9,
            mot_stop = 10,
            mot_value = 11,
            mot_value_fb = 12,

            //common
            value2byte = 13,
            /// <summary>
            /// value4byte maps to DoubleWordFloat, not to an integer format; the integer variants
            /// are the explicitly signed and unsigned members further down.
            /// </summary>
            value4byte = 14,

            //security
            sec_sensor_bit = 15,
            sec_part_status_bit = 16,
            sec_part_status_byte = 17,
            /// <summary>
            /// Not listed in fromFunctType, so it reaches Bit only through the default, while
            /// sec_part_cmd_byte is listed explicitly as ByteUnsigned.
            /// </summary>
            sec_part_cmd_bit = 18,
            sec_part_cmd_byte = 19,

            logic_bit = 20,

            /// <summary>
            /// rgb_on_off and rgb_on_off_fb also have no case in fromFunctType and become Bit
            /// through the default.
            /// </summary>
            rgb_on_off = 21,

            //new 02/04/2012
            rgb_on_off_fb = 22,
            rgb_R = 23,
            rgb_G = 24,
            rgb_B = 25,
            rgb_R_fb = 26,
            rgb_G_fb = 27,
            rgb_B_fb = 28,

            cit_ring = 29,

            //new 10/05/2012
            sonos_bit = 30,

            //new 17/07/2012
            cdz_mode = 31,
            cdz_mode_fb = 32,
            /// <summary>
            /// cdz_onoff and cdz_onoff_fb rely on the default Bit, while cdz_mode, cdz_fan and
            /// cdz_temp and their feedbacks are listed explicitly.
            /// </summary>
            cdz_onoff = 33,
            cdz_onoff_fb = 34,
            cdz_fan = 35,
            cdz_fan_fb = 36,
            /// <summary>
            /// cdz_temp and cdz_temp_fb map to WordFloat like the other temperature kinds.
            /// </summary>
            cdz_temp = 37,
            cdz_temp_fb = 38,

            //new 25/01/2012
            gen_gw_bit = 39,
            /// <summary>
            /// gen_gw_2byte and gen_gw_4byte map to float formats; the gateway integer variants are
            /// the separate signed and unsigned members 55-58.
            /// </summary>
            gen_gw_byte = 40,
            gen_gw_2byte = 41,
            gen_gw_4byte = 42,

            //new 21/02/2013
            scenery_recall = 43,

            /// <summary>
            /// time_for_server and date_for_server use the same time and date formats as value_time
            /// and value_date.
            /// </summary>
            time_for_server = 44,
            date_for_server = 45,

            //supporto validità comunicazioni BOOL da server
            setpoint_temp_fb = 46,
            logic_byte = 47,
            logic_2byte = 48,
            logic_4byte = 49,
            /// <summary>
            /// value1byte maps to ByteUnsigned; the signed one-byte kind is value1bytesigned.
            /// </summary>
            value1byte = 50,
            value2byteunsigned = 51,
            value2bytesigned = 52,
            value4byteunsigned = 53,
            value4bytesigned = 54,
            gen_gw_2bytesigned = 55,
            gen_gw_2byteunsigned = 56,
            gen_gw_4bytesigned = 57,
            gen_gw_4byteunsigned = 58,
            logic_2bytesigned = 59,
            logic_2byteunsigned = 60,
            logic_4bytesigned = 61,
            logic_4byteunsigned = 62,
            /// <summary>
            /// No case in fromFunctType, so it is handled as Bit.
            /// </summary>
            cito_close = 63,

            /*aggiunte 03/05/2013*/
            value14byte = 64,
            /// <summary>
            /// Unlike scenery_recall, which falls to the default Bit, this kind maps to
            /// ByteUnsigned.
            /// </summary>
            scenery_recall_byte = 65,
            value_date = 66,
            value_time = 67,
            value1bytesigned = 68,
            gen_gw_bytesigned = 69,
            gen_gw_14byte = 70,
            /// <summary>
            /// Maps to FourBit, the same format as dimm.
            /// </summary>
            gen_gw_step = 71,

            /*aggiunte 07/06/2013 - ausilio area RGB/RGBW*/
            rgb_3byte = 72,
            rgb_3byte_fb = 73,

            //20/07/2013
            value8byteunsignedint = 74,
            value6bytemeter = 75,
            logic_8bytesunisgnedint = 76,
            logic_6bytemeter = 77,
            gen_gw_8bytesunisgnedint = 78,
            gen_gw_6bytemeter = 79,

            /*aggiunte 01/02/2016 - ausilio area RGBWL*/
            rgb_W = 80,
            rgb_L = 81,
            rgb_W_fb = 82,
            rgb_L_fb = 83,
            rgb_4byte = 84,
            rgb_4byte_fb = 85,

            /// <summary>
            /// Maps to FourBits_unsigned, which is a different telegram type from the FourBit used
            /// by dimm.
            /// </summary>
            value4bits_unsigned = 86,
            gen_gw_4bits_unsigned = 87,

            /// <summary>
            /// Maps to _6BytesUnsigned. No value or logic member shares this format.
            /// </summary>
            gen_gw_6bytes_unsigned = 88,

            // 30/05/2016
            gen_gw_date = 89,
            gen_gw_time = 90,

            //RGB 24 LED XY
            rgb_6bytes_xy = 91,
            /// <summary>
            /// rgb_6bytes_xy and its feedback map to _6Bytes_DPT242.
            /// </summary>
            rgb_6bytes_xy_fb = 92,

            //Hospitality
            gen_gw_8bytesfloatsarray = 93, 

            //INTERNAL OBJECT FUNCTIONS
            on_off_internal = 100,
            lamp_value_internal = 103,
            mot_start_internal = 104,
            mot_stop_internal = 105,
            mot_value_internal = 106,
            setpoint_temp_internal = 107,
            temp_mode_internal = 108,
            /// <summary>
            /// fromFunctType maps every member from 200 to 212 explicitly. For example, 200 gives
            /// WordFloat, 202 gives WordSigned, 208 gives String and 212 gives _6Bytes_DPT229.
            /// </summary>
            value2byte_float_internal = 200,
            value2byte_unsigned_internal = 201,
            value2byte_signed_internal = 202,
            value4byte_float_internal = 203,
            value4byte_unsigned_internal = 204,
            value4byte_signed_internal = 205,
            value1byte_unsigned_internal = 206,
            value1byte_signed_internal = 207,
            value14byte_internal = 208,
            value_date_internal = 209,
            value_time_internal = 210,
            value8byteunsignedint_internal = 211,
            value6bytemeter_internal = 212,

            /// <summary>
            /// Kind value 500 has no telegram mapping and falls to the default Bit in
            /// fromFunctType.
            /// </summary>
            skip_modbus = 500,
            // Members the system components (sysComponents) use.
            ACTIVE_POWER = 501,
            ACT_DIMMING = 502,
            ACT_SETBLIND = 503,
            ACT_UPDWN = 504,
            Abilita_comando = 505,
            Brightness = 510,
            Brightness_value_0_255 = 511,
            Button = 512,
            COMMAND_GATEWAY_INHIBIT = 514,
            CT_status = 515,
            CURRENT = 516,
            ColorRGB = 517,
            Color_hsv = 518,
            Comando_dimmer = 519,
            Comando_dimmer_percentuale = 520,
            Counter_8Byte = 522,
            DEV_SET_FBK = 524,
            DPST_indipendentControl = 527,
            DPST_temp = 529,
            DPT_5 = 530,
            DPT_Angle = 531,
            DPT_HVAC_MODE = 533,
            DPT_I_V16 = 534,
            DPT_I_V32 = 535,
            DPT_Percent_U32 = 536,
            DPT_Value_8_Count = 551,
            DayNight = 553,
            Dec3 = 554,
            Dec6 = 555,
            DimmStatus = 556,
            DimmUpDown = 557,
            DoubleBrigthDimm = 560,
            END_TRIGGER_ACTION = 561,
            EN_4BYTE = 562,
            EN_4BYTE_REAL = 563,
            Energy = 564,
            EnergyManager_power_load_status = 565,
            FLOAT = 566,
            FUNCTION_PHILIO_LIGHT_DIMM = 567,
            FUNCTION_PHILIO_LIGHT_ON_OFF = 568,
            FUNCTION_PHILIO_LIGHT_VALUE = 569,
            Fan_command = 570,
            Fan_fb = 571,
            Fan_ventilation_control = 572,
            FloatValue2 = 573,
            FloatValueDim = 574,
            FloatingValue = 576,
            GENERIC20 = 577,
            GetState = 578,
            GetStatus = 579,
            HSV = 580,
            HotelManagerReceiveBool = 581,
            HotelManagerReceiveFloat = 582,
            HotelManagerReceiveTemperature = 583,
            Inizializzazione_valore_decimal = 584,
            LIGHT_VALUE = 585,
            LightStatus = 586,
            Lighting_area_control = 587,
            Linea_2_Valore_apertura_dimmer = 588,
            Locked = 589,
            LogBrightness = 590,
            LogEnergy = 591,
            LogHumidity = 592,
            LogPower = 593,
            LogSwitch = 594,
            LogTemperature = 595,
            LogText = 596,
            LogValue = 597,
            LogVolume = 598,
            LogVolumeFlow = 599,
            Manual_automatic_control = 600,
            MeterValue = 601,
            Mode_command = 602,
            Mode_fb = 603,
            OBJ_NUMERO = 604,
            OFT_ALARM_ACTION = 605,
            OFT_ALARM_GENERAL = 606,
            OFT_GENERIC_STATUS = 607,
            OFT_LINK_IN = 608,
            OFT_LINK_IN_BYTE = 609,
            OFT_LINK_IN_FLOAT = 610,
            OFT_LINK_IN_PERCENT = 611,
            OFT_SENSOR = 612,
            OFT_UPDATE = 613,
            OFT_ZONE_EXCL = 614,
            OFT_ZONE_EXCL_STAT = 615,
            OFT_ZONE_INCL_STAT = 616,
            ORDINARY_DECIMAL = 618,
            ORDINARY_READWRITE = 619,
            ORDINARY_STATUS = 620,
            ORDINARY_VALUE = 621,
            OnOffCmdInOut = 622,
            OnOff_command = 623,
            PERC_SETTING = 625,
            Percentuale_Valore_apertura = 626,
            Percentuale_Valore_apertura_variazione = 627,
            Percentuale_Valore_spegnimento = 628,
            RGB = 629,
            ReceiveOnOff = 630,
            Refresh = 631,
            SONOS_START_STOP_STATUS = 634,
            Scaling = 637,
            Scene = 638,
            SceneControl = 639,
            Scene_extension = 640,
            Send = 641,
            Send_value_string = 642,
            SetByteValue = 643,
            SetUpDownVariableCoded = 644,
            Set_Cutoff_Angle = 645,
            Setta_scena_in_dimmer = 646,
            Slat_position_control = 650,
            SmartMessage = 651,
            Staircase_light = 652,
            Stato = 653,
            Status_Percentage = 654,
            Switch_status = 657,
            TC_SWITCH_0 = 658,
            TC_VALUE_13 = 659,
            TC_VALUE_14 = 660,
            TC_VALUE_19 = 661,
            TC_VALUE_1B = 662,
            TC_VALUE_23 = 663,
            TC_VALUE_24 = 664,
            TC_VALUE_25 = 665,
            TC_VALUE_26 = 666,
            TC_VALUE_37 = 667,
            TC_VALUE_38 = 668,
            TC_VALUE_46 = 669,
            TC_VALUE_4E = 670,
            TC_VALUE_4F = 671,
            TC_VALUE_57 = 672,
            TEMP_VALUE_SIGNED = 674,
            TONDope = 676,
            Tast1_GenericNoWrite = 677,
            TastGen1_Write = 678,
            TemperatureSetpoint_command = 679,
            TemperatureSetpoint_fb = 680,
            Temperature_regulator_output = 681,
            Temperature_sensor = 682,
            Temperature_set_value = 683,
            UnknownST0 = 686,
            UnknownST0uint16 = 687,
            UnknownST0uint32 = 688,
            Unlocked = 689,
            Unsigned_value_DPT_5_4 = 693,
            VAR_ACTIVATION = 694,
            VAR_BIT24 = 695,
            VAR_CO_STATUS = 697,
            VAR_KNX_GROUP = 698,
            VAR_VALUE4BIT = 705,
            VAR_VE2BIT = 710,
            Value = 712,
            ValueDim = 718,
            ValueStatus = 719,
            Value_DPT_SIGNED_VALUE = 721,
            Value_DPT_SIGNED_VALUE_3_BYTE = 722,
            WRITE_FROM_KNX = 723,
            WeatherTemp = 724,
            WeatherValue = 725,
            WeatherWindDir = 726,
            Window_fan_ventilation_control = 727,
            ZW_btn_on_off_fn_11 = 728,
            __DataFloat = 729,
            __Dimmering = 730,
            __HVACSetPoint = 731,
            _status = 733,
            _valore_or_stato_allarme = 734,
            alarmCla = 735,
            analog_output = 736,
            bits_4 = 738,
            blind_4_bits_value = 739,
            blinds_movement_status = 740,
            blinds_status = 741,
            brightness_status = 742,
            buttonDimmerValueType = 743,
            consumption = 744,
            controller_status = 745,
            datTwelve = 746,
            day_time = 747,
            digital_output = 748,
            dlAn = 749,
            electric_power = 751,
            f_control = 752,
            f_control_0 = 753,
            f_control_1 = 754,
            f_hardness = 755,
            f_heatloadm3 = 756,
            f_hours = 757,
            f_hprotsp = 758,
            f_illuminance = 759,
            f_lightstate = 760,
            f_speedlinear = 761,
            f_temp = 762,
            f_volume = 763,
            fan_stage_status = 764,
            fl07ValueDpt6001 = 765,
            fl08ValueDpt6001 = 766,
            floating = 770,
            function_interrutt = 773,
            function_tapparella = 774,
            function_valuint16_worddim = 782,
            gate_comm_obj = 784,
            humidity_value = 785,
            int_16_bit = 786,
            on_status = 787,
            position_CT_status = 788,
            position_edges_status = 789,
            position_status = 790,
            rain = 791,
            rcvModeChrono = 792,
            rgb_value_status = 793,
            role_write_but = 794,
            shutter_4_bits_value = 795,
            sun_power_value = 797,
            temp_value = 799,
            trigger = 800,
            userStart = 801,
            wind_speed_value = 809,
            // Members the widgets (UIComponents) use.
            Circuit_Enable = 825,
            Circuit_Status = 826,
            Data_Receive = 827,
            Data_Receive_Fb = 828,
            Data_Receive_Speciale = 829,
            Data_Receive_Speciale2 = 830,
            Data_Receive_ToDevice = 831,
            Data_Send = 832,
            Data_Send_2byte = 833,
            Data_Send_Rcv = 834,
            EIS001 = 835,
            EIS10 = 837,
            EIS11 = 838,
            EIS14 = 839,
            EIS211 = 841,
            EIS212 = 842,
            Fan_Data_Receive = 848,
            Fan_Data_Send = 849,
            Internal_Fan_Data_Send = 850,
            Knx_Internal_Circuit_Enable = 851,
            Knx_Internal_Data_Send = 852,
            Knx_Internal_Data_Send_Rcv = 853,
            OBJFUNCTION_GENERIC_INTERNAL = 854,
            OBJFUNCTION_GENERIC_ONOFF = 855,
            OBJ_ROLLERBUS_STOP = 856,
            OBJ_ROLLERBUS_STOP_INTERNAL = 857,
            OBJ_ROLLERBUS_VALUE = 858,
            OBJ_ROLLERBUS_VALUE_FB = 859,
            OBJ_ROLLERBUS_VALUE_FB_INTERNAL = 860,
            OBJ_ROLLER_MOV = 861,
            OBJ_ROLLER_MOV_INTERNAL = 862,
            OF_general1byte = 863,
            OF_keyFunction = 864,
            OF_readGeneral1byte = 865,
            OF_readSwitch = 866,
            OF_scenario = 867,
            OF_sendGroupValueWrite = 868,
            OF_sendGroupValueWrite2byte = 869,
            OF_signalPlant = 870,
            OF_switch = 871,
            OF_switchStatus = 872,
            Read = 873,
            T_HVAC_FANCOIL = 874,
            T_PERCENTAGE = 875,
            T_SCALING = 876,
            T_SCALING_STATUS = 877,
            Write = 879,
            display2bytes = 883,
            display4bytes = 886,
            display8bytes = 889,
            readOnInit = 890,
            send2bytes = 894,
            send4bytes = 897,
            send8bytes = 900,
            transmitEnable = 901,
            // Members the Tiemme gateway (sysComponents) uses.
            Not1_Temperature = 902,
            Not2_Temperature = 903,
            /// <summary>
            /// Last member. A new member needs an unused number, and without a matching case in
            /// fromFunctType it will map to Bit.
            /// </summary>
            Not1_Generico_1 = 904,
        }

        /// <summary>
        /// Protocol or source family stored in CommunicationObject._type. EIBKNX is 0, which is the
        /// value a new CommunicationObject holds.
        /// </summary>
        public enum ObjType
        {
            EIBKNX = 0,
            MODBUS = 1,
            SECURITY = 2,
            MULTIMEDIA = 3,
            TIMEANDLOGIC = 4,
            COMFORT = 5,

            /// <summary>
            /// The numeric values are not contiguous and not in order (DORVADOR 85 follows MQTT 89).
            /// Keep the existing numbers stable when adding members.
            /// </summary>
            BELRIDOR = 50,
            ZENBETO=55,
            ZIGBEE=56,
            TIEMME = 60,
            HUE = 70,
            MYHOME = 80,

            VELUX = 88,
            MQTT = 89,

            DORVADOR = 85,
            DUOTECNO = 86,
            PHILIO = 87,

            ZWAVE = 90,
            NETICHOME = 95,
            ETH_GW = 100,
            BACNET = 101,
            TEST = 102,
            MULTISITE = 103,
            // Members the system components (sysComponents) use.
            AUX = 104,
            BE_RECEIVED_STATE_BACKUP = 105,
            BIT1 = 106,
            BOOL = 107,
            BUSINESS_OBJECT = 109,
            BulbStatus = 110,
            CMD_TYPE = 111,
            COMANDO = 112,
            COMMAND = 113,
            COMMOBJ_PHILIO = 114,
            COMMUNICATION = 115,
            COMMUNICATION_OBJECT_INFO = 116,
            COT_STRING = 117,
            CO_EMAIL = 118,
            CO_NONE = 119,
            ChgStation = 120,
            CommObjDevWithKnxData = 121,
            Custom = 122,
            DATA_1BYTE = 123,
            DRIVER = 124,
            Datapoint = 125,
            En66 = 126,
            EntranceObj = 127,
            Event = 128,
            GATEWAY = 129,
            GENERIC = 130,
            HVAC = 131,
            HotelManager = 132,
            INPUT_FROM_BUS_AND_OUTPUT_TO_BUS = 133,
            INTERNAL = 134,
            INTERNAL_STATUS = 135,
            Input1Bit = 136,
            IntegerIn = 137,
            OBJECT_STATUS = 138,
            OBJTYPE_HEX_1_BYTE = 139,
            OT_BINARY_TOGGLE_SHORT = 140,
            OT_INT = 141,
            OT_MEASUREMENT_UINT8 = 142,
            OT_STRING_LENGHT14 = 143,
            OUTPUT_TOWARDS_UI = 144,
            Output = 145,
            READ_WRITE = 146,
            SERIAL_OBJ = 147,
            STATUS_INT16 = 148,
            Type4Bytes = 149,
            UI = 150,
            _1byte = 151,
            _INT = 152,
            __CFG = 153,
            _uint = 155,
            amc_token = 156,
            evokeUtility = 157,
            multiSiteIndex = 158,
            none = 159,
            obj_1bit = 160,
            ot_IR = 161,
            setModeChrono = 163,
            switch1b1bit = 164,
            sysGWSmartHomeStatus = 165,
            t_data4 = 166,
            // Members the widgets (UIComponents) use.
            Dummy = 167,
            OBJTYPE_GENERIC = 168,
            OT_read1byte = 169,
            UINT32 = 170,
        }


    }




    /// <summary>
    /// Group-address entry with public fields. Its static helpers check address strings and choose
    /// a telegram format without reading any instance state.
    /// </summary>
    public class KNXObject
    {
        /// <summary>
        /// Telegram format of the entry; fromFunctType is one way to derive it from a function
        /// kind.
        /// </summary>
        public KNXTelegramType type;
        /// <summary>
        /// Address text. The validators below rewrite strings of this kind into "x/y/z" or
        /// "x/y/z-a" form.
        /// </summary>
        public string group;
        public int index;
        public uint group_raw;
        /// <summary>
        /// Untyped list of indexes. It is created empty in the constructor, so it is never null for
        /// objects made through it.
        /// </summary>
        public ArrayList comm_indexes;
        public string value;
        public bool is_internal;
        /// <summary>
        /// Only setReadAtStartup raises this flag, and it never lowers it, so assigning the field
        /// directly is the only way to clear it.
        /// </summary>
        public bool read_at_startup;

        /// <summary>
        /// The flag is only ever raised here; passing false leaves an earlier true in place, so
        /// repeated calls OR their values together.
        /// </summary>
        public void setReadAtStartup(bool val)
        {
            if (val) {
                read_at_startup = true;
            }
        }

        /// <summary>
        /// Shared, public and mutable array of separators used by the group-address checks.
        /// Changing an entry here affects every caller.
        /// </summary>
        public static char[] delimiters = new char[] { '.', '/', ',', '-', ' ' };

        /// <summary>
        /// Only comm_indexes is initialised. group and value stay null, and index, group_raw and
        /// both flags stay at their defaults until the caller sets them.
        /// </summary>
        public KNXObject()
        {
            comm_indexes = new ArrayList();
        }

        /// <summary>
        /// Validates a group address by counting its parts and rewrites it in place through ref on
        /// success. A null string throws rather than returning false.
        /// </summary>
        public static bool isValidKnxGroup(ref string group)
        {
            // Uses the shared delimiters array, so any edit to that array changes what this method
            // accepts.
            string[] groups = group.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            // Three parts cause a rewrite. A permitted four-part address returns true with the
            // string left exactly as given, so callers can receive either form.
            if (groups.Length == 3)
            {
                // On success the caller's string is replaced with the canonical "x/y/z" form. The
                // parts are only counted here, not parsed or range-checked, so non-numeric parts
                // still pass.
                group = groups[0] + "/" + groups[1] + "/" + groups[2];
                return true;
            }
            else    //Group address as "x/y/z/a" is allowed only in case of secondary interface enabled
                if (groups.Length == 4 && commonDefs.SecondaryInterfacesEnabled == true)
                {
                    //Enable Secondary Interface data format
                    return true;
                }
                else
                {
                    // Reached for any other part count. This includes zero parts from an empty or
                    // all-separator string, and four parts while the secondary-interface flag is
                    // off.
                    return false;
                }
        }

        /// <summary>
        /// Parses and range-checks a group address, given in three-part, four-part or raw numeric
        /// form, and rewrites it canonically. Null or empty input returns false.
        /// </summary>
        public static bool isValidKnxGroupNum(ref string group)
        {
            // Unlike isValidKnxGroup, this check makes a null string return false instead of
            // throwing.
            if (String.IsNullOrEmpty(group))
                return false;

            // A leading '*' is stripped before parsing, and the caller's string keeps the stripped
            // form even when validation then fails.
            if (group.StartsWith("*"))
                group = group.Substring(1, group.Length - 1);                   //Remove '*' prefix from address, '*' used for asignment address

            // Any mix of '.', '/', ',', '-' and space splits the address. Empty entries are
            // dropped, so "1//2/3" counts as three parts.
            string[] groups = group.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            // The four-part form is accepted here without reading
            // commonDefs.SecondaryInterfacesEnabled, unlike in isValidKnxGroup.
            if (groups.Length == 4)
            {
                int[] pa = new int[4];
                for (int i = 0; i < 4; i++)
                    if (!Int32.TryParse(groups[i], out pa[i])) return false;

                // Limits of the four-part form: main group 0-31, middle 0-7, then two parts of
                // 0-255 each.
                if ((pa[0] < 0) || (pa[0] > 31)) return false;
                if ((pa[1] < 0) || (pa[1] > 7)) return false;
                if ((pa[2] < 0) || (pa[2] > 255)) return false;
                if ((pa[3] < 0) || (pa[3] > 255)) return false;

                // The four-part form is written back as "x/y/z-a", with a dash before the last
                // part, so it can be told apart from a three-part group. It is rebuilt from the
                // parsed numbers, so leading zeros and the original separators are dropped.
                group = String.Format(pa[0] + "/" + pa[1].ToString() + "/" + pa[2].ToString() + "-" + pa[3].ToString());
                return true;

            }
            else
            if (groups.Length == 3)
            {
                // Three parts use the same first three limits as the four-part form. Example:
                // "03.7.200" becomes "3/7/200", while "1/8/0" fails because the middle part is
                // above 7.
                int[] ax = new int[3];
                for (int i = 0; i < 3; i++)
                    if (!Int32.TryParse(groups[i], out ax[i])) return false;

                if ((ax[0] < 0) || (ax[0] > 31)) return false;
                if ((ax[1] < 0) || (ax[1] > 7)) return false;
                if ((ax[2] < 0) || (ax[2] > 255)) return false;

                group = String.Format(ax[0].ToString() + "/" + ax[1].ToString() + "/" + ax[2].ToString());
                return true;

            }
            else
            if (groups.Length == 1)
            {
                // '-' is one of the separators, so a minus sign never reaches the parser. "-5"
                // splits to the token "5", which is read as raw 5 and becomes "0/0/5". The largest
                // raw value, 65535, becomes "31/7/255".
                UInt16 addrRawFull;
                // A single token is read as the raw 16-bit number. Values above 65535 or below
                // zero fail to parse and the method returns false.
                if (UInt16.TryParse(groups[0], out addrRawFull))
                {
                    //Raw 16bit value is a sum of: XXXXX+YYY+ZZZZZZZZ
                    UInt16 xtemp = (UInt16)((addrRawFull & 0xF800) >> 11);
                    // Bit layout of the raw 16-bit group address: bits 15-11 main group (0-31),
                    // bits 10-8 middle group (0-7), bits 7-0 sub group. Example: 2305 = 0x0901
                    // gives 1/1/1.
                    UInt16 ytemp = (UInt16)((addrRawFull & 0x0700) >> 8);
                    UInt16 ztemp = (UInt16)(addrRawFull & 0xff);
                    group = String.Format(xtemp.ToString() + "/" + ytemp.ToString() + "/" + ztemp.ToString());
                    return true;
                }

                // A token that is not a whole number from 0 to 65535 fails, leaving the string as
                // it was after any '*' removal.
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Validates a device address as area.line.device, with area and line 0-15 and device
        /// 0-255, and rewrites it with dots. A null string throws.
        /// </summary>
        public static bool isValidKnxPhAddrNum(ref string group)
        {
            // Uses its own copy of the separators, so edits to the shared delimiters array do not
            // affect physical-address parsing.
            char[] MY_DELIMITERS = new char[] { '.', '/', ',', '-', ' ' };
            string[] phAddr = group.Split(MY_DELIMITERS, StringSplitOptions.RemoveEmptyEntries);
            // Example: "1/1/20" passes and is rewritten as "1.1.20", while "16.0.1" fails because
            // the area is above 15. Any count other than three parts returns false with the string
            // untouched.
            if (phAddr.Length == 3)
            {
                int[] pa = new int[3];
                for (int i = 0; i < 3; i++)
                    if (!Int32.TryParse(phAddr[i], out pa[i])) return false;

                if ((pa[0] < 0) || (pa[0] > 15)) return false;
                if ((pa[1] < 0) || (pa[1] > 15)) return false;
                if ((pa[2] < 0) || (pa[2] > 255)) return false;

                group = String.Format(pa[0] + "." + pa[1].ToString() + "." + pa[2].ToString());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same checks as isValidKnxPhAddrNum, but it returns the packed 16-bit value and leaves
        /// the string untouched. value is 0 whenever the method returns false.
        /// </summary>
        public static bool tryGetPhAddrAbsValue(string phaddr, out UInt16 value)
        {
            // Assigned first so that every false path, including the catch, hands back 0.
            value = 0;
            try
            {
                // Same separators as isValidKnxPhAddrNum, held locally.
                char[] MY_DELIMITERS = new char[] { '.', '/', ',', '-', ' ' };
                // A null address yields null tokens and so returns false instead of throwing.
                string[] tokens = phaddr?.Split(MY_DELIMITERS, StringSplitOptions.RemoveEmptyEntries);
                if (tokens != null && tokens.Length == 3)
                {
                    int[] pa = new int[3];
                    for (int i = 0; i < 3; i++)
                        if (!Int32.TryParse(tokens[i], out pa[i])) return false;

                    // These limits match isValidKnxPhAddrNum, so both methods accept the same
                    // strings. The largest address, "15.15.255", packs to 65535.
                    if ((pa[0] < 0) || (pa[0] > 15)) return false;
                    if ((pa[1] < 0) || (pa[1] > 15)) return false;
                    if ((pa[2] < 0) || (pa[2] > 255)) return false;

                    // Raw device address packs area in bits 15-12, line in bits 11-8 and device in
                    // bits 7-0. Example: "1.1.5" gives 5 + 256 + 4096 = 4357. The range checks
                    // above keep the sum within 16 bits, so the cast never truncates.
                    int raw = pa[2] + (pa[1] << 8) + (pa[0] << 12);

                    value = (UInt16)raw;

                    return true;
                }
            }
            catch { }
            // Reached for a null address, a wrong part count or a caught exception. Parse and
            // range failures already return false from inside the try.
            return false;
        }



        /// <summary>
        /// Maps a point kind to the data format of its bus telegrams. Any kind not listed,
        /// including skip_modbus and kinds such as cit_ring, sonos_bit or scenery_recall, falls to
        /// the default and is treated as a single bit.
        /// </summary>
        public static KNXTelegramType fromFunctType(CommunicationObject.ObjFunctionType f_type)
        {
            // Several kinds share each case list, and every list ends in a return, so moving a
            // kind to another list changes only that kind's format.
            switch (f_type)
            {

                // One-bit kinds: switching and start/stop commands, the one-bit security, logic
                // and gateway points, and the internal switching and start/stop counterparts.
                case CommunicationObject.ObjFunctionType.on_off:
                case CommunicationObject.ObjFunctionType.on_offfb:
                case CommunicationObject.ObjFunctionType.mot_start:
                case CommunicationObject.ObjFunctionType.mot_stop:
                case CommunicationObject.ObjFunctionType.sec_sensor_bit:
                case CommunicationObject.ObjFunctionType.sec_part_status_bit:
                case CommunicationObject.ObjFunctionType.logic_bit:
                case CommunicationObject.ObjFunctionType.gen_gw_bit:
                case CommunicationObject.ObjFunctionType.on_off_internal:
				case CommunicationObject.ObjFunctionType.mot_start_internal:
				case CommunicationObject.ObjFunctionType.mot_stop_internal:
					return KNXTelegramType.Bit;

                // Step kinds use FourBit, which is a different format from FourBits_unsigned
                // below.
                case CommunicationObject.ObjFunctionType.dimm:
                case CommunicationObject.ObjFunctionType.gen_gw_step:
                    return KNXTelegramType.FourBit;

                case CommunicationObject.ObjFunctionType.value4bits_unsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_4bits_unsigned:
                    return KNXTelegramType.FourBits_unsigned;

                // The largest group covers every one-byte kind that is not explicitly signed. It
                // includes lamp and motion values, colour channels, modes, fan speeds, the byte
                // scene recall and their internal counterparts.
                case CommunicationObject.ObjFunctionType.lamp_value:
                case CommunicationObject.ObjFunctionType.lamp_value_fb:
                case CommunicationObject.ObjFunctionType.temp_mode:
                case CommunicationObject.ObjFunctionType.temp_mode_fb:
                case CommunicationObject.ObjFunctionType.mot_value:
                case CommunicationObject.ObjFunctionType.mot_value_fb:
                case CommunicationObject.ObjFunctionType.sec_part_status_byte:
                case CommunicationObject.ObjFunctionType.sec_part_cmd_byte:
                case CommunicationObject.ObjFunctionType.rgb_R:
                case CommunicationObject.ObjFunctionType.rgb_G:
                case CommunicationObject.ObjFunctionType.rgb_B:
                case CommunicationObject.ObjFunctionType.rgb_R_fb:
                case CommunicationObject.ObjFunctionType.rgb_G_fb:
                case CommunicationObject.ObjFunctionType.rgb_B_fb:
                case CommunicationObject.ObjFunctionType.cdz_mode:
                case CommunicationObject.ObjFunctionType.cdz_mode_fb:
                case CommunicationObject.ObjFunctionType.cdz_fan:
                case CommunicationObject.ObjFunctionType.cdz_fan_fb:
                case CommunicationObject.ObjFunctionType.gen_gw_byte:
                case CommunicationObject.ObjFunctionType.logic_byte:
                case CommunicationObject.ObjFunctionType.value1byte:
                case CommunicationObject.ObjFunctionType.scenery_recall_byte:
                case CommunicationObject.ObjFunctionType.rgb_W:
                case CommunicationObject.ObjFunctionType.rgb_W_fb:
                case CommunicationObject.ObjFunctionType.rgb_L:
                case CommunicationObject.ObjFunctionType.rgb_L_fb:
                case CommunicationObject.ObjFunctionType.lamp_value_internal:
				case CommunicationObject.ObjFunctionType.mot_value_internal:
                case CommunicationObject.ObjFunctionType.temp_mode_internal:
				case CommunicationObject.ObjFunctionType.value1byte_unsigned_internal:
                    return KNXTelegramType.ByteUnsigned;

                // Only these three kinds use signed bytes; value1byte and gen_gw_byte stay
                // unsigned.
                case CommunicationObject.ObjFunctionType.value1bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_bytesigned:
                case CommunicationObject.ObjFunctionType.value1byte_signed_internal:
                    return KNXTelegramType.ByteSigned;
                  

                // Temperature kinds, including the setpoints, feedbacks and internal setpoint,
                // share WordFloat with the plain 2-byte value kinds.
                case CommunicationObject.ObjFunctionType.actual_temp:
                case CommunicationObject.ObjFunctionType.setpoint_temp:
                case CommunicationObject.ObjFunctionType.value2byte:
                case CommunicationObject.ObjFunctionType.cdz_temp:
                case CommunicationObject.ObjFunctionType.cdz_temp_fb:
                case CommunicationObject.ObjFunctionType.gen_gw_2byte:
                case CommunicationObject.ObjFunctionType.setpoint_temp_fb:
                case CommunicationObject.ObjFunctionType.logic_2byte:
                case CommunicationObject.ObjFunctionType.setpoint_temp_internal:
                // The plain 2-byte and 4-byte kinds (value2byte, gen_gw_2byte, logic_2byte and
                // their 4-byte peers) map to float formats. Only the explicitly signed and
                // unsigned variants map to integer formats.
                case CommunicationObject.ObjFunctionType.value2byte_float_internal:
                    return KNXTelegramType.WordFloat;

                case CommunicationObject.ObjFunctionType.value4byte:
                case CommunicationObject.ObjFunctionType.gen_gw_4byte:
                case CommunicationObject.ObjFunctionType.logic_4byte:
                case CommunicationObject.ObjFunctionType.value4byte_float_internal:
                    return KNXTelegramType.DoubleWordFloat;

                // The integer formats are listed per width and sign. Each list holds the value
                // member, the gen_gw member, the logic member and the _internal member of that
                // width and sign.
                case CommunicationObject.ObjFunctionType.value2bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_2bytesigned:
                case CommunicationObject.ObjFunctionType.logic_2bytesigned:
                case CommunicationObject.ObjFunctionType.value2byte_signed_internal:
                    return KNXTelegramType.WordSigned;

                case CommunicationObject.ObjFunctionType.value2byteunsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_2byteunsigned:
                case CommunicationObject.ObjFunctionType.logic_2byteunsigned:
                case CommunicationObject.ObjFunctionType.value2byte_unsigned_internal:
                    return KNXTelegramType.WordUnsigned;

                case CommunicationObject.ObjFunctionType.value4bytesigned:
                case CommunicationObject.ObjFunctionType.gen_gw_4bytesigned:
                case CommunicationObject.ObjFunctionType.logic_4bytesigned:
                case CommunicationObject.ObjFunctionType.value4byte_signed_internal:
                    return KNXTelegramType.DoubleWordSigned;

                case CommunicationObject.ObjFunctionType.value4byteunsigned:
                case CommunicationObject.ObjFunctionType.gen_gw_4byteunsigned:
                case CommunicationObject.ObjFunctionType.logic_4byteunsigned:
                case CommunicationObject.ObjFunctionType.value4byte_unsigned_internal:
                    return KNXTelegramType.DoubleWordUnsigned;

                // Time and date kinds each come as a group of four: the server member, the value
                // member, the gen_gw member and the _internal member.
                case CommunicationObject.ObjFunctionType.time_for_server:
                case CommunicationObject.ObjFunctionType.value_time:
                case CommunicationObject.ObjFunctionType.gen_gw_time:
                case CommunicationObject.ObjFunctionType.value_time_internal:
                    return KNXTelegramType.time;

                case CommunicationObject.ObjFunctionType.date_for_server:
                case CommunicationObject.ObjFunctionType.value_date:
                case CommunicationObject.ObjFunctionType.gen_gw_date:
                case CommunicationObject.ObjFunctionType.value_date_internal:
                    return KNXTelegramType.date;

                // The 14-byte kinds map to the String format.
                case CommunicationObject.ObjFunctionType.value14byte:
                case CommunicationObject.ObjFunctionType.gen_gw_14byte:
                case CommunicationObject.ObjFunctionType.value14byte_internal:
                    return KNXTelegramType.String;

                case CommunicationObject.ObjFunctionType.rgb_3byte:
                case CommunicationObject.ObjFunctionType.rgb_3byte_fb:
                    return KNXTelegramType._3byteRGB;

                case CommunicationObject.ObjFunctionType.value8byteunsignedint:
                case CommunicationObject.ObjFunctionType.logic_8bytesunisgnedint:
                case CommunicationObject.ObjFunctionType.gen_gw_8bytesunisgnedint:
                case CommunicationObject.ObjFunctionType.value8byteunsignedint_internal:
                    return KNXTelegramType._8bytesUnsignedInt;

                case CommunicationObject.ObjFunctionType.value6bytemeter:
                case CommunicationObject.ObjFunctionType.logic_6bytemeter:
                case CommunicationObject.ObjFunctionType.gen_gw_6bytemeter:
                case CommunicationObject.ObjFunctionType.value6bytemeter_internal:
                    return KNXTelegramType._6Bytes_DPT229;

                // The RGBW 4-byte kinds use the six-byte DPT 251 format, not a four-byte one.
                case CommunicationObject.ObjFunctionType.rgb_4byte:
                case CommunicationObject.ObjFunctionType.rgb_4byte_fb:
                    return KNXTelegramType._6Bytes_DPT251;

                case CommunicationObject.ObjFunctionType.rgb_6bytes_xy:
                case CommunicationObject.ObjFunctionType.rgb_6bytes_xy_fb:
                    return KNXTelegramType._6Bytes_DPT242;

                case CommunicationObject.ObjFunctionType.gen_gw_6bytes_unsigned:
                    return KNXTelegramType._6BytesUnsigned;

                // The only kind that maps to _8bytesSetpointArray; it has no internal or logic
                // counterpart.
                case CommunicationObject.ObjFunctionType.gen_gw_8bytesfloatsarray:
                    return KNXTelegramType._8bytesSetpointArray;

                // The fallback is Bit, not an error, so a newly added ObjFunctionType silently
                // gets one-bit telegrams until a case is added for it.
                default:
                    return KNXTelegramType.Bit;

            }

        }
    }
}

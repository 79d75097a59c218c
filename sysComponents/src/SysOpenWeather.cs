/*
 * Declares the state of a weather component built on SysGenericObj: connection and location
 * settings, and a large set of CommunicationObject, KnxWriteGroup and SysLogValueStoreTrigger
 * fields. The ApiKey property is the only member with behaviour; its setter keeps the _apiKey
 * field and an attribute on the component's XML node (base.my_node) in step. The other fields come
 * in repeated groups: CommunicationObjects for Current, D1 to D6 and dinamic, and for most of
 * those values a triple of write group, store trigger and change percentage. Nothing is
 * initialised at declaration, so references start null, numbers zero and flags false until other
 * code sets them.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace sysComponents
{
    [UIComponentPriority(10, 200, 0, true, true)]
    public partial class SysOpenWeather : SysGenericObj
    {
        /// <summary>
        /// Attribute names for the component's XML node. _apiKeyTag is the one the ApiKey setter
        /// writes, so renaming it changes the attribute name in saved XML, and XML written under
        /// the old name will no longer match it.
        /// </summary>
        private const string _apiKeyTag = "api_key";
        /// <summary>
        /// Latitude and longitude have their own short tag strings. Any code that looks these
        /// attributes up must use these exact strings.
        /// </summary>
        private const string _latitudeTag = "lat";
        private const string _longitudeTag = "lon";
        /// <summary>
        /// Tags for the language and unit settings held in _language and _unitOfMeasure below.
        /// </summary>
        private const string _languageTag = "language";
        private const string _unitOfMeasureTag = "unit_of_measure";

        /// <summary>
        /// Backing field for ApiKey. It is null until the setter runs, and it is not read back from
        /// the XML node by any code shown here.
        /// </summary>
        private string _apiKey;
        /// <summary>
        /// Browsable(true) from System.ComponentModel makes ApiKey visible in a property grid.
        /// PropertyOrder(9) sets its place among the component's other properties.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(9)]
        public string ApiKey
        {
            // Returns the cached field rather than reading the XML attribute. The two agree only
            // because every set goes through the setter below.
            get { return _apiKey; }
            // The setter updates both copies on every assignment. If it is bypassed by writing
            // _apiKey directly, the XML node keeps the old key.
            set
            {
                // The field is assigned before the XML write. If base.my_node is null, or is not
                // an XmlElement, the next line throws, but _apiKey already holds the new value and
                // the two copies differ.
                _apiKey = value;
                ((XmlElement)base.my_node).SetAttribute(_apiKeyTag, _apiKey);
            }
        }

        /// <summary>
        /// Location settings. The doubles default to 0.0, so a component whose coordinates were
        /// never set holds latitude 0 and longitude 0 rather than an "unset" marker.
        /// </summary>
        private string _location;
        private double _latitude;
        private double _longitude;
        /// <summary>
        /// Enum fields default to whichever member of their type has value 0 until assigned.
        /// </summary>
        private SysOpenWeatherAvailableLanguages _language;
        private SysOpenWeatherAvailableUnitSystems _unitOfMeasure;

        /// <summary>
        /// Public CommunicationObject fields are serialized by Newtonsoft.Json by default, unlike
        /// the two marked JsonIgnore at the end of the class.
        /// </summary>
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// Current group: 15 objects. This is the only group with a visibility object, and along
        /// with dinamic it has 15 members where each D group has 13.
        /// </summary>
        public CommunicationObject _Current_temp_comm_obj;
        public CommunicationObject _Current_tempMax_comm_obj;
        public CommunicationObject _Current_tempMin_comm_obj;
        public CommunicationObject _Current_clouds_comm_obj;
        public CommunicationObject _Current_dew_point_comm_obj;
        public CommunicationObject _Current_hum_comm_obj;
        public CommunicationObject _Current_press_comm_obj;
        public CommunicationObject _Current_tempfl_comm_obj;
        public CommunicationObject _Current_visibility_comm_obj;
        public CommunicationObject _Current_Weather_desc_comm_obj;
        public CommunicationObject _Current_Weather_ID_comm_obj;
        public CommunicationObject _Current_Weather_Icon_comm_obj;
        public CommunicationObject _Current_wind_comm_obj;
        public CommunicationObject _Current_winddeg_comm_obj;

        /// <summary>
        /// D1 group: the same 13 quantities are repeated for D2 to D6 below. A quantity added to
        /// one day group has to be added by hand to the others, since nothing here enumerates them.
        /// </summary>
        public CommunicationObject _D1_temp_comm_obj;
        public CommunicationObject _D1_tempMax_comm_obj;
        public CommunicationObject _D1_tempMin_comm_obj;
        public CommunicationObject _D1_clouds_comm_obj;
        public CommunicationObject _D1_dew_point_comm_obj;
        public CommunicationObject _D1_hum_comm_obj;
        public CommunicationObject _D1_press_comm_obj;
        public CommunicationObject _D1_tempfl_comm_obj;
        public CommunicationObject _D1_Weather_desc_comm_obj;
        public CommunicationObject _D1_Weather_ID_comm_obj;
        public CommunicationObject _D1_Weather_Icon_comm_obj;
        public CommunicationObject _D1_wind_comm_obj;
        public CommunicationObject _D1_winddeg_comm_obj;


        /// <summary>
        /// D2 group, same 13 members and order as D1.
        /// </summary>
        public CommunicationObject _D2_temp_comm_obj;
        public CommunicationObject _D2_tempMax_comm_obj;
        public CommunicationObject _D2_tempMin_comm_obj;
        public CommunicationObject _D2_clouds_comm_obj;
        public CommunicationObject _D2_dew_point_comm_obj;
        public CommunicationObject _D2_hum_comm_obj;
        public CommunicationObject _D2_press_comm_obj;
        public CommunicationObject _D2_tempfl_comm_obj;
        public CommunicationObject _D2_Weather_desc_comm_obj;
        public CommunicationObject _D2_Weather_ID_comm_obj;
        public CommunicationObject _D2_Weather_Icon_comm_obj;
        public CommunicationObject _D2_wind_comm_obj;
        public CommunicationObject _D2_winddeg_comm_obj;

        /// <summary>
        /// D3 group, same layout as D1.
        /// </summary>
        public CommunicationObject _D3_temp_comm_obj;
        public CommunicationObject _D3_tempMax_comm_obj;
        public CommunicationObject _D3_tempMin_comm_obj;
        public CommunicationObject _D3_clouds_comm_obj;
        public CommunicationObject _D3_dew_point_comm_obj;
        public CommunicationObject _D3_hum_comm_obj;
        public CommunicationObject _D3_press_comm_obj;
        public CommunicationObject _D3_tempfl_comm_obj;
        public CommunicationObject _D3_Weather_desc_comm_obj;
        public CommunicationObject _D3_Weather_ID_comm_obj;
        public CommunicationObject _D3_Weather_Icon_comm_obj;
        public CommunicationObject _D3_wind_comm_obj;
        public CommunicationObject _D3_winddeg_comm_obj;


        /// <summary>
        /// D4 group, same layout as D1.
        /// </summary>
        public CommunicationObject _D4_temp_comm_obj;
        public CommunicationObject _D4_tempMax_comm_obj;
        public CommunicationObject _D4_tempMin_comm_obj;
        public CommunicationObject _D4_clouds_comm_obj;
        public CommunicationObject _D4_dew_point_comm_obj;
        public CommunicationObject _D4_hum_comm_obj;
        public CommunicationObject _D4_press_comm_obj;
        public CommunicationObject _D4_tempfl_comm_obj;
        public CommunicationObject _D4_Weather_desc_comm_obj;
        public CommunicationObject _D4_Weather_ID_comm_obj;
        public CommunicationObject _D4_Weather_Icon_comm_obj;
        public CommunicationObject _D4_wind_comm_obj;
        public CommunicationObject _D4_winddeg_comm_obj;


        /// <summary>
        /// D5 group, same layout as D1.
        /// </summary>
        public CommunicationObject _D5_temp_comm_obj;
        public CommunicationObject _D5_tempMax_comm_obj;
        public CommunicationObject _D5_tempMin_comm_obj;
        public CommunicationObject _D5_clouds_comm_obj;
        public CommunicationObject _D5_dew_point_comm_obj;
        public CommunicationObject _D5_hum_comm_obj;
        public CommunicationObject _D5_press_comm_obj;
        public CommunicationObject _D5_tempfl_comm_obj;
        public CommunicationObject _D5_Weather_desc_comm_obj;
        public CommunicationObject _D5_Weather_ID_comm_obj;
        public CommunicationObject _D5_Weather_Icon_comm_obj;
        public CommunicationObject _D5_wind_comm_obj;
        public CommunicationObject _D5_winddeg_comm_obj;


        /// <summary>
        /// D6 group, the last of the numbered groups, same layout as D1.
        /// </summary>
        public CommunicationObject _D6_temp_comm_obj;
        public CommunicationObject _D6_tempMax_comm_obj;
        public CommunicationObject _D6_tempMin_comm_obj;
        public CommunicationObject _D6_clouds_comm_obj;
        public CommunicationObject _D6_dew_point_comm_obj;
        public CommunicationObject _D6_hum_comm_obj;
        public CommunicationObject _D6_press_comm_obj;
        public CommunicationObject _D6_tempfl_comm_obj;
        public CommunicationObject _D6_Weather_desc_comm_obj;
        public CommunicationObject _D6_Weather_ID_comm_obj;
        public CommunicationObject _D6_Weather_Icon_comm_obj;
        public CommunicationObject _D6_wind_comm_obj;
        public CommunicationObject _D6_winddeg_comm_obj;

        /// <summary>
        /// dinamic group: the 13 day quantities plus the two showing objects below, 15 in all.
        /// </summary>
        public CommunicationObject _dinamic_temp_comm_obj;
        public CommunicationObject _dinamic_tempMax_comm_obj;
        public CommunicationObject _dinamic_tempMin_comm_obj;
        public CommunicationObject _dinamic_clouds_comm_obj;
        public CommunicationObject _dinamic_dew_point_comm_obj;
        public CommunicationObject _dinamic_hum_comm_obj;
        public CommunicationObject _dinamic_press_comm_obj;
        public CommunicationObject _dinamic_tempfl_comm_obj;
        public CommunicationObject _dinamic_Weather_desc_comm_obj;
        public CommunicationObject _dinamic_Weather_ID_comm_obj;
        public CommunicationObject _dinamic_Weather_Icon_comm_obj;
        public CommunicationObject _dinamic_wind_comm_obj;
        public CommunicationObject _dinamic_winddeg_comm_obj;
        /// <summary>
        /// These two objects appear only in the dinamic group and have no counterpart in Current or
        /// D1 to D6.
        /// </summary>
        public CommunicationObject _dinamic_whats_showing_comm_obj;
        /// <summary>
        /// Paired with _knx_dinamic_whats_date_showing_fb_group and its trigger and percentage
        /// declared further down.
        /// </summary>
        public CommunicationObject _dinamic_whats_date_showing_comm_obj;

        /// <summary>
        /// Alerts keyed by int. A Dictionary holds one entry per key: indexer assignment replaces
        /// an existing entry, while Add with a duplicate key throws ArgumentException.
        /// </summary>
        Dictionary<int,SysOWMAlert> _alerts;
        /// <summary>
        /// Flag defaults to false.
        /// </summary>
        bool _UseSystemPosition;
        /// <summary>
        /// Unsigned, so it can never hold a negative value. It starts at 0.
        /// </summary>
        ulong _CallEveryHour;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        bool _use_gateway;

        /// <summary>
        /// The only two KnxReadGroup fields; every other KNX group field here is a KnxWriteGroup.
        /// </summary>
        KnxReadGroup _knx_dinamic_set_day;
        /// <summary>
        /// Its name matches _knx_refresh_comm_obj at the end of the class.
        /// </summary>
        KnxReadGroup _knx_refresh;

        /// <summary>
        /// From here on, fields come in triples of KnxWriteGroup, SysLogValueStoreTrigger and
        /// double. Each triple shares a name stem, e.g. _knx_dinamic_hum_fb_group,
        /// _dinamic_humStoreTrigger and _dinamic_humchangePercentage.
        /// </summary>
        KnxWriteGroup _knx_dinamic_whats_date_showing_fb_group;
        /// <summary>
        /// Store triggers are null until assigned, so code reading one has to handle null.
        /// </summary>
        SysLogValueStoreTrigger _dinamic_whats_date_showingStoreTrigger;
        /// <summary>
        /// Change percentages start at 0.0. What 0 means is decided by the code that uses these
        /// values.
        /// </summary>
        double _dinamic_whats_date_showingchangePercentage;
        /// <summary>
        /// The second dinamic-only triple, for the whats_showing object.
        /// </summary>
        KnxWriteGroup _knx_dinamic_whats_showing_fb_group;
        SysLogValueStoreTrigger _dinamic_whats_showingStoreTrigger;
        double _dinamic_whats_showingchangePercentage;
        //current comm object fb
        KnxWriteGroup _knx_dinamic_temp_fb_group;
        /// <summary>
        /// The dinamic triples cover 12 of the dinamic quantities. Weather_Icon has a
        /// CommunicationObject but no write group, trigger or percentage.
        /// </summary>
        SysLogValueStoreTrigger _dinamic_tempStoreTrigger;
        double _dinamic_tempchangePercentage;
        KnxWriteGroup _knx_dinamic_tempMax_fb_group;
        SysLogValueStoreTrigger _dinamic_tempMaxStoreTrigger;
        double _dinamic_tempMaxchangePercentage;
        KnxWriteGroup _knx_dinamic_tempMin_fb_group;
        SysLogValueStoreTrigger _dinamic_tempMinStoreTrigger;
        double _dinamic_tempMinchangePercentage;
        KnxWriteGroup _knx_dinamic_clouds_fb_group;
        SysLogValueStoreTrigger _dinamic_cloudsStoreTrigger;
        double _dinamic_cloudschangePercentage;
        KnxWriteGroup _knx_dinamic_dew_point_fb_group;
        SysLogValueStoreTrigger _dinamic_dew_pointStoreTrigger;
        double _dinamic_dew_pointchangePercentage;
        KnxWriteGroup _knx_dinamic_hum_fb_group;
        SysLogValueStoreTrigger _dinamic_humStoreTrigger;
        double _dinamic_humchangePercentage;
        KnxWriteGroup _knx_dinamic_press_fb_group;
        SysLogValueStoreTrigger _dinamic_pressStoreTrigger;
        double _dinamic_presschangePercentage;
        KnxWriteGroup _knx_dinamic_tempfl_fb_group;
        SysLogValueStoreTrigger _dinamic_tempflStoreTrigger;
        double _dinamic_tempflchangePercentage;
        KnxWriteGroup _knx_dinamic_Weather_desc_fb_group;
        SysLogValueStoreTrigger _dinamic_Weather_descStoreTrigger;
        double _dinamic_Weather_descchangePercentage;
        KnxWriteGroup _knx_dinamic_Weather_ID_fb_group;
        SysLogValueStoreTrigger _dinamic_Weather_IDStoreTrigger;
        double _dinamic_Weather_IDchangePercentage;
        KnxWriteGroup _knx_dinamic_wind_fb_group;
        SysLogValueStoreTrigger _dinamic_windStoreTrigger;
        double _dinamic_windchangePercentage;
        KnxWriteGroup _knx_dinamic_winddeg_fb_group;
        SysLogValueStoreTrigger _dinamic_winddegStoreTrigger;
        double _dinamic_winddegchangePercentage;
        /// <summary>
        /// Current triples use a different naming pattern from the Current CommunicationObjects:
        /// mostly a Value suffix and spelled-out words, e.g. _knx_HumidityValue_fb_group beside
        /// _Current_hum_comm_obj. Search by both spellings when tracing one quantity.
        /// </summary>
        KnxWriteGroup _knx_temp_fb_group;
        SysLogValueStoreTrigger _tempStoreTrigger;
        double _tempchangePercentage;
        /// <summary>
        /// Among the Current values, neither Weather_Icon nor visibility has a triple; there are 12
        /// triples against 15 CommunicationObjects.
        /// </summary>
        KnxWriteGroup _knx_tempFLValue_fb_group;
        SysLogValueStoreTrigger _tempFLValueStoreTrigger;
        double _tempFLValuechangePercentage;
        KnxWriteGroup _knx_tempMaxValue_fb_group;
        SysLogValueStoreTrigger _tempMaxValueStoreTrigger;
        double _tempMaxValuechangePercentage;
        KnxWriteGroup _knx_tempMinValue_fb_group;
        SysLogValueStoreTrigger _tempMinValueStoreTrigger;
        double _tempMinValuechangePercentage;
        KnxWriteGroup _knx_PressureValue_fb_group;
        SysLogValueStoreTrigger _PressureValueStoreTrigger;
        double _PressureValuechangePercentage;
        KnxWriteGroup _knx_CloudsValue_fb_group;
        SysLogValueStoreTrigger _CloudsValueStoreTrigger;
        double _CloudsValuechangePercentage;
        KnxWriteGroup _knx_HumidityValue_fb_group;
        SysLogValueStoreTrigger _HumidityValueStoreTrigger;
        double _HumidityValuechangePercentage;
        KnxWriteGroup _knx_wind_fb_group;
        SysLogValueStoreTrigger _windStoreTrigger;
        double _windchangePercentage;
        KnxWriteGroup _knx_WindDirectionValue_fb_group;
        SysLogValueStoreTrigger _WindDirectionValueStoreTrigger;
        double _WindDirectionValuechangePercentage;
        KnxWriteGroup _knx_dew_pointValue_fb_group;
        SysLogValueStoreTrigger _dew_pointValueStoreTrigger;
        double _dew_pointValuechangePercentage;
        KnxWriteGroup _knx_WeatherIDValue_fb_group;
        SysLogValueStoreTrigger _WeatherIDValueStoreTrigger;
        double _WeatherIDValuechangePercentage;
        KnxWriteGroup _knx_WeatherDescValue_fb_group;
        SysLogValueStoreTrigger _WeatherDescValueStoreTrigger;
        double _WeatherDescValuechangePercentage;
        //day 1 comm obj fb

        KnxWriteGroup _knx_tempD1Value_fb_group;
        /// <summary>
        /// Day triples embed the group in the name (D1 to D6) before Value, e.g. _tempMaxD1Value.
        /// Each day has 12 triples in the same order: temp, tempFL, tempMax, tempMin, Pressure,
        /// Clouds, Humidity, Wind, WindDirection, dew_point, WeatherID and WeatherDesc.
        /// </summary>
        SysLogValueStoreTrigger _tempD1ValueStoreTrigger;
        double _tempD1ValuechangePercentage;
        KnxWriteGroup _knx_tempFLD1Value_fb_group;
        SysLogValueStoreTrigger _tempFLD1ValueStoreTrigger;
        double _tempFLD1ValuechangePercentage;
        KnxWriteGroup _knx_tempMaxD1Value_fb_group;
        SysLogValueStoreTrigger _tempMaxD1ValueStoreTrigger;
        double _tempMaxD1ValuechangePercentage;
        KnxWriteGroup _knx_tempMinD1Value_fb_group;
        SysLogValueStoreTrigger _tempMinD1ValueStoreTrigger;
        double _tempMinD1ValuechangePercentage;
        KnxWriteGroup _knx_PressureD1Value_fb_group;
        SysLogValueStoreTrigger _PressureD1ValueStoreTrigger;
        double _PressureD1ValuechangePercentage;
        KnxWriteGroup _knx_CloudsD1Value_fb_group;
        SysLogValueStoreTrigger _CloudsD1ValueStoreTrigger;
        double _CloudsD1ValuechangePercentage;
        KnxWriteGroup _knx_HumidityD1Value_fb_group;
        SysLogValueStoreTrigger _HumidityD1ValueStoreTrigger;
        double _HumidityD1ValuechangePercentage;
        KnxWriteGroup _knx_WindD1Value_fb_group;
        SysLogValueStoreTrigger _WindD1ValueStoreTrigger;
        double _WindD1ValuechangePercentage;
        KnxWriteGroup _knx_WindDirectionD1Value_fb_group;
        SysLogValueStoreTrigger _WindDirectionD1ValueStoreTrigger;
        double _WindDirectionD1ValuechangePercentage;
        KnxWriteGroup _knx_dew_pointD1Value_fb_group;
        SysLogValueStoreTrigger _dew_pointD1ValueStoreTrigger;
        double _dew_pointD1ValuechangePercentage;
        KnxWriteGroup _knx_WeatherIDD1Value_fb_group;
        SysLogValueStoreTrigger _WeatherIDD1ValueStoreTrigger;
        double _WeatherIDD1ValuechangePercentage;
        KnxWriteGroup _knx_WeatherDescD1Value_fb_group;
        SysLogValueStoreTrigger _WeatherDescD1ValueStoreTrigger;
        double _WeatherDescD1ValuechangePercentage;
        //day2 comm obj fb

        KnxWriteGroup _knx_tempD2Value_fb_group;
        /// <summary>
        /// D2 triples, same 12 stems and order as D1.
        /// </summary>
        SysLogValueStoreTrigger _tempD2ValueStoreTrigger;
        double _tempD2ValuechangePercentage;
        KnxWriteGroup _knx_tempFLD2Value_fb_group;
        SysLogValueStoreTrigger _tempFLD2ValueStoreTrigger;
        double _tempFLD2ValuechangePercentage;
        KnxWriteGroup _knx_tempMaxD2Value_fb_group;
        SysLogValueStoreTrigger _tempMaxD2ValueStoreTrigger;
        double _tempMaxD2ValuechangePercentage;
        KnxWriteGroup _knx_tempMinD2Value_fb_group;
        SysLogValueStoreTrigger _tempMinD2ValueStoreTrigger;
        double _tempMinD2ValuechangePercentage;
        KnxWriteGroup _knx_PressureD2Value_fb_group;
        SysLogValueStoreTrigger _PressureD2ValueStoreTrigger;
        double _PressureD2ValuechangePercentage;
        KnxWriteGroup _knx_CloudsD2Value_fb_group;
        SysLogValueStoreTrigger _CloudsD2ValueStoreTrigger;
        double _CloudsD2ValuechangePercentage;
        KnxWriteGroup _knx_HumidityD2Value_fb_group;
        SysLogValueStoreTrigger _HumidityD2ValueStoreTrigger;
        double _HumidityD2ValuechangePercentage;
        KnxWriteGroup _knx_WindD2Value_fb_group;
        SysLogValueStoreTrigger _WindD2ValueStoreTrigger;
        double _WindD2ValuechangePercentage;
        KnxWriteGroup _knx_WindDirectionD2Value_fb_group;
        SysLogValueStoreTrigger _WindDirectionD2ValueStoreTrigger;
        double _WindDirectionD2ValuechangePercentage;
        KnxWriteGroup _knx_dew_pointD2Value_fb_group;
        SysLogValueStoreTrigger _dew_pointD2ValueStoreTrigger;
        double _dew_pointD2ValuechangePercentage;
        KnxWriteGroup _knx_WeatherIDD2Value_fb_group;
        SysLogValueStoreTrigger _WeatherIDD2ValueStoreTrigger;
        double _WeatherIDD2ValuechangePercentage;
        KnxWriteGroup _knx_WeatherDescD2Value_fb_group;
        SysLogValueStoreTrigger _WeatherDescD2ValueStoreTrigger;
        double _WeatherDescD2ValuechangePercentage;
        //day3 comm obj fb

        KnxWriteGroup _knx_tempD3Value_fb_group;
        /// <summary>
        /// D3 triples, same layout as D1.
        /// </summary>
        SysLogValueStoreTrigger _tempD3ValueStoreTrigger;
        double _tempD3ValuechangePercentage;
        KnxWriteGroup _knx_tempFLD3Value_fb_group;
        SysLogValueStoreTrigger _tempFLD3ValueStoreTrigger;
        double _tempFLD3ValuechangePercentage;
        KnxWriteGroup _knx_tempMaxD3Value_fb_group;
        SysLogValueStoreTrigger _tempMaxD3ValueStoreTrigger;
        double _tempMaxD3ValuechangePercentage;
        KnxWriteGroup _knx_tempMinD3Value_fb_group;
        SysLogValueStoreTrigger _tempMinD3ValueStoreTrigger;
        double _tempMinD3ValuechangePercentage;
        KnxWriteGroup _knx_PressureD3Value_fb_group;
        SysLogValueStoreTrigger _PressureD3ValueStoreTrigger;
        double _PressureD3ValuechangePercentage;
        KnxWriteGroup _knx_CloudsD3Value_fb_group;
        SysLogValueStoreTrigger _CloudsD3ValueStoreTrigger;
        double _CloudsD3ValuechangePercentage;
        KnxWriteGroup _knx_HumidityD3Value_fb_group;
        SysLogValueStoreTrigger _HumidityD3ValueStoreTrigger;
        double _HumidityD3ValuechangePercentage;
        KnxWriteGroup _knx_WindD3Value_fb_group;
        SysLogValueStoreTrigger _WindD3ValueStoreTrigger;
        double _WindD3ValuechangePercentage;
        KnxWriteGroup _knx_WindDirectionD3Value_fb_group;
        SysLogValueStoreTrigger _WindDirectionD3ValueStoreTrigger;
        double _WindDirectionD3ValuechangePercentage;
        KnxWriteGroup _knx_dew_pointD3Value_fb_group;
        SysLogValueStoreTrigger _dew_pointD3ValueStoreTrigger;
        double _dew_pointD3ValuechangePercentage;
        KnxWriteGroup _knx_WeatherIDD3Value_fb_group;
        SysLogValueStoreTrigger _WeatherIDD3ValueStoreTrigger;
        double _WeatherIDD3ValuechangePercentage;
        KnxWriteGroup _knx_WeatherDescD3Value_fb_group;
        SysLogValueStoreTrigger _WeatherDescD3ValueStoreTrigger;
        double _WeatherDescD3ValuechangePercentage;
        //day4 comm obj fb

        KnxWriteGroup _knx_tempD4Value_fb_group;
        /// <summary>
        /// D4 triples, same layout as D1.
        /// </summary>
        SysLogValueStoreTrigger _tempD4ValueStoreTrigger;
        double _tempD4ValuechangePercentage;
        KnxWriteGroup _knx_tempFLD4Value_fb_group;
        SysLogValueStoreTrigger _tempFLD4ValueStoreTrigger;
        double _tempFLD4ValuechangePercentage;
        KnxWriteGroup _knx_tempMaxD4Value_fb_group;
        SysLogValueStoreTrigger _tempMaxD4ValueStoreTrigger;
        double _tempMaxD4ValuechangePercentage;
        KnxWriteGroup _knx_tempMinD4Value_fb_group;
        SysLogValueStoreTrigger _tempMinD4ValueStoreTrigger;
        double _tempMinD4ValuechangePercentage;
        KnxWriteGroup _knx_PressureD4Value_fb_group;
        SysLogValueStoreTrigger _PressureD4ValueStoreTrigger;
        double _PressureD4ValuechangePercentage;
        KnxWriteGroup _knx_CloudsD4Value_fb_group;
        SysLogValueStoreTrigger _CloudsD4ValueStoreTrigger;
        double _CloudsD4ValuechangePercentage;
        KnxWriteGroup _knx_HumidityD4Value_fb_group;
        SysLogValueStoreTrigger _HumidityD4ValueStoreTrigger;
        double _HumidityD4ValuechangePercentage;
        KnxWriteGroup _knx_WindD4Value_fb_group;
        SysLogValueStoreTrigger _WindD4ValueStoreTrigger;
        double _WindD4ValuechangePercentage;
        KnxWriteGroup _knx_WindDirectionD4Value_fb_group;
        SysLogValueStoreTrigger _WindDirectionD4ValueStoreTrigger;
        double _WindDirectionD4ValuechangePercentage;
        KnxWriteGroup _knx_dew_pointD4Value_fb_group;
        SysLogValueStoreTrigger _dew_pointD4ValueStoreTrigger;
        double _dew_pointD4ValuechangePercentage;
        KnxWriteGroup _knx_WeatherIDD4Value_fb_group;
        SysLogValueStoreTrigger _WeatherIDD4ValueStoreTrigger;
        double _WeatherIDD4ValuechangePercentage;
        KnxWriteGroup _knx_WeatherDescD4Value_fb_group;
        SysLogValueStoreTrigger _WeatherDescD4ValueStoreTrigger;
        double _WeatherDescD4ValuechangePercentage;
        //day5 comm obj fb

        KnxWriteGroup _knx_tempD5Value_fb_group;
        /// <summary>
        /// D5 triples, same layout as D1.
        /// </summary>
        SysLogValueStoreTrigger _tempD5ValueStoreTrigger;
        double _tempD5ValuechangePercentage;
        KnxWriteGroup _knx_tempFLD5Value_fb_group;
        SysLogValueStoreTrigger _tempFLD5ValueStoreTrigger;
        double _tempFLD5ValuechangePercentage;
        KnxWriteGroup _knx_tempMaxD5Value_fb_group;
        SysLogValueStoreTrigger _tempMaxD5ValueStoreTrigger;
        double _tempMaxD5ValuechangePercentage;
        KnxWriteGroup _knx_tempMinD5Value_fb_group;
        SysLogValueStoreTrigger _tempMinD5ValueStoreTrigger;
        double _tempMinD5ValuechangePercentage;
        KnxWriteGroup _knx_PressureD5Value_fb_group;
        SysLogValueStoreTrigger _PressureD5ValueStoreTrigger;
        double _PressureD5ValuechangePercentage;
        KnxWriteGroup _knx_CloudsD5Value_fb_group;
        SysLogValueStoreTrigger _CloudsD5ValueStoreTrigger;
        double _CloudsD5ValuechangePercentage;
        KnxWriteGroup _knx_HumidityD5Value_fb_group;
        SysLogValueStoreTrigger _HumidityD5ValueStoreTrigger;
        double _HumidityD5ValuechangePercentage;
        KnxWriteGroup _knx_WindD5Value_fb_group;
        SysLogValueStoreTrigger _WindD5ValueStoreTrigger;
        double _WindD5ValuechangePercentage;
        KnxWriteGroup _knx_WindDirectionD5Value_fb_group;
        SysLogValueStoreTrigger _WindDirectionD5ValueStoreTrigger;
        double _WindDirectionD5ValuechangePercentage;
        KnxWriteGroup _knx_dew_pointD5Value_fb_group;
        SysLogValueStoreTrigger _dew_pointD5ValueStoreTrigger;
        double _dew_pointD5ValuechangePercentage;
        KnxWriteGroup _knx_WeatherIDD5Value_fb_group;
        SysLogValueStoreTrigger _WeatherIDD5ValueStoreTrigger;
        double _WeatherIDD5ValuechangePercentage;
        KnxWriteGroup _knx_WeatherDescD5Value_fb_group;
        SysLogValueStoreTrigger _WeatherDescD5ValueStoreTrigger;
        double _WeatherDescD5ValuechangePercentage;
        //day6 comm obj fb

        KnxWriteGroup _knx_tempD6Value_fb_group;
        /// <summary>
        /// D6 triples, same layout as D1. As in every day group, Weather_Icon has no triple.
        /// </summary>
        SysLogValueStoreTrigger _tempD6ValueStoreTrigger;
        double _tempD6ValuechangePercentage;
        KnxWriteGroup _knx_tempFLD6Value_fb_group;
        SysLogValueStoreTrigger _tempFLD6ValueStoreTrigger;
        double _tempFLD6ValuechangePercentage;
        KnxWriteGroup _knx_tempMaxD6Value_fb_group;
        SysLogValueStoreTrigger _tempMaxD6ValueStoreTrigger;
        double _tempMaxD6ValuechangePercentage;
        KnxWriteGroup _knx_tempMinD6Value_fb_group;
        SysLogValueStoreTrigger _tempMinD6ValueStoreTrigger;
        double _tempMinD6ValuechangePercentage;
        KnxWriteGroup _knx_PressureD6Value_fb_group;
        SysLogValueStoreTrigger _PressureD6ValueStoreTrigger;
        double _PressureD6ValuechangePercentage;
        KnxWriteGroup _knx_CloudsD6Value_fb_group;
        SysLogValueStoreTrigger _CloudsD6ValueStoreTrigger;
        double _CloudsD6ValuechangePercentage;
        KnxWriteGroup _knx_HumidityD6Value_fb_group;
        SysLogValueStoreTrigger _HumidityD6ValueStoreTrigger;
        double _HumidityD6ValuechangePercentage;
        KnxWriteGroup _knx_WindD6Value_fb_group;
        SysLogValueStoreTrigger _WindD6ValueStoreTrigger;
        double _WindD6ValuechangePercentage;
        KnxWriteGroup _knx_WindDirectionD6Value_fb_group;
        SysLogValueStoreTrigger _WindDirectionD6ValueStoreTrigger;
        double _WindDirectionD6ValuechangePercentage;
        KnxWriteGroup _knx_dew_pointD6Value_fb_group;
        SysLogValueStoreTrigger _dew_pointD6ValueStoreTrigger;
        double _dew_pointD6ValuechangePercentage;
        KnxWriteGroup _knx_WeatherIDD6Value_fb_group;
        SysLogValueStoreTrigger _WeatherIDD6ValueStoreTrigger;
        double _WeatherIDD6ValuechangePercentage;
        KnxWriteGroup _knx_WeatherDescD6Value_fb_group;
        SysLogValueStoreTrigger _WeatherDescD6ValueStoreTrigger;
        double _WeatherDescD6ValuechangePercentage;

        /// <summary>
        /// Eight show flags, equal in count to the eight CommunicationObject groups (dinamic,
        /// Current, D1 to D6). All start false.
        /// </summary>
        bool _show_dinamic;
        /// <summary>
        /// Defaults to false.
        /// </summary>
        bool _show_current;
        /// <summary>
        /// The todayplus flags are numbered 1 to 6, the same range as the D1 to D6 group names.
        /// </summary>
        bool _show_todayplus1;
        bool _show_todayplus2;
        bool _show_todayplus3;
        bool _show_todayplus4;
        bool _show_todayplus5;
        bool _show_todayplus6;

        /// <summary>
        /// JsonIgnore leaves this field and _knx_setDay_comm_obj out of Newtonsoft.Json output and
        /// input. They are the only public fields in this class excluded that way.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _knx_refresh_comm_obj;
        [Newtonsoft.Json.JsonIgnore]
        public CommunicationObject _knx_setDay_comm_obj;
    }
}

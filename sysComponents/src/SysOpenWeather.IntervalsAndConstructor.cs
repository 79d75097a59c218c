/*
 * Sets the starting state of the SysOpenWeather partial class, which derives from SysGenericObj: a
 * public handle to a resource type, a region of TimeSpan interval fields, and a parameterless
 * constructor. Every interval field starts at the same ten-minute value, so no field differs from
 * another until other code assigns it. The constructor sets _CallEveryHour and the language, and
 * replaces Alerts with a new empty dictionary keyed by int.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using sysComponents;
using sysComponents.Resources;
using System.Xml.Serialization;
using commComponents.CustomAttributes;
using System.IO.Compression;


namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {
        /// <summary>
        /// Inside class SysOpenWeather, the bare name SysOpenWeather would resolve to this class
        /// itself, so the full sysComponents.Resources path is needed to get the resource class of
        /// the same simple name. The field is public and not readonly, so any caller can replace
        /// it.
        /// </summary>
        public Type LocalResource = typeof(sysComponents.Resources.SysOpenWeather);

        #region Alarms
        /// <summary>
        /// TimeSpan(0, 0, 10, 0) takes days, hours, minutes and seconds, so each field here is 0 d,
        /// 0 h, 10 min, 0 s, which is 600 seconds. This first group holds fourteen _dinamic_
        /// fields. None of the fields is readonly, so each can be changed on its own at run time.
        /// </summary>
        System.TimeSpan _dinamic_whats_date_showingInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_whats_showingInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_tempInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_tempMaxInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_tempMinInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_cloudsInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_dew_pointInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_humInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_pressInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_tempflInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_Weather_descInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_Weather_IDInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_windInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dinamic_winddegInterval = new System.TimeSpan(0, 0, 10, 0);

        /// <summary>
        /// This group of twelve has one interval per quantity with no D suffix. The same twelve
        /// quantities repeat below in groups D1 to D6, in the same order. The names are not
        /// uniform: _tempInterval and _windInterval lack the Value part, and the D groups spell
        /// wind as _WindDnValueInterval. A search by one pattern can therefore miss fields, and the
        /// seven groups must be kept in step by hand when a quantity is added or renamed.
        /// </summary>
        System.TimeSpan _tempInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempFLValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMaxValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMinValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _PressureValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _CloudsValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _HumidityValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _windInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindDirectionValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dew_pointValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherIDValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherDescValueInterval = new System.TimeSpan(0, 0, 10, 0);


        /// <summary>
        /// The D1 group lists the same twelve quantities in the same order as the group above, each
        /// with the same 600-second default.
        /// </summary>
        System.TimeSpan _tempD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempFLD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMaxD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMinD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _PressureD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _CloudsD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _HumidityD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindDirectionD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dew_pointD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherIDD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherDescD1ValueInterval = new System.TimeSpan(0, 0, 10, 0);

        /// <summary>
        /// The D2 group keeps the same twelve-field layout and default.
        /// </summary>
        System.TimeSpan _tempD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempFLD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMaxD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMinD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _PressureD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _CloudsD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _HumidityD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindDirectionD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dew_pointD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherIDD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherDescD2ValueInterval = new System.TimeSpan(0, 0, 10, 0);

        System.TimeSpan _tempD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempFLD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMaxD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMinD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _PressureD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _CloudsD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _HumidityD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindDirectionD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dew_pointD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherIDD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherDescD3ValueInterval = new System.TimeSpan(0, 0, 10, 0);

        System.TimeSpan _tempD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempFLD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMaxD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMinD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _PressureD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _CloudsD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _HumidityD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindDirectionD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dew_pointD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherIDD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherDescD4ValueInterval = new System.TimeSpan(0, 0, 10, 0);

        System.TimeSpan _tempD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempFLD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMaxD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMinD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _PressureD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _CloudsD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _HumidityD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindDirectionD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dew_pointD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherIDD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherDescD5ValueInterval = new System.TimeSpan(0, 0, 10, 0);

        /// <summary>
        /// D6 is the last group. That makes six D groups of twelve (72 fields), plus the 12
        /// undecorated and 14 _dinamic_ fields, for 98 intervals in all, each one 600 seconds at
        /// construction.
        /// </summary>
        System.TimeSpan _tempD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempFLD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMaxD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _tempMinD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _PressureD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _CloudsD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _HumidityD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WindDirectionD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _dew_pointD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherIDD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);
        System.TimeSpan _WeatherDescD6ValueInterval = new System.TimeSpan(0, 0, 10, 0);

        #endregion
        /// <summary>
        /// C# runs this class's field initializers first, then the SysGenericObj constructor, then
        /// this body. So the intervals and LocalResource already hold their defaults when the
        /// assignments below execute, and anything the base constructor set in _CallEveryHour,
        /// _language or Alerts is overwritten here.
        /// </summary>
        public SysOpenWeather()
        {
            // The value 40 replaces whatever _CallEveryHour held before this body ran. Any other
            // value has to be assigned after construction.
            _CallEveryHour = 40;
            // English from SysOpenWeatherAvailableLanguages is the starting language. A different
            // language has to be set after the object is built.
            _language = SysOpenWeatherAvailableLanguages.English;



            // Alerts starts as an empty Dictionary<int, SysOWMAlert> rather than null, so code
            // that reads it right after construction sees zero entries. Calling Add with a key
            // already present throws ArgumentException, whereas assigning through the indexer
            // replaces the existing alert.
            Alerts = new Dictionary<int, SysOWMAlert>();



        }
    }
}

/*
 * Declares part of SysOpenWeather, a SysGenericObj, with configuration properties for weather
 * values suffixed D4 and D5, plus the show_todayplus5 switch. The values come in repeating sets: a
 * KNX write group, a store trigger, a change percentage and an interval. Every getter returns only
 * its backing field. Every setter writes the backing field and then copies the new value as text
 * into an attribute on my_node, so the in-memory state and the node stay in step. The trigger
 * setters and show_todayplus5 also call updateProperties after writing. Every property is marked
 * Browsable(false), and its PropertyOrderAttribute sets its position, from 348 to 404.
 */
using commComponents;
using Utils;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {

        /// <summary>
        /// Change percentage for the D4 humidity value, at order 348, the lowest ordinal here. The
        /// getter never reads my_node, so an edit made directly to the node is not seen until the
        /// field is loaded again.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(348)]
        public double HumidityD4ValueChangePercentage
        {
            get
            {
                return _HumidityD4ValuechangePercentage;
            }
            set
            {
                // Only strictly positive input is accepted. Zero, negative numbers and NaN all
                // fail this comparison, so the field and the stored attribute keep their old
                // values and no exception is raised.
                if (value > 0)
                {
                    _HumidityD4ValuechangePercentage = value;
                    // The attribute holds the value cast to int, which truncates toward zero. For
                    // example, 12.7 stays 12.7 in the field but is written as "12". An input of
                    // 0.5 passes the guard yet is written as "0".
                    my_node.SetAttribute("HumidityD4Valuechange_percentage", ((int)_HumidityD4ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D4 humidity value, edited through MyTimeSpanEditor. Unlike the
        /// percentage setters, this setter has no guard, so TimeSpan.Zero and negative spans are
        /// stored as given.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(349)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan HumidityD4ValueInterval
        {
            get
            {
                return _HumidityD4ValueInterval;
            }
            set
            {
                _HumidityD4ValueInterval = value;
                // Stored as total seconds rather than as a TimeSpan string. For example, 1 minute
                // 30 seconds becomes "90" and 250 milliseconds becomes "0.25". double.ToString
                // follows the current culture, so the decimal separator can differ between
                // machines.
                my_node.SetAttribute("HumidityD4ValueInterval", _HumidityD4ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D4 wind value. It is picked through KnxGroupEditor and shown as
        /// text by KnxGroupAddressConverter.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(350)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WindD4Value_fb_group
        {
            get
            {
                return _knx_WindD4Value_fb_group;
            }
            set
            {
                _knx_WindD4Value_fb_group = value;
                // The attribute text is whatever KnxWriteGroup.ToString returns. The field is
                // assigned first, so the field and the node agree only once both lines have run.
                my_node.SetAttribute("knx_WindD4Value_fb_group", _knx_WindD4Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D4 wind value, shown as an expandable enum through
        /// MyEnumExpandableConverter.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(351)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger WindD4ValueStoreTrigger
        {
            get
            {
                return _WindD4ValueStoreTrigger;
            }
            set
            {
                _WindD4ValueStoreTrigger = value;
                // The enum is written as its underlying integer, not its name. Renumbering the
                // members of SysLogValueStoreTrigger therefore changes the meaning of numbers that
                // are already stored.
                my_node.SetAttribute("WindD4Valuetrigger", ((int)_WindD4ValueStoreTrigger).ToString());
                // updateProperties runs only after the field and the attribute both hold the new
                // trigger, so anything it reads already sees the change. Of the setters here, only
                // the trigger setters and show_todayplus5 make this call.
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D4 wind value. It uses the same positive-only guard and int
        /// truncation as the humidity percentage.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(352)]
        public double WindD4ValueChangePercentage
        {
            get
            {
                return _WindD4ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _WindD4ValuechangePercentage = value;
                    // The attribute key uses lowercase "change" and an underscore, unlike the
                    // property name. Any code that reads the node back must use this exact key,
                    // and renaming the property leaves the key unchanged.
                    my_node.SetAttribute("WindD4Valuechange_percentage", ((int)_WindD4ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D4 wind value, stored in seconds under the key "WindD4ValueInterval",
        /// which matches the property name.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(353)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan WindD4ValueInterval
        {
            get
            {
                return _WindD4ValueInterval;
            }
            set
            {
                _WindD4ValueInterval = value;
                // Assigning the same span again still rewrites the attribute, because the setter
                // does not compare it with the old value.
                my_node.SetAttribute("WindD4ValueInterval", _WindD4ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D4 wind direction value. Like every group setter here, it does
        /// not call updateProperties.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(354)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WindDirectionD4Value_fb_group
        {
            get
            {
                return _knx_WindDirectionD4Value_fb_group;
            }
            set
            {
                _knx_WindDirectionD4Value_fb_group = value;
                my_node.SetAttribute("knx_WindDirectionD4Value_fb_group", _knx_WindDirectionD4Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for D4 wind direction. Its attributes are listed in a different order from
        /// the other triggers, which does not change how the property behaves.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrderAttribute(355)]
        public SysLogValueStoreTrigger WindDirectionD4ValueStoreTrigger
        {
            get
            {
                return _WindDirectionD4ValueStoreTrigger;
            }
            set
            {
                _WindDirectionD4ValueStoreTrigger = value;
                // The key drops "Store" and lowercases "trigger", so the property name cannot be
                // used as the key.
                my_node.SetAttribute("WindDirectionD4Valuetrigger", ((int)_WindDirectionD4ValueStoreTrigger).ToString());
                // The grid refresh follows the same order as the other triggers: field, then
                // attribute, then updateProperties.
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for D4 wind direction. The guard and truncation are the same for every
        /// kind of value, whatever unit that value uses.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(356)]
        public double WindDirectionD4ValueChangePercentage
        {
            get
            {
                return _WindDirectionD4ValuechangePercentage;
            }
            set
            {
                // For example, setting 5 and then -3 leaves 5 in both the field and the attribute,
                // because the second call skips this block.
                if (value > 0)
                {
                    _WindDirectionD4ValuechangePercentage = value;
                    my_node.SetAttribute("WindDirectionD4Valuechange_percentage", ((int)_WindDirectionD4ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for D4 wind direction, persisted as a seconds count.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(357)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan WindDirectionD4ValueInterval
        {
            get
            {
                return _WindDirectionD4ValueInterval;
            }
            set
            {
                _WindDirectionD4ValueInterval = value;
                my_node.SetAttribute("WindDirectionD4ValueInterval", _WindDirectionD4ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D4 dew point value. This set of names uses lowercase with an
        /// underscore, and its keys follow the same spelling.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(358)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dew_pointD4Value_fb_group
        {
            get
            {
                return _knx_dew_pointD4Value_fb_group;
            }
            set
            {
                _knx_dew_pointD4Value_fb_group = value;
                my_node.SetAttribute("knx_dew_pointD4Value_fb_group", _knx_dew_pointD4Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D4 dew point, stored as an integer under
        /// "dew_pointD4Valuetrigger".
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(359)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger dew_pointD4ValueStoreTrigger
        {
            get
            {
                return _dew_pointD4ValueStoreTrigger;
            }
            set
            {
                _dew_pointD4ValueStoreTrigger = value;
                // The cast to int is needed because SetAttribute receives text. Without the cast,
                // ToString would write the member name instead of its number.
                my_node.SetAttribute("dew_pointD4Valuetrigger", ((int)_dew_pointD4ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D4 dew point. Values from 0 up to but not including 1 are
        /// accepted but written as "0".
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(360)]
        public double dew_pointD4ValueChangePercentage
        {
            get
            {
                return _dew_pointD4ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _dew_pointD4ValuechangePercentage = value;
                    my_node.SetAttribute("dew_pointD4Valuechange_percentage", ((int)_dew_pointD4ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D4 dew point. A fractional number of seconds keeps its fraction in the
        /// attribute.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(361)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan dew_pointD4ValueInterval
        {
            get
            {
                return _dew_pointD4ValueInterval;
            }
            set
            {
                _dew_pointD4ValueInterval = value;
                my_node.SetAttribute("dew_pointD4ValueInterval", _dew_pointD4ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D4 weather identifier value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(362)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WeatherIDD4Value_fb_group
        {
            get
            {
                return _knx_WeatherIDD4Value_fb_group;
            }
            set
            {
                _knx_WeatherIDD4Value_fb_group = value;
                my_node.SetAttribute("knx_WeatherIDD4Value_fb_group", _knx_WeatherIDD4Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D4 weather identifier. Setting it calls updateProperties again
        /// even when the value is unchanged.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(363)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger WeatherIDD4ValueStoreTrigger
        {
            get
            {
                return _WeatherIDD4ValueStoreTrigger;
            }
            set
            {
                _WeatherIDD4ValueStoreTrigger = value;
                my_node.SetAttribute("WeatherIDD4Valuetrigger", ((int)_WeatherIDD4ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D4 weather identifier, with the same positive-only rule and
        /// int truncation as the other percentages.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(364)]
        public double WeatherIDD4ValueChangePercentage
        {
            get
            {
                return _WeatherIDD4ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _WeatherIDD4ValuechangePercentage = value;
                    my_node.SetAttribute("WeatherIDD4Valuechange_percentage", ((int)_WeatherIDD4ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D4 weather identifier, persisted in seconds.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(365)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan WeatherIDD4ValueInterval
        {
            get
            {
                return _WeatherIDD4ValueInterval;
            }
            set
            {
                _WeatherIDD4ValueInterval = value;
                my_node.SetAttribute("WeatherIDD4ValueInterval", _WeatherIDD4ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D4 weather description value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(366)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WeatherDescD4Value_fb_group
        {
            get
            {
                return _knx_WeatherDescD4Value_fb_group;
            }
            set
            {
                _knx_WeatherDescD4Value_fb_group = value;
                my_node.SetAttribute("knx_WeatherDescD4Value_fb_group", _knx_WeatherDescD4Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D4 weather description, written as its integer value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(367)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger WeatherDescD4ValueStoreTrigger
        {
            get
            {
                return _WeatherDescD4ValueStoreTrigger;
            }
            set
            {
                _WeatherDescD4ValueStoreTrigger = value;
                my_node.SetAttribute("WeatherDescD4Valuetrigger", ((int)_WeatherDescD4ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D4 weather description. Nothing in this setter limits the
        /// value to a maximum.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(368)]
        public double WeatherDescD4ValueChangePercentage
        {
            get
            {
                return _WeatherDescD4ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _WeatherDescD4ValuechangePercentage = value;
                    my_node.SetAttribute("WeatherDescD4Valuechange_percentage", ((int)_WeatherDescD4ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D4 weather description, at order 369, the last D4 ordinal in this part.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(369)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan WeatherDescD4ValueInterval
        {
            get
            {
                return _WeatherDescD4ValueInterval;
            }
            set
            {
                _WeatherDescD4ValueInterval = value;
                my_node.SetAttribute("WeatherDescD4ValueInterval", _WeatherDescD4ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// Switch shown through MyBoolConverter, at order 379. The orders 370 to 378 are not used
        /// by any property here.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(379)]
        public bool show_todayplus5
        {
            get
            {
                return _show_todayplus5;
            }
            set
            {
                _show_todayplus5 = value;
                // The value is written by reading the property back after assignment, so it is the
                // stored field that is serialized. bool.ToString produces "True" or "False".
                my_node.SetAttribute("show_todayplus5", show_todayplus5.ToString());
                // Like the trigger setters, this calls updateProperties after the node is written.
                updateProperties();
            }
        }


        /// <summary>
        /// KNX write group for the D5 temperature value, at order 380, the first D5 ordinal.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(380)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempD5Value_fb_group
        {
            get
            {
                return _knx_tempD5Value_fb_group;
            }
            set
            {
                _knx_tempD5Value_fb_group = value;
                my_node.SetAttribute("knx_tempD5Value_fb_group", _knx_tempD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 temperature value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(381)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger tempD5ValueStoreTrigger
        {
            get
            {
                return _tempD5ValueStoreTrigger;
            }
            set
            {
                // The field is set before the attribute and the refresh, so updateProperties sees
                // the new trigger through either the field or the node.
                _tempD5ValueStoreTrigger = value;
                my_node.SetAttribute("tempD5Valuetrigger", ((int)_tempD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D5 temperature. For example, 2.9 is stored as 2.9 but written
        /// as "2".
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(382)]
        public double tempD5ValueChangePercentage
        {
            get
            {
                return _tempD5ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _tempD5ValuechangePercentage = value;
                    my_node.SetAttribute("tempD5Valuechange_percentage", ((int)_tempD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 temperature, stored as total seconds.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(383)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan tempD5ValueInterval
        {
            get
            {
                return _tempD5ValueInterval;
            }
            set
            {
                _tempD5ValueInterval = value;
                my_node.SetAttribute("tempD5ValueInterval", _tempD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D5 value whose name carries the FL suffix.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(384)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempFLD5Value_fb_group
        {
            get
            {
                return _knx_tempFLD5Value_fb_group;
            }
            set
            {
                _knx_tempFLD5Value_fb_group = value;
                my_node.SetAttribute("knx_tempFLD5Value_fb_group", _knx_tempFLD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the FL D5 value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(385)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger tempFLD5ValueStoreTrigger
        {
            get
            {
                return _tempFLD5ValueStoreTrigger;
            }
            set
            {
                _tempFLD5ValueStoreTrigger = value;
                my_node.SetAttribute("tempFLD5Valuetrigger", ((int)_tempFLD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the FL D5 value. Non-positive input is silently ignored.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(386)]
        public double tempFLD5ValueChangePercentage
        {
            get
            {
                return _tempFLD5ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _tempFLD5ValuechangePercentage = value;
                    my_node.SetAttribute("tempFLD5Valuechange_percentage", ((int)_tempFLD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the FL D5 value, persisted in seconds.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(387)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan tempFLD5ValueInterval
        {
            get
            {
                return _tempFLD5ValueInterval;
            }
            set
            {
                _tempFLD5ValueInterval = value;
                my_node.SetAttribute("tempFLD5ValueInterval", _tempFLD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D5 maximum temperature value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(388)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempMaxD5Value_fb_group
        {
            get
            {
                return _knx_tempMaxD5Value_fb_group;
            }
            set
            {
                _knx_tempMaxD5Value_fb_group = value;
                my_node.SetAttribute("knx_tempMaxD5Value_fb_group", _knx_tempMaxD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 maximum temperature.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(389)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger tempMaxD5ValueStoreTrigger
        {
            get
            {
                return _tempMaxD5ValueStoreTrigger;
            }
            set
            {
                _tempMaxD5ValueStoreTrigger = value;
                my_node.SetAttribute("tempMaxD5Valuetrigger", ((int)_tempMaxD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D5 maximum temperature, with the same guard and truncation as
        /// the others.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(390)]
        public double tempMaxD5ValueChangePercentage
        {
            get
            {
                return _tempMaxD5ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _tempMaxD5ValuechangePercentage = value;
                    my_node.SetAttribute("tempMaxD5Valuechange_percentage", ((int)_tempMaxD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 maximum temperature.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(391)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan tempMaxD5ValueInterval
        {
            get
            {
                return _tempMaxD5ValueInterval;
            }
            set
            {
                _tempMaxD5ValueInterval = value;
                my_node.SetAttribute("tempMaxD5ValueInterval", _tempMaxD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D5 minimum temperature value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(392)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempMinD5Value_fb_group
        {
            get
            {
                return _knx_tempMinD5Value_fb_group;
            }
            set
            {
                _knx_tempMinD5Value_fb_group = value;
                my_node.SetAttribute("knx_tempMinD5Value_fb_group", _knx_tempMinD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 minimum temperature.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(393)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger tempMinD5ValueStoreTrigger
        {
            get
            {
                return _tempMinD5ValueStoreTrigger;
            }
            set
            {
                _tempMinD5ValueStoreTrigger = value;
                my_node.SetAttribute("tempMinD5Valuetrigger", ((int)_tempMinD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D5 minimum temperature.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(394)]
        public double tempMinD5ValueChangePercentage
        {
            get
            {
                return _tempMinD5ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _tempMinD5ValuechangePercentage = value;
                    my_node.SetAttribute("tempMinD5Valuechange_percentage", ((int)_tempMinD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 minimum temperature. As with every interval here, negative spans are
        /// written as negative seconds.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(395)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan tempMinD5ValueInterval
        {
            get
            {
                return _tempMinD5ValueInterval;
            }
            set
            {
                _tempMinD5ValueInterval = value;
                my_node.SetAttribute("tempMinD5ValueInterval", _tempMinD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D5 pressure value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(396)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_PressureD5Value_fb_group
        {
            get
            {
                return _knx_PressureD5Value_fb_group;
            }
            set
            {
                _knx_PressureD5Value_fb_group = value;
                my_node.SetAttribute("knx_PressureD5Value_fb_group", _knx_PressureD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 pressure value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(397)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger PressureD5ValueStoreTrigger
        {
            get
            {
                return _PressureD5ValueStoreTrigger;
            }
            set
            {
                _PressureD5ValueStoreTrigger = value;
                my_node.SetAttribute("PressureD5Valuetrigger", ((int)_PressureD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D5 pressure. Only the integer part reaches my_node.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(398)]
        public double PressureD5ValueChangePercentage
        {
            get
            {
                return _PressureD5ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _PressureD5ValuechangePercentage = value;
                    my_node.SetAttribute("PressureD5Valuechange_percentage", ((int)_PressureD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 pressure value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(399)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan PressureD5ValueInterval
        {
            get
            {
                return _PressureD5ValueInterval;
            }
            set
            {
                _PressureD5ValueInterval = value;
                my_node.SetAttribute("PressureD5ValueInterval", _PressureD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D5 clouds value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(400)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_CloudsD5Value_fb_group
        {
            get
            {
                return _knx_CloudsD5Value_fb_group;
            }
            set
            {
                _knx_CloudsD5Value_fb_group = value;
                my_node.SetAttribute("knx_CloudsD5Value_fb_group", _knx_CloudsD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 clouds value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(401)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger CloudsD5ValueStoreTrigger
        {
            get
            {
                return _CloudsD5ValueStoreTrigger;
            }
            set
            {
                _CloudsD5ValueStoreTrigger = value;
                my_node.SetAttribute("CloudsD5Valuetrigger", ((int)_CloudsD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change percentage for the D5 clouds value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(402)]
        public double CloudsD5ValueChangePercentage
        {
            get
            {
                return _CloudsD5ValuechangePercentage;
            }
            set
            {
                if (value > 0)
                {
                    _CloudsD5ValuechangePercentage = value;
                    my_node.SetAttribute("CloudsD5Valuechange_percentage", ((int)_CloudsD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 clouds value, persisted in seconds.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(403)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan CloudsD5ValueInterval
        {
            get
            {
                return _CloudsD5ValueInterval;
            }
            set
            {
                _CloudsD5ValueInterval = value;
                my_node.SetAttribute("CloudsD5ValueInterval", _CloudsD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX write group for the D5 humidity value, at order 404, the highest ordinal in this
        /// part. No trigger, percentage or interval for this value is declared here.
        /// </summary>
        [Browsable(false)]
        [PropertyOrderAttribute(404)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_HumidityD5Value_fb_group
        {
            get
            {
                return _knx_HumidityD5Value_fb_group;
            }
            set
            {
                _knx_HumidityD5Value_fb_group = value;
                my_node.SetAttribute("knx_HumidityD5Value_fb_group", _knx_HumidityD5Value_fb_group.ToString());
            }
        }
    }
}

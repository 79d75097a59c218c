/*
 * Keeps per-quantity settings for the D3 and D4 groups as paired state: a private backing field
 * that the getter returns, and an attribute on my_node that the setter rewrites as text. Because
 * every accepted write goes through a setter, the node always holds the last accepted value of
 * each property. Four kinds of setting repeat for each quantity: a KNX write group stored through
 * ToString, a store trigger stored as its integer value, a change percentage stored as a truncated
 * integer, and an interval stored as total seconds. Trigger and show setters also call
 * updateProperties after writing, and percentage setters drop any value that is not positive.
 */
using System;
using commComponents;
using Utils;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Timers;

namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {
        #region Historical Data
        #region Historical Data D3
        /// <summary>
        /// Browsable(false) keeps this out of a default property-grid listing. PropertyOrder 291
        /// fixes its position among the D3 settings, which climb one by one up to 311.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(291)]
        public TimeSpan HumidityD3ValueInterval
        {
            // The getter returns only the field and never reads my_node back, so field and node
            // agree only as long as every change goes through the setter.
            get { return _HumidityD3ValueInterval; }
            set
            {
                // The field is assigned before the attribute is written, so the text below always
                // reflects the new interval.
                _HumidityD3ValueInterval = value;
                // Stored as total seconds rather than as a TimeSpan string. For example, 1 hour 30
                // minutes becomes "5400", and 90.5 seconds becomes "90.5" because TotalSeconds is
                // a double.
                my_node.SetAttribute("HumidityD3ValueInterval", _HumidityD3ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// KnxGroupEditor and KnxGroupAddressConverter supply the grid editor and the text
        /// conversion for the group address, so they apply whenever the property is shown in a
        /// grid.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(292)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WindD3Value_fb_group
        {
            get { return _knx_WindD3Value_fb_group; }
            set
            {
                _knx_WindD3Value_fb_group = value;
                // The group is stored through its own ToString, so the attribute holds whatever
                // text KnxWriteGroup produces. Here the node key matches the property name
                // exactly, including the knx_ prefix.
                my_node.SetAttribute("knx_WindD3Value_fb_group", _knx_WindD3Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// MyEnumExpandableConverter controls how the trigger enum appears and is edited in the
        /// grid. The node key written below, "WindD3Valuetrigger", drops "Store" and uses a
        /// lower-case t, so any lookup in my_node has to use that key, not the property name.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(293)]
        public SysLogValueStoreTrigger WindD3ValueStoreTrigger
        {
            get { return _WindD3ValueStoreTrigger; }
            set
            {
                _WindD3ValueStoreTrigger = value;
                // The cast stores the enum's numeric value rather than its name. Renaming an enum
                // member leaves stored attributes valid, but renumbering or reordering members
                // changes what an existing number means.
                my_node.SetAttribute("WindD3Valuetrigger", ((int)_WindD3ValueStoreTrigger).ToString());
                // updateProperties runs only after both the field and the attribute hold the new
                // trigger, so it sees the same value in either place. Of the setters in this part,
                // only the trigger and show setters call it.
                updateProperties();
            }
        }
        /// <summary>
        /// The double field keeps full precision, while the node receives only the integer part.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(294)]
        public double WindD3ValueChangePercentage
        {
            get { return _WindD3ValuechangePercentage; }
            set
            {
                // Zero, negative values and NaN all fail this test (NaN compares false with
                // everything), so they are dropped silently. The field and the attribute keep
                // their previous contents and no exception is raised.
                if (value > 0)
                {
                    _WindD3ValuechangePercentage = value;
                    // The (int) cast truncates toward zero. Setting 12.9 leaves the getter
                    // returning 12.9 but writes "12". A value such as 0.5 passes the check above
                    // yet is written as "0".
                    my_node.SetAttribute("WindD3Valuechange_percentage", ((int)_WindD3ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// Uses the same editor and seconds-based storage as the humidity interval above, but under
        /// its own key.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(295)]
        public TimeSpan WindD3ValueInterval
        {
            get { return _WindD3ValueInterval; }
            set
            {
                _WindD3ValueInterval = value;
                // A 15-minute interval writes "900" under "WindD3ValueInterval".
                my_node.SetAttribute("WindD3ValueInterval", _WindD3ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address slot for wind direction, edited and converted in the same way as the other
        /// KNX groups.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(296)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WindDirectionD3Value_fb_group
        {
            get { return _knx_WindDirectionD3Value_fb_group; }
            set
            {
                _knx_WindDirectionD3Value_fb_group = value;
                // The key repeats the property name, so renaming the property without changing
                // this literal would make the two diverge.
                my_node.SetAttribute("knx_WindDirectionD3Value_fb_group", _knx_WindDirectionD3Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// As with every trigger here, the node key ends in "Valuetrigger" and drops "Store".
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(297)]
        public SysLogValueStoreTrigger WindDirectionD3ValueStoreTrigger
        {
            get { return _WindDirectionD3ValueStoreTrigger; }
            set
            {
                _WindDirectionD3ValueStoreTrigger = value;
                my_node.SetAttribute("WindDirectionD3Valuetrigger", ((int)_WindDirectionD3ValueStoreTrigger).ToString());
                // Called last, so updateProperties observes a field and an attribute that agree on
                // the new trigger.
                updateProperties();
            }
        }
        [Browsable(false)]
        [PropertyOrder(298)]
        public double WindDirectionD3ValueChangePercentage
        {
            get { return _WindDirectionD3ValuechangePercentage; }
            set
            {
                // Same positive-only guard: setting 0 to clear the threshold has no effect, and
                // the old value stays.
                if (value > 0)
                {
                    _WindDirectionD3ValuechangePercentage = value;
                    // A setting of 5.0 stays 5.0 in the field and becomes "5" in the attribute.
                    // The key spells "Valuechange_percentage", unlike the property name's
                    // "ValueChangePercentage".
                    my_node.SetAttribute("WindDirectionD3Valuechange_percentage", ((int)_WindDirectionD3ValuechangePercentage).ToString());
                }
            }
        }
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(299)]
        public TimeSpan WindDirectionD3ValueInterval
        {
            get { return _WindDirectionD3ValueInterval; }
            set
            {
                _WindDirectionD3ValueInterval = value;
                // There is no lower bound here, unlike the percentage setters. TimeSpan.Zero
                // writes "0", and a negative span of 30 seconds writes "-30".
                my_node.SetAttribute("WindDirectionD3ValueInterval", _WindDirectionD3ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Dew point group address; the stored key keeps the underscore in "dew_point".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(300)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dew_pointD3Value_fb_group
        {
            get { return _knx_dew_pointD3Value_fb_group; }
            set
            {
                _knx_dew_pointD3Value_fb_group = value;
                my_node.SetAttribute("knx_dew_pointD3Value_fb_group", _knx_dew_pointD3Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Trigger for dew point, stored under "dew_pointD3Valuetrigger".
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(301)]
        public SysLogValueStoreTrigger dew_pointD3ValueStoreTrigger
        {
            get { return _dew_pointD3ValueStoreTrigger; }
            set
            {
                _dew_pointD3ValueStoreTrigger = value;
                my_node.SetAttribute("dew_pointD3Valuetrigger", ((int)_dew_pointD3ValueStoreTrigger).ToString());
                // The node is written before this call, so updateProperties sees the new dew point
                // trigger in the attribute as well as in the field.
                updateProperties();
            }
        }
        /// <summary>
        /// Dew point change threshold; a setting of 2.25 is kept as 2.25 but written as "2".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(302)]
        public double dew_pointD3ValueChangePercentage
        {
            get { return _dew_pointD3ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _dew_pointD3ValuechangePercentage = value;
                    my_node.SetAttribute("dew_pointD3Valuechange_percentage", ((int)_dew_pointD3ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// Dew point interval; the editor is MyTimeSpanEditor, while storage is plain seconds.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(303)]
        public TimeSpan dew_pointD3ValueInterval
        {
            get { return _dew_pointD3ValueInterval; }
            set
            {
                _dew_pointD3ValueInterval = value;
                // For example, 10 minutes is written as "600".
                my_node.SetAttribute("dew_pointD3ValueInterval", _dew_pointD3ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address for the weather ID value; its node key keeps the "knx_" prefix like the
        /// other group keys.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(304)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WeatherIDD3Value_fb_group
        {
            get { return _knx_WeatherIDD3Value_fb_group; }
            set
            {
                _knx_WeatherIDD3Value_fb_group = value;
                my_node.SetAttribute("knx_WeatherIDD3Value_fb_group", _knx_WeatherIDD3Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Weather ID trigger, converted for the grid by MyEnumExpandableConverter.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(305)]
        public SysLogValueStoreTrigger WeatherIDD3ValueStoreTrigger
        {
            get { return _WeatherIDD3ValueStoreTrigger; }
            set
            {
                _WeatherIDD3ValueStoreTrigger = value;
                // The enum is written as a number, so the attribute carries no member name.
                my_node.SetAttribute("WeatherIDD3Valuetrigger", ((int)_WeatherIDD3ValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Weather ID threshold; non-positive input is ignored, as in the other percentage setters.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(306)]
        public double WeatherIDD3ValueChangePercentage
        {
            get { return _WeatherIDD3ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _WeatherIDD3ValuechangePercentage = value;
                    // Truncation means 99.99 is written as "99".
                    my_node.SetAttribute("WeatherIDD3Valuechange_percentage", ((int)_WeatherIDD3ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// Weather ID interval, ordered 307.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(307)]
        public TimeSpan WeatherIDD3ValueInterval
        {
            get { return _WeatherIDD3ValueInterval; }
            set
            {
                _WeatherIDD3ValueInterval = value;
                // Three hours are written as "10800".
                my_node.SetAttribute("WeatherIDD3ValueInterval", _WeatherIDD3ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address for the weather description value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(308)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WeatherDescD3Value_fb_group
        {
            get { return _knx_WeatherDescD3Value_fb_group; }
            set
            {
                _knx_WeatherDescD3Value_fb_group = value;
                my_node.SetAttribute("knx_WeatherDescD3Value_fb_group", _knx_WeatherDescD3Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Weather description trigger, ordered 309.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(309)]
        public SysLogValueStoreTrigger WeatherDescD3ValueStoreTrigger
        {
            get { return _WeatherDescD3ValueStoreTrigger; }
            set
            {
                _WeatherDescD3ValueStoreTrigger = value;
                // A member whose numeric value is 0 is written as "0" under this key.
                my_node.SetAttribute("WeatherDescD3Valuetrigger", ((int)_WeatherDescD3ValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// The positive-only check applies here as well, so a threshold for this value cannot be
        /// set to zero or below.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(310)]
        public double WeatherDescD3ValueChangePercentage
        {
            get { return _WeatherDescD3ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _WeatherDescD3ValuechangePercentage = value;
                    // A setting of 1.9 leaves the field at 1.9 and writes "1".
                    my_node.SetAttribute("WeatherDescD3Valuechange_percentage", ((int)_WeatherDescD3ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// Last D3 entry at PropertyOrder 311.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(311)]
        public TimeSpan WeatherDescD3ValueInterval
        {
            get { return _WeatherDescD3ValueInterval; }
            set
            {
                _WeatherDescD3ValueInterval = value;
                // A 45-second interval writes "45".
                my_node.SetAttribute("WeatherDescD3ValueInterval", _WeatherDescD3ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion
        #region Historical Data D4
        /// <summary>
        /// PropertyOrder jumps from 311 to 321 here. MyBoolConverter handles how the flag is shown
        /// and edited in the grid.
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(false)]
        [PropertyOrder(321)]
        public bool show_todayplus4
        {
            get { return _show_todayplus4; }
            set
            {
                // The field is set first because the next line reads it back through the property
                // getter.
                _show_todayplus4 = value;
                // bool.ToString writes "True" or "False", so the attribute holds those words
                // rather than 1 or 0.
                my_node.SetAttribute("show_todayplus4", show_todayplus4.ToString());
                // Like the trigger setters, toggling this flag calls updateProperties after both
                // the field and the attribute are updated.
                updateProperties();
            }
        }
        /// <summary>
        /// First KNX group of the D4 block, at order 322.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(322)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempD4Value_fb_group
        {
            get { return _knx_tempD4Value_fb_group; }
            set
            {
                _knx_tempD4Value_fb_group = value;
                // The group is stored through its ToString under "knx_tempD4Value_fb_group".
                my_node.SetAttribute("knx_tempD4Value_fb_group", _knx_tempD4Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// D4 triggers follow the same pattern as D3: integer storage plus a call to
        /// updateProperties.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(323)]
        public SysLogValueStoreTrigger tempD4ValueStoreTrigger
        {
            get { return _tempD4ValueStoreTrigger; }
            set
            {
                _tempD4ValueStoreTrigger = value;
                // Key "tempD4Valuetrigger"; the property name carries "StoreTrigger" instead.
                my_node.SetAttribute("tempD4Valuetrigger", ((int)_tempD4ValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// D4 temperature threshold, positive only.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(324)]
        public double tempD4ValueChangePercentage
        {
            get { return _tempD4ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _tempD4ValuechangePercentage = value;
                    // A setting of 3.5 writes "3".
                    my_node.SetAttribute("tempD4Valuechange_percentage", ((int)_tempD4ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// The D4 temperature interval is persisted in seconds.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(325)]
        public TimeSpan tempD4ValueInterval
        {
            get { return _tempD4ValueInterval; }
            set
            {
                _tempD4ValueInterval = value;
                // Two hours are written as "7200".
                my_node.SetAttribute("tempD4ValueInterval", _tempD4ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address for the tempFL D4 value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(326)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempFLD4Value_fb_group
        {
            get { return _knx_tempFLD4Value_fb_group; }
            set
            {
                _knx_tempFLD4Value_fb_group = value;
                my_node.SetAttribute("knx_tempFLD4Value_fb_group", _knx_tempFLD4Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Trigger for the tempFL value.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(327)]
        public SysLogValueStoreTrigger tempFLD4ValueStoreTrigger
        {
            get { return _tempFLD4ValueStoreTrigger; }
            set
            {
                _tempFLD4ValueStoreTrigger = value;
                my_node.SetAttribute("tempFLD4Valuetrigger", ((int)_tempFLD4ValueStoreTrigger).ToString());
                // Runs after the attribute is written, the same as every other trigger setter
                // here.
                updateProperties();
            }
        }
        /// <summary>
        /// A negative threshold such as -1 is ignored, and the previous value stays.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(328)]
        public double tempFLD4ValueChangePercentage
        {
            get { return _tempFLD4ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _tempFLD4ValuechangePercentage = value;
                    // A setting of 7.8 writes "7".
                    my_node.SetAttribute("tempFLD4Valuechange_percentage", ((int)_tempFLD4ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// tempFL interval, ordered 329.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(329)]
        public TimeSpan tempFLD4ValueInterval
        {
            get { return _tempFLD4ValueInterval; }
            set
            {
                _tempFLD4ValueInterval = value;
                // One day is written as "86400".
                my_node.SetAttribute("tempFLD4ValueInterval", _tempFLD4ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address for the tempMax D4 value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(330)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempMaxD4Value_fb_group
        {
            get { return _knx_tempMaxD4Value_fb_group; }
            set
            {
                _knx_tempMaxD4Value_fb_group = value;
                my_node.SetAttribute("knx_tempMaxD4Value_fb_group", _knx_tempMaxD4Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Trigger for tempMax; it is stored under "tempMaxD4Valuetrigger".
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(331)]
        public SysLogValueStoreTrigger tempMaxD4ValueStoreTrigger
        {
            get { return _tempMaxD4ValueStoreTrigger; }
            set
            {
                _tempMaxD4ValueStoreTrigger = value;
                my_node.SetAttribute("tempMaxD4Valuetrigger", ((int)_tempMaxD4ValueStoreTrigger).ToString());
                // Called only after the new trigger has been written to my_node.
                updateProperties();
            }
        }
        /// <summary>
        /// tempMax threshold; NaN is rejected because NaN &gt; 0 is false.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(332)]
        public double tempMaxD4ValueChangePercentage
        {
            get { return _tempMaxD4ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _tempMaxD4ValuechangePercentage = value;
                    // A setting of 10 is written as "10", and 10.4 is also written as "10".
                    my_node.SetAttribute("tempMaxD4Valuechange_percentage", ((int)_tempMaxD4ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// tempMax interval, ordered 333.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(333)]
        public TimeSpan tempMaxD4ValueInterval
        {
            get { return _tempMaxD4ValueInterval; }
            set
            {
                _tempMaxD4ValueInterval = value;
                // Fractional seconds survive as text: 1.25 seconds writes "1.25".
                my_node.SetAttribute("tempMaxD4ValueInterval", _tempMaxD4ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address for the tempMin D4 value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(334)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempMinD4Value_fb_group
        {
            get { return _knx_tempMinD4Value_fb_group; }
            set
            {
                _knx_tempMinD4Value_fb_group = value;
                my_node.SetAttribute("knx_tempMinD4Value_fb_group", _knx_tempMinD4Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Trigger for tempMin.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(335)]
        public SysLogValueStoreTrigger tempMinD4ValueStoreTrigger
        {
            get { return _tempMinD4ValueStoreTrigger; }
            set
            {
                _tempMinD4ValueStoreTrigger = value;
                my_node.SetAttribute("tempMinD4Valuetrigger", ((int)_tempMinD4ValueStoreTrigger).ToString());
                // Same ordering as the other trigger setters: field, then attribute, then
                // updateProperties.
                updateProperties();
            }
        }
        /// <summary>
        /// tempMin threshold, positive only.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(336)]
        public double tempMinD4ValueChangePercentage
        {
            get { return _tempMinD4ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _tempMinD4ValuechangePercentage = value;
                    // A setting of 0.9 passes the guard but is written as "0".
                    my_node.SetAttribute("tempMinD4Valuechange_percentage", ((int)_tempMinD4ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// tempMin interval, ordered 337.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(337)]
        public TimeSpan tempMinD4ValueInterval
        {
            get { return _tempMinD4ValueInterval; }
            set
            {
                _tempMinD4ValueInterval = value;
                // Five minutes are written as "300".
                my_node.SetAttribute("tempMinD4ValueInterval", _tempMinD4ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address for the D4 pressure value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(338)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_PressureD4Value_fb_group
        {
            get { return _knx_PressureD4Value_fb_group; }
            set
            {
                _knx_PressureD4Value_fb_group = value;
                my_node.SetAttribute("knx_PressureD4Value_fb_group", _knx_PressureD4Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Pressure trigger, ordered 339.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(339)]
        public SysLogValueStoreTrigger PressureD4ValueStoreTrigger
        {
            get { return _PressureD4ValueStoreTrigger; }
            set
            {
                _PressureD4ValueStoreTrigger = value;
                my_node.SetAttribute("PressureD4Valuetrigger", ((int)_PressureD4ValueStoreTrigger).ToString());
                // updateProperties runs after every pressure trigger write, even when the value is
                // unchanged.
                updateProperties();
            }
        }
        /// <summary>
        /// Pressure threshold; only positive values are stored.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(340)]
        public double PressureD4ValueChangePercentage
        {
            get { return _PressureD4ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _PressureD4ValuechangePercentage = value;
                    // A setting of 4.999 writes "4".
                    my_node.SetAttribute("PressureD4Valuechange_percentage", ((int)_PressureD4ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// Pressure interval, ordered 341.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(341)]
        public TimeSpan PressureD4ValueInterval
        {
            get { return _PressureD4ValueInterval; }
            set
            {
                _PressureD4ValueInterval = value;
                // Thirty minutes are written as "1800".
                my_node.SetAttribute("PressureD4ValueInterval", _PressureD4ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address for the D4 clouds value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(342)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_CloudsD4Value_fb_group
        {
            get { return _knx_CloudsD4Value_fb_group; }
            set
            {
                _knx_CloudsD4Value_fb_group = value;
                my_node.SetAttribute("knx_CloudsD4Value_fb_group", _knx_CloudsD4Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Clouds trigger, ordered 343.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(343)]
        public SysLogValueStoreTrigger CloudsD4ValueStoreTrigger
        {
            get { return _CloudsD4ValueStoreTrigger; }
            set
            {
                _CloudsD4ValueStoreTrigger = value;
                my_node.SetAttribute("CloudsD4Valuetrigger", ((int)_CloudsD4ValueStoreTrigger).ToString());
                // As elsewhere, the attribute is already written when updateProperties is called.
                updateProperties();
            }
        }
        /// <summary>
        /// Clouds threshold; 0 is rejected by the guard below.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(344)]
        public double CloudsD4ValueChangePercentage
        {
            get { return _CloudsD4ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    _CloudsD4ValuechangePercentage = value;
                    // A setting of 20.5 writes "20".
                    my_node.SetAttribute("CloudsD4Valuechange_percentage", ((int)_CloudsD4ValuechangePercentage).ToString());
                }
            }
        }
        /// <summary>
        /// Clouds interval, ordered 345.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(345)]
        public TimeSpan CloudsD4ValueInterval
        {
            get { return _CloudsD4ValueInterval; }
            set
            {
                _CloudsD4ValueInterval = value;
                // Twelve hours are written as "43200".
                my_node.SetAttribute("CloudsD4ValueInterval", _CloudsD4ValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Group address for the D4 humidity value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(346)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_HumidityD4Value_fb_group
        {
            get { return _knx_HumidityD4Value_fb_group; }
            set
            {
                _knx_HumidityD4Value_fb_group = value;
                my_node.SetAttribute("knx_HumidityD4Value_fb_group", _knx_HumidityD4Value_fb_group.ToString());
            }
        }
        /// <summary>
        /// Humidity trigger at order 347, the last entry in this D4 block.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(false)]
        [PropertyOrder(347)]
        public SysLogValueStoreTrigger HumidityD4ValueStoreTrigger
        {
            get { return _HumidityD4ValueStoreTrigger; }
            set
            {
                _HumidityD4ValueStoreTrigger = value;
                // The key "HumidityD4Valuetrigger" follows the same shortened pattern as the other
                // trigger keys.
                my_node.SetAttribute("HumidityD4Valuetrigger", ((int)_HumidityD4ValueStoreTrigger).ToString());
                // Called after the write, matching the other trigger setters.
                updateProperties();
            }
        }
        #endregion
        #endregion
    }
}

/*
 * Defines the D6 block of SysOpenWeather settings. For each of six readings (humidity, wind speed,
 * wind direction, dew point, weather code and weather description) it offers four settings: a
 * KnxWriteGroup, a SysLogValueStoreTrigger, a change percentage and an interval. Every setter
 * first stores the value in its backing field and then writes it as a string attribute on my_node
 * under a fixed name. All 24 properties are Browsable(false), and their PropertyOrder values run
 * without gaps from 462 to 485 in declaration order. Only the trigger setters go on to call
 * updateProperties, and only the percentage setters reject input.
 */
using System;
using commComponents;
using Utils;
using System.ComponentModel;
using commComponents.CustomAttributes;

namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {

        //======< Humidity [D6] >========================================
        #region "Humidity [D6]"

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 2)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_HumidityD6Value_fb_group
        {
            get { return _knx_HumidityD6Value_fb_group; }
            // The field is assigned before the attribute write, so if the ToString call throws,
            // the field already holds the new group while my_node still carries the previous
            // attribute text.
            set { _knx_HumidityD6Value_fb_group = value; my_node.SetAttribute("knx_HumidityD6Value_fb_group", _knx_HumidityD6Value_fb_group.ToString()); }
        }

        /// <summary>
        /// The attribute name here, HumidityD6Valuetrigger, is not the property name: it drops
        /// Store and lowercases trigger. Code that reads the node must use the attribute spelling.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 3)]
        public SysLogValueStoreTrigger HumidityD6ValueStoreTrigger
        {
            get { return _HumidityD6ValueStoreTrigger; }
            set
            {
                _HumidityD6ValueStoreTrigger = value;
                // The cast writes the enum's numeric value rather than its member name. A member
                // whose value is 2 is saved as "2", so renaming members keeps stored values
                // readable, while changing their numbers changes what stored values mean.
                my_node.SetAttribute("HumidityD6Valuetrigger", ((int)_HumidityD6ValueStoreTrigger).ToString());
                // updateProperties runs only after both the field and the attribute hold the new
                // trigger, so anything it does sees the change; the other three setters in this
                // block never make this call.
                updateProperties();
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 4)]
        public double HumidityD6ValueChangePercentage
        {
            get { return this._HumidityD6ValuechangePercentage; }
            set
            {
                // Zero and negative inputs are ignored without an error: the field and the
                // attribute keep their previous values, so assigning 0 cannot clear the
                // percentage.
                if (value > 0)
                {
                    this._HumidityD6ValuechangePercentage = value;
                    // The attribute gets the value truncated toward zero by the int cast, while
                    // the field keeps the full double. Setting 12.7 leaves the getter at 12.7 and
                    // writes "12"; 0.4 passes the guard but is written as "0".
                    my_node.SetAttribute("HumidityD6Valuechange_percentage", ((int)this._HumidityD6ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Unlike the percentage, the interval has no range check, so a zero or negative TimeSpan
        /// is stored and written as given.
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 5)]
        public TimeSpan HumidityD6ValueInterval
        {
            get { return _HumidityD6ValueInterval; }
            // The interval is saved as TotalSeconds, a double that keeps fractions: 1 minute 30
            // seconds becomes 90, and 1.5 seconds keeps its fraction.
            set { _HumidityD6ValueInterval = value; my_node.SetAttribute("HumidityD6ValueInterval", _HumidityD6ValueInterval.TotalSeconds.ToString()); }
        }
 
        #endregion

        #region "Wind Speed [D6]"

        /// <summary>
        /// The group attribute uses exactly the property name, as does the interval attribute; only
        /// the trigger and percentage attributes in this block use different spellings.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 6)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WindD6Value_fb_group
        {
            get { return _knx_WindD6Value_fb_group; }
            set { _knx_WindD6Value_fb_group = value; my_node.SetAttribute("knx_WindD6Value_fb_group", _knx_WindD6Value_fb_group.ToString()); }
        }

        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 7)]
        public SysLogValueStoreTrigger WindD6ValueStoreTrigger
        {
            get { return _WindD6ValueStoreTrigger; }
            set
            {
                _WindD6ValueStoreTrigger = value;
                // Written under WindD6Valuetrigger, a name distinct from the wind direction
                // block's WindDirectionD6Valuetrigger, so both triggers can live on the same node.
                my_node.SetAttribute("WindD6Valuetrigger", ((int)_WindD6ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 8)]
        public double WindD6ValueChangePercentage
        {
            get { return this._WindD6ValuechangePercentage; }
            set
            {
                // A rejected value is dropped without any signal, so a caller that sets -3 and
                // reads back still gets the old percentage.
                if (value > 0)
                {
                    this._WindD6ValuechangePercentage = value;
                    // Another truncation case: 5.99 is written as "5", while the getter still
                    // returns 5.99.
                    my_node.SetAttribute("WindD6Valuechange_percentage", ((int)this._WindD6ValuechangePercentage).ToString());
                }
            }
        }

        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 9)]
        public TimeSpan WindD6ValueInterval
        {
            get { return _WindD6ValueInterval; }
            // A two-hour interval is written as 7200 seconds.
            set { _WindD6ValueInterval = value; my_node.SetAttribute("WindD6ValueInterval", _WindD6ValueInterval.TotalSeconds.ToString()); }
        }

        #endregion

        #region ">Wind direction [D6]"

        /// <summary>
        /// Order 470 continues directly after the wind speed interval at 469, keeping the grid
        /// sequence contiguous across blocks.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 10)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WindDirectionD6Value_fb_group
        {
            get { return _knx_WindDirectionD6Value_fb_group; }
            set { _knx_WindDirectionD6Value_fb_group = value; my_node.SetAttribute("knx_WindDirectionD6Value_fb_group", _knx_WindDirectionD6Value_fb_group.ToString()); }
        }

        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 11)]
        public SysLogValueStoreTrigger WindDirectionD6ValueStoreTrigger
        {
            get { return _WindDirectionD6ValueStoreTrigger; }
            set
            {
                _WindDirectionD6ValueStoreTrigger = value;
                // Every attribute in this block starts with the WindDirectionD6 prefix, which
                // keeps it apart from the WindD6 attributes of the wind speed block.
                my_node.SetAttribute("WindDirectionD6Valuetrigger", ((int)_WindDirectionD6ValueStoreTrigger).ToString());
                // As in the other blocks, the trigger is the only setting here whose setter calls
                // updateProperties.
                updateProperties();
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 12)]
        public double WindDirectionD6ValueChangePercentage
        {
            get { return this._WindDirectionD6ValuechangePercentage; }
            set
            {
                // The same positive-only guard applies, so a direction percentage is kept only
                // when it is strictly greater than 0.
                if (value > 0)
                {
                    this._WindDirectionD6ValuechangePercentage = value;
                    my_node.SetAttribute("WindDirectionD6Valuechange_percentage", ((int)this._WindDirectionD6ValuechangePercentage).ToString());
                }
            }
        }

        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 13)]
        public TimeSpan WindDirectionD6ValueInterval
        {
            get { return _WindDirectionD6ValueInterval; }
            // Sub-second precision survives in the attribute because TotalSeconds is a double; 250
            // milliseconds becomes 0.25.
            set { _WindDirectionD6ValueInterval = value; my_node.SetAttribute("WindDirectionD6ValueInterval", _WindDirectionD6ValueInterval.TotalSeconds.ToString()); }
        }

        #endregion

        #region "Dew Point [D6]"

        /// <summary>
        /// Properties and attributes in this block use the lowercase dew_point prefix, unlike the
        /// capitalised names elsewhere, and the attribute strings repeat that spelling exactly.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 14)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dew_pointD6Value_fb_group
        {
            get { return _knx_dew_pointD6Value_fb_group; }
            set { _knx_dew_pointD6Value_fb_group = value; my_node.SetAttribute("knx_dew_pointD6Value_fb_group", _knx_dew_pointD6Value_fb_group.ToString()); }
        }

        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 15)]
        public SysLogValueStoreTrigger dew_pointD6ValueStoreTrigger
        {
            get { return _dew_pointD6ValueStoreTrigger; }
            set
            {
                _dew_pointD6ValueStoreTrigger = value;
                // The attribute is dew_pointD6Valuetrigger, again without Store and with lowercase
                // trigger.
                my_node.SetAttribute("dew_pointD6Valuetrigger", ((int)_dew_pointD6ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 16)]
        public double dew_pointD6ValueChangePercentage
        {
            get { return this._dew_pointD6ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    this._dew_pointD6ValuechangePercentage = value;
                    // Setting 3.5 keeps 3.5 in the field and writes "3" to
                    // dew_pointD6Valuechange_percentage.
                    my_node.SetAttribute("dew_pointD6Valuechange_percentage", ((int)this._dew_pointD6ValuechangePercentage).ToString());
                }
            }
        }

        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 17)]
        public TimeSpan dew_pointD6ValueInterval
        {
            get { return _dew_pointD6ValueInterval; }
            // A negative interval such as minus 10 seconds is written as -10.
            set { _dew_pointD6ValueInterval = value; my_node.SetAttribute("dew_pointD6ValueInterval", _dew_pointD6ValueInterval.TotalSeconds.ToString()); }
        }

        #endregion

        #region "Weather code [D6/v1]"

        /// <summary>
        /// The weather code block starts at order 478 and follows the same four-property pattern as
        /// the blocks above.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 18)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WeatherIDD6Value_fb_group
        {
            get { return _knx_WeatherIDD6Value_fb_group; }
            set { _knx_WeatherIDD6Value_fb_group = value; my_node.SetAttribute("knx_WeatherIDD6Value_fb_group", _knx_WeatherIDD6Value_fb_group.ToString()); }
        }

        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 19)]
        public SysLogValueStoreTrigger WeatherIDD6ValueStoreTrigger
        {
            get { return _WeatherIDD6ValueStoreTrigger; }
            set
            {
                _WeatherIDD6ValueStoreTrigger = value;
                // The numeric trigger form applies here too, so the stored value depends on the
                // enum's numbers and not on the member names.
                my_node.SetAttribute("WeatherIDD6Valuetrigger", ((int)_WeatherIDD6ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 20)]
        public double WeatherIDD6ValueChangePercentage
        {
            get { return this._WeatherIDD6ValuechangePercentage; }
            set
            {
                // The guard compares the double before truncation, so 0.9 is accepted and then
                // written as "0".
                if (value > 0)
                {
                    this._WeatherIDD6ValuechangePercentage = value;
                    my_node.SetAttribute("WeatherIDD6Valuechange_percentage", ((int)this._WeatherIDD6ValuechangePercentage).ToString());
                }
            }
        }

        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 21)]
        public TimeSpan WeatherIDD6ValueInterval
        {
            get { return _WeatherIDD6ValueInterval; }
            // The interval attribute name equals the property name, WeatherIDD6ValueInterval.
            set { _WeatherIDD6ValueInterval = value; my_node.SetAttribute("WeatherIDD6ValueInterval", _WeatherIDD6ValueInterval.TotalSeconds.ToString()); }
        }

        #endregion

        #region "Weather description [D6/v1]"

        /// <summary>
        /// The weather description block holds the last four settings, orders 482 to 485.
        /// </summary>
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 22)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WeatherDescD6Value_fb_group
        {
            get { return _knx_WeatherDescD6Value_fb_group; }
            set { _knx_WeatherDescD6Value_fb_group = value; my_node.SetAttribute("knx_WeatherDescD6Value_fb_group", _knx_WeatherDescD6Value_fb_group.ToString()); }
        }

        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 23)]
        public SysLogValueStoreTrigger WeatherDescD6ValueStoreTrigger
        {
            get { return _WeatherDescD6ValueStoreTrigger; }
            set
            {
                _WeatherDescD6ValueStoreTrigger = value;
                my_node.SetAttribute("WeatherDescD6Valuetrigger", ((int)_WeatherDescD6ValueStoreTrigger).ToString());
                // The order matters here too: updateProperties is called after the new trigger is
                // already in the field and on the node.
                updateProperties();
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 24)]
        public double WeatherDescD6ValueChangePercentage
        {
            get { return this._WeatherDescD6ValuechangePercentage; }
            set
            {
                if (value > 0)
                {
                    this._WeatherDescD6ValuechangePercentage = value;
                    // The attribute name WeatherDescD6Valuechange_percentage mixes an underscore
                    // with camel case, unlike the property WeatherDescD6ValueChangePercentage.
                    my_node.SetAttribute("WeatherDescD6Valuechange_percentage", ((int)this._WeatherDescD6ValuechangePercentage).ToString());
                }
            }
        }

        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrder(460 + 25)]
        public TimeSpan WeatherDescD6ValueInterval
        {
            get { return _WeatherDescD6ValueInterval; }
            // This is the last of the 24 settings, and its order value of 485 is the highest in
            // the file.
            set { _WeatherDescD6ValueInterval = value; my_node.SetAttribute("WeatherDescD6ValueInterval", _WeatherDescD6ValueInterval.TotalSeconds.ToString()); }
        }

        #endregion

    }
}

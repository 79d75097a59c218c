/*
 * Holds the hidden designer settings of SysOpenWeather for the D1 readings and for the D2
 * readings, plus the show_todayplus2 switch. Each reading has a KNX feedback group, a store
 * trigger, a change percentage and an interval, except WindD1, which has no group here. Every
 * setter keeps its value in a private backing field and then writes it as a string attribute on
 * my_node, so field and attribute should agree after each assignment. Only the trigger and
 * show_todayplus2 setters then call updateProperties. Percentages are taken only when positive and
 * are written as truncated integers, intervals are written as total seconds, and no setter
 * compares the new value with the old one before writing.
 */
using System;
using System.Timers;
using System.ComponentModel;
using System.Drawing.Design;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System.Security.Policy;
using Utils;
using System.CodeDom.Compiler;

namespace sysComponents
{
    /// <summary>
    /// Oggetto OPEN WEATHER
    /// </summary>
    public partial class SysOpenWeather : SysGenericObj
    {
        #region SysOpenWeather PROPERTIES

        #region D1

        //WindD1
        #region WindD1ValueStoreTrigger
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(177)]
        [Browsable(false)]
        public SysLogValueStoreTrigger WindD1ValueStoreTrigger
        {
            // The getter returns the in-memory field. No property here reads my_node; it is only
            // written by the setters.
            get { return _WindD1ValueStoreTrigger; }
            set
            {
                // The field is assigned first, so updateProperties, called last, already sees the
                // new trigger through this getter.
                _WindD1ValueStoreTrigger = value;
                // The enum is written as its integer value under the key "WindD1Valuetrigger", not
                // under the property name. A member with value 2 becomes "2", so renumbering
                // SysLogValueStoreTrigger members changes what already written attributes mean.
                my_node.SetAttribute("WindD1Valuetrigger", ((int)_WindD1ValueStoreTrigger).ToString());
                // This runs on every assignment, even one that repeats the current trigger,
                // because the setter makes no equality check.
                updateProperties();
            }
        }
        #endregion
        #region WindD1ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta del valore in percentuale
        /// </summary>
        [PropertyOrder(178)]
        [Browsable(false)]
        public double WindD1ValueChangePercentage
        {
            // Returns the last positive value accepted, not the last value assigned.
            get { return _WindD1ValuechangePercentage; }
            set
            {
                // Zero and negative inputs are ignored without error. Setting 0 or -3 leaves both
                // the field and the attribute unchanged, so the percentage cannot be cleared
                // through this setter.
                if (value > 0)
                {
                    _WindD1ValuechangePercentage = value;
                    // The field keeps the full double, but the attribute gets it truncated toward
                    // zero. For example, 2.7 is held as 2.7 but written as "2", and 0.4 passes the
                    // check above but is written as "0".
                    my_node.SetAttribute("WindD1Valuechange_percentage", ((int)_WindD1ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region WindD1ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(179)]
        [Browsable(false)]
        public TimeSpan WindD1ValueInterval
        {
            // Returns the TimeSpan as last set. Unlike the percentage, no value is rejected.
            get { return _WindD1ValueInterval; }
            set
            {
                // There is no range check, so TimeSpan.Zero or a negative span is stored and
                // written as is; -10 seconds is written as "-10".
                _WindD1ValueInterval = value;
                // The span is saved as TotalSeconds, so 1 minute 30 seconds becomes "90". A 500 ms
                // span becomes 0.5 printed with the current culture's decimal separator, because
                // double.ToString() is called without a culture.
                my_node.SetAttribute("WindD1ValueInterval", _WindD1ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        //WindDirectionD1
        #region knx_WindDirectionD1Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(180)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WindDirectionD1Value_fb_group
        {
            // Returns the group object as last assigned; nothing in this class validates it.
            get { return _knx_WindDirectionD1Value_fb_group; }
            set
            {
                _knx_WindDirectionD1Value_fb_group = value;
                // The saved text is whatever KnxWriteGroup.ToString produces. The key equals the
                // property name, as the interval keys do, but unlike the trigger and percentage
                // keys.
                my_node.SetAttribute("knx_WindDirectionD1Value_fb_group", _knx_WindDirectionD1Value_fb_group.ToString());
            }
        }
        #endregion
        #region WindDirectionD1ValueStoreTrigger
        /// <summary>
        /// Works like WindD1ValueStoreTrigger; only the backing field and the
        /// "WindDirectionD1Valuetrigger" key differ.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(181)]
        [Browsable(false)]
        public SysLogValueStoreTrigger WindDirectionD1ValueStoreTrigger
        {
            get { return _WindDirectionD1ValueStoreTrigger; }
            set
            {
                _WindDirectionD1ValueStoreTrigger = value;
                my_node.SetAttribute("WindDirectionD1Valuetrigger", ((int)_WindDirectionD1ValueStoreTrigger).ToString());
                // Called after the attribute write, so my_node already carries the new integer
                // when updateProperties runs.
                updateProperties();
            }
        }
        #endregion
        #region WindDirectionD1ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta del valore in percentuale
        /// </summary>
        [PropertyOrder(182)]
        [Browsable(false)]
        public double WindDirectionD1ValueChangePercentage
        {
            get { return _WindDirectionD1ValuechangePercentage; }
            set
            {
                // The test is strict, so exactly 0 is rejected too, while a small value such as
                // 0.01 is accepted.
                if (value > 0)
                {
                    _WindDirectionD1ValuechangePercentage = value;
                    // The int cast makes any accepted value below 1 persist as "0". For example,
                    // 0.75 stays 0.75 in the field but reaches my_node as "0".
                    my_node.SetAttribute("WindDirectionD1Valuechange_percentage", ((int)_WindDirectionD1ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region WindDirectionD1ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(183)]
        [Browsable(false)]
        public TimeSpan WindDirectionD1ValueInterval
        {
            get { return _WindDirectionD1ValueInterval; }
            set
            {
                _WindDirectionD1ValueInterval = value;
                // A span of 2 minutes has TotalSeconds 120, so the attribute reads "120", while
                // the getter still returns the TimeSpan itself.
                my_node.SetAttribute("WindDirectionD1ValueInterval", _WindDirectionD1ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        //dew_pointD1
        #region knx_dew_pointD1Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(184)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dew_pointD1Value_fb_group
        {
            get { return _knx_dew_pointD1Value_fb_group; }
            set
            {
                _knx_dew_pointD1Value_fb_group = value;
                // The attribute is rewritten with the group's string form on every assignment,
                // even when the same group is assigned again.
                my_node.SetAttribute("knx_dew_pointD1Value_fb_group", _knx_dew_pointD1Value_fb_group.ToString());
            }
        }
        #endregion
        #region dew_pointD1ValueStoreTrigger
        /// <summary>
        /// The trigger for dew_pointD1 uses the "dew_pointD1Valuetrigger" key and keeps the
        /// write-then-updateProperties order.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(185)]
        [Browsable(false)]
        public SysLogValueStoreTrigger dew_pointD1ValueStoreTrigger
        {
            get { return _dew_pointD1ValueStoreTrigger; }
            set
            {
                // The field is set before anything else, so a failure in the attribute write would
                // leave memory and my_node out of step.
                _dew_pointD1ValueStoreTrigger = value;
                my_node.SetAttribute("dew_pointD1Valuetrigger", ((int)_dew_pointD1ValueStoreTrigger).ToString());
                // updateProperties is reached only after both the field and the attribute hold the
                // new trigger.
                updateProperties();
            }
        }
        #endregion
        #region dew_pointD1ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta del valore in percentuale
        /// </summary>
        [PropertyOrder(186)]
        [Browsable(false)]
        public double dew_pointD1ValueChangePercentage
        {
            get { return _dew_pointD1ValuechangePercentage; }
            set
            {
                // A negative input is skipped rather than made positive, so -8 is not turned into
                // 8.
                if (value > 0)
                {
                    _dew_pointD1ValuechangePercentage = value;
                    // Casting 12.9 to int gives 12, so the saved figure can trail the field by up
                    // to just under one whole unit.
                    my_node.SetAttribute("dew_pointD1Valuechange_percentage", ((int)_dew_pointD1ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region dew_pointD1ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(187)]
        [Browsable(false)]
        public TimeSpan dew_pointD1ValueInterval
        {
            get { return _dew_pointD1ValueInterval; }
            set
            {
                _dew_pointD1ValueInterval = value;
                // A span of 1 day is written as "86400"; days, hours and minutes are all folded
                // into one seconds figure.
                my_node.SetAttribute("dew_pointD1ValueInterval", _dew_pointD1ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        //WeatherIDD1
        #region knx_WeatherIDD1Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(188)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WeatherIDD1Value_fb_group
        {
            get { return _knx_WeatherIDD1Value_fb_group; }
            set
            {
                _knx_WeatherIDD1Value_fb_group = value;
                // The key "knx_WeatherIDD1Value_fb_group" is the name under which the group is
                // saved; renaming it would leave previously written attributes under the old key.
                my_node.SetAttribute("knx_WeatherIDD1Value_fb_group", _knx_WeatherIDD1Value_fb_group.ToString());
            }
        }
        #endregion
        #region WeatherIDD1ValueStoreTrigger
        /// <summary>
        /// Store trigger for WeatherIDD1, written as an enum integer under
        /// "WeatherIDD1Valuetrigger".
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(189)]
        [Browsable(false)]
        public SysLogValueStoreTrigger WeatherIDD1ValueStoreTrigger
        {
            get { return _WeatherIDD1ValueStoreTrigger; }
            set
            {
                _WeatherIDD1ValueStoreTrigger = value;
                my_node.SetAttribute("WeatherIDD1Valuetrigger", ((int)_WeatherIDD1ValueStoreTrigger).ToString());
                // As with the other triggers, this is the step that distinguishes a trigger change
                // from a plain attribute update.
                updateProperties();
            }
        }
        #endregion
        #region WeatherIDD1ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta del valore in percentuale
        /// </summary>
        [PropertyOrder(190)]
        [Browsable(false)]
        public double WeatherIDD1ValueChangePercentage
        {
            get { return _WeatherIDD1ValuechangePercentage; }
            set
            {
                // Returns early in effect for values of 0 or below, with no attribute write and no
                // notification of any kind.
                if (value > 0)
                {
                    _WeatherIDD1ValuechangePercentage = value;
                    // A value of 100.0 is written as "100", and 33.3 is written as "33".
                    my_node.SetAttribute("WeatherIDD1Valuechange_percentage", ((int)_WeatherIDD1ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region WeatherIDD1ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(191)]
        [Browsable(false)]
        public TimeSpan WeatherIDD1ValueInterval
        {
            get { return _WeatherIDD1ValueInterval; }
            set
            {
                _WeatherIDD1ValueInterval = value;
                // A span of 90 minutes is written as "5400", and the getter returns the span
                // unchanged.
                my_node.SetAttribute("WeatherIDD1ValueInterval", _WeatherIDD1ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        //WeatherDescD1
        #region knx_WeatherDescD1Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(192)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_WeatherDescD1Value_fb_group
        {
            get { return _knx_WeatherDescD1Value_fb_group; }
            set
            {
                _knx_WeatherDescD1Value_fb_group = value;
                // The attribute is named after the property, so it differs from the
                // "WeatherDescD1Valuetrigger" key used by the trigger below.
                my_node.SetAttribute("knx_WeatherDescD1Value_fb_group", _knx_WeatherDescD1Value_fb_group.ToString());
            }
        }
        #endregion
        #region WeatherDescD1ValueStoreTrigger
        /// <summary>
        /// Store trigger for WeatherDescD1. Its integer form is persisted, and updateProperties
        /// runs after the write.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(193)]
        [Browsable(false)]
        public SysLogValueStoreTrigger WeatherDescD1ValueStoreTrigger
        {
            get { return _WeatherDescD1ValueStoreTrigger; }
            set
            {
                _WeatherDescD1ValueStoreTrigger = value;
                my_node.SetAttribute("WeatherDescD1Valuetrigger", ((int)_WeatherDescD1ValueStoreTrigger).ToString());
                // This is the last D1 call to updateProperties; the D1 percentage and interval
                // setters never make it.
                updateProperties();
            }
        }
        #endregion
        #region WeatherDescD1ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta del valore in percentuale
        /// </summary>
        [PropertyOrder(194)]
        [Browsable(false)]
        public double WeatherDescD1ValueChangePercentage
        {
            get { return _WeatherDescD1ValuechangePercentage; }
            set
            {
                // The same strict positive test as for the other readings applies: 0 and negatives
                // are dropped.
                if (value > 0)
                {
                    _WeatherDescD1ValuechangePercentage = value;
                    // The truncation affects only the attribute, so after setting 5.5 the getter
                    // returns 5.5 while my_node holds "5".
                    my_node.SetAttribute("WeatherDescD1Valuechange_percentage", ((int)_WeatherDescD1ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region WeatherDescD1ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(195)]
        [Browsable(false)]
        public TimeSpan WeatherDescD1ValueInterval
        {
            get { return _WeatherDescD1ValueInterval; }
            set
            {
                _WeatherDescD1ValueInterval = value;
                // Fractional seconds survive in the text: 1.25 seconds is written as 1.25, with
                // the decimal separator of the current culture.
                my_node.SetAttribute("WeatherDescD1ValueInterval", _WeatherDescD1ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        #endregion

        #region D2

        //show_todayplus2
        #region show_todayplus2
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(205)]
        [Browsable(false)]
        public bool show_todayplus2
        {
            // Returns the field directly; false unless a setter has run or the field starts
            // otherwise.
            get { return _show_todayplus2; }
            set
            {
                // The field must be set before the next line, because that line reads
                // show_todayplus2 through the getter rather than the field.
                _show_todayplus2 = value;
                // bool.ToString writes "True" or "False" with a capital first letter, under the
                // key "show_todayplus2".
                my_node.SetAttribute("show_todayplus2", show_todayplus2.ToString());
                // Like the trigger setters, and unlike the group, percentage and interval setters,
                // this switch calls updateProperties after writing.
                updateProperties();
            }
        }
        #endregion

        //tempD2
        #region knx_tempD2Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(206)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempD2Value_fb_group
        {
            get { return _knx_tempD2Value_fb_group; }
            set
            {
                _knx_tempD2Value_fb_group = value;
                // Feedback group for tempD2; the text saved is KnxWriteGroup.ToString under a key
                // equal to the property name.
                my_node.SetAttribute("knx_tempD2Value_fb_group", _knx_tempD2Value_fb_group.ToString());
            }
        }
        #endregion
        #region tempD2ValueStoreTrigger
        /// <summary>
        /// Store trigger for tempD2; "tempD2Valuetrigger" holds the enum's integer value.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(207)]
        [Browsable(false)]
        public SysLogValueStoreTrigger tempD2ValueStoreTrigger
        {
            get { return _tempD2ValueStoreTrigger; }
            set
            {
                _tempD2ValueStoreTrigger = value;
                my_node.SetAttribute("tempD2Valuetrigger", ((int)_tempD2ValueStoreTrigger).ToString());
                // updateProperties follows each trigger assignment, including one that repeats the
                // current value.
                updateProperties();
            }
        }
        #endregion
        #region tempD2ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta della temperatura in percentuale
        /// </summary>
        [PropertyOrder(208)]
        [Browsable(false)]
        public double tempD2ValueChangePercentage
        {
            get { return _tempD2ValuechangePercentage; }
            set
            {
                // The test is strict, so 0 cannot be stored, and 0.2 is stored even though it is
                // saved as "0".
                if (value > 0)
                {
                    _tempD2ValuechangePercentage = value;
                    // A change of 1.99 is kept as 1.99 in memory but written as "1", because the
                    // int cast truncates rather than rounds.
                    my_node.SetAttribute("tempD2Valuechange_percentage", ((int)_tempD2ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region tempD2ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(209)]
        [Browsable(false)]
        public TimeSpan tempD2ValueInterval
        {
            get { return _tempD2ValueInterval; }
            set
            {
                _tempD2ValueInterval = value;
                // A 15 second span is written as "15", and a 15.5 second span as 15.5 with the
                // culture's decimal separator.
                my_node.SetAttribute("tempD2ValueInterval", _tempD2ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        //tempFLD2
        #region knx_tempFLD2Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(210)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempFLD2Value_fb_group
        {
            get { return _knx_tempFLD2Value_fb_group; }
            set
            {
                _knx_tempFLD2Value_fb_group = value;
                // The group for tempFLD2 is saved on each assignment without checking the value
                // against the previous one.
                my_node.SetAttribute("knx_tempFLD2Value_fb_group", _knx_tempFLD2Value_fb_group.ToString());
            }
        }
        #endregion
        #region tempFLD2ValueStoreTrigger
        /// <summary>
        /// Store trigger for tempFLD2, persisted under "tempFLD2Valuetrigger".
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(211)]
        [Browsable(false)]
        public SysLogValueStoreTrigger tempFLD2ValueStoreTrigger
        {
            get { return _tempFLD2ValueStoreTrigger; }
            set
            {
                _tempFLD2ValueStoreTrigger = value;
                my_node.SetAttribute("tempFLD2Valuetrigger", ((int)_tempFLD2ValueStoreTrigger).ToString());
                // Runs only after the integer form of the new trigger has been written to my_node.
                updateProperties();
            }
        }
        #endregion
        #region tempFLD2ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta della temperatura in percentuale
        /// </summary>
        [PropertyOrder(212)]
        [Browsable(false)]
        public double tempFLD2ValueChangePercentage
        {
            get { return _tempFLD2ValuechangePercentage; }
            set
            {
                // Values such as -0.5 fail this check and are discarded; the previous percentage
                // and attribute stay in place.
                if (value > 0)
                {
                    _tempFLD2ValuechangePercentage = value;
                    // 10.99 becomes "10" in the attribute, while the field keeps 10.99.
                    my_node.SetAttribute("tempFLD2Valuechange_percentage", ((int)_tempFLD2ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region tempFLD2ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(213)]
        [Browsable(false)]
        public TimeSpan tempFLD2ValueInterval
        {
            get { return _tempFLD2ValueInterval; }
            set
            {
                _tempFLD2ValueInterval = value;
                // A negative span such as -30 seconds passes unchecked and is written as "-30".
                my_node.SetAttribute("tempFLD2ValueInterval", _tempFLD2ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        // tempMaxD2
        #region knx_tempMaxD2Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(214)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempMaxD2Value_fb_group
        {
            get { return _knx_tempMaxD2Value_fb_group; }
            set
            {
                _knx_tempMaxD2Value_fb_group = value;
                // The tempMaxD2 group attribute mirrors the latest assigned group, in the format
                // defined by KnxWriteGroup.
                my_node.SetAttribute("knx_tempMaxD2Value_fb_group", _knx_tempMaxD2Value_fb_group.ToString());
            }
        }
        #endregion
        #region tempMaxD2ValueStoreTrigger
        /// <summary>
        /// Store trigger for tempMaxD2; "tempMaxD2Valuetrigger" carries the integer value of the
        /// enum.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(215)]
        [Browsable(false)]
        public SysLogValueStoreTrigger tempMaxD2ValueStoreTrigger
        {
            get { return _tempMaxD2ValueStoreTrigger; }
            set
            {
                _tempMaxD2ValueStoreTrigger = value;
                my_node.SetAttribute("tempMaxD2Valuetrigger", ((int)_tempMaxD2ValueStoreTrigger).ToString());
                // Always called after the field and attribute updates, never before them.
                updateProperties();
            }
        }
        #endregion
        #region tempMaxD2ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta della temperatura in percentuale
        /// </summary>
        [PropertyOrder(216)]
        [Browsable(false)]
        public double tempMaxD2ValueChangePercentage
        {
            get { return _tempMaxD2ValuechangePercentage; }
            set
            {
                // Zero is rejected by this strict comparison, just as negatives are.
                if (value > 0)
                {
                    _tempMaxD2ValuechangePercentage = value;
                    // An input of 3.6 is held as 3.6 but written as "3".
                    my_node.SetAttribute("tempMaxD2Valuechange_percentage", ((int)_tempMaxD2ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region tempMaxD2ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(217)]
        [Browsable(false)]
        public TimeSpan tempMaxD2ValueInterval
        {
            get { return _tempMaxD2ValueInterval; }
            set
            {
                _tempMaxD2ValueInterval = value;
                // A span of 45 minutes is written as "2700".
                my_node.SetAttribute("tempMaxD2ValueInterval", _tempMaxD2ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        // tempMinD2
        #region knx_tempMinD2Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(218)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempMinD2Value_fb_group
        {
            get { return _knx_tempMinD2Value_fb_group; }
            set
            {
                _knx_tempMinD2Value_fb_group = value;
                // The tempMinD2 group is saved under a key matching its property name.
                my_node.SetAttribute("knx_tempMinD2Value_fb_group", _knx_tempMinD2Value_fb_group.ToString());
            }
        }
        #endregion
        #region tempMinD2ValueStoreTrigger
        /// <summary>
        /// Store trigger for tempMinD2, persisted as an integer under "tempMinD2Valuetrigger".
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(219)]
        [Browsable(false)]
        public SysLogValueStoreTrigger tempMinD2ValueStoreTrigger
        {
            get { return _tempMinD2ValueStoreTrigger; }
            set
            {
                _tempMinD2ValueStoreTrigger = value;
                my_node.SetAttribute("tempMinD2Valuetrigger", ((int)_tempMinD2ValueStoreTrigger).ToString());
                // The trigger setter is the only tempMinD2 setter that calls updateProperties.
                updateProperties();
            }
        }
        #endregion
        #region tempMinD2ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta della temperatura in percentuale
        /// </summary>
        [PropertyOrder(220)]
        [Browsable(false)]
        public double tempMinD2ValueChangePercentage
        {
            get { return _tempMinD2ValuechangePercentage; }
            set
            {
                // Any value of 0 or below is silently ignored, leaving the earlier value in force.
                if (value > 0)
                {
                    _tempMinD2ValuechangePercentage = value;
                    // 7.25 stays 7.25 in the field and becomes "7" in the attribute.
                    my_node.SetAttribute("tempMinD2Valuechange_percentage", ((int)_tempMinD2ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region tempMinD2ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(221)]
        [Browsable(false)]
        public TimeSpan tempMinD2ValueInterval
        {
            get { return _tempMinD2ValueInterval; }
            set
            {
                _tempMinD2ValueInterval = value;
                // TimeSpan.Zero is accepted and written as "0".
                my_node.SetAttribute("tempMinD2ValueInterval", _tempMinD2ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        // PressureD2
        #region knx_PressureD2Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(222)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_PressureD2Value_fb_group
        {
            get { return _knx_PressureD2Value_fb_group; }
            set
            {
                _knx_PressureD2Value_fb_group = value;
                // PressureD2 group text comes from KnxWriteGroup.ToString and is rewritten on
                // every assignment.
                my_node.SetAttribute("knx_PressureD2Value_fb_group", _knx_PressureD2Value_fb_group.ToString());
            }
        }
        #endregion
        #region PressureD2ValueStoreTrigger
        /// <summary>
        /// Store trigger for PressureD2; its integer form goes under "PressureD2Valuetrigger".
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(223)]
        [Browsable(false)]
        public SysLogValueStoreTrigger PressureD2ValueStoreTrigger
        {
            get { return _PressureD2ValueStoreTrigger; }
            set
            {
                _PressureD2ValueStoreTrigger = value;
                my_node.SetAttribute("PressureD2Valuetrigger", ((int)_PressureD2ValueStoreTrigger).ToString());
                // Called last, after my_node already holds the new trigger.
                updateProperties();
            }
        }
        #endregion
        #region PressureD2ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta del valore in percentuale
        /// </summary>
        [PropertyOrder(224)]
        [Browsable(false)]
        public double PressureD2ValueChangePercentage
        {
            get { return _PressureD2ValuechangePercentage; }
            set
            {
                // A value must be strictly positive to replace the stored percentage.
                if (value > 0)
                {
                    _PressureD2ValuechangePercentage = value;
                    // 0.9 passes the check but is written as "0", while the field holds 0.9.
                    my_node.SetAttribute("PressureD2Valuechange_percentage", ((int)_PressureD2ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region PressureD2ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(225)]
        [Browsable(false)]
        public TimeSpan PressureD2ValueInterval
        {
            get { return _PressureD2ValueInterval; }
            set
            {
                _PressureD2ValueInterval = value;
                // 2 hours is written as "7200".
                my_node.SetAttribute("PressureD2ValueInterval", _PressureD2ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        // CloudsD2
        #region knx_CloudsD2Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(226)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_CloudsD2Value_fb_group
        {
            get { return _knx_CloudsD2Value_fb_group; }
            set
            {
                _knx_CloudsD2Value_fb_group = value;
                // CloudsD2 group attribute; the key matches the property name, unlike the trigger
                // and percentage keys.
                my_node.SetAttribute("knx_CloudsD2Value_fb_group", _knx_CloudsD2Value_fb_group.ToString());
            }
        }
        #endregion
        #region CloudsD2ValueStoreTrigger
        /// <summary>
        /// Store trigger for CloudsD2, written under "CloudsD2Valuetrigger".
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(227)]
        [Browsable(false)]
        public SysLogValueStoreTrigger CloudsD2ValueStoreTrigger
        {
            get { return _CloudsD2ValueStoreTrigger; }
            set
            {
                _CloudsD2ValueStoreTrigger = value;
                my_node.SetAttribute("CloudsD2Valuetrigger", ((int)_CloudsD2ValueStoreTrigger).ToString());
                // Runs on every assignment; assigning the same trigger twice calls it twice.
                updateProperties();
            }
        }
        #endregion
        #region CloudsD2ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta del valore in percentuale
        /// </summary>
        [PropertyOrder(228)]
        [Browsable(false)]
        public double CloudsD2ValueChangePercentage
        {
            get { return _CloudsD2ValuechangePercentage; }
            set
            {
                // Rejected inputs such as -1 leave the previous percentage unchanged in both
                // places.
                if (value > 0)
                {
                    _CloudsD2ValuechangePercentage = value;
                    // 25.75 is written as "25".
                    my_node.SetAttribute("CloudsD2Valuechange_percentage", ((int)_CloudsD2ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region CloudsD2ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(229)]
        [Browsable(false)]
        public TimeSpan CloudsD2ValueInterval
        {
            get { return _CloudsD2ValueInterval; }
            set
            {
                _CloudsD2ValueInterval = value;
                // 20 seconds is written as "20"; the TimeSpan type itself is not part of the text.
                my_node.SetAttribute("CloudsD2ValueInterval", _CloudsD2ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

        // HumidityD2
        #region knx_HumidityD2Value_fb_group
        /// <summary>
        /// Indirizzo di gruppo da impostare
        /// </summary>
        [PropertyOrder(230)]
        [Browsable(false)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_HumidityD2Value_fb_group
        {
            get { return _knx_HumidityD2Value_fb_group; }
            set
            {
                _knx_HumidityD2Value_fb_group = value;
                // The HumidityD2 group is saved in its ToString form under a key equal to the
                // property name.
                my_node.SetAttribute("knx_HumidityD2Value_fb_group", _knx_HumidityD2Value_fb_group.ToString());
            }
        }
        #endregion
        #region HumidityD2ValueStoreTrigger
        /// <summary>
        /// Store trigger for HumidityD2; "HumidityD2Valuetrigger" holds the enum's integer value.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(231)]
        [Browsable(false)]
        public SysLogValueStoreTrigger HumidityD2ValueStoreTrigger
        {
            get { return _HumidityD2ValueStoreTrigger; }
            set
            {
                _HumidityD2ValueStoreTrigger = value;
                my_node.SetAttribute("HumidityD2Valuetrigger", ((int)_HumidityD2ValueStoreTrigger).ToString());
                // As with every trigger here, updateProperties comes after the attribute write.
                updateProperties();
            }
        }
        #endregion
        #region HumidityD2ValuechangePercentage
        /// <summary>
        /// Variazione avvenuta del valore in percentuale
        /// </summary>
        [PropertyOrder(232)]
        [Browsable(false)]
        public double HumidityD2ValueChangePercentage
        {
            get { return _HumidityD2ValuechangePercentage; }
            set
            {
                // The strict test excludes 0, so the smallest accepted inputs are values just
                // above zero.
                if (value > 0)
                {
                    _HumidityD2ValuechangePercentage = value;
                    // 60.4 is held as 60.4 but written as "60".
                    my_node.SetAttribute("HumidityD2Valuechange_percentage", ((int)_HumidityD2ValuechangePercentage).ToString());
                }
            }
        }
        #endregion
        #region HumidityD2ValueInterval
        /// <summary>
        /// Intervallo tra una misurazione e l'altra
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(233)]
        [Browsable(false)]
        public TimeSpan HumidityD2ValueInterval
        {
            get { return _HumidityD2ValueInterval; }
            set
            {
                _HumidityD2ValueInterval = value;
                // 3 minutes is written as "180" under the key "HumidityD2ValueInterval", which
                // equals the property name.
                my_node.SetAttribute("HumidityD2ValueInterval", _HumidityD2ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion
        #endregion
        #endregion
    }
}

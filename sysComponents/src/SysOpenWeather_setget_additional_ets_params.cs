/*
 * Keeps settings of SysOpenWeather for quantities suffixed D5 and D6 in step with the object's XML
 * node: each setter stores the value in its backing field and then writes it to an attribute of
 * my_node. Each of these quantities has a store trigger, a change percentage and an interval, and
 * all but HumidityD5 also have a KNX feedback group. Triggers are written as their numeric enum
 * value, percentages are accepted only above zero and written as integers, intervals are written
 * in seconds and groups through ToString. Only the trigger setters and show_todayplus6 then call
 * updateProperties.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using MelleLin;

using AlvoNo;
using UndoMethods;
using GW_Models;

namespace sysComponents
{
    [UIComponentPriority(10, 200, 0, true, true)]
    public partial class SysOpenWeather : SysGenericObj
    {

        #region additional_ets_params

        /// <summary>
        /// Chooses when the D5 humidity value is stored. The getter only returns the backing field;
        /// the setter writes the trigger into the node and only then calls updateProperties, so
        /// that call runs with the field and the attribute both already holding the new trigger.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(405)
        ]
        public SysLogValueStoreTrigger HumidityD5ValueStoreTrigger
        {
            get { return _HumidityD5ValueStoreTrigger; }
            set { 
                // The field is assigned before the attribute is written, so if my_node is not an
                // XmlElement the cast throws after the property already reports the new trigger.
                // The enum is cast to Int32, so the attribute holds its number and not its name: a
                // member with the value 2 is written as "2".
                _HumidityD5ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("HumidityD5Valuetrigger", ((Int32)_HumidityD5ValueStoreTrigger).ToString());
                // Of the setters in this region, only the store triggers and show_todayplus6 make
                // this call, so changing a percentage, an interval or a feedback group does not
                // run it.
                updateProperties();
            }
        }

        /// <summary>
        /// Relative change threshold for the D5 humidity value. Zero and negative input is ignored:
        /// the setter then changes neither the field nor the attribute and raises no error.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(406)
        ]
        public double HumidityD5ValueChangePercentage
        {
            get { return _HumidityD5ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    // The field keeps the full double while the attribute gets it cut to an
                    // integer by the Int32 cast, so setting 12.7 leaves the getter at 12.7 and
                    // writes "12".
                    _HumidityD5ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("HumidityD5Valuechange_percentage", ((Int32)_HumidityD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 humidity value, edited through MyTimeSpanEditor. The setter has no
        /// guard, so any TimeSpan is accepted, zero and negative ones included.
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(407)
        ]
        public TimeSpan HumidityD5ValueInterval
        {
            get { return _HumidityD5ValueInterval; }
            set { 
                // TotalSeconds is a double formatted by ToString with the current culture: 1
                // minute 30 seconds is written as "90", while 1.5 seconds carries that culture's
                // decimal separator.
                _HumidityD5ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("HumidityD5ValueInterval", _HumidityD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D5 wind value, edited with KnxGroupEditor and converted by
        /// KnxGroupAddressConverter. The stored text is whatever ToString of the KnxWriteGroup
        /// returns.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(408),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_WindD5Value_fb_group
        {
            get { return _knx_WindD5Value_fb_group; }
            set { 
                // No updateProperties call follows here; only the field and the attribute change.
                _knx_WindD5Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_WindD5Value_fb_group", _knx_WindD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 wind value, shown through MyEnumExpandableConverter, with the
        /// same field, attribute, refresh order as the other triggers.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(409)
        ]
        public SysLogValueStoreTrigger WindD5ValueStoreTrigger
        {
            get { return _WindD5ValueStoreTrigger; }
            set { 
                _WindD5ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("WindD5Valuetrigger", ((Int32)_WindD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D5 wind value; a value of 0 or below leaves the previous
        /// threshold in place.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(410)
        ]
        public double WindD5ValueChangePercentage
        {
            get { return _WindD5ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    // A value such as 0.5 passes the guard and is kept in the field, but the Int32
                    // cast writes it as "0".
                    _WindD5ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("WindD5Valuechange_percentage", ((Int32)_WindD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 wind value, kept in the node as a number of seconds that may have a
        /// fractional part.
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(411)
        ]
        public TimeSpan WindD5ValueInterval
        {
            get { return _WindD5ValueInterval; }
            set { 
                // A two-hour interval is written as "7200"; the field still holds the exact
                // TimeSpan.
                _WindD5ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("WindD5ValueInterval", _WindD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D5 wind direction value. Its attribute name matches the
        /// property name exactly, unlike the trigger and percentage attributes.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(412),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_WindDirectionD5Value_fb_group
        {
            get { return _knx_WindDirectionD5Value_fb_group; }
            set { 
                _knx_WindDirectionD5Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_WindDirectionD5Value_fb_group", _knx_WindDirectionD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 wind direction. The attribute name WindDirectionD5Valuetrigger
        /// is a string literal that does not follow the property name, so renaming the property
        /// leaves the stored name unchanged.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(413)
        ]
        public SysLogValueStoreTrigger WindDirectionD5ValueStoreTrigger
        {
            get { return _WindDirectionD5ValueStoreTrigger; }
            set { 
                _WindDirectionD5ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("WindDirectionD5Valuetrigger", ((Int32)_WindDirectionD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D5 wind direction value. The attribute name uses
        /// change_percentage, while the backing field is _WindDirectionD5ValuechangePercentage.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(414)
        ]
        public double WindDirectionD5ValueChangePercentage
        {
            get { return _WindDirectionD5ValuechangePercentage; }
            set { 
                // Because 0 is rejected, this setter can raise or lower a threshold but cannot set
                // it back to zero.
                if (value > 0)
                {
                    _WindDirectionD5ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("WindDirectionD5Valuechange_percentage", ((Int32)_WindDirectionD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 wind direction value; unlike the percentage setter above it, this
        /// setter has no guard.
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(415)
        ]
        public TimeSpan WindDirectionD5ValueInterval
        {
            get { return _WindDirectionD5ValueInterval; }
            set { 
                // Sub-second parts survive in TotalSeconds: 250 milliseconds is written as 0.25,
                // using the current culture's decimal separator.
                _WindDirectionD5ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("WindDirectionD5ValueInterval", _WindDirectionD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D5 dew point value. The setter does not compare against the
        /// old value, so assigning the same group writes the attribute again.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(416),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_dew_pointD5Value_fb_group
        {
            get { return _knx_dew_pointD5Value_fb_group; }
            set { 
                _knx_dew_pointD5Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dew_pointD5Value_fb_group", _knx_dew_pointD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 dew point value, at order 417, right after its feedback group
        /// at 416.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(417)
        ]
        public SysLogValueStoreTrigger dew_pointD5ValueStoreTrigger
        {
            get { return _dew_pointD5ValueStoreTrigger; }
            set { 
                _dew_pointD5ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dew_pointD5Valuetrigger", ((Int32)_dew_pointD5ValueStoreTrigger).ToString());
                // This runs on every assignment, even when the trigger is set to the value it
                // already had.
                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D5 dew point value; NaN fails the greater-than-zero test and is
        /// ignored just like a negative value.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(418)
        ]
        public double dew_pointD5ValueChangePercentage
        {
            get { return _dew_pointD5ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    // A threshold of 25 is written as "25"; the Int32 cast drops only fractional
                    // parts.
                    _dew_pointD5ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dew_pointD5Valuechange_percentage", ((Int32)_dew_pointD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 dew point value; a negative TimeSpan is written as a negative number
        /// of seconds, for example -60.
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(419)
        ]
        public TimeSpan dew_pointD5ValueInterval
        {
            get { return _dew_pointD5ValueInterval; }
            set { 
                _dew_pointD5ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("dew_pointD5ValueInterval", _dew_pointD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D5 WeatherID value; the setter assigns the field first and
        /// then writes the attribute, as every setter here does.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(420),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_WeatherIDD5Value_fb_group
        {
            get { return _knx_WeatherIDD5Value_fb_group; }
            set { 
                _knx_WeatherIDD5Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_WeatherIDD5Value_fb_group", _knx_WeatherIDD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 WeatherID value; the Int32 cast writes the underlying number of
        /// the SysLogValueStoreTrigger member.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(421)
        ]
        public SysLogValueStoreTrigger WeatherIDD5ValueStoreTrigger
        {
            get { return _WeatherIDD5ValueStoreTrigger; }
            set { 
                _WeatherIDD5ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("WeatherIDD5Valuetrigger", ((Int32)_WeatherIDD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D5 WeatherID value, accepted only when strictly positive.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(422)
        ]
        public double WeatherIDD5ValueChangePercentage
        {
            get { return _WeatherIDD5ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    // The Int32 cast truncates toward zero, so 99.99 appears in the node as "99".
                    _WeatherIDD5ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("WeatherIDD5Valuechange_percentage", ((Int32)_WeatherIDD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 WeatherID value; TimeSpan.Zero is accepted and written as "0".
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(423)
        ]
        public TimeSpan WeatherIDD5ValueInterval
        {
            get { return _WeatherIDD5ValueInterval; }
            set { 
                _WeatherIDD5ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("WeatherIDD5ValueInterval", _WeatherIDD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D5 WeatherDesc value, the last D5 feedback group, at order
        /// 424.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(424),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_WeatherDescD5Value_fb_group
        {
            get { return _knx_WeatherDescD5Value_fb_group; }
            set { 
                _knx_WeatherDescD5Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_WeatherDescD5Value_fb_group", _knx_WeatherDescD5Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D5 WeatherDesc value; updateProperties follows the attribute
        /// write.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(425)
        ]
        public SysLogValueStoreTrigger WeatherDescD5ValueStoreTrigger
        {
            get { return _WeatherDescD5ValueStoreTrigger; }
            set { 
                _WeatherDescD5ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("WeatherDescD5Valuetrigger", ((Int32)_WeatherDescD5ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D5 WeatherDesc value; a rejected value leaves both the field
        /// and the attribute as they were.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(426)
        ]
        public double WeatherDescD5ValueChangePercentage
        {
            get { return _WeatherDescD5ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    _WeatherDescD5ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("WeatherDescD5Valuechange_percentage", ((Int32)_WeatherDescD5ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D5 WeatherDesc value, the last D5 setting, at order 427.
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(427)
        ]
        public TimeSpan WeatherDescD5ValueInterval
        {
            get { return _WeatherDescD5ValueInterval; }
            set { 
                _WeatherDescD5ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("WeatherDescD5ValueInterval", _WeatherDescD5ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// Single switch shown through MyBoolConverter. Unlike the other setters, it is not tied to
        /// one D5 or D6 quantity.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyBoolConverter)),
            PropertyOrder(437)
        ]
        public bool show_todayplus6
        {
            get { return _show_todayplus6; }
            set {
                // The attribute is written from the getter after the field is assigned, so
                // bool.ToString gives "True" or "False" with a capital first letter.
                _show_todayplus6 = value;
                ((XmlElement)my_node).SetAttribute("show_todayplus6", show_todayplus6.ToString());
                // As with the triggers, updateProperties runs once the new flag is in both the
                // field and the node.
                updateProperties();
            }
        }
        
        /// <summary>
        /// KNX feedback group for the D6 temp value. The D6 settings start at order 438, right
        /// after show_todayplus6 at 437.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(438),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_tempD6Value_fb_group
        {
            get { return _knx_tempD6Value_fb_group; }
            set { 
                _knx_tempD6Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_tempD6Value_fb_group", _knx_tempD6Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D6 temp value. If a member has the value 0, it is written as "0"
        /// and not as its name.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(439)
        ]
        public SysLogValueStoreTrigger tempD6ValueStoreTrigger
        {
            get { return _tempD6ValueStoreTrigger; }
            set { 
                _tempD6ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("tempD6Valuetrigger", ((Int32)_tempD6ValueStoreTrigger).ToString());

                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D6 temp value; setting -5 is dropped without error and the
        /// earlier threshold stays.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(440)
        ]
        public double tempD6ValueChangePercentage
        {
            get { return _tempD6ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    _tempD6ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("tempD6Valuechange_percentage", ((Int32)_tempD6ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D6 temp value; 45 seconds is written as "45".
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(441)
        ]
        public TimeSpan tempD6ValueInterval
        {
            get { return _tempD6ValueInterval; }
            set { 
                _tempD6ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("tempD6ValueInterval", _tempD6ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D6 tempFL value, using the same editor and converter as the
        /// other feedback groups.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(442),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_tempFLD6Value_fb_group
        {
            get { return _knx_tempFLD6Value_fb_group; }
            set { 
                _knx_tempFLD6Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_tempFLD6Value_fb_group", _knx_tempFLD6Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D6 tempFL value, refreshed through updateProperties after the node
        /// is written.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(443)
        ]
        public SysLogValueStoreTrigger tempFLD6ValueStoreTrigger
        {
            get { return _tempFLD6ValueStoreTrigger; }
            set { 
                _tempFLD6ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("tempFLD6Valuetrigger", ((Int32)_tempFLD6ValueStoreTrigger).ToString());

                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D6 tempFL value; 3.999 stays 3.999 in the field but is written
        /// as "3".
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(444)
        ]
        public double tempFLD6ValueChangePercentage
        {
            get { return _tempFLD6ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    _tempFLD6ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("tempFLD6Valuechange_percentage", ((Int32)_tempFLD6ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D6 tempFL value, written in seconds without any range check.
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(445)
        ]
        public TimeSpan tempFLD6ValueInterval
        {
            get { return _tempFLD6ValueInterval; }
            set { 
                _tempFLD6ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("tempFLD6ValueInterval", _tempFLD6ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D6 tempMax value, at order 446 among the D6 settings.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(446),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_tempMaxD6Value_fb_group
        {
            get { return _knx_tempMaxD6Value_fb_group; }
            set { 
                _knx_tempMaxD6Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_tempMaxD6Value_fb_group", _knx_tempMaxD6Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D6 tempMax value; like the other triggers, it accepts any value,
        /// since the setter performs no check.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(447)
        ]
        public SysLogValueStoreTrigger tempMaxD6ValueStoreTrigger
        {
            get { return _tempMaxD6ValueStoreTrigger; }
            set { 
                _tempMaxD6ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("tempMaxD6Valuetrigger", ((Int32)_tempMaxD6ValueStoreTrigger).ToString());

                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D6 tempMax value; only values above zero reach the field and
        /// the node.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(448)
        ]
        public double tempMaxD6ValueChangePercentage
        {
            get { return _tempMaxD6ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    _tempMaxD6ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("tempMaxD6Valuechange_percentage", ((Int32)_tempMaxD6ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D6 tempMax value; one day is written as "86400".
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(449)
        ]
        public TimeSpan tempMaxD6ValueInterval
        {
            get { return _tempMaxD6ValueInterval; }
            set { 
                _tempMaxD6ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("tempMaxD6ValueInterval", _tempMaxD6ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D6 tempMin value; the attribute name repeats the property
        /// name.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(450),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_tempMinD6Value_fb_group
        {
            get { return _knx_tempMinD6Value_fb_group; }
            set { 
                _knx_tempMinD6Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_tempMinD6Value_fb_group", _knx_tempMinD6Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D6 tempMin value, written as a number under the
        /// tempMinD6Valuetrigger attribute.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(451)
        ]
        public SysLogValueStoreTrigger tempMinD6ValueStoreTrigger
        {
            get { return _tempMinD6ValueStoreTrigger; }
            set { 
                _tempMinD6ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("tempMinD6Valuetrigger", ((Int32)_tempMinD6ValueStoreTrigger).ToString());

                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D6 tempMin value; 100.4 is kept in the field and written as
        /// "100".
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(452)
        ]
        public double tempMinD6ValueChangePercentage
        {
            get { return _tempMinD6ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    _tempMinD6ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("tempMinD6Valuechange_percentage", ((Int32)_tempMinD6ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D6 tempMin value; ten minutes is written as "600".
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(453)
        ]
        public TimeSpan tempMinD6ValueInterval
        {
            get { return _tempMinD6ValueInterval; }
            set { 
                _tempMinD6ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("tempMinD6ValueInterval", _tempMinD6ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D6 Pressure value; the setter does not call updateProperties.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(454),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_PressureD6Value_fb_group
        {
            get { return _knx_PressureD6Value_fb_group; }
            set { 
                _knx_PressureD6Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_PressureD6Value_fb_group", _knx_PressureD6Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D6 Pressure value; the refresh follows the attribute write.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(455)
        ]
        public SysLogValueStoreTrigger PressureD6ValueStoreTrigger
        {
            get { return _PressureD6ValueStoreTrigger; }
            set { 
                _PressureD6ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("PressureD6Valuetrigger", ((Int32)_PressureD6ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D6 Pressure value; 0 leaves the earlier threshold unchanged.
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(456)
        ]
        public double PressureD6ValueChangePercentage
        {
            get { return _PressureD6ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    _PressureD6ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("PressureD6Valuechange_percentage", ((Int32)_PressureD6ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D6 Pressure value; 0.5 seconds is written with the current culture's
        /// decimal separator.
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(457)
        ]
        public TimeSpan PressureD6ValueInterval
        {
            get { return _PressureD6ValueInterval; }
            set { 
                _PressureD6ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("PressureD6ValueInterval", _PressureD6ValueInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// KNX feedback group for the D6 Clouds value, at order 458, ahead of its trigger,
        /// percentage and interval.
        /// </summary>
        [
            Browsable(false), //does not show
            PropertyOrder(458),
            Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            TypeConverter(typeof(KnxGroupAddressConverter))
        ]
        public KnxWriteGroup knx_CloudsD6Value_fb_group
        {
            get { return _knx_CloudsD6Value_fb_group; }
            set { 
                _knx_CloudsD6Value_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_CloudsD6Value_fb_group", _knx_CloudsD6Value_fb_group.ToString());
            }
        }

        /// <summary>
        /// Store trigger for the D6 Clouds value; updateProperties runs after both the field and
        /// the attribute are set.
        /// </summary>
        [
            Browsable(false),
            TypeConverter(typeof(MyEnumExpandableConverter)),
            PropertyOrder(459)
        ]
        public SysLogValueStoreTrigger CloudsD6ValueStoreTrigger
        {
            get { return _CloudsD6ValueStoreTrigger; }
            set { 
                _CloudsD6ValueStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("CloudsD6Valuetrigger", ((Int32)_CloudsD6ValueStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Change threshold for the D6 Clouds value; 7.9 is kept as 7.9 but written as "7".
        /// </summary>
        [
            Browsable(false),
            PropertyOrder(460)
        ]
        public double CloudsD6ValueChangePercentage
        {
            get { return _CloudsD6ValuechangePercentage; }
            set { 
                if (value > 0)
                {
                    _CloudsD6ValuechangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("CloudsD6Valuechange_percentage", ((Int32)_CloudsD6ValuechangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Interval for the D6 Clouds value, the last setting in this region, at order 461.
        /// </summary>
        [
            Browsable(false),
            Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor)),
            PropertyOrder(461)
        ]
        public TimeSpan CloudsD6ValueInterval
        {
            get { return _CloudsD6ValueInterval; }
            set { 
                // Three hours is written as "10800"; the field keeps the TimeSpan itself for the
                // getter.
                _CloudsD6ValueInterval = value;
                ((XmlElement)my_node).SetAttribute("CloudsD6ValueInterval", _CloudsD6ValueInterval.TotalSeconds.ToString());
            }
        }
        #endregion

    }
}

/*
 * Stores the settings for each weather value in the object and mirrors them into the object's XML
 * node. Most values have a set of four members: a KNX write group, a store trigger, a change
 * percentage and a store interval. The last member, knx_wind_fb_group, has only its group here.
 * Every setter assigns its backing field first and then writes one attribute on my_node, so the
 * element matches memory after each assignment, and my_node must already be an XmlElement. Trigger
 * setters and show_current then also call updateProperties. The dinamic_ members and the
 * unprefixed members follow the same pattern, with different attribute keys.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Zenbeto.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Timers;
using System.Windows.Forms;
using System.Xml;



namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {
        /// <summary>
        /// Feedback group for dinamic_tempfl. KnxGroupEditor edits it and KnxGroupAddressConverter
        /// turns it to and from text in the grid. Browsable(false), which every member here
        /// carries, keeps it out of a default property grid. PropertyOrder 56 sets its position.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(56)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_tempfl_fb_group
        {
            get { return _knx_dinamic_tempfl_fb_group; }
            set
            {
                // The field is set before the attribute is written. The attribute text is whatever
                // KnxWriteGroup.ToString returns, so that format is the stored form of the group.
                _knx_dinamic_tempfl_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_dinamic_tempfl_fb_group", _knx_dinamic_tempfl_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for dinamic_tempfl. MyEnumExpandableConverter controls how the enum shows
        /// in the grid.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(57)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger dinamic_tempflStoreTrigger
        {
            get { return _dinamic_tempflStoreTrigger; }
            set
            {
                // The enum is stored by its numeric value, not its name. A member whose underlying
                // value is 2 becomes the text "2", so renumbering SysLogValueStoreTrigger changes
                // the meaning of values already written.
                _dinamic_tempflStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_tempfltrigger", ((int)_dinamic_tempflStoreTrigger).ToString());
                // This runs only after both the field and the attribute hold the new trigger, so
                // anything updateProperties reads already sees the new value. Calling it before
                // the assignment would let it act on the old trigger.
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for dinamic_tempfl. It has no editor or converter attribute, so the
        /// grid uses the default handling for double.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(58)]
        public double dinamic_tempflChangePercentage
        {
            get { return _dinamic_tempflchangePercentage; }
            set
            {
                // Only strictly positive values are taken. Zero, negative numbers and NaN all fail
                // this test and leave the field and the attribute unchanged, with no exception and
                // no signal to the caller.
                if (value > 0)
                {
                    // The field keeps the full double, but the attribute gets it cast to int,
                    // which truncates toward zero. For example, 12.9 stays 12.9 in memory and is
                    // written as "12".
                    _dinamic_tempflchangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_tempflchange_percentage", ((int)_dinamic_tempflchangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for dinamic_tempfl, edited through MyTimeSpanEditor.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(59)]
        public TimeSpan dinamic_tempflInterval
        {
            get { return _dinamic_tempflInterval; }
            set
            {
                // The interval is stored as TotalSeconds formatted with the current culture. For
                // example, 2 minutes 30 seconds gives "150", and 0.25 seconds gives "0.25" or
                // "0,25" depending on the thread culture. There is no range check, so a negative
                // span is written as negative seconds.
                _dinamic_tempflInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_tempflInterval", _dinamic_tempflInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// The dinamic_Weather_desc set works like the tempfl set and uses PropertyOrder 60 to 63.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(60)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_Weather_desc_fb_group
        {
            get { return _knx_dinamic_Weather_desc_fb_group; }
            set
            {
                // Setting the same group again still rewrites the attribute, because nothing
                // compares the old and new values.
                _knx_dinamic_Weather_desc_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_dinamic_Weather_desc_fb_group", _knx_dinamic_Weather_desc_fb_group.ToString());

            }

        }
        /// <summary>
        /// The XML keys are fixed strings separate from the property names, such as
        /// dinamic_Weather_desctrigger here. Renaming the property does not change what is written,
        /// but editing the key string does.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(61)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger dinamic_Weather_descStoreTrigger
        {
            get { return _dinamic_Weather_descStoreTrigger; }
            set
            {
                // The setter does not compare old and new values, so assigning the trigger it
                // already holds still rewrites the attribute and reaches updateProperties.
                _dinamic_Weather_descStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_Weather_desctrigger", ((int)_dinamic_Weather_descStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for dinamic_Weather_desc.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(62)]
        public double dinamic_Weather_descChangePercentage
        {
            get { return _dinamic_Weather_descchangePercentage; }
            set
            {
                // A value of 0.4 passes this check but is written as "0", because the int cast
                // drops the fraction. The field still holds 0.4.
                if (value > 0)
                {
                    _dinamic_Weather_descchangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_Weather_descchange_percentage", ((int)_dinamic_Weather_descchangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for dinamic_Weather_desc.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(63)]
        public TimeSpan dinamic_Weather_descInterval
        {
            get { return _dinamic_Weather_descInterval; }
            set
            {
                // For example, one hour is written as "3600". TimeSpan.Zero is accepted and
                // written as "0".
                _dinamic_Weather_descInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_Weather_descInterval", _dinamic_Weather_descInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// The dinamic_Weather_ID set uses PropertyOrder 64 to 67.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(64)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_Weather_ID_fb_group
        {
            get { return _knx_dinamic_Weather_ID_fb_group; }
            set
            {
                // The cast of my_node happens on every write. If my_node is not an XmlElement, the
                // cast throws InvalidCastException after the field has already been changed.
                _knx_dinamic_Weather_ID_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_dinamic_Weather_ID_fb_group", _knx_dinamic_Weather_ID_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for dinamic_Weather_ID, persisted under dinamic_Weather_IDtrigger.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(65)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger dinamic_Weather_IDStoreTrigger
        {
            get { return _dinamic_Weather_IDStoreTrigger; }
            set
            {
                // The value is not checked against the enum's defined members. An integer cast to
                // SysLogValueStoreTrigger outside its range is stored and written as that integer.
                _dinamic_Weather_IDStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_Weather_IDtrigger", ((int)_dinamic_Weather_IDStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for dinamic_Weather_ID.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(66)]
        public double dinamic_Weather_IDChangePercentage
        {
            get { return _dinamic_Weather_IDchangePercentage; }
            set
            {
                // For example, -5 is rejected outright: the setter neither stores nor writes it,
                // and the getter keeps returning the previous value.
                if (value > 0)
                {
                    _dinamic_Weather_IDchangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_Weather_IDchange_percentage", ((int)_dinamic_Weather_IDchangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for dinamic_Weather_ID.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(67)]
        public TimeSpan dinamic_Weather_IDInterval
        {
            get { return _dinamic_Weather_IDInterval; }
            set
            {
                // Fractional seconds stay in the text: 1500 milliseconds gives a TotalSeconds of
                // 1.5 before formatting.
                _dinamic_Weather_IDInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_Weather_IDInterval", _dinamic_Weather_IDInterval.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// The dinamic_wind set starts at PropertyOrder 72, after the Weather_ID set ends at 67.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(72)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_wind_fb_group
        {
            get { return _knx_dinamic_wind_fb_group; }
            set
            {
                // If my_node is null, the cast gives null and SetAttribute throws
                // NullReferenceException, but only after the field has already taken the new
                // group.
                _knx_dinamic_wind_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_dinamic_wind_fb_group", _knx_dinamic_wind_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for dinamic_wind, written under the key dinamic_windtrigger.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(73)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger dinamic_windStoreTrigger
        {
            get { return _dinamic_windStoreTrigger; }
            set
            {
                // Because the write comes before updateProperties, the node already carries the
                // new trigger when that call starts.
                _dinamic_windStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_windtrigger", ((int)_dinamic_windStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for dinamic_wind.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(74)]
        public double dinamic_windChangePercentage
        {
            get { return _dinamic_windchangePercentage; }
            set
            {
                // The guard tests the incoming double, not its int form. So 0.0001 is accepted
                // even though its stored text becomes "0".
                if (value > 0)
                {
                    // For example, 99.99 is written as "99" and 100 is written as "100". No upper
                    // bound is applied, so 250 is accepted as well.
                    _dinamic_windchangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_windchange_percentage", ((int)_dinamic_windchangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for dinamic_wind.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(75)]
        public TimeSpan dinamic_windInterval
        {
            get { return _dinamic_windInterval; }
            set
            {
                // For example, 45 minutes becomes "2700". The attribute keeps the seconds count,
                // not a TimeSpan string such as 00:45:00.
                _dinamic_windInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_windInterval", _dinamic_windInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// The dinamic_winddeg set, PropertyOrder 76 to 79, ends the dinamic_ members.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(76)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_winddeg_fb_group
        {
            get { return _knx_dinamic_winddeg_fb_group; }
            set
            {
                // The attribute key matches the property name exactly, as it does for every
                // KnxWriteGroup member in this class.
                _knx_dinamic_winddeg_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_dinamic_winddeg_fb_group", _knx_dinamic_winddeg_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for dinamic_winddeg.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(77)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger dinamic_winddegStoreTrigger
        {
            get { return _dinamic_winddegStoreTrigger; }
            set
            {
                // The numeric text comes from int.ToString under the current culture. Ordinary
                // small enum values are written as plain digits.
                _dinamic_winddegStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_winddegtrigger", ((int)_dinamic_winddegStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for dinamic_winddeg.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(78)]
        public double dinamic_winddegChangePercentage
        {
            get { return _dinamic_winddegchangePercentage; }
            set
            {
                // A rejected value leaves an earlier accepted percentage in force. For example,
                // after setting 5 then 0, the getter still returns 5.
                if (value > 0)
                {
                    _dinamic_winddegchangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_winddegchange_percentage", ((int)_dinamic_winddegchangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for dinamic_winddeg.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(79)]
        public TimeSpan dinamic_winddegInterval
        {
            get { return _dinamic_winddegInterval; }
            set
            {
                // For example, 10 seconds gives "10". A span of one tick gives TotalSeconds 1E-07,
                // whose text is in exponent form.
                _dinamic_winddegInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("dinamic_winddegInterval", _dinamic_winddegInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Boolean flag at PropertyOrder 89, placed between the dinamic_ members and the unprefixed
        /// ones. MyBoolConverter handles its display in the grid.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(89)]
        public bool show_current
        {
            get { return _show_current; }
            set
            {
                // bool.ToString writes "True" or "False". This line reads back through the
                // show_current getter, which returns the field just set, so the text always
                // matches value.
                _show_current = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("show_current", show_current.ToString());
                
                // Called after the attribute write, like the trigger setters, so updateProperties
                // runs with the new flag in both memory and XML. Setting the same flag again still
                // runs it.
                updateProperties();
            }
        }
        /// <summary>
        /// The temp group starts the unprefixed members at PropertyOrder 90. Their attribute keys
        /// drop the dinamic_ prefix, for example temptrigger and tempchange_percentage.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(90)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_temp_fb_group
        {
            get { return _knx_temp_fb_group; }
            set
            {
                // Same order as the other group setters: field first, then the attribute written
                // from the field.
                _knx_temp_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_temp_fb_group", _knx_temp_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for temp.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(91)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger tempStoreTrigger
        {
            get { return _tempStoreTrigger; }
            set
            {
                _tempStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("temptrigger", ((int)_tempStoreTrigger).ToString());
                // Each of the thirteen trigger setters in the class ends with this call. The
                // group, percentage and interval setters never call it.
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for temp, stored under tempchange_percentage.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(92)]
        public double tempChangePercentage
        {
            get { return _tempchangePercentage; }
            set
            {
                // Values between 0 and 1 are accepted here, but the cast writes them as "0". For
                // example, 0.75 is kept as 0.75 in memory only.
                if (value > 0)
                {
                    _tempchangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("tempchange_percentage", ((int)_tempchangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for temp.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(93)]
        public TimeSpan tempInterval
        {
            get { return _tempInterval; }
            set
            {
                // The field is replaced unconditionally, with no minimum. A zero or negative span
                // is stored exactly as given.
                _tempInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("tempInterval", _tempInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// The tempFLValue set uses PropertyOrder 94 to 97.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(94)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempFLValue_fb_group
        {
            get { return _knx_tempFLValue_fb_group; }
            set
            {
                // The value goes into the backing field that the getter returns, so a read right
                // after the set returns this same group instance.
                _knx_tempFLValue_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_tempFLValue_fb_group", _knx_tempFLValue_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for tempFLValue, persisted as tempFLValuetrigger.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(95)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger tempFLValueStoreTrigger
        {
            get { return _tempFLValueStoreTrigger; }
            set
            {
                // The attribute is written from the field, not from value. So the text always
                // reflects what the getter will return.
                _tempFLValueStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("tempFLValuetrigger", ((int)_tempFLValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for tempFLValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(96)]
        public double tempFLValueChangePercentage
        {
            get { return _tempFLValuechangePercentage; }
            set
            {
                // For example, 3.5 passes and is written as "3". Then 0 is refused, so the field
                // stays at 3.5.
                if (value > 0)
                {
                    _tempFLValuechangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("tempFLValuechange_percentage", ((int)_tempFLValuechangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for tempFLValue.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(97)]
        public TimeSpan tempFLValueInterval
        {
            get { return _tempFLValueInterval; }
            set
            {
                // For example, a span of 1 day writes "86400".
                _tempFLValueInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("tempFLValueInterval", _tempFLValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// The tempMaxValue set uses PropertyOrder 98 to 101.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(98)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempMaxValue_fb_group
        {
            get { return _knx_tempMaxValue_fb_group; }
            set
            {
                // The written text depends entirely on KnxWriteGroup.ToString. Changing that
                // method changes every _fb_group attribute this class writes.
                _knx_tempMaxValue_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_tempMaxValue_fb_group", _knx_tempMaxValue_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for tempMaxValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(99)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger tempMaxValueStoreTrigger
        {
            get { return _tempMaxValueStoreTrigger; }
            set
            {
                // Enum members sharing an underlying value would be written as the same number,
                // because only the int form is stored.
                _tempMaxValueStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("tempMaxValuetrigger", ((int)_tempMaxValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for tempMaxValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(100)]
        public double tempMaxValueChangePercentage
        {
            get { return _tempMaxValuechangePercentage; }
            set
            {
                // Infinity passes the positive test. Its cast to int is then outside the range of
                // int, so the attribute text is not a meaningful percentage.
                if (value > 0)
                {
                    _tempMaxValuechangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("tempMaxValuechange_percentage", ((int)_tempMaxValuechangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for tempMaxValue.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(101)]
        public TimeSpan tempMaxValueInterval
        {
            get { return _tempMaxValueInterval; }
            set
            {
                // The text follows TimeSpan.TotalSeconds, so 90 milliseconds becomes "0.09" under
                // a culture that uses a point as its decimal separator.
                _tempMaxValueInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("tempMaxValueInterval", _tempMaxValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// The tempMinValue set uses PropertyOrder 102 to 105.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(102)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_tempMinValue_fb_group
        {
            get { return _knx_tempMinValue_fb_group; }
            set
            {
                // A group set while my_node is valid is written at once. Nothing here writes it
                // again later if the node changes.
                _knx_tempMinValue_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_tempMinValue_fb_group", _knx_tempMinValue_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for tempMinValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(103)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger tempMinValueStoreTrigger
        {
            get { return _tempMinValueStoreTrigger; }
            set
            {
                // The field holds the enum itself. Only the XML copy is reduced to an integer.
                _tempMinValueStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("tempMinValuetrigger", ((int)_tempMinValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for tempMinValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(104)]
        public double tempMinValueChangePercentage
        {
            get { return _tempMinValuechangePercentage; }
            set
            {
                // The strict comparison makes exactly 0 invalid, so a percentage cannot be cleared
                // to zero through this setter.
                if (value > 0)
                {
                    _tempMinValuechangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("tempMinValuechange_percentage", ((int)_tempMinValuechangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for tempMinValue.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(105)]
        public TimeSpan tempMinValueInterval
        {
            get { return _tempMinValueInterval; }
            set
            {
                // For example, 5 minutes is written as "300".
                _tempMinValueInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("tempMinValueInterval", _tempMinValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// The PressureValue set uses PropertyOrder 106 to 109.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(106)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_PressureValue_fb_group
        {
            get { return _knx_PressureValue_fb_group; }
            set
            {
                // The attribute key is knx_PressureValue_fb_group, the same as the property name.
                _knx_PressureValue_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_PressureValue_fb_group", _knx_PressureValue_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for PressureValue, persisted as PressureValuetrigger.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(107)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger PressureValueStoreTrigger
        {
            get { return _PressureValueStoreTrigger; }
            set
            {
                // The assignment comes first, so updateProperties and any later getter call agree
                // on the new trigger.
                _PressureValueStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("PressureValuetrigger", ((int)_PressureValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for PressureValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(108)]
        public double PressureValueChangePercentage
        {
            get { return _PressureValuechangePercentage; }
            set
            {
                // For example, 1.0 is accepted and written as "1". 0.99 is accepted but written as
                // "0".
                if (value > 0)
                {
                    _PressureValuechangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("PressureValuechange_percentage", ((int)_PressureValuechangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for PressureValue.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(109)]
        public TimeSpan PressureValueInterval
        {
            get { return _PressureValueInterval; }
            set
            {
                // Twelve hours is written as "43200".
                _PressureValueInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("PressureValueInterval", _PressureValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// The CloudsValue set uses PropertyOrder 110 to 113.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(110)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_CloudsValue_fb_group
        {
            get { return _knx_CloudsValue_fb_group; }
            set
            {
                // As with every group here, no null check comes before the ToString call on the
                // stored group.
                _knx_CloudsValue_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_CloudsValue_fb_group", _knx_CloudsValue_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for CloudsValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(111)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger CloudsValueStoreTrigger
        {
            get { return _CloudsValueStoreTrigger; }
            set
            {
                // The attribute key CloudsValuetrigger joins the value name and the word trigger,
                // with no separator.
                _CloudsValueStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("CloudsValuetrigger", ((int)_CloudsValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for CloudsValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(112)]
        public double CloudsValueChangePercentage
        {
            get { return _CloudsValuechangePercentage; }
            set
            {
                // For example, 20 is written as "20". A later assignment of -20 is ignored, so 20
                // remains.
                if (value > 0)
                {
                    _CloudsValuechangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("CloudsValuechange_percentage", ((int)_CloudsValuechangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for CloudsValue.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(113)]
        public TimeSpan CloudsValueInterval
        {
            get { return _CloudsValueInterval; }
            set
            {
                // For example, 2.75 seconds gives TotalSeconds 2.75, and the fraction is kept in
                // the attribute text.
                _CloudsValueInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("CloudsValueInterval", _CloudsValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// The HumidityValue set uses PropertyOrder 114 to 117.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(114)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_HumidityValue_fb_group
        {
            get { return _knx_HumidityValue_fb_group; }
            set
            {
                // The group is written under knx_HumidityValue_fb_group right after the field
                // changes.
                _knx_HumidityValue_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_HumidityValue_fb_group", _knx_HumidityValue_fb_group.ToString());

            }

        }
        /// <summary>
        /// Store trigger for HumidityValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(115)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueStoreTrigger HumidityValueStoreTrigger
        {
            get { return _HumidityValueStoreTrigger; }
            set
            {
                // Each assignment rewrites HumidityValuetrigger and then runs updateProperties, in
                // that order.
                _HumidityValueStoreTrigger = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("HumidityValuetrigger", ((int)_HumidityValueStoreTrigger).ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Change percentage for HumidityValue.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(116)]
        public double HumidityValueChangePercentage
        {
            get { return _HumidityValuechangePercentage; }
            set
            {
                // For example, 7.2 is stored in full but written as "7". Only the in-memory value
                // keeps the .2.
                if (value > 0)
                {
                    _HumidityValuechangePercentage = value;
                    ((System.Xml.XmlElement)my_node).SetAttribute("HumidityValuechange_percentage", ((int)_HumidityValuechangePercentage).ToString());
                }

            }
        }

        /// <summary>
        /// Store interval for HumidityValue.
        /// </summary>
        [Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(117)]
        public TimeSpan HumidityValueInterval
        {
            get { return _HumidityValueInterval; }
            set
            {
                // Thirty seconds is written as "30". The value is whole seconds only when the span
                // has no sub-second part.
                _HumidityValueInterval = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("HumidityValueInterval", _HumidityValueInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Feedback group for the unprefixed wind value, at PropertyOrder 118. It uses the same
        /// editor and converter pairing as every other KnxWriteGroup here.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(118)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_wind_fb_group
        {
            get { return _knx_wind_fb_group; }
            set
            {
                // Like every setter in the class, it writes through the my_node cast, so my_node
                // must be an XmlElement before this group is assigned.
                _knx_wind_fb_group = value;
                ((System.Xml.XmlElement)my_node).SetAttribute("knx_wind_fb_group", _knx_wind_fb_group.ToString());

            }

        }
    }
}

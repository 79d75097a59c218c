/*
 * Keeps weather-related settings of SysOpenWeather in backing fields and mirrors each one into an
 * attribute of the XML element my_node, using SetAttribute, which adds the attribute or replaces
 * one of the same name. The properties come in blocks per measurement: a group address, a store
 * trigger, a change percentage and an interval, first for wind, wind-direction, dew-point,
 * weather-ID and weather-description values, then, after show_todayplus1, for the D1 values.
 * Trigger setters and show_todayplus1 also call updateProperties once field and attribute hold the
 * new value. Percentage setters ignore values that are not above zero.
 */
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System;
using System.Xml;

namespace sysComponents
{
	public partial class SysOpenWeather : SysGenericObj
	{
		/// <summary>
		/// The trigger is written as the enum's underlying integer, not its name, so an enum member
		/// with value 2 appears as windtrigger="2". This attribute name has no "Value" segment,
		/// unlike the later triggers such as "WindDirectionValuetrigger".
		/// </summary>
		[PropertyOrder(119)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger windStoreTrigger
		{
			get { return this._windStoreTrigger; }
			set
			{
				// The field is assigned before the cast. If my_node is not an XmlElement, the cast
				// throws InvalidCastException after the field already holds the new value, and no
				// attribute is written.
				this._windStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("windtrigger", ((int)this._windStoreTrigger).ToString());
				// This runs only after both the field and the attribute carry the new trigger, so
				// anything updateProperties reads through this object sees the updated state.
				this.updateProperties();
			}
		}
		/// <summary>
		/// The attribute name "windchange_percentage" follows a different pattern from the later
		/// "...Valuechange_percentage" names. Each attribute name is a literal string of its own,
		/// so renaming the property leaves the attribute name unchanged.
		/// </summary>
		[PropertyOrder(120)]
		[System.ComponentModel.Browsable(false)]
		public double windChangePercentage
		{
			get { return this._windchangePercentage; }
			set
			{
				// Zero, negative values and NaN all fail this test, because NaN > 0 is false. In
				// those cases the previous value stays in place, nothing is written to the node,
				// and no exception is raised.
				if (value > 0)
				{
					// The field keeps the full double, but the attribute gets the truncated
					// integer. Setting 2.7 keeps 2.7 in memory and writes
					// windchange_percentage="2", and setting 0.4 writes "0".
					this._windchangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("windchange_percentage", ((int)this._windchangePercentage).ToString());
				}
			}
		}
		/// <summary>
		/// The interval is written as its total number of seconds, not as TimeSpan text. For
		/// example, 1 minute 30 seconds becomes windInterval="90".
		/// </summary>
		[PropertyOrder(121)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan windInterval
		{
			get { return this._windInterval; }
			set
			{
				// No range check is made. TimeSpan.Zero writes "0" and a negative span of 5
				// seconds writes "-5". Fractional seconds use double.ToString() with the current
				// culture, so 1.5 seconds can appear as "1.5" or "1,5".
				this._windInterval = value;
				((XmlElement)this.my_node).SetAttribute("windInterval", this._windInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The group address is stored through KnxWriteGroup.ToString(), so the attribute text has
		/// whatever format that type produces. KnxGroupAddressConverter and KnxGroupEditor are
		/// attached for editing in a property grid.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(122)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_WindDirectionValue_fb_group
		{
			get { return this._knx_WindDirectionValue_fb_group; }
			set
			{
				// Unlike the trigger setters, this setter does not call updateProperties, so
				// changing a group address only updates the field and the attribute.
				this._knx_WindDirectionValue_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_WindDirectionValue_fb_group", this._knx_WindDirectionValue_fb_group.ToString());
			}
		}
		/// <summary>
		/// This is the same pattern as windStoreTrigger: integer enum value into
		/// "WindDirectionValuetrigger", then updateProperties. Here the property name starts with a
		/// capital letter while the attribute keeps the "Value" + "trigger" spelling.
		/// </summary>
		[PropertyOrder(123)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger WindDirectionValueStoreTrigger
		{
			get { return this._WindDirectionValueStoreTrigger; }
			set
			{
				this._WindDirectionValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("WindDirectionValuetrigger", ((int)this._WindDirectionValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}
		/// <summary>
		/// Only strictly positive values are accepted. For example, a sequence of 10, then 0,
		/// leaves the field at 10 and the attribute at "10".
		/// </summary>
		[PropertyOrder(124)]
		[System.ComponentModel.Browsable(false)]
		public double WindDirectionValueChangePercentage
		{
			get { return this._WindDirectionValuechangePercentage; }
			set
			{
				if (value > 0)
				{
					// The stored attribute drops the fraction. 12.9 is written as "12" while the
					// property keeps returning 12.9.
					this._WindDirectionValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("WindDirectionValuechange_percentage", ((int)this._WindDirectionValuechangePercentage).ToString());
				}
			}
		}
		/// <summary>
		/// This is written as total seconds under "WindDirectionValueInterval". For example, 2
		/// hours becomes "7200".
		/// </summary>
		[PropertyOrder(125)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan WindDirectionValueInterval
		{
			get { return this._WindDirectionValueInterval; }
			set
			{
				this._WindDirectionValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("WindDirectionValueInterval", this._WindDirectionValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The dew-point block repeats the four-member pattern. The group address goes through
		/// ToString, the trigger is written as an integer and calls updateProperties, the
		/// percentage must be positive and is truncated, and the interval is written in seconds.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(126)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_dew_pointValue_fb_group
		{
			get { return this._knx_dew_pointValue_fb_group; }
			set
			{
				this._knx_dew_pointValue_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_dew_pointValue_fb_group", this._knx_dew_pointValue_fb_group.ToString());
			}
		}
		[PropertyOrder(127)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger dew_pointValueStoreTrigger
		{
			get { return this._dew_pointValueStoreTrigger; }
			set
			{
				// The field is set before the XmlElement cast, so a cast failure leaves the new
				// trigger in memory but not in the node.
				this._dew_pointValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("dew_pointValuetrigger", ((int)this._dew_pointValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}
		[PropertyOrder(128)]
		[System.ComponentModel.Browsable(false)]
		public double dew_pointValueChangePercentage
		{
			get { return this._dew_pointValuechangePercentage; }
			set
			{
				// A value of exactly 0 does not clear the setting. It is skipped, and the earlier
				// percentage remains in both the field and the attribute.
				if (value > 0)
				{
					this._dew_pointValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("dew_pointValuechange_percentage", ((int)this._dew_pointValuechangePercentage).ToString());
				}
			}
		}
		/// <summary>
		/// For example, 15 minutes is written as dew_pointValueInterval="900".
		/// </summary>
		[PropertyOrder(129)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan dew_pointValueInterval
		{
			get { return this._dew_pointValueInterval; }
			set
			{
				this._dew_pointValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("dew_pointValueInterval", this._dew_pointValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// This group address for the weather-ID value is written via ToString under
		/// "knx_WeatherIDValue_fb_group". It does not affect any other property.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(130)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_WeatherIDValue_fb_group
		{
			get { return this._knx_WeatherIDValue_fb_group; }
			set
			{
				this._knx_WeatherIDValue_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_WeatherIDValue_fb_group", this._knx_WeatherIDValue_fb_group.ToString());
			}
		}
		[PropertyOrder(131)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger WeatherIDValueStoreTrigger
		{
			get { return this._WeatherIDValueStoreTrigger; }
			set
			{
				// The enum is cast to int before ToString, so the attribute holds a number rather
				// than the member name.
				this._WeatherIDValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("WeatherIDValuetrigger", ((int)this._WeatherIDValueStoreTrigger).ToString());
				// Of this block's four setters, only the trigger setter calls updateProperties.
				this.updateProperties();
			}
		}
		[PropertyOrder(132)]
		[System.ComponentModel.Browsable(false)]
		public double WeatherIDValueChangePercentage
		{
			get { return this._WeatherIDValuechangePercentage; }
			set
			{
				// NaN and negative inputs are silently ignored here, as in the other percentage
				// setters.
				if (value > 0)
				{
					this._WeatherIDValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("WeatherIDValuechange_percentage", ((int)this._WeatherIDValuechangePercentage).ToString());
				}
			}
		}
		/// <summary>
		/// The value is written as TotalSeconds. For example, 250 milliseconds becomes "0.25", or
		/// "0,25" under a comma-decimal culture.
		/// </summary>
		[PropertyOrder(133)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan WeatherIDValueInterval
		{
			get { return this._WeatherIDValueInterval; }
			set
			{
				this._WeatherIDValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("WeatherIDValueInterval", this._WeatherIDValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The weather-description block uses the same four members, with attribute names built
		/// from "WeatherDescValue".
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(134)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_WeatherDescValue_fb_group
		{
			get { return this._knx_WeatherDescValue_fb_group; }
			set
			{
				this._knx_WeatherDescValue_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_WeatherDescValue_fb_group", this._knx_WeatherDescValue_fb_group.ToString());
			}
		}
		[PropertyOrder(135)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger WeatherDescValueStoreTrigger
		{
			get { return this._WeatherDescValueStoreTrigger; }
			set
			{
				// The order matters: field first, then attribute, then updateProperties.
				this._WeatherDescValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("WeatherDescValuetrigger", ((int)this._WeatherDescValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}
		[PropertyOrder(136)]
		[System.ComponentModel.Browsable(false)]
		public double WeatherDescValueChangePercentage
		{
			get { return this._WeatherDescValuechangePercentage; }
			set
			{
				if (value > 0)
				{
					// For example, 99.99 is written as "99" while the property returns 99.99.
					this._WeatherDescValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("WeatherDescValuechange_percentage", ((int)this._WeatherDescValuechangePercentage).ToString());
				}
			}
		}
		[PropertyOrder(137)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan WeatherDescValueInterval
		{
			get { return this._WeatherDescValueInterval; }
			set
			{
				// For example, 1 day becomes WeatherDescValueInterval="86400".
				this._WeatherDescValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("WeatherDescValueInterval", this._WeatherDescValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// PropertyOrder jumps from 137 to 147 here, and the D1 properties that follow continue
		/// from 148. The bool is marked with MyBoolConverter for property-grid display.
		/// </summary>
		[PropertyOrder(147)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyBoolConverter))]
		public bool show_todayplus1
		{
			get { return this._show_todayplus1; }
			set
			{
				// The attribute is written from the getter rather than the field. Both hold the
				// same value at this point, so bool.ToString() writes "True" or "False".
				this._show_todayplus1 = value;
				((XmlElement)this.my_node).SetAttribute("show_todayplus1", this.show_todayplus1.ToString());
				// This is the only non-trigger setter in this file that calls updateProperties,
				// and it runs after the attribute is written.
				this.updateProperties();
			}
		}
		/// <summary>
		/// This starts the D1 blocks, which follow the same group / trigger / percentage / interval
		/// order as the blocks above, with names built from "tempD1Value" and similar.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(148)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_tempD1Value_fb_group
		{
			get { return this._knx_tempD1Value_fb_group; }
			set
			{
				this._knx_tempD1Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_tempD1Value_fb_group", this._knx_tempD1Value_fb_group.ToString());
			}
		}
		[PropertyOrder(149)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger tempD1ValueStoreTrigger
		{
			get { return this._tempD1ValueStoreTrigger; }
			set
			{
				// The trigger is written as an integer under "tempD1Valuetrigger", followed by
				// updateProperties.
				this._tempD1ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("tempD1Valuetrigger", ((int)this._tempD1ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}
		[PropertyOrder(150)]
		[System.ComponentModel.Browsable(false)]
		public double tempD1ValueChangePercentage
		{
			get { return this._tempD1ValuechangePercentage; }
			set
			{
				// A percentage of 0 or less, or NaN, is ignored. For example, 5 then -1 leaves 5.
				if (value > 0)
				{
					this._tempD1ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("tempD1Valuechange_percentage", ((int)this._tempD1ValuechangePercentage).ToString());
				}
			}
		}
		[PropertyOrder(151)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan tempD1ValueInterval
		{
			get { return this._tempD1ValueInterval; }
			set
			{
				// For example, 30 seconds is written as "30", and 90 minutes as "5400".
				this._tempD1ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("tempD1ValueInterval", this._tempD1ValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The tempFLD1 group address is written via ToString under its own attribute name.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(152)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_tempFLD1Value_fb_group
		{
			get { return this._knx_tempFLD1Value_fb_group; }
			set
			{
				this._knx_tempFLD1Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_tempFLD1Value_fb_group", this._knx_tempFLD1Value_fb_group.ToString());
			}
		}
		[PropertyOrder(153)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger tempFLD1ValueStoreTrigger
		{
			get { return this._tempFLD1ValueStoreTrigger; }
			set
			{
				// The field is set before the cast to XmlElement, as in the other setters.
				this._tempFLD1ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("tempFLD1Valuetrigger", ((int)this._tempFLD1ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}
		[PropertyOrder(154)]
		[System.ComponentModel.Browsable(false)]
		public double tempFLD1ValueChangePercentage
		{
			get { return this._tempFLD1ValuechangePercentage; }
			set
			{
				if (value > 0)
				{
					// For example, 3.5 is stored in the field and written as "3".
					this._tempFLD1ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("tempFLD1Valuechange_percentage", ((int)this._tempFLD1ValuechangePercentage).ToString());
				}
			}
		}
		[PropertyOrder(155)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan tempFLD1ValueInterval
		{
			get { return this._tempFLD1ValueInterval; }
			set
			{
				// A negative span is accepted and written as a negative number of seconds.
				this._tempFLD1ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("tempFLD1ValueInterval", this._tempFLD1ValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The tempMaxD1 block follows the same layout, with PropertyOrder values 156 through 159.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(156)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_tempMaxD1Value_fb_group
		{
			get { return this._knx_tempMaxD1Value_fb_group; }
			set
			{
				this._knx_tempMaxD1Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_tempMaxD1Value_fb_group", this._knx_tempMaxD1Value_fb_group.ToString());
			}
		}
		[PropertyOrder(157)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger tempMaxD1ValueStoreTrigger
		{
			get { return this._tempMaxD1ValueStoreTrigger; }
			set
			{
				this._tempMaxD1ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("tempMaxD1Valuetrigger", ((int)this._tempMaxD1ValueStoreTrigger).ToString());
				// updateProperties runs only after "tempMaxD1Valuetrigger" holds the new integer.
				this.updateProperties();
			}
		}
		[PropertyOrder(158)]
		[System.ComponentModel.Browsable(false)]
		public double tempMaxD1ValueChangePercentage
		{
			get { return this._tempMaxD1ValuechangePercentage; }
			set
			{
				// A rejected value leaves both the field and the attribute unchanged.
				if (value > 0)
				{
					this._tempMaxD1ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("tempMaxD1Valuechange_percentage", ((int)this._tempMaxD1ValuechangePercentage).ToString());
				}
			}
		}
		[PropertyOrder(159)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan tempMaxD1ValueInterval
		{
			get { return this._tempMaxD1ValueInterval; }
			set
			{
				this._tempMaxD1ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("tempMaxD1ValueInterval", this._tempMaxD1ValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The tempMinD1 block follows the same layout, with PropertyOrder values 160 through 163.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(160)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_tempMinD1Value_fb_group
		{
			get { return this._knx_tempMinD1Value_fb_group; }
			set
			{
				this._knx_tempMinD1Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_tempMinD1Value_fb_group", this._knx_tempMinD1Value_fb_group.ToString());
			}
		}
		[PropertyOrder(161)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger tempMinD1ValueStoreTrigger
		{
			get { return this._tempMinD1ValueStoreTrigger; }
			set
			{
				this._tempMinD1ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("tempMinD1Valuetrigger", ((int)this._tempMinD1ValueStoreTrigger).ToString());
				// This setter writes the integer form of the enum and then calls updateProperties.
				this.updateProperties();
			}
		}
		[PropertyOrder(162)]
		[System.ComponentModel.Browsable(false)]
		public double tempMinD1ValueChangePercentage
		{
			get { return this._tempMinD1ValuechangePercentage; }
			set
			{
				if (value > 0)
				{
					// For example, 7.99 is written as "7".
					this._tempMinD1ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("tempMinD1Valuechange_percentage", ((int)this._tempMinD1ValuechangePercentage).ToString());
				}
			}
		}
		[PropertyOrder(163)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan tempMinD1ValueInterval
		{
			get { return this._tempMinD1ValueInterval; }
			set
			{
				// For example, 45 seconds is written as "45".
				this._tempMinD1ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("tempMinD1ValueInterval", this._tempMinD1ValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The PressureD1 group address is stored through KnxWriteGroup.ToString().
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(164)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_PressureD1Value_fb_group
		{
			get { return this._knx_PressureD1Value_fb_group; }
			set
			{
				this._knx_PressureD1Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_PressureD1Value_fb_group", this._knx_PressureD1Value_fb_group.ToString());
			}
		}
		[PropertyOrder(165)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger PressureD1ValueStoreTrigger
		{
			get { return this._PressureD1ValueStoreTrigger; }
			set
			{
				this._PressureD1ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("PressureD1Valuetrigger", ((int)this._PressureD1ValueStoreTrigger).ToString());
				// This call comes last, after the "PressureD1Valuetrigger" attribute is set.
				this.updateProperties();
			}
		}
		[PropertyOrder(166)]
		[System.ComponentModel.Browsable(false)]
		public double PressureD1ValueChangePercentage
		{
			get { return this._PressureD1ValuechangePercentage; }
			set
			{
				// Only positive values pass. Zero keeps the previous percentage.
				if (value > 0)
				{
					this._PressureD1ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("PressureD1Valuechange_percentage", ((int)this._PressureD1ValuechangePercentage).ToString());
				}
			}
		}
		[PropertyOrder(167)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan PressureD1ValueInterval
		{
			get { return this._PressureD1ValueInterval; }
			set
			{
				// For example, 3 minutes is written as "180".
				this._PressureD1ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("PressureD1ValueInterval", this._PressureD1ValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The CloudsD1 block follows the same layout, with PropertyOrder values 168 through 171.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(168)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_CloudsD1Value_fb_group
		{
			get { return this._knx_CloudsD1Value_fb_group; }
			set
			{
				this._knx_CloudsD1Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_CloudsD1Value_fb_group", this._knx_CloudsD1Value_fb_group.ToString());
			}
		}
		[PropertyOrder(169)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger CloudsD1ValueStoreTrigger
		{
			get { return this._CloudsD1ValueStoreTrigger; }
			set
			{
				this._CloudsD1ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("CloudsD1Valuetrigger", ((int)this._CloudsD1ValueStoreTrigger).ToString());
				// The trigger is written as an integer, then updateProperties runs.
				this.updateProperties();
			}
		}
		[PropertyOrder(170)]
		[System.ComponentModel.Browsable(false)]
		public double CloudsD1ValueChangePercentage
		{
			get { return this._CloudsD1ValuechangePercentage; }
			set
			{
				if (value > 0)
				{
					// For example, 20.6 is written as "20" while the field keeps 20.6.
					this._CloudsD1ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("CloudsD1Valuechange_percentage", ((int)this._CloudsD1ValuechangePercentage).ToString());
				}
			}
		}
		[PropertyOrder(171)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan CloudsD1ValueInterval
		{
			get { return this._CloudsD1ValueInterval; }
			set
			{
				// The value is written as TotalSeconds, with the fraction formatted by the current
				// culture.
				this._CloudsD1ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("CloudsD1ValueInterval", this._CloudsD1ValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The HumidityD1 block follows the same layout, with PropertyOrder values 172 through 175.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(172)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_HumidityD1Value_fb_group
		{
			get { return this._knx_HumidityD1Value_fb_group; }
			set
			{
				this._knx_HumidityD1Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_HumidityD1Value_fb_group", this._knx_HumidityD1Value_fb_group.ToString());
			}
		}
		[PropertyOrder(173)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.TypeConverter(typeof(commComponents.MyEnumExpandableConverter))]
		public commComponents.SysLogValueStoreTrigger HumidityD1ValueStoreTrigger
		{
			get { return this._HumidityD1ValueStoreTrigger; }
			set
			{
				this._HumidityD1ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("HumidityD1Valuetrigger", ((int)this._HumidityD1ValueStoreTrigger).ToString());
				// updateProperties runs after the "HumidityD1Valuetrigger" attribute is written.
				this.updateProperties();
			}
		}
		[PropertyOrder(174)]
		[System.ComponentModel.Browsable(false)]
		public double HumidityD1ValueChangePercentage
		{
			get { return this._HumidityD1ValuechangePercentage; }
			set
			{
				if (value > 0)
				{
					// For example, 1.2 is written as "1", and 0.9 as "0".
					this._HumidityD1ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("HumidityD1Valuechange_percentage", ((int)this._HumidityD1ValuechangePercentage).ToString());
				}
			}
		}
		[PropertyOrder(175)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(commComponents.MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TimeSpan HumidityD1ValueInterval
		{
			get { return this._HumidityD1ValueInterval; }
			set
			{
				// For example, 10 minutes is written as "600".
				this._HumidityD1ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("HumidityD1ValueInterval", this._HumidityD1ValueInterval.TotalSeconds.ToString());
			}
		}
		/// <summary>
		/// The WindD1 group address is written via ToString under "knx_WindD1Value_fb_group", with
		/// PropertyOrder 176.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(commComponents.KnxGroupAddressConverter))]
		[System.ComponentModel.Editor(typeof(commComponents.KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyOrder(176)]
		[System.ComponentModel.Browsable(false)]
		public commComponents.KnxWriteGroup knx_WindD1Value_fb_group
		{
			get { return this._knx_WindD1Value_fb_group; }
			set
			{
				this._knx_WindD1Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_WindD1Value_fb_group", this._knx_WindD1Value_fb_group.ToString());
			}
		}

	}

}

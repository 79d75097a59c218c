/*
 * Holds the per-measurement output settings for a second and a third forecast day. Each
 * measurement has four settings: a bus write group, a store trigger, a change percentage and an
 * interval. Every setter first updates its backing field and then writes the value as a string
 * attribute on the shared XML element my_node, so the node mirrors the last value that was kept.
 * The trigger setters and show_todayplus3 then call updateProperties, once both the field and the
 * node hold the new value. The percentage setters ignore any value that is not above zero.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

namespace sysComponents
{
	public partial class SysOpenWeather : SysGenericObj
	{
		/// <summary>
		/// This property is marked non-browsable. The editor and converter attributes tell a
		/// property grid how to pick a group address and show it as text whenever the property is
		/// displayed. Its PropertyOrder of 234 opens the day-2 block, which runs through 253.
		/// </summary>
		[Browsable(false)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[PropertyOrder(234)]
		public KnxWriteGroup knx_WindD2Value_fb_group
		{
			get
			{
				return this._knx_WindD2Value_fb_group;
			}
			// The field is assigned before the attribute is written. If converting the group to a
			// string throws, the field already holds the new group while the node still holds the
			// old text.
			set
			{
				// The attribute key matches the property name exactly. The trigger, percentage and
				// interval keys below do not: they use forms such as "Valuetrigger" and
				// "Valuechange_percentage".
				this._knx_WindD2Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_WindD2Value_fb_group", this._knx_WindD2Value_fb_group.ToString());
			}
		}

		/// <summary>
		/// The expandable enum converter lets a grid show the trigger with its sub-values. This is
		/// the second of the four wind settings for day 2.
		/// </summary>
		[Browsable(false)]
		[PropertyOrder(235)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger WindD2ValueStoreTrigger
		{
			get
			{
				return this._WindD2ValueStoreTrigger;
			}
			set
			{
				// The enum is saved as its numeric value, not its name. A member whose value is 2
				// is written as "2", so renumbering SysLogValueStoreTrigger members would change
				// what already-saved nodes mean.
				this._WindD2ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("WindD2Valuetrigger", ((int)this._WindD2ValueStoreTrigger).ToString());
				// updateProperties runs last, so it sees the new trigger in both the field and the
				// node.
				this.updateProperties();
			}
		}

		/// <summary>
		/// The double is kept at full precision in memory. Only its persisted form is reduced to a
		/// whole number.
		/// </summary>
		[Browsable(false)]
		[PropertyOrder(236)]
		public double WindD2ValueChangePercentage
		{
			get
			{
				return this._WindD2ValuechangePercentage;
			}
			set
			{
				// Only positive values are accepted. Zero, negatives and NaN (for which this
				// comparison is false) leave both the field and the node unchanged, and no error
				// is raised.
				if (value > 0.0)
				{
					this._WindD2ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("WindD2Valuechange_percentage", ((int)this._WindD2ValuechangePercentage).ToString());
				}
			}
		}

		/// <summary>
		/// The interval is edited with the custom time-span editor rather than typed as text.
		/// </summary>
		[Browsable(false)]
		[PropertyOrder(237)]
		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		public TimeSpan WindD2ValueInterval
		{
			get
			{
				return this._WindD2ValueInterval;
			}
			set
			{
				// The interval is saved as total seconds. One hour thirty minutes becomes "5400",
				// and 2.5 seconds becomes "2.5". Because double.ToString() is called without a
				// format provider, the decimal separator follows the current culture.
				this._WindD2ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("WindD2ValueInterval", this._WindD2ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// The wind-direction settings repeat the wind pattern at orders 238 to 241, with their own
		/// backing fields and attribute keys.
		/// </summary>
		[Browsable(false)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[PropertyOrder(238)]
		public KnxWriteGroup knx_WindDirectionD2Value_fb_group
		{
			get
			{
				return this._knx_WindDirectionD2Value_fb_group;
			}
			set
			{
				this._knx_WindDirectionD2Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_WindDirectionD2Value_fb_group", this._knx_WindDirectionD2Value_fb_group.ToString());
			}
		}

		[Browsable(false)]
		[PropertyOrder(239)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger WindDirectionD2ValueStoreTrigger
		{
			get
			{
				return this._WindDirectionD2ValueStoreTrigger;
			}
			set
			{
				this._WindDirectionD2ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("WindDirectionD2Valuetrigger", ((int)this._WindDirectionD2ValueStoreTrigger).ToString());
				// Like every other trigger setter here, this one refreshes through
				// updateProperties after persisting. The group, percentage and interval setters do
				// not.
				this.updateProperties();
			}
		}

		[Browsable(false)]
		[PropertyOrder(240)]
		public double WindDirectionD2ValueChangePercentage
		{
			get
			{
				return this._WindDirectionD2ValuechangePercentage;
			}
			set
			{
				// A zero or negative entry is silently dropped, so the previous direction
				// percentage stays in effect.
				if (value > 0.0)
				{
					this._WindDirectionD2ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("WindDirectionD2Valuechange_percentage", ((int)this._WindDirectionD2ValuechangePercentage).ToString());
				}
			}
		}

		[Browsable(false)]
		[PropertyOrder(241)]
		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		public TimeSpan WindDirectionD2ValueInterval
		{
			get
			{
				return this._WindDirectionD2ValueInterval;
			}
			set
			{
				// The same seconds encoding applies here: a 15-minute interval is written as
				// "900".
				this._WindDirectionD2ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("WindDirectionD2ValueInterval", this._WindDirectionD2ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// The dew-point settings occupy orders 242 to 245. Their keys begin with the lowercase
		/// "dew_point" exactly as the property names do.
		/// </summary>
		[Browsable(false)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[PropertyOrder(242)]
		public KnxWriteGroup knx_dew_pointD2Value_fb_group
		{
			get
			{
				return this._knx_dew_pointD2Value_fb_group;
			}
			set
			{
				this._knx_dew_pointD2Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_dew_pointD2Value_fb_group", this._knx_dew_pointD2Value_fb_group.ToString());
			}
		}

		[Browsable(false)]
		[PropertyOrder(243)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger dew_pointD2ValueStoreTrigger
		{
			get
			{
				return this._dew_pointD2ValueStoreTrigger;
			}
			set
			{
				// The lowercase key "dew_pointD2Valuetrigger" is what gets written. Renaming the
				// property would not rename the attribute.
				this._dew_pointD2ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("dew_pointD2Valuetrigger", ((int)this._dew_pointD2ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}

		[Browsable(false)]
		[PropertyOrder(244)]
		public double dew_pointD2ValueChangePercentage
		{
			get
			{
				return this._dew_pointD2ValuechangePercentage;
			}
			set
			{
				// The positive-only rule holds here too: setting 0 after 5 leaves 5 in the field
				// and "5" in the node.
				if (value > 0.0)
				{
					this._dew_pointD2ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("dew_pointD2Valuechange_percentage", ((int)this._dew_pointD2ValuechangePercentage).ToString());
				}
			}
		}

		[Browsable(false)]
		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		[PropertyOrder(245)]
		public TimeSpan dew_pointD2ValueInterval
		{
			get
			{
				return this._dew_pointD2ValueInterval;
			}
			set
			{
				// TotalSeconds includes the days part of a TimeSpan, so a two-day interval is
				// written as "172800".
				this._dew_pointD2ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("dew_pointD2ValueInterval", this._dew_pointD2ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// These four settings, at orders 246 to 249, follow the same pattern under the WeatherID
		/// keys.
		/// </summary>
		[Browsable(false)]
		[PropertyOrder(246)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxWriteGroup knx_WeatherIDD2Value_fb_group
		{
			get
			{
				return this._knx_WeatherIDD2Value_fb_group;
			}
			set
			{
				this._knx_WeatherIDD2Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_WeatherIDD2Value_fb_group", this._knx_WeatherIDD2Value_fb_group.ToString());
			}
		}

		[Browsable(false)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[PropertyOrder(247)]
		public SysLogValueStoreTrigger WeatherIDD2ValueStoreTrigger
		{
			get
			{
				return this._WeatherIDD2ValueStoreTrigger;
			}
			set
			{
				// The trigger is stored as an integer string, consistent with every other trigger
				// attribute in the class.
				this._WeatherIDD2ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("WeatherIDD2Valuetrigger", ((int)this._WeatherIDD2ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}

		[Browsable(false)]
		[PropertyOrder(248)]
		public double WeatherIDD2ValueChangePercentage
		{
			get
			{
				return this._WeatherIDD2ValuechangePercentage;
			}
			set
			{
				if (value > 0.0)
				{
					// Fractions are lost only in the node. The getter keeps returning the exact
					// double until the object is rebuilt from its node.
					this._WeatherIDD2ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("WeatherIDD2Valuechange_percentage", ((int)this._WeatherIDD2ValuechangePercentage).ToString());
				}
			}
		}

		[Browsable(false)]
		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		[PropertyOrder(249)]
		public TimeSpan WeatherIDD2ValueInterval
		{
			get
			{
				return this._WeatherIDD2ValueInterval;
			}
			set
			{
				// Sub-second parts survive as decimals in the string. Whole-second intervals print
				// without a decimal point.
				this._WeatherIDD2ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("WeatherIDD2ValueInterval", this._WeatherIDD2ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// The weather-description settings close the day-2 block at orders 250 to 253.
		/// </summary>
		[Browsable(false)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[PropertyOrder(250)]
		public KnxWriteGroup knx_WeatherDescD2Value_fb_group
		{
			get
			{
				return this._knx_WeatherDescD2Value_fb_group;
			}
			set
			{
				this._knx_WeatherDescD2Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_WeatherDescD2Value_fb_group", this._knx_WeatherDescD2Value_fb_group.ToString());
			}
		}

		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[PropertyOrder(251)]
		[Browsable(false)]
		public SysLogValueStoreTrigger WeatherDescD2ValueStoreTrigger
		{
			get
			{
				return this._WeatherDescD2ValueStoreTrigger;
			}
			set
			{
				// The value is written to the node before updateProperties is called. Any refresh
				// that reads the node therefore already finds the new value.
				this._WeatherDescD2ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("WeatherDescD2Valuetrigger", ((int)this._WeatherDescD2ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}

		[Browsable(false)]
		[PropertyOrder(252)]
		public double WeatherDescD2ValueChangePercentage
		{
			get
			{
				return this._WeatherDescD2ValuechangePercentage;
			}
			set
			{
				if (value > 0.0)
				{
					// Only values above zero reach this assignment. Each percentage property
					// guards its own field independently.
					this._WeatherDescD2ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("WeatherDescD2Valuechange_percentage", ((int)this._WeatherDescD2ValuechangePercentage).ToString());
				}
			}
		}

		[Browsable(false)]
		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		[PropertyOrder(253)]
		public TimeSpan WeatherDescD2ValueInterval
		{
			get
			{
				return this._WeatherDescD2ValueInterval;
			}
			set
			{
				// Each interval setter writes only its own key, so changing one day's interval
				// leaves the others untouched.
				this._WeatherDescD2ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("WeatherDescD2ValueInterval", this._WeatherDescD2ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// This is a bool toggle at order 263, where the day-3 block starts after a gap in the
		/// order numbers. It uses a custom bool converter for display in the grid.
		/// </summary>
		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(false)]
		[PropertyOrder(263)]
		public bool show_todayplus3
		{
			get
			{
				return this._show_todayplus3;
			}
			set
			{
				this._show_todayplus3 = value;
				((XmlElement)this.my_node).SetAttribute("show_todayplus3", this.show_todayplus3.ToString());
				// It calls updateProperties like the trigger setters do, so a change to this flag
				// is followed by the same refresh.
				this.updateProperties();
			}
		}

		/// <summary>
		/// The day-3 temperature settings sit at orders 264 to 267. Their keys use the "tempD3"
		/// prefix.
		/// </summary>
		[Browsable(false)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[PropertyOrder(264)]
		public KnxWriteGroup knx_tempD3Value_fb_group
		{
			get
			{
				return this._knx_tempD3Value_fb_group;
			}
			set
			{
				this._knx_tempD3Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_tempD3Value_fb_group", this._knx_tempD3Value_fb_group.ToString());
			}
		}

		[PropertyOrder(265)]
		[Browsable(false)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger tempD3ValueStoreTrigger
		{
			get
			{
				return this._tempD3ValueStoreTrigger;
			}
			set
			{
				this._tempD3ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("tempD3Valuetrigger", ((int)this._tempD3ValueStoreTrigger).ToString());
				// The refresh follows persistence here as in the day-2 triggers. The three day-3
				// temperature variants below follow the same order of steps.
				this.updateProperties();
			}
		}

		[Browsable(false)]
		[PropertyOrder(266)]
		public double tempD3ValueChangePercentage
		{
			get
			{
				return this._tempD3ValuechangePercentage;
			}
			set
			{
				// Day-3 percentages apply the same rule: only values greater than zero are stored.
				if (value > 0.0)
				{
					this._tempD3ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("tempD3Valuechange_percentage", ((int)this._tempD3ValuechangePercentage).ToString());
				}
			}
		}

		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		[Browsable(false)]
		[PropertyOrder(267)]
		public TimeSpan tempD3ValueInterval
		{
			get
			{
				return this._tempD3ValueInterval;
			}
			set
			{
				// For example, a 30-second interval is written as "30".
				this._tempD3ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("tempD3ValueInterval", this._tempD3ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// Orders 268 to 271 hold the settings under the "tempFL" key prefix, built like the plain
		/// temperature settings.
		/// </summary>
		[Browsable(false)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[PropertyOrder(268)]
		public KnxWriteGroup knx_tempFLD3Value_fb_group
		{
			get
			{
				return this._knx_tempFLD3Value_fb_group;
			}
			set
			{
				this._knx_tempFLD3Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_tempFLD3Value_fb_group", this._knx_tempFLD3Value_fb_group.ToString());
			}
		}

		[Browsable(false)]
		[PropertyOrder(269)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger tempFLD3ValueStoreTrigger
		{
			get
			{
				return this._tempFLD3ValueStoreTrigger;
			}
			set
			{
				this._tempFLD3ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("tempFLD3Valuetrigger", ((int)this._tempFLD3ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}

		[PropertyOrder(270)]
		[Browsable(false)]
		public double tempFLD3ValueChangePercentage
		{
			get
			{
				return this._tempFLD3ValuechangePercentage;
			}
			set
			{
				if (value > 0.0)
				{
					// A value of 99.99 is stored exactly in the field but saved as "99".
					this._tempFLD3ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("tempFLD3Valuechange_percentage", ((int)this._tempFLD3ValuechangePercentage).ToString());
				}
			}
		}

		[PropertyOrder(271)]
		[Browsable(false)]
		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		public TimeSpan tempFLD3ValueInterval
		{
			get
			{
				return this._tempFLD3ValueInterval;
			}
			set
			{
				this._tempFLD3ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("tempFLD3ValueInterval", this._tempFLD3ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// The "tempMax" settings take orders 272 to 275. Their attributes are listed in a
		/// different order than the day-2 ones, but PropertyOrder alone fixes where they appear.
		/// </summary>
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[PropertyOrder(272)]
		[Browsable(false)]
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		public KnxWriteGroup knx_tempMaxD3Value_fb_group
		{
			get
			{
				return this._knx_tempMaxD3Value_fb_group;
			}
			set
			{
				this._knx_tempMaxD3Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_tempMaxD3Value_fb_group", this._knx_tempMaxD3Value_fb_group.ToString());
			}
		}

		[PropertyOrder(273)]
		[Browsable(false)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger tempMaxD3ValueStoreTrigger
		{
			get
			{
				return this._tempMaxD3ValueStoreTrigger;
			}
			set
			{
				this._tempMaxD3ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("tempMaxD3Valuetrigger", ((int)this._tempMaxD3ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}

		[Browsable(false)]
		[PropertyOrder(274)]
		public double tempMaxD3ValueChangePercentage
		{
			get
			{
				return this._tempMaxD3ValuechangePercentage;
			}
			set
			{
				if (value > 0.0)
				{
					// A rejected value leaves no trace. A caller reading the property back after
					// setting -1 gets the earlier value.
					this._tempMaxD3ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("tempMaxD3Valuechange_percentage", ((int)this._tempMaxD3ValuechangePercentage).ToString());
				}
			}
		}

		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		[Browsable(false)]
		[PropertyOrder(275)]
		public TimeSpan tempMaxD3ValueInterval
		{
			get
			{
				return this._tempMaxD3ValueInterval;
			}
			set
			{
				this._tempMaxD3ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("tempMaxD3ValueInterval", this._tempMaxD3ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// The "tempMin" settings take orders 276 to 279 and mirror the "tempMax" ones key for key.
		/// </summary>
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[PropertyOrder(276)]
		[Browsable(false)]
		public KnxWriteGroup knx_tempMinD3Value_fb_group
		{
			get
			{
				return this._knx_tempMinD3Value_fb_group;
			}
			set
			{
				this._knx_tempMinD3Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_tempMinD3Value_fb_group", this._knx_tempMinD3Value_fb_group.ToString());
			}
		}

		[Browsable(false)]
		[PropertyOrder(277)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger tempMinD3ValueStoreTrigger
		{
			get
			{
				return this._tempMinD3ValueStoreTrigger;
			}
			set
			{
				// Field, node and refresh are updated in that order, the same as every other
				// trigger in the class.
				this._tempMinD3ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("tempMinD3Valuetrigger", ((int)this._tempMinD3ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}

		[PropertyOrder(278)]
		[Browsable(false)]
		public double tempMinD3ValueChangePercentage
		{
			get
			{
				return this._tempMinD3ValuechangePercentage;
			}
			set
			{
				if (value > 0.0)
				{
					this._tempMinD3ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("tempMinD3Valuechange_percentage", ((int)this._tempMinD3ValuechangePercentage).ToString());
				}
			}
		}

		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		[PropertyOrder(279)]
		[Browsable(false)]
		public TimeSpan tempMinD3ValueInterval
		{
			get
			{
				return this._tempMinD3ValueInterval;
			}
			set
			{
				this._tempMinD3ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("tempMinD3ValueInterval", this._tempMinD3ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// The pressure settings fill orders 280 to 283.
		/// </summary>
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[PropertyOrder(280)]
		[Browsable(false)]
		public KnxWriteGroup knx_PressureD3Value_fb_group
		{
			get
			{
				return this._knx_PressureD3Value_fb_group;
			}
			set
			{
				this._knx_PressureD3Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_PressureD3Value_fb_group", this._knx_PressureD3Value_fb_group.ToString());
			}
		}

		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[PropertyOrder(281)]
		[Browsable(false)]
		public SysLogValueStoreTrigger PressureD3ValueStoreTrigger
		{
			get
			{
				return this._PressureD3ValueStoreTrigger;
			}
			set
			{
				this._PressureD3ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("PressureD3Valuetrigger", ((int)this._PressureD3ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}

		[Browsable(false)]
		[PropertyOrder(282)]
		public double PressureD3ValueChangePercentage
		{
			get
			{
				return this._PressureD3ValuechangePercentage;
			}
			set
			{
				if (value > 0.0)
				{
					// Truncation also applies to pressure percentages: 1.5 is saved as "1".
					this._PressureD3ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("PressureD3Valuechange_percentage", ((int)this._PressureD3ValuechangePercentage).ToString());
				}
			}
		}

		[PropertyOrder(283)]
		[Browsable(false)]
		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		public TimeSpan PressureD3ValueInterval
		{
			get
			{
				return this._PressureD3ValueInterval;
			}
			set
			{
				// A zero TimeSpan passes through unchecked and is written as "0". Unlike the
				// percentages, intervals have no lower bound here.
				this._PressureD3ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("PressureD3ValueInterval", this._PressureD3ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// The cloud settings take orders 284 to 287.
		/// </summary>
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[PropertyOrder(284)]
		[Browsable(false)]
		public KnxWriteGroup knx_CloudsD3Value_fb_group
		{
			get
			{
				return this._knx_CloudsD3Value_fb_group;
			}
			set
			{
				this._knx_CloudsD3Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_CloudsD3Value_fb_group", this._knx_CloudsD3Value_fb_group.ToString());
			}
		}

		[PropertyOrder(285)]
		[Browsable(false)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger CloudsD3ValueStoreTrigger
		{
			get
			{
				return this._CloudsD3ValueStoreTrigger;
			}
			set
			{
				this._CloudsD3ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("CloudsD3Valuetrigger", ((int)this._CloudsD3ValueStoreTrigger).ToString());
				this.updateProperties();
			}
		}

		[PropertyOrder(286)]
		[Browsable(false)]
		public double CloudsD3ValueChangePercentage
		{
			get
			{
				return this._CloudsD3ValuechangePercentage;
			}
			set
			{
				if (value > 0.0)
				{
					// Large values are limited only by the int cast when saved. Typical
					// percentages such as 10.0 round-trip as "10".
					this._CloudsD3ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("CloudsD3Valuechange_percentage", ((int)this._CloudsD3ValuechangePercentage).ToString());
				}
			}
		}

		[PropertyOrder(287)]
		[Browsable(false)]
		[Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
		public TimeSpan CloudsD3ValueInterval
		{
			get
			{
				return this._CloudsD3ValueInterval;
			}
			set
			{
				this._CloudsD3ValueInterval = value;
				((XmlElement)this.my_node).SetAttribute("CloudsD3ValueInterval", this._CloudsD3ValueInterval.TotalSeconds.ToString());
			}
		}

		/// <summary>
		/// The humidity group at order 288 begins the last set of four, which ends with the
		/// humidity percentage at 290.
		/// </summary>
		[TypeConverter(typeof(KnxGroupAddressConverter))]
		[Browsable(false)]
		[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
		[PropertyOrder(288)]
		public KnxWriteGroup knx_HumidityD3Value_fb_group
		{
			get
			{
				return this._knx_HumidityD3Value_fb_group;
			}
			set
			{
				this._knx_HumidityD3Value_fb_group = value;
				((XmlElement)this.my_node).SetAttribute("knx_HumidityD3Value_fb_group", this._knx_HumidityD3Value_fb_group.ToString());
			}
		}

		[Browsable(false)]
		[PropertyOrder(289)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		public SysLogValueStoreTrigger HumidityD3ValueStoreTrigger
		{
			get
			{
				return this._HumidityD3ValueStoreTrigger;
			}
			set
			{
				this._HumidityD3ValueStoreTrigger = value;
				((XmlElement)this.my_node).SetAttribute("HumidityD3Valuetrigger", ((int)this._HumidityD3ValueStoreTrigger).ToString());
				// This is the final trigger in the class. It refreshes after persisting, as all
				// the others do.
				this.updateProperties();
			}
		}

		[PropertyOrder(290)]
		[Browsable(false)]
		public double HumidityD3ValueChangePercentage
		{
			get
			{
				return this._HumidityD3ValuechangePercentage;
			}
			set
			{
				// Like the rest, the humidity percentage accepts only positive values and stores a
				// truncated integer string on the node.
				if (value > 0.0)
				{
					this._HumidityD3ValuechangePercentage = value;
					((XmlElement)this.my_node).SetAttribute("HumidityD3Valuechange_percentage", ((int)this._HumidityD3ValuechangePercentage).ToString());
				}
			}
		}
	}
}

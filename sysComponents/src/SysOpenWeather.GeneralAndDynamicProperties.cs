/*
 * Exposes the configuration of a SysOpenWeather object to a property grid and keeps the object's
 * XML node, my_node, in step with every edit. Most setters store the value in a backing field and
 * then write it as an attribute of my_node, so they need my_node to already be an XmlElement;
 * Alerts is the only setter that checks it for null. Setting location also derives and stores
 * latitude and longitude. The hidden dynamic properties come in repeated sets of four per
 * measurement (KNX feedback group, store trigger, change percentage, interval). Some setters,
 * including each store trigger, call updateProperties after the write.
 */
using System;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using commComponents.CustomAttributes;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using Utils;
using System.Drawing.Design;
using Svg;

namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {
        /// <summary>
        /// Written as "True" or "False", the default Boolean text. The setter calls
        /// updateProperties before it writes the attribute, while use_gateway and show_dinamic
        /// write first and refresh afterwards.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        public Boolean UseSystemPosition
        {
            get { return _UseSystemPosition; }
            set { _UseSystemPosition = value; updateProperties(); ((XmlElement)my_node).SetAttribute("UseSystemPosition", _UseSystemPosition.ToString()); }
        }

        /// <summary>
        /// Picked through the geocode autocomplete editor and converter. RefreshProperties.All
        /// makes the grid re-read every property after an edit, so the read-only latitude and
        /// longitude show their new values at once.
        /// </summary>
        [Browsable(true), Editor(typeof(UIGeocodeAutocompleteCity), typeof(UITypeEditor)), TypeConverter(typeof(UIGeocodeAutocompleteCityConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyOrder(11)]
        public string location
        {
            get
            {
                return _location;
            }
            set
            {
                // A null value is ignored: the old location, coordinates and attributes all stay
                // as they were.
                if (value != null)
                {
                    // The normalized string is the one that is stored, written to the "location"
                    // attribute and used for the coordinate lookups below. This keeps the saved
                    // text and the coordinates consistent with each other.
                    _location = UIGeocodeAutocompleteCity.NormalizeLocation(value);
                    ((XmlElement)my_node).SetAttribute("location", _location);
                    // The coordinates go straight into the backing fields, so the rounding in the
                    // latitude and longitude setters does not run here. The attributes use
                    // "0.####" with the invariant culture, which keeps at most four decimals and
                    // always uses a dot: 45.46427 is written as "45.4643" and 9.0 as "9".
                    _latitude = UIGeocodeAutocompleteCity.GetLatitude(_location);
                    _longitude = UIGeocodeAutocompleteCity.GetLongitude(_location);
                    ((XmlElement)my_node).SetAttribute(_latitudeTag, _latitude.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture));
                    ((XmlElement)my_node).SetAttribute(_longitudeTag, _longitude.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// The grid shows this as read-only; its value normally comes from the location setter.
        /// This setter only changes the field and writes nothing to my_node.
        /// </summary>
        [Browsable(true), ReadOnly(true)]
        [PropertyOrder(12)]
        public double latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                // Rounds to four decimals with Math.Round's default midpoint-to-even rule. For
                // example, 12.345678 becomes 12.3457.
                _latitude = Math.Round(value, 4);
            }
        }

        /// <summary>
        /// Same as latitude: a read-only grid value, filled in by the location setter, and its
        /// setter only rounds the field to four decimals.
        /// </summary>
        [Browsable(true), ReadOnly(true)]
        [PropertyOrder(13)]
        public double longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                _longitude = Math.Round(value, 4);
            }
        }

        /// <summary>
        /// The attribute named by _languageTag holds the enum's integer value, not its name.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(14)]
        public SysOpenWeatherAvailableLanguages Language
        {
            get
            {
                return _language;
            }
            set
            {
                _language = value;
                // Casting to int means the saved value is tied to the numeric values of the enum
                // members, not to their names.
                int temp = (int)_language;
                ((XmlElement)my_node).SetAttribute(_languageTag, temp.ToString());
            }
        }

        /// <summary>
        /// Saved the same way as Language: the enum's integer value goes into the attribute named
        /// by _unitOfMeasureTag.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(15)]
        public SysOpenWeatherAvailableUnitSystems UnitOfMeasure
        {
            get
            {
                return _unitOfMeasure;
            }
            set
            {
                _unitOfMeasure = value;
                int temp = (int)_unitOfMeasure;
                ((XmlElement)my_node).SetAttribute(_unitOfMeasureTag, temp.ToString());
            }
        }

        /// <summary>
        /// Saved under the attribute "CallEveryHour", which is a different name from the property.
        /// The text comes from the getter using the invariant culture, so 60 is written as "60". No
        /// range check is applied, and 0 is accepted.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(16)]
        public ulong MaxCallsEveryHour
        {
            get
            {
                return _CallEveryHour;
            }
            set
            {
                _CallEveryHour = value;
                ((XmlElement)my_node).SetAttribute("CallEveryHour", MaxCallsEveryHour.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Edited as a whole through the alerts collection editor. Assigning a dictionary replaces
        /// the in-memory collection and rebuilds the "Alerts" child element of my_node from it.
        /// </summary>
        [Browsable(true)]
        [EvokeCollectionEditor]
        [Editor(typeof(SysOWMAlertsDataTypeCollectionEditor), typeof(UITypeEditor))]
        [IgnoreSetUndo]
        [PropertyOrder(17)]
        public Dictionary<int, SysOWMAlert> Alerts
        {
            get
            {
                return _alerts;
            }
            set
            {
                _alerts = value;
                // When there is no node yet, only the field is replaced. When my_node is set,
                // value must not be null, because its Values are enumerated below.
                if (my_node != null)
                {
                    XmlDocument document = my_node.OwnerDocument;
                    // The indexer returns the first child element named "Alerts". If there is
                    // none, one is created and appended, so the rebuild always has a target.
                    XmlNode alerts_node = my_node["Alerts"];
                    if (alerts_node == null)
                    {
                        alerts_node = document.CreateElement("Alerts");
                        my_node.AppendChild(alerts_node);
                    }
                    // RemoveAll clears both the children and the attributes of "Alerts". The list
                    // is therefore rewritten from scratch, and stale or duplicated alert nodes
                    // from earlier assignments do not survive.
                    alerts_node.RemoveAll();
                    // Nodes are appended in the order the dictionary enumerates its Values. The
                    // integer keys are not written here; each alert fills in its own "Alert"
                    // element through UpdateNode.
                    foreach (SysOWMAlert alert in value.Values)
                    {
                        XmlElement nodo = document.CreateElement("Alert");
                        alert.UpdateNode(ref nodo); // crea nuovo nodo da uno fatto
                        alerts_node.AppendChild(nodo);
                    }
                }
            }
        }
        /// <summary>
        /// The attribute is written before updateProperties runs, so it already holds the new value
        /// when the refresh happens.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(18)]
        public Boolean use_gateway
        {
            get
            {
                return _use_gateway;
            }
            set
            {
                _use_gateway = value;
                ((XmlElement)my_node).SetAttribute("use_gateway", use_gateway.ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// Hidden from the grid. It holds a KNX read group, and its attribute text is whatever the
        /// group's ToString returns.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(17)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_refresh
        {
            get
            {
                return _knx_refresh;
            }
            set
            {
                _knx_refresh = value;
                ((XmlElement)my_node).SetAttribute("knx_refresh", _knx_refresh.ToString());
            }
        }
        /// <summary>
        /// Hidden from the grid. Written as "True" or "False", followed by updateProperties, the
        /// same pattern as use_gateway.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(18)]
        public Boolean show_dinamic
        {
            get
            {
                return _show_dinamic;
            }
            set
            {
                _show_dinamic = value;
                ((XmlElement)my_node).SetAttribute("show_dinamic", show_dinamic.ToString());
                updateProperties();
            }
        }
        /// <summary>
        /// A read group, like knx_refresh, while the feedback groups that follow are all write
        /// groups. The attribute holds the group's ToString text.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(19)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_dinamic_set_day
        {
            get
            {
                return _knx_dinamic_set_day;
            }
            set
            {
                _knx_dinamic_set_day = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_set_day", _knx_dinamic_set_day.ToString());
            }
        }
        /// <summary>
        /// First of the hidden sets of four for the "whats_date_showing" value. This one is the KNX
        /// write group that receives the feedback; a trigger, a change percentage and an interval
        /// follow.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(20)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_whats_date_showing_fb_group
        {
            get
            {
                return _knx_dinamic_whats_date_showing_fb_group;
            }
            set
            {
                _knx_dinamic_whats_date_showing_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_whats_date_showing_fb_group", _knx_dinamic_whats_date_showing_fb_group.ToString());
            }
        }

        /// <summary>
        /// The attribute name ends in "trigger" rather than "StoreTrigger", and it stores the
        /// enum's integer value. Any code that reads it back must use this exact name.
        /// updateProperties runs after the write.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(21)]
        public SysLogValueStoreTrigger dinamic_whats_date_showingStoreTrigger
        {
            get
            {
                return _dinamic_whats_date_showingStoreTrigger;
            }
            set
            {
                _dinamic_whats_date_showingStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_whats_date_showingtrigger", ((int)_dinamic_whats_date_showingStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Stored as a double, but written to the attribute truncated to an int: 2.7 is saved as
        /// "2".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(22)]
        public double dinamic_whats_date_showingChangePercentage
        {
            get
            {
                return _dinamic_whats_date_showingchangePercentage;
            }

            set
            {
                // Zero or negative values are ignored. For example, setting 0 or -5 leaves both
                // the field and the attribute at their previous values.
                if (value > 0)
                {
                    _dinamic_whats_date_showingchangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_whats_date_showingchange_percentage", ((int)_dinamic_whats_date_showingchangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds, formatted with the current culture, unlike the coordinates. For
        /// example, 00:01:30 is written as "90".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(23)]
        public TimeSpan dinamic_whats_date_showingInterval
        {
            get
            {
                return _dinamic_whats_date_showingInterval;
            }

            set
            {
                _dinamic_whats_date_showingInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_whats_date_showingInterval", _dinamic_whats_date_showingInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Start of the "whats_showing" set. It repeats the set above with its own fields and
        /// attribute names.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(24)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_whats_showing_fb_group
        {
            get
            {
                return _knx_dinamic_whats_showing_fb_group;
            }
            set
            {
                _knx_dinamic_whats_showing_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_whats_showing_fb_group", _knx_dinamic_whats_showing_fb_group.ToString());
            }
        }

        /// <summary>
        /// Saved as the enum's integer value under "dinamic_whats_showingtrigger", followed by
        /// updateProperties.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(25)]
        public SysLogValueStoreTrigger dinamic_whats_showingStoreTrigger
        {
            get
            {
                return _dinamic_whats_showingStoreTrigger;
            }
            set
            {
                _dinamic_whats_showingStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_whats_showingtrigger", ((int)_dinamic_whats_showingStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Only values above zero are stored, and the attribute keeps the integer part: 12.9 is
        /// written as "12".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(26)]
        public double dinamic_whats_showingChangePercentage
        {
            get
            {
                return _dinamic_whats_showingchangePercentage;
            }

            set
            {
                if (value > 0)
                {
                    _dinamic_whats_showingchangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_whats_showingchange_percentage", ((int)_dinamic_whats_showingchangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds under "dinamic_whats_showingInterval". For example, a 5 minute
        /// interval is written as "300".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(27)]
        public TimeSpan dinamic_whats_showingInterval
        {
            get
            {
                return _dinamic_whats_showingInterval;
            }

            set
            {
                _dinamic_whats_showingInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_whats_showingInterval", _dinamic_whats_showingInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Start of the temperature set. It has a write group, trigger, change percentage and
        /// interval, each mirrored to its own "dinamic_temp…" attribute.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(28)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_temp_fb_group
        {
            get
            {
                return _knx_dinamic_temp_fb_group;
            }
            set
            {
                _knx_dinamic_temp_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_temp_fb_group", _knx_dinamic_temp_fb_group.ToString());
            }
        }

        /// <summary>
        /// Saved as the enum's integer value under "dinamic_temptrigger", then updateProperties
        /// runs.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(29)]
        public SysLogValueStoreTrigger dinamic_tempStoreTrigger
        {
            get
            {
                return _dinamic_tempStoreTrigger;
            }
            set
            {
                _dinamic_tempStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_temptrigger", ((int)_dinamic_tempStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Values of zero or below are ignored. The attribute "dinamic_tempchange_percentage" keeps
        /// only the integer part of the value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(30)]
        public double dinamic_tempChangePercentage
        {
            get
            {
                return _dinamic_tempchangePercentage;
            }

            set
            {
                if (value > 0)
                {
                    _dinamic_tempchangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_tempchange_percentage", ((int)_dinamic_tempchangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds under "dinamic_tempInterval".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(31)]
        public TimeSpan dinamic_tempInterval
        {
            get
            {
                return _dinamic_tempInterval;
            }

            set
            {
                _dinamic_tempInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_tempInterval", _dinamic_tempInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Start of the maximum-temperature set. The attribute names use "tempMax" with this exact
        /// capitalisation.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(32)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_tempMax_fb_group
        {
            get
            {
                return _knx_dinamic_tempMax_fb_group;
            }
            set
            {
                _knx_dinamic_tempMax_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_tempMax_fb_group", _knx_dinamic_tempMax_fb_group.ToString());
            }
        }

        /// <summary>
        /// Saved as the enum's integer value under "dinamic_tempMaxtrigger", then updateProperties
        /// runs.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(33)]
        public SysLogValueStoreTrigger dinamic_tempMaxStoreTrigger
        {
            get
            {
                return _dinamic_tempMaxStoreTrigger;
            }
            set
            {
                _dinamic_tempMaxStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_tempMaxtrigger", ((int)_dinamic_tempMaxStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Only positive values are accepted. For example, 0.5 is stored in the field but written
        /// to the attribute as "0".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(34)]
        public double dinamic_tempMaxChangePercentage
        {
            get
            {
                return _dinamic_tempMaxchangePercentage;
            }

            set
            {
                if (value > 0)
                {
                    _dinamic_tempMaxchangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_tempMaxchange_percentage", ((int)_dinamic_tempMaxchangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds under "dinamic_tempMaxInterval".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(35)]
        public TimeSpan dinamic_tempMaxInterval
        {
            get
            {
                return _dinamic_tempMaxInterval;
            }

            set
            {
                _dinamic_tempMaxInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_tempMaxInterval", _dinamic_tempMaxInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Start of the minimum-temperature set, mirroring the maximum set with "tempMin" in every
        /// field and attribute name.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(36)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_tempMin_fb_group
        {
            get
            {
                return _knx_dinamic_tempMin_fb_group;
            }
            set
            {
                _knx_dinamic_tempMin_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_tempMin_fb_group", _knx_dinamic_tempMin_fb_group.ToString());
            }
        }

        /// <summary>
        /// Saved as the enum's integer value under "dinamic_tempMintrigger", then updateProperties
        /// runs.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(37)]
        public SysLogValueStoreTrigger dinamic_tempMinStoreTrigger
        {
            get
            {
                return _dinamic_tempMinStoreTrigger;
            }
            set
            {
                _dinamic_tempMinStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_tempMintrigger", ((int)_dinamic_tempMinStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Values of zero or below leave the previous value in place. Accepted values are written
        /// truncated to an integer.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(38)]
        public double dinamic_tempMinChangePercentage
        {
            get
            {
                return _dinamic_tempMinchangePercentage;
            }

            set
            {
                if (value > 0)
                {
                    _dinamic_tempMinchangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_tempMinchange_percentage", ((int)_dinamic_tempMinchangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds under "dinamic_tempMinInterval".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(39)]
        public TimeSpan dinamic_tempMinInterval
        {
            get
            {
                return _dinamic_tempMinInterval;
            }

            set
            {
                _dinamic_tempMinInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_tempMinInterval", _dinamic_tempMinInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Start of the clouds set, with the same four members and attributes prefixed
        /// "dinamic_clouds".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(40)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_clouds_fb_group
        {
            get
            {
                return _knx_dinamic_clouds_fb_group;
            }
            set
            {
                _knx_dinamic_clouds_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_clouds_fb_group", _knx_dinamic_clouds_fb_group.ToString());
            }
        }

        /// <summary>
        /// Saved as the enum's integer value under "dinamic_cloudstrigger", then updateProperties
        /// runs.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(41)]
        public SysLogValueStoreTrigger dinamic_cloudsStoreTrigger
        {
            get
            {
                return _dinamic_cloudsStoreTrigger;
            }
            set
            {
                _dinamic_cloudsStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_cloudstrigger", ((int)_dinamic_cloudsStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Only positive values are stored. The attribute "dinamic_cloudschange_percentage" gets
        /// the integer part of the value.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(42)]
        public double dinamic_cloudsChangePercentage
        {
            get
            {
                return _dinamic_cloudschangePercentage;
            }

            set
            {
                if (value > 0)
                {
                    _dinamic_cloudschangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_cloudschange_percentage", ((int)_dinamic_cloudschangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds under "dinamic_cloudsInterval".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(43)]
        public TimeSpan dinamic_cloudsInterval
        {
            get
            {
                return _dinamic_cloudsInterval;
            }

            set
            {
                _dinamic_cloudsInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_cloudsInterval", _dinamic_cloudsInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Start of the dew point set. Its attribute names keep the underscore, as in
        /// "dinamic_dew_point…".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(44)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_dew_point_fb_group
        {
            get
            {
                return _knx_dinamic_dew_point_fb_group;
            }
            set
            {
                _knx_dinamic_dew_point_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_dew_point_fb_group", _knx_dinamic_dew_point_fb_group.ToString());
            }
        }

        /// <summary>
        /// Saved as the enum's integer value under "dinamic_dew_pointtrigger", then
        /// updateProperties runs.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(45)]
        public SysLogValueStoreTrigger dinamic_dew_pointStoreTrigger
        {
            get
            {
                return _dinamic_dew_pointStoreTrigger;
            }
            set
            {
                _dinamic_dew_pointStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_dew_pointtrigger", ((int)_dinamic_dew_pointStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Values of zero or below are ignored. Accepted values are written truncated to an
        /// integer.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(46)]
        public double dinamic_dew_pointChangePercentage
        {
            get
            {
                return _dinamic_dew_pointchangePercentage;
            }

            set
            {
                if (value > 0)
                {
                    _dinamic_dew_pointchangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_dew_pointchange_percentage", ((int)_dinamic_dew_pointchangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds under "dinamic_dew_pointInterval".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(47)]
        public TimeSpan dinamic_dew_pointInterval
        {
            get
            {
                return _dinamic_dew_pointInterval;
            }

            set
            {
                _dinamic_dew_pointInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_dew_pointInterval", _dinamic_dew_pointInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Start of the humidity set, with attributes prefixed "dinamic_hum".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(48)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_hum_fb_group
        {
            get
            {
                return _knx_dinamic_hum_fb_group;
            }
            set
            {
                _knx_dinamic_hum_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_hum_fb_group", _knx_dinamic_hum_fb_group.ToString());
            }
        }

        /// <summary>
        /// Saved as the enum's integer value under "dinamic_humtrigger", then updateProperties
        /// runs.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(49)]
        public SysLogValueStoreTrigger dinamic_humStoreTrigger
        {
            get
            {
                return _dinamic_humStoreTrigger;
            }
            set
            {
                _dinamic_humStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_humtrigger", ((int)_dinamic_humStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Only positive values are stored. For example, 3.99 is written as "3".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(50)]
        public double dinamic_humChangePercentage
        {
            get
            {
                return _dinamic_humchangePercentage;
            }

            set
            {
                if (value > 0)
                {
                    _dinamic_humchangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_humchange_percentage", ((int)_dinamic_humchangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds under "dinamic_humInterval".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(51)]
        public TimeSpan dinamic_humInterval
        {
            get
            {
                return _dinamic_humInterval;
            }

            set
            {
                _dinamic_humInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_humInterval", _dinamic_humInterval.TotalSeconds.ToString());
            }
        }
        /// <summary>
        /// Start of the pressure set, which is the last of the sets of four, with attributes
        /// prefixed "dinamic_press".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(52)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_dinamic_press_fb_group
        {
            get
            {
                return _knx_dinamic_press_fb_group;
            }
            set
            {
                _knx_dinamic_press_fb_group = value;
                ((XmlElement)my_node).SetAttribute("knx_dinamic_press_fb_group", _knx_dinamic_press_fb_group.ToString());
            }
        }

        /// <summary>
        /// Saved as the enum's integer value under "dinamic_presstrigger", then updateProperties
        /// runs.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(53)]
        public SysLogValueStoreTrigger dinamic_pressStoreTrigger
        {
            get
            {
                return _dinamic_pressStoreTrigger;
            }
            set
            {
                _dinamic_pressStoreTrigger = value;
                ((XmlElement)my_node).SetAttribute("dinamic_presstrigger", ((int)_dinamic_pressStoreTrigger).ToString());
                updateProperties();
            }
        }

        /// <summary>
        /// Values of zero or below are ignored. Accepted values are written truncated to an integer
        /// under "dinamic_presschange_percentage".
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(54)]
        public double dinamic_pressChangePercentage
        {
            get
            {
                return _dinamic_presschangePercentage;
            }

            set
            {
                if (value > 0)
                {
                    _dinamic_presschangePercentage = value;
                    ((XmlElement)my_node).SetAttribute("dinamic_presschange_percentage", ((int)_dinamic_presschangePercentage).ToString());
                }
            }
        }

        /// <summary>
        /// Saved as total seconds under "dinamic_pressInterval". For example, one hour is written
        /// as "3600".
        /// </summary>
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [PropertyOrder(55)]
        public TimeSpan dinamic_pressInterval
        {
            get
            {
                return _dinamic_pressInterval;
            }

            set
            {
                _dinamic_pressInterval = value;
                ((XmlElement)my_node).SetAttribute("dinamic_pressInterval", _dinamic_pressInterval.TotalSeconds.ToString());
            }
        }
    }
}

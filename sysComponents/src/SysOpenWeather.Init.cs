/*
 * Loads the weather object's settings from its XML configuration node after the base class has
 * read its own part. It reads the key attribute and then settles the location. The location text
 * is normalized, latitude and longitude come from explicit attributes or from a lookup on that
 * text, both are rounded to four decimals, and normalized or rebuilt values are written back into
 * the same node. It then reads unit, language, refresh period, alert children and display flags.
 * For most weather values it builds a feedback group and reads a store trigger, interval and
 * change percentage, and it ends by generating status and commands and updating properties.
 */
using commComponents;
using commComponents.CustomAttributes;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using Utils;

namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {
       

        /// <summary>
        /// Fills this object from one XML node. The directory argument is only passed on to the
        /// base class. The node is read and may also be changed: the location attribute and the
        /// tagged latitude and longitude attributes can be rewritten in place. A field whose
        /// attribute is missing usually keeps the value it held before the call. The exceptions are
        /// the language, the boolean flags and every feedback group, which are assigned on each
        /// call.
        /// </summary>
        public override void init(XmlNode xmlNode, string directory)
        {
            // Runs before anything below, so whatever the base class reads from the same node is
            // already in place. Every assignment that follows is made on top of it, and the two
            // calls at the end of the method run after both.
            base.init(xmlNode, directory);

            // One attribute variable is reused for the key, unit, language and refresh-period
            // lookups. Each use reassigns it just before its null check, so a value from an
            // earlier lookup is never tested by a later one.
            XmlAttribute att;

            // The attribute name comes from _apiKeyTag rather than a literal. When the attribute
            // is absent, _apiKey keeps its earlier value. When it is present but empty, _apiKey
            // becomes the empty string, because the value is copied without any check.
            att = xmlNode.Attributes[_apiKeyTag];
            if (att != null)
            {
                _apiKey = att.Value;
                
            }

            // The plain location attribute is looked up twice, once for the test and once for its
            // value. Without it, _location keeps its earlier value, and only the coordinate
            // attributes or an already held location can supply a position.
            if (xmlNode.Attributes["location"] != null)
            {
                string rawLocation = xmlNode.Attributes["location"].Value;
                // The raw text is kept in a local so the normalized form can be compared with it
                // on the next line.
                _location = UIGeocodeAutocompleteCity.NormalizeLocation(rawLocation);
                // The normalized text is written back into the node only when it differs from what
                // was read, so an already normalized location leaves the XML untouched. The type
                // pattern also skips the write-back when the node is not an XmlElement.
                if (xmlNode is XmlElement weatherLocationNode && _location != rawLocation)
                {
                    weatherLocationNode.SetAttribute("location", _location);
                }
            }

            // NumberStyles.Number with the invariant culture accepts surrounding white space, a
            // leading or trailing sign, a period as decimal point and commas as group separators,
            // but no exponent. A comma is therefore never a decimal mark here: "45,46" is read as
            // 4546, and "4.5e1" fails to parse.
            NumberStyles style = NumberStyles.Number;
            // Latitude comes from the first source that exists: the plain latitude attribute, then
            // the attribute named by _latitudeTag, then a lookup on the location text. If none
            // applies, _latitude keeps its earlier value. When both attributes exist, the plain
            // one wins, and the tagged one is later overwritten with the rounded result.
            if (xmlNode.Attributes["latitude"] != null)
            {
                // TryParse writes 0 to its out argument when it fails, and the return value is not
                // checked. A present but unreadable value therefore sets _latitude to 0 rather
                // than keeping the old value. If longitude also ends at 0, the formatting step
                // below treats the object as having no coordinates.
                double.TryParse(xmlNode.Attributes["latitude"].Value, style, CultureInfo.InvariantCulture, out _latitude);
            }
            else if (xmlNode.Attributes[_latitudeTag] != null)
            {
                // Reached only when the plain latitude attribute is missing. The same number rules
                // and the same zero-on-failure behavior apply to the tagged attribute.
                double.TryParse(xmlNode.Attributes[_latitudeTag].Value, style, CultureInfo.InvariantCulture, out _latitude);
            }
            else if (!string.IsNullOrEmpty(_location))
            {
                // Used only when neither latitude attribute exists and a non-empty location is
                // known. The value is whatever the geocoding helper returns for the normalized
                // location text.
                _latitude = UIGeocodeAutocompleteCity.GetLatitude(_location);
            }

            // Longitude follows the same three-step order as latitude but is resolved on its own.
            // A node can therefore take latitude from an attribute and longitude from the location
            // lookup, or the reverse.
            if (xmlNode.Attributes["longitude"] != null)
            {
                double.TryParse(xmlNode.Attributes["longitude"].Value, style, CultureInfo.InvariantCulture, out _longitude);
            }
            else if (xmlNode.Attributes[_longitudeTag] != null)
            {
                double.TryParse(xmlNode.Attributes[_longitudeTag].Value, style, CultureInfo.InvariantCulture, out _longitude);
            }
            else if (!string.IsNullOrEmpty(_location))
            {
                // The geocoding helper is called a second time with the same location text;
                // longitude does not reuse anything from the latitude lookup.
                _longitude = UIGeocodeAutocompleteCity.GetLongitude(_location);
            }

            // Both coordinates are rounded to four decimal places before they are tested,
            // formatted or written back, which matches the 0.#### format used below. For example,
            // 45.46427 becomes 45.4643 and 9.18951 becomes 9.1895. Because rounding happens on
            // every init, a node rewritten by one init parses to the same value on the next.
            _latitude = Math.Round(_latitude, 4);
            _longitude = Math.Round(_longitude, 4);

            // The pair (0, 0) is treated as having no coordinates, and the location text is then
            // left alone. A non-zero value in either coordinate enables the step below, including
            // the case where only one of them was read successfully.
            if (_latitude != 0 || _longitude != 0)
            {
                // When TryParseLocation accepts the current location text, the text is kept as it
                // is. Its three outputs are discarded, so the coordinates read above are not
                // compared against whatever the text contains.
                if (!UIGeocodeAutocompleteCity.TryParseLocation(_location, out _, out _, out _))
                {
                    // Otherwise a new location string is built from the current text and the
                    // rounded coordinates. A null _location, which happens when the node had no
                    // location attribute and none was held before, is passed as an empty string,
                    // so FormatLocation always receives a string.
                    _location = UIGeocodeAutocompleteCity.FormatLocation(_location ?? "", _latitude, _longitude);
                    // The rebuilt location replaces the node's location attribute. SetAttribute
                    // adds the attribute when the node had none, so a node configured only by
                    // coordinates gains a location attribute after init.
                    if (xmlNode is XmlElement weatherLocationNode)
                    {
                        weatherLocationNode.SetAttribute("location", _location);
                    }
                }
            }

            // The tagged coordinate attributes are brought in line with the rounded values, so the
            // node holds the numbers this object uses. The plain latitude and longitude attributes
            // are never rewritten here, and a tagged attribute that does not exist is not created.
            if (xmlNode is XmlElement weatherSettingsNode)
            {
                // The comparison is on text. An attribute of "45.464270" differs from the
                // formatted "45.4643" and is replaced, while "45.4643" is left alone. The 0.####
                // format drops trailing zeros and the decimal point when nothing follows it, so
                // 45.46 is written as "45.46" and 0 as "0".
                if (xmlNode.Attributes[_latitudeTag] != null && xmlNode.Attributes[_latitudeTag].Value != _latitude.ToString("0.####", CultureInfo.InvariantCulture))
                {
                    weatherSettingsNode.SetAttribute(_latitudeTag, _latitude.ToString("0.####", CultureInfo.InvariantCulture));
                }
                // Same check for longitude. It is independent of the latitude check, so either
                // tagged attribute can be rewritten on its own.
                if (xmlNode.Attributes[_longitudeTag] != null && xmlNode.Attributes[_longitudeTag].Value != _longitude.ToString("0.####", CultureInfo.InvariantCulture))
                {
                    weatherSettingsNode.SetAttribute(_longitudeTag, _longitude.ToString("0.####", CultureInfo.InvariantCulture));
                }
            }
            
            // The unit is stored as an integer attribute and cast to
            // SysOpenWeatherAvailableUnitSystems. A missing, empty or non-numeric value leaves
            // _unitOfMeasure unchanged from before the call.
            att = xmlNode.Attributes[_unitOfMeasureTag];
            if (att != null)
            {
                string valueString = att.Value;
                int valueInt;
                // int.TryParse here uses the current culture and integer style, so surrounding
                // white space and a leading sign are accepted. The enum cast does not validate, so
                // a number such as 42 is stored even if no member of the enum has that value.
                if (!string.IsNullOrEmpty(valueString) && int.TryParse(valueString, out valueInt))
                {
                    _unitOfMeasure = (SysOpenWeatherAvailableUnitSystems)valueInt;
                }
            }
            // Unlike the unit, the language is reset to English on every call before its attribute
            // is read. A node without a usable language attribute therefore always yields English,
            // even if an earlier init chose another language.
            _language = SysOpenWeatherAvailableLanguages.English;
            att = xmlNode.Attributes[_languageTag];
            if (att != null)
            {
                string valueString = att.Value;
                int valueInt;
                // Same integer-to-enum conversion as for the unit. Any parsed integer passes the
                // cast, whether or not SysOpenWeatherAvailableLanguages defines it.
                if (!string.IsNullOrEmpty(valueString) && int.TryParse(valueString, out valueInt))
                {
                    _language = (SysOpenWeatherAvailableLanguages)valueInt;
                }
            }
            // CallEveryHour is parsed as an unsigned 64-bit number. A missing attribute keeps the
            // previous value. A present one that fails to parse, such as "-1" or "two", sets
            // _CallEveryHour to 0, because TryParse clears its out argument on failure.
            att = xmlNode.Attributes["CallEveryHour"];
            if (att != null)
            {
                ulong.TryParse(att.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out _CallEveryHour);
            }
            // Child elements are only examined when the node has children; the Alerts element is
            // the only child read in this method.
            if (xmlNode.HasChildNodes)
            {
                XmlElement channel;

                // The XmlNode indexer returns the first child element named Alerts. Any further
                // Alerts elements under the same node are not read.
                channel = xmlNode["Alerts"];
                if (channel != null)
                {
                    // Each child of Alerts becomes one alert object. The loop variable is typed
                    // XmlElement, so the foreach casts every child node to XmlElement, and a child
                    // that is not an element, such as a comment, fails that cast.
                    foreach (XmlElement subChannel in channel)
                    {
                        // The alert reads its own settings from its element before this object is
                        // set as its parent, so its init runs without a parent. It is then added
                        // to Alerts with the index it holds after init as the key.
                        SysOWMAlert newchannel = new SysOWMAlert();
                        newchannel.init(subChannel);
                        newchannel.parent = this;
                        Alerts.Add(newchannel.index, newchannel);
                    }
                }


            }
            // From here on the node is used through a direct cast to XmlElement. Unlike the type
            // patterns above, this cast throws InvalidCastException when the node is not an
            // element, so every setting below needs an element node.
            XmlElement element = (XmlElement)xmlNode;
            // Each flag is assigned on every call, with false as the second argument, so a value
            // from an earlier init never carries over. The flags are only stored here; nothing in
            // this method reads them back.
            _use_gateway = element.GetAttributeAsBoolean("use_gateway", false);
            _show_dinamic = element.GetAttributeAsBoolean("show_dinamic", false);
            _show_current = element.GetAttributeAsBoolean("show_current", false);
            _show_todayplus1 = element.GetAttributeAsBoolean("show_todayplus1", false);
            _show_todayplus2 = element.GetAttributeAsBoolean("show_todayplus2", false);
            _show_todayplus3 = element.GetAttributeAsBoolean("show_todayplus3", false);
            _show_todayplus4 = element.GetAttributeAsBoolean("show_todayplus4", false);
            _show_todayplus5 = element.GetAttributeAsBoolean("show_todayplus5", false);
            _show_todayplus6 = element.GetAttributeAsBoolean("show_todayplus6", false);

            // These locals are shared by all the blocks below. name holds a group attribute's
            // text, prefix the stem of the three store settings, and trigger, interval and
            // changePercentage receive parsed values. Each store field is assigned only when its
            // read succeeds, so a value from one block never reaches a field of another.
            string name;
            string prefix;
            int trigger;
            long interval;
            double changePercentage;

            // Every group attribute follows one pattern. A non-empty name builds a group from that
            // text, while a missing or empty one builds a group through the one-argument
            // constructor. Either way the field is replaced by a new object on every init, so code
            // that runs after init can use it without a null check.
            name = element.GetAttributeAsString("knx_temp_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_temp_fb_group = new KnxWriteGroup(true, name);
            else
                knx_temp_fb_group = new KnxWriteGroup(true);

            // knx_refresh and knx_dinamic_set_day are the only groups built as KnxReadGroup. Every
            // other group in this method is a KnxWriteGroup.
            name = element.GetAttributeAsString("knx_refresh");
            if (!string.IsNullOrEmpty(name))
                knx_refresh = new KnxReadGroup(true, name);
            else
                knx_refresh = new KnxReadGroup(true);

            name = element.GetAttributeAsString("knx_dinamic_set_day");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_set_day = new KnxReadGroup(true, name);
            else
                knx_dinamic_set_day = new KnxReadGroup(true);

            // From here most values come as a group plus three store settings. The group attribute
            // and the prefix share a stem, so knx_dinamic_whats_date_showing_fb_group pairs with
            // the prefix dinamic_whats_date_showing.
            name = element.GetAttributeAsString("knx_dinamic_whats_date_showing_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_whats_date_showing_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_whats_date_showing_fb_group = new KnxWriteGroup(true);
            // Attribute names are built by plain concatenation with no separator. This prefix
            // gives dinamic_whats_date_showingtrigger, dinamic_whats_date_showingInterval and
            // dinamic_whats_date_showingchange_percentage, with the case of each suffix exactly as
            // written.
            prefix = "dinamic_whats_date_showing";
            // The trigger field is assigned only when the helper reports success, and otherwise
            // keeps its earlier value. The integer is cast to SysLogValueStoreTrigger without a
            // range check, so any number read is stored.
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_whats_date_showingStoreTrigger = (SysLogValueStoreTrigger)trigger;
            // The interval attribute is a count of seconds: 300 becomes a TimeSpan of five minutes
            // and 3600 one hour. TimeSpan.FromSeconds throws OverflowException beyond the TimeSpan
            // range, about 9.2e11 seconds, and a negative count gives a negative TimeSpan.
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_whats_date_showingInterval = TimeSpan.FromSeconds(interval);
            // The change percentage is stored as the double read from the node, with no scaling or
            // range check here. A value of 5 stays 5 and is not turned into 0.05.
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_whats_date_showingChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dinamic_whats_showing_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_whats_showing_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_whats_showing_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_whats_showing";
            // dinamic_whats_showingtrigger is read into its own field. It is separate from the
            // date-showing trigger above, even though the two stems begin alike.
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_whats_showingStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_whats_showingInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_whats_showingChangePercentage = changePercentage;
            // For dinamic_temp the four keys are knx_dinamic_temp_fb_group, dinamic_temptrigger,
            // dinamic_tempInterval and dinamic_tempchange_percentage. The same four-key layout
            // holds for every block below that reads a group.
            name = element.GetAttributeAsString("knx_dinamic_temp_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_temp_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_temp_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_temp";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_tempStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_tempInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_tempChangePercentage = changePercentage;
            // The max and min blocks differ only in their stem. Each writes its own trigger,
            // interval and percentage fields, so settings given for one never apply to the other.
            name = element.GetAttributeAsString("knx_dinamic_tempMax_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_tempMax_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_tempMax_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_tempMax";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_tempMaxStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_tempMaxInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_tempMaxChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dinamic_tempMin_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_tempMin_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_tempMin_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_tempMin";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_tempMinStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_tempMinInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_tempMinChangePercentage = changePercentage;
            // A change percentage such as dinamic_cloudschange_percentage="2.5" keeps its
            // fraction, because it is read as a double; 2.5 is stored in
            // dinamic_cloudsChangePercentage.
            name = element.GetAttributeAsString("knx_dinamic_clouds_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_clouds_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_clouds_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_clouds";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_cloudsStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_cloudsInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_cloudsChangePercentage = changePercentage;
            // Stems keep their inner underscores. dew_point gives knx_dinamic_dew_point_fb_group
            // and dinamic_dew_pointtrigger, so the underscore inside the stem must appear in the
            // attribute name as well.
            name = element.GetAttributeAsString("knx_dinamic_dew_point_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_dew_point_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_dew_point_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_dew_point";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_dew_pointStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_dew_pointInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_dew_pointChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dinamic_hum_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_hum_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_hum_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_hum";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_humStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_humInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_humChangePercentage = changePercentage;
            // As an example, dinamic_pressInterval="900" yields a TimeSpan of 15 minutes in
            // dinamic_pressInterval, while a missing attribute leaves that field at its previous
            // value.
            name = element.GetAttributeAsString("knx_dinamic_press_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_press_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_press_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_press";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_pressStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_pressInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_pressChangePercentage = changePercentage;
            // The dinamic stems write fl in lower case, as in dinamic_tempfl. The later blocks use
            // FL, as in tempFLValue, so the two groups of attributes do not share names.
            name = element.GetAttributeAsString("knx_dinamic_tempfl_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_tempfl_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_tempfl_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_tempfl";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_tempflStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_tempflInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_tempflChangePercentage = changePercentage;
            // The description and ID stems keep their mixed case, Weather_desc and Weather_ID. The
            // capital W and the underscores are part of each attribute name built from them.
            name = element.GetAttributeAsString("knx_dinamic_Weather_desc_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_Weather_desc_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_Weather_desc_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_Weather_desc";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_Weather_descStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_Weather_descInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_Weather_descChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dinamic_Weather_ID_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_Weather_ID_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_Weather_ID_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_Weather_ID";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_Weather_IDStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_Weather_IDInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_Weather_IDChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dinamic_Weather_Icon_fb_group");
            name = element.GetAttributeAsString("knx_dinamic_wind_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_wind_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_wind_fb_group = new KnxWriteGroup(true);
            // The wind stem of this set is dinamic_wind; its group comes from
            // knx_dinamic_wind_fb_group, and its store settings from dinamic_windtrigger,
            // dinamic_windInterval and dinamic_windchange_percentage.
            prefix = "dinamic_wind";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_windStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_windInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_windChangePercentage = changePercentage;
            // The last dinamic block uses the stem winddeg. It is spelled differently from the
            // WindDirection stems of the later blocks, so the attribute names of the two never
            // overlap.
            name = element.GetAttributeAsString("knx_dinamic_winddeg_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dinamic_winddeg_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dinamic_winddeg_fb_group = new KnxWriteGroup(true);
            prefix = "dinamic_winddeg";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dinamic_winddegStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dinamic_winddegInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dinamic_winddegChangePercentage = changePercentage;
            // Only the three store settings are read for the temp prefix here, with no group
            // lookup, so the keys are temptrigger, tempInterval and tempchange_percentage.
            prefix = "temp";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempChangePercentage = changePercentage;
            // The next blocks use stems ending in Value with no D suffix: tempFLValue,
            // tempMaxValue, tempMinValue, PressureValue, CloudsValue, HumidityValue, wind,
            // WindDirectionValue, dew_pointValue, WeatherIDValue and WeatherDescValue. Together
            // with temp that makes twelve, each with its own fields.
            name = element.GetAttributeAsString("knx_tempFLValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempFLValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempFLValue_fb_group = new KnxWriteGroup(true);
            prefix = "tempFLValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempFLValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempFLValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempFLValueChangePercentage = changePercentage;
            // knx_tempMaxValue_fb_group and the tempMaxValue settings fill a separate set of
            // fields from dinamic_tempMax, so configuring one leaves the other at its constructor
            // default or previous value.
            name = element.GetAttributeAsString("knx_tempMaxValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMaxValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMaxValue_fb_group = new KnxWriteGroup(true);
            prefix = "tempMaxValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMaxValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMaxValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMaxValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMinValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMinValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMinValue_fb_group = new KnxWriteGroup(true);
            prefix = "tempMinValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMinValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMinValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMinValueChangePercentage = changePercentage;
            // The stem here starts with a capital P. PressureValuetrigger, PressureValueInterval
            // and PressureValuechange_percentage are the exact keys read.
            name = element.GetAttributeAsString("knx_PressureValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_PressureValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_PressureValue_fb_group = new KnxWriteGroup(true);
            prefix = "PressureValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                PressureValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                PressureValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                PressureValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_CloudsValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_CloudsValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_CloudsValue_fb_group = new KnxWriteGroup(true);
            prefix = "CloudsValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                CloudsValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                CloudsValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                CloudsValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_HumidityValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_HumidityValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_HumidityValue_fb_group = new KnxWriteGroup(true);
            prefix = "HumidityValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                HumidityValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                HumidityValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                HumidityValueChangePercentage = changePercentage;
            // This block's stem is just wind in lower case, unlike the WindD1Value to WindD6Value
            // stems later. Its keys are knx_wind_fb_group, windtrigger, windInterval and
            // windchange_percentage.
            name = element.GetAttributeAsString("knx_wind_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_wind_fb_group = new KnxWriteGroup(true, name);
            else
                knx_wind_fb_group = new KnxWriteGroup(true);
            prefix = "wind";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                windStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                windInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                windChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindDirectionValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindDirectionValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindDirectionValue_fb_group = new KnxWriteGroup(true);
            prefix = "WindDirectionValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindDirectionValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindDirectionValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindDirectionValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dew_pointValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dew_pointValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dew_pointValue_fb_group = new KnxWriteGroup(true);
            prefix = "dew_pointValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dew_pointValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dew_pointValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dew_pointValueChangePercentage = changePercentage;
            // The ID block reads knx_WeatherIDValue_fb_group and the WeatherIDValue trio. The
            // trigger, like every other trigger here, is cast to SysLogValueStoreTrigger without a
            // check.
            name = element.GetAttributeAsString("knx_WeatherIDValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherIDValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherIDValue_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherIDValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherIDValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherIDValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherIDValueChangePercentage = changePercentage;
            // WeatherDescValue closes the unsuffixed blocks. A description value gets the same
            // trigger, interval and percentage settings as the numeric values; nothing here treats
            // it differently.
            name = element.GetAttributeAsString("knx_WeatherDescValue_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherDescValue_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherDescValue_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherDescValue";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherDescValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherDescValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherDescValueChangePercentage = changePercentage;
            // Six sets of twelve blocks follow, one for each suffix from D1 to D6. Each set uses
            // the same stems in the same order: temp, tempFL, tempMax, tempMin, Pressure, Clouds,
            // Humidity, Wind, WindDirection, dew_point, WeatherID and WeatherDesc, each followed
            // by the suffix and Value.
            name = element.GetAttributeAsString("knx_tempD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempD1ValueChangePercentage = changePercentage;
            // In the suffixed sets, FL sits between temp and the suffix, giving
            // knx_tempFLD1Value_fb_group and tempFLD1Valuetrigger.
            name = element.GetAttributeAsString("knx_tempFLD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempFLD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempFLD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempFLD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempFLD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempFLD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempFLD1ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMaxD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMaxD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMaxD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMaxD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMaxD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMaxD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMaxD1ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMinD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMinD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMinD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMinD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMinD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMinD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMinD1ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_PressureD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_PressureD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_PressureD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "PressureD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                PressureD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                PressureD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                PressureD1ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_CloudsD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_CloudsD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_CloudsD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "CloudsD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                CloudsD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                CloudsD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                CloudsD1ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_HumidityD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_HumidityD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_HumidityD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "HumidityD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                HumidityD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                HumidityD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                HumidityD1ValueChangePercentage = changePercentage;
            // Within the suffixed sets the wind stem is capitalized, Wind, so the keys here are
            // knx_WindD1Value_fb_group and WindD1Valuetrigger rather than anything built from the
            // lower-case wind above.
            name = element.GetAttributeAsString("knx_WindD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindD1ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindDirectionD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindDirectionD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindDirectionD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindDirectionD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindDirectionD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindDirectionD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindDirectionD1ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dew_pointD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dew_pointD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dew_pointD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "dew_pointD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dew_pointD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dew_pointD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dew_pointD1ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherIDD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherIDD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherIDD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherIDD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherIDD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherIDD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherIDD1ValueChangePercentage = changePercentage;
            // WeatherDescD1Value ends the D1 set; the next block starts D2 with the same order of
            // stems.
            name = element.GetAttributeAsString("knx_WeatherDescD1Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherDescD1Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherDescD1Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherDescD1Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherDescD1ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherDescD1ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherDescD1ValueChangePercentage = changePercentage;
            // For the D2 set the suffix sits between the stem and Value: knx_tempD2Value_fb_group,
            // tempD2Valuetrigger, tempD2ValueInterval and tempD2Valuechange_percentage.
            name = element.GetAttributeAsString("knx_tempD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempFLD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempFLD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempFLD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempFLD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempFLD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempFLD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempFLD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMaxD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMaxD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMaxD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMaxD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMaxD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMaxD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMaxD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMinD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMinD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMinD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMinD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMinD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMinD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMinD2ValueChangePercentage = changePercentage;
            // A store interval such as PressureD2ValueInterval="1800" becomes a TimeSpan of 30
            // minutes. An interval of 0 gives TimeSpan.Zero, which is stored like any other value.
            name = element.GetAttributeAsString("knx_PressureD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_PressureD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_PressureD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "PressureD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                PressureD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                PressureD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                PressureD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_CloudsD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_CloudsD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_CloudsD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "CloudsD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                CloudsD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                CloudsD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                CloudsD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_HumidityD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_HumidityD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_HumidityD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "HumidityD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                HumidityD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                HumidityD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                HumidityD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindDirectionD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindDirectionD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindDirectionD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindDirectionD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindDirectionD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindDirectionD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindDirectionD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dew_pointD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dew_pointD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dew_pointD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "dew_pointD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dew_pointD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dew_pointD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dew_pointD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherIDD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherIDD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherIDD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherIDD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherIDD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherIDD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherIDD2ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherDescD2Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherDescD2Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherDescD2Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherDescD2Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherDescD2ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherDescD2ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherDescD2ValueChangePercentage = changePercentage;
            // The D3 set starts here with tempD3Value. Each of its twelve blocks writes only the
            // D3 fields, so a missing D3 attribute never borrows a value from D2.
            name = element.GetAttributeAsString("knx_tempD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempFLD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempFLD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempFLD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempFLD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempFLD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempFLD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempFLD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMaxD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMaxD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMaxD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMaxD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMaxD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMaxD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMaxD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMinD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMinD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMinD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMinD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMinD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMinD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMinD3ValueChangePercentage = changePercentage;
            // As an example of the change-percentage key, PressureD3Valuechange_percentage="1"
            // stores 1.0 in PressureD3ValueChangePercentage.
            name = element.GetAttributeAsString("knx_PressureD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_PressureD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_PressureD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "PressureD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                PressureD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                PressureD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                PressureD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_CloudsD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_CloudsD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_CloudsD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "CloudsD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                CloudsD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                CloudsD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                CloudsD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_HumidityD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_HumidityD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_HumidityD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "HumidityD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                HumidityD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                HumidityD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                HumidityD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindDirectionD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindDirectionD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindDirectionD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindDirectionD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindDirectionD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindDirectionD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindDirectionD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dew_pointD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dew_pointD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dew_pointD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "dew_pointD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dew_pointD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dew_pointD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dew_pointD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherIDD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherIDD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherIDD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherIDD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherIDD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherIDD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherIDD3ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherDescD3Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherDescD3Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherDescD3Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherDescD3Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherDescD3ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherDescD3ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherDescD3ValueChangePercentage = changePercentage;
            // The D4 set starts here. Its group fields are replaced by new objects on every init,
            // like those of every other set, whether or not the node names a group for them.
            name = element.GetAttributeAsString("knx_tempD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempFLD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempFLD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempFLD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempFLD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempFLD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempFLD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempFLD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMaxD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMaxD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMaxD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMaxD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMaxD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMaxD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMaxD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMinD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMinD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMinD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMinD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMinD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMinD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMinD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_PressureD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_PressureD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_PressureD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "PressureD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                PressureD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                PressureD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                PressureD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_CloudsD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_CloudsD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_CloudsD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "CloudsD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                CloudsD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                CloudsD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                CloudsD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_HumidityD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_HumidityD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_HumidityD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "HumidityD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                HumidityD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                HumidityD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                HumidityD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindD4ValueChangePercentage = changePercentage;
            // The WindDirection stem of the suffixed sets gives WindDirectionD4Valuetrigger,
            // WindDirectionD4ValueInterval and WindDirectionD4Valuechange_percentage.
            name = element.GetAttributeAsString("knx_WindDirectionD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindDirectionD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindDirectionD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindDirectionD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindDirectionD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindDirectionD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindDirectionD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dew_pointD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dew_pointD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dew_pointD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "dew_pointD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dew_pointD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dew_pointD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dew_pointD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherIDD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherIDD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherIDD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherIDD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherIDD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherIDD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherIDD4ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherDescD4Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherDescD4Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherDescD4Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherDescD4Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherDescD4ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherDescD4ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherDescD4ValueChangePercentage = changePercentage;
            // The D5 set starts here with tempD5Value and keeps the same twelve-block order.
            name = element.GetAttributeAsString("knx_tempD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempFLD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempFLD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempFLD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempFLD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempFLD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempFLD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempFLD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMaxD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMaxD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMaxD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMaxD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMaxD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMaxD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMaxD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMinD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMinD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMinD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMinD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMinD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMinD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMinD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_PressureD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_PressureD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_PressureD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "PressureD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                PressureD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                PressureD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                PressureD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_CloudsD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_CloudsD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_CloudsD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "CloudsD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                CloudsD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                CloudsD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                CloudsD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_HumidityD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_HumidityD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_HumidityD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "HumidityD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                HumidityD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                HumidityD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                HumidityD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindDirectionD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindDirectionD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindDirectionD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindDirectionD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindDirectionD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindDirectionD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindDirectionD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dew_pointD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dew_pointD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dew_pointD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "dew_pointD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dew_pointD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dew_pointD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dew_pointD5ValueChangePercentage = changePercentage;
            // WeatherIDD5Value has a doubled D in its keys, as in knx_WeatherIDD5Value_fb_group,
            // because the ID stem ends in D before the suffix is added.
            name = element.GetAttributeAsString("knx_WeatherIDD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherIDD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherIDD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherIDD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherIDD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherIDD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherIDD5ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherDescD5Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherDescD5Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherDescD5Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherDescD5Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherDescD5ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherDescD5ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherDescD5ValueChangePercentage = changePercentage;
            // The D6 set is the last of the suffixed sets; its twelve blocks end with
            // WeatherDescD6Value.
            name = element.GetAttributeAsString("knx_tempD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempFLD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempFLD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempFLD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempFLD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempFLD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempFLD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempFLD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMaxD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMaxD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMaxD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMaxD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMaxD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMaxD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMaxD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_tempMinD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_tempMinD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_tempMinD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "tempMinD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                tempMinD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                tempMinD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                tempMinD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_PressureD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_PressureD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_PressureD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "PressureD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                PressureD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                PressureD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                PressureD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_CloudsD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_CloudsD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_CloudsD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "CloudsD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                CloudsD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                CloudsD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                CloudsD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_HumidityD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_HumidityD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_HumidityD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "HumidityD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                HumidityD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                HumidityD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                HumidityD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WindD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindD6ValueChangePercentage = changePercentage;
            // WindDirectionD6Value follows the same rule as every trigger: when
            // WindDirectionD6Valuetrigger is missing or unreadable,
            // WindDirectionD6ValueStoreTrigger keeps its earlier value.
            name = element.GetAttributeAsString("knx_WindDirectionD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WindDirectionD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WindDirectionD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "WindDirectionD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WindDirectionD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WindDirectionD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WindDirectionD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_dew_pointD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_dew_pointD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_dew_pointD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "dew_pointD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                dew_pointD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                dew_pointD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                dew_pointD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherIDD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherIDD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherIDD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherIDD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherIDD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherIDD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherIDD6ValueChangePercentage = changePercentage;
            name = element.GetAttributeAsString("knx_WeatherDescD6Value_fb_group");
            if (!string.IsNullOrEmpty(name))
                knx_WeatherDescD6Value_fb_group = new KnxWriteGroup(true, name);
            else
                knx_WeatherDescD6Value_fb_group = new KnxWriteGroup(true);
            prefix = "WeatherDescD6Value";
            if (element.GetAttributeAsInt(prefix + "trigger", out trigger, -1))
                WeatherDescD6ValueStoreTrigger = (SysLogValueStoreTrigger)trigger;
            if (element.GetAttributeAsLong(prefix + "Interval", out interval, -1))
                WeatherDescD6ValueInterval = TimeSpan.FromSeconds(interval);
            if (element.GetAttributeAsDouble(prefix + "change_percentage", out changePercentage, -1))
                WeatherDescD6ValueChangePercentage = changePercentage;
            // _UseSystemPosition is read after the coordinates are settled and is not used by the
            // location steps above. Within this method it does not change which latitude and
            // longitude are stored.
            _UseSystemPosition = element.GetAttributeAsBoolean("UseSystemPosition", false);

            // The main communication object is read only when this object is not part of the main
            // project. In the main project, _main_comm_object is left as it was before the call.
            if (!is_main_project)
            {
                // Parse main comm object index
                int val = -1;
                // val starts at -1 but is used only after a successful read. When the
                // main_comm_object attribute is missing or unreadable, the field is not touched,
                // so an earlier _main_comm_object survives.
                if (element.GetAttributeAsInt("main_comm_object", out val))
                {
                    // A new CommunicationObject replaces any earlier one, and only its index is
                    // set here, taken from the main_comm_object attribute.
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = val;
                }
            }

            // Called only after every field above is assigned, so any field it reads already holds
            // its new value.
            generateStatusAndCommandsAfterInit();

            // updateProperties runs last, after status and command generation, so it sees both the
            // fields set in this method and whatever that call produced.
            updateProperties();
        }
    }
}

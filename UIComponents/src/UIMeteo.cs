/*
 * Weather widget that keeps its location as latitude and longitude strings taken from a config XML
 * node. When the node has a city attribute, init only sets the global migrate_weather flag.
 * Otherwise init reduces lat and lon to at most four decimals and writes the shortened text back
 * into the node when it differs. The address property shows the pair as "lat, lon". Setting
 * address geocodes the text, replaces city with lat and lon on my_node and sends the pair through
 * set_qt_obj_property. Some inherited properties are hidden in the editor, and pin code and
 * integrated text are reported as unsupported.
 */
using commComponents.CustomAttributes;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Xml;
using commComponents;

namespace UIComponents
{
    [UIComponentPriority(5, 70)]
    public class UIMeteo : UIflashObj
    {
        private string _lat;
        private string _lon;

        public UIMeteo() : base()
        {
            TypeForTrendLine = typeof(UIMeteoTrendLine);
        }

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            if ((XmlCfg.Attributes["city"]) != null)
            {
                // With a city attribute present, lat and lon are not read, so _lat and _lon stay
                // null and address shows an empty string until it is set.
                commComponents.commonDefs.migrate_weather = true;
            }
            else
            {
                if ((XmlCfg.Attributes["lat"]) != null)
                {
                    string lat_string = XmlCfg.Attributes["lat"].Value;
                    double latitude;
                    if (double.TryParse(lat_string, NumberStyles.Float, CultureInfo.InvariantCulture, out latitude))
                    {
                        // Example: "45.123456" parses, rounds to 45.1235 and is written back;
                        // "45.5" stays "45.5" and the node is untouched; "45.50" becomes "45.5"
                        // and is rewritten. Text that does not parse is kept verbatim.
                        _lat = Math.Round(latitude, 4).ToString("0.####", CultureInfo.InvariantCulture);
                        XmlElement elem = XmlCfg as XmlElement;
                        if (elem != null && (_lat != lat_string)) elem.SetAttribute("lat", _lat);
                    }
                    else
                    {
                        _lat = lat_string;
                    }
                }
                if ((XmlCfg.Attributes["lon"]) != null)
                {
                    string lon_string = XmlCfg.Attributes["lon"].Value;
                    double longitude;
                    if (double.TryParse(lon_string, NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
                    {
                        _lon = Math.Round(longitude, 4).ToString("0.####", CultureInfo.InvariantCulture);
                        XmlElement elem = XmlCfg as XmlElement;
                        if (elem != null && (_lon != lon_string)) elem.SetAttribute("lon", _lon);
                    }
                    else
                    {
                        _lon = lon_string;
                    }
                }
            }

            // Runs last, after lat and lon may have been rewritten in the node.
            base.CleanSavedProperties();
        }

        public override bool SupportPinCode()
        {
            return false;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            // The base runs first, so these five properties end up hidden whatever it sets.
            base.updatePropertyEditorWhenSelected();

            this.SetPropertyVisibility("Graphic", false);
            this.SetPropertyVisibility("Mirror", false);
            this.SetPropertyVisibility("obj_scale_policy", false);
            this.SetPropertyVisibility("obj_size", false);
            this.SetPropertyVisibility("bg_visible", false);
        }

        #region comunic obj

        /// <summary>
        /// Has an empty body, so it adds nothing to comm_objects or ets_coll.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, System.Collections.ArrayList comm_objects, System.Collections.Hashtable ets_coll)
        {
        }

        #endregion

        #region +++ common +++

        [Browsable(true)]
        [Editor(typeof(UIGeocodeAutocompleteCity), typeof(UITypeEditor))]
        [TypeConverter(typeof(UIGeocodeAutocompleteCityConverter))]
        public string address
        {
            get
            {
                // Both coordinates must be non-empty, otherwise an empty string is shown.
                if (!string.IsNullOrEmpty(_lat) && !string.IsNullOrEmpty(_lon))
                {
                    return _lat + ", " + _lon;
                }
                return "";
            }
            set
            {
                // A null value is ignored. Otherwise both coordinates come from the geocoder, are
                // rounded like in init, replace any city attribute on my_node (which must be an
                // XmlElement or the cast throws), and go to the qt object as "lat;lon", for
                // example "45.1235;9.19".
                if (value != null)
                {
                    double latitude = UIGeocodeAutocompleteCity.GetLatitude(value);
                    double longitude = UIGeocodeAutocompleteCity.GetLongitude(value);
                    _lat = Math.Round(latitude, 4).ToString("0.####", CultureInfo.InvariantCulture);
                    _lon = Math.Round(longitude, 4).ToString("0.####", CultureInfo.InvariantCulture);
                    ((XmlElement)my_node).RemoveAttribute("city");
                    ((XmlElement)my_node).SetAttribute("lat", _lat);
                    ((XmlElement)my_node).SetAttribute("lon", _lon);
                    set_qt_obj_property(_guid, "geocode", _lat + ";" + _lon);
                }
            }
        }

        #endregion

        public override bool SupportIntegratedText() { return false; }
    }
}

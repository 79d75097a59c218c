/*
 * Models one network light bridge and talks to its HTTP JSON interface, mirroring its lights and
 * groups in two dictionaries keyed by the bridge's own numbers. Setting devInfo supplies the
 * address: ReadDeviceDescription reads the device's XML description, and every other request
 * builds a URL from ipAddress, webPort and username. RequestProperty, ChangeProperty,
 * CreateProperty and DeleteProperty wrap GET, PUT, POST and DELETE and share one rule. A reply
 * containing "error" has its numeric error type stored in last_error_code, while any other reply
 * resets that code to -1. ReadImportantInfo refreshes the authorisation state, then the lights,
 * then the groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using sysComponents.Support;
using sysComponents.Hue.Resources;
using System.Xml;
using Newtonsoft.Json.Linq;
using commComponents;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents.Hue
{
    using Utils = sysComponents.Support.Utils;

    public class HueBridge : GlobalizedObject
    {
        /// <summary>
        /// Only the devInfo setter assigns this, so that setter must run before
        /// ReadDeviceDescription, which dereferences it.
        /// </summary>
        private DeviceInfo _devInfo;
        public string friendlyName;
        public string modelName;
        public string manufacturer;
        /// <summary>
        /// ToString reads this to choose between the not-connected text and the two authorisation
        /// texts.
        /// </summary>
        public bool connected;
        /// <summary>
        /// Written by CheckIfServerAuthorized: true only when the bridge's config whitelist holds
        /// an entry under the current username.
        /// </summary>
        public bool serverAuthorized;
        public List<String> whitelist;
        public int webPort = 80;
        /// <summary>
        /// Path segment placed after "/api/" in every request URL. RegisterServer replaces it with
        /// the name the bridge returns, and UnregisterServer uses it to pick whitelist entries to
        /// delete.
        /// </summary>
        public string username = "elrivexserver";
        /// <summary>
        /// -1 means the last request that got a reply reported no error; a request with no reply
        /// leaves it unchanged.
        /// </summary>
        public int last_error_code = -1;
        public string last_error_desc;

        /// <summary>
        /// Keys are the bridge's light numbers, from 1 to 254; ReadLightsList rebuilds the
        /// dictionary, and getLightByID looks entries up in it.
        /// </summary>
        public Dictionary<int, HueLight> lights;
        public Dictionary<int, HueGroup> groups;

        public HueBridge()
        {
            lights = new Dictionary<int, HueLight>();
            groups = new Dictionary<int, HueGroup>();
        }

        public DeviceInfo devInfo
        {
            set
            {
                _devInfo = value;
                // Every request URL is built from this host, so assigning devInfo is what points
                // the object at a bridge.
                ipAddress = _devInfo.BaseURL.Host;
            }
        }

        [Browsable(false)]
        public Boolean isHue
        {
            get
            {
                // modelName stays null until ReadDeviceDescription finds a modelName element, so
                // the null check keeps this false instead of throwing.
                return this.modelName != null && this.modelName.Contains("Philips hue bridge");
            }
        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(10)]
        public bool dhcp { get; internal set; }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(12)]
        public string MACaddress { get; internal set; }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(14)]
        public string ipAddress { get; internal set; }
        public void CheckIfServerAuthorized()
        {
            // Creo il percorso assoluto al FILE richiesto:
            // http://192.168.1.119/api/elrivexserver/config
            Uri uri = new Uri("http://" + this.ipAddress + ":" + this.webPort.ToString() + "/api/" + username + "/config");
            // With no reply the bridge counts as not authorised, and dhcp keeps its previous
            // value.
            string config_json = Utils.HttpGet(uri, null, null, 3000);
            if (config_json == null)
            {
                serverAuthorized = false;
                return;
            }
            JToken config = JToken.Parse(config_json);

            // The whitelist is a JSON object keyed by user name, so authorisation is a key lookup
            // on username.
            var whitelist = config["whitelist"];

            // Reset before the lookup so that a removed whitelist entry clears a flag that was set
            // earlier.
            serverAuthorized = false;
            if (whitelist != null && whitelist[username] != null)
            {
                serverAuthorized = true;
            }
            if (config["dhcp"] != null)
            {
                // Compares text so that both a JSON boolean and a string match: a boolean true
                // prints as "True", which lowercases to "true".
                if (config["dhcp"].ToString().ToLower() == "true")
                {
                    dhcp = true;
                }
                else
                    dhcp = false;
            }
        }

        public void ReadDeviceDescription()
        {
                // GETs the description document from the device's base URL.
                string xml = Utils.HttpGet(_devInfo.BaseURL, null, null, 3000);
                System.Console.WriteLine(xml);
            
                if (xml != null)
                {
                    var xmldoc = new XmlDocument();
                    xmldoc.LoadXml(xml);

                    // Only child elements of "device" under the root are read; any element that is
                    // absent leaves its field at its previous value.
                    XmlNode device = xmldoc.DocumentElement["device"];
                    if (device != null)
                    {
                        if (device["friendlyName"] != null)
                        {
                            this.friendlyName = device["friendlyName"].InnerText;
                        }
                        if (device["manufacturer"] != null)
                        {
                            this.manufacturer = device["manufacturer"].InnerText;
                        }
                        if (device["modelName"] != null)
                        {
                            this.modelName = device["modelName"].InnerText;
                        }
                        if (device["serialNumber"] != null)
                        {
                            string hexValue = device["serialNumber"].InnerText;
                            this.MACaddress = "";

                            // Only the first 12 characters are used, split into six pairs, so
                            // "001788abcdef" becomes "00:17:88:ab:cd:ef:" before the trailing
                            // colon is removed. A shorter serial is copied unchanged.
                            if (hexValue.Length >= 12)
                            {
                                // Conversion to MAC address
                                for (int i = 0; i < 6; i++)
                                {
                                    int pos = i * 2;
                                    this.MACaddress = this.MACaddress + hexValue.Substring(pos, 2) + ":";
                                }
                                this.MACaddress = this.MACaddress.Remove(this.MACaddress.Length - 1);

                            }
                            else
                                MACaddress = hexValue;

                        }
                    }

                }
        }

        public override string ToString()
        {
            string _res = "";
            // Any other model returns an empty string.
            if (this.isHue) 
                _res = "Bridge : " + this.ipAddress + " - " + this.MACaddress +"-" + (this.connected ? (this.serverAuthorized ? " " + HueStrings.HB_authorized : " " + HueStrings.HB_not_auth) : " " + HueStrings.HB_not_connected);


            return _res; 
        }

        /// <summary>
        /// Three separate requests. The light and group reads do not depend on the authorisation
        /// result; each keeps its old dictionary if its own request fails.
        /// </summary>
        internal void ReadImportantInfo()
        {
            CheckIfServerAuthorized();
            ReadLightsList();
            ReadGroupsList();
        }

        internal void ReadLightsList()
        {
            // Null when there was no reply or the reply was an error. In that case the dictionary
            // is left as it was.
            string lights_list = RequestProperty("lights");
            if (lights_list != null)
            {
                JObject json_lights = JObject.Parse(lights_list);

                // Cleared only after the reply has parsed, so a failed read never empties the
                // list.
                lights.Clear();

                // Probes the keys "1" to "254" one by one; other keys in the reply are ignored.
                for (int i = 1; i < 255; i++) // Light Number 255 is special
                {
                    if (json_lights[i.ToString()] != null)
                    {
                        HueLight _new_light;
                        // Each light is deserialised from its own JSON object. It is then given
                        // the back-links the light and its State need to reach the bridge and its
                        // number.
                        _new_light = json_lights[i.ToString()].ToObject<HueLight>();
                        _new_light.bridge = this;
                        _new_light.ID = i;
                        _new_light.State.light = _new_light;
                        lights.Add(i, _new_light);
                        
                    }
                }
            }
        }
        internal void ReadGroupsList()
        {
            string groups_list = RequestProperty("groups");
            if (groups_list != null)
            {
                JObject json_groups = JObject.Parse(groups_list);

                groups.Clear();

                for (int i = 1; i < 255; i++) // Group Number 255 is special
                {
                    if (json_groups[i.ToString()] != null)
                    {
                        HueGroup _new_group;
                        _new_group = json_groups[i.ToString()].ToObject<HueGroup>();
                        _new_group.bridge = this;
                        _new_group.ID = i;
                        // Links the group's Action back to its group, as State is linked to its
                        // light above.
                        _new_group.Action.group = _new_group;
                        groups.Add(i, _new_group);

                    }
                }
            }
        }

        internal void RegisterServer()
        {
            // Asks the bridge to create a whitelist entry. A success reply is an array whose first
            // element holds success.username.
            string data = "{\"devicetype\":\"Elrivex#Elrivex\"}";

            // Creo il percorso assoluto al FILE richiesto:
            // http://192.168.1.119/api
            Uri uri = new Uri("http://" + this.ipAddress + ":" + this.webPort.ToString() + "/api");
            string json = Utils.HttpRequest(uri, null, null, 1, "POST", data);

            if (json != null)
            {
                // Any reply text containing "error", anywhere, takes the error branch.
                if (!json.Contains("error"))
                {
                    last_error_code = -1;
                    JToken response = JToken.Parse(json);

                    // After storing the name returned by the bridge, the authorisation check is
                    // repeated with that name.
                    var values = response[0]["success"];
                    if (values != null && values["username"] != null)
                    {
                        this.username = values["username"].ToString();
                        System.Console.WriteLine("Done");
                        CheckIfServerAuthorized();
                    }
                }
                else
                {
                    JToken response = JToken.Parse(json);
                    if (response[0] != null)
                    {
                        // Reads the first element's error type. If that text is not an integer,
                        // TryParse leaves last_error_code at 0.
                        Int32.TryParse(response[0]["error"]["type"].ToString(), out last_error_code);
                    }
                }
            }
        }

        internal void UnregisterServer()
        {
            // Removes the default entry, then the current username's entry if it differs.
            // DeleteProperty already re-checks authorisation after each success, and the call
            // below re-checks once more.
            DeleteProperty("config/whitelist/elrivexserver");
            if (username != "elrivexserver")
            {
                DeleteProperty("config/whitelist/" + username);
            }
            
            CheckIfServerAuthorized();
        }

        internal void TurnAllLightsOnOff(bool on = true)
        {
            // Group 0 is addressed to switch every light, and clearing the effect stops any
            // running colour loop.
            ChangeProperty("groups/0/action", "{ \"on\": " + (on ? "true" : "false") + ", \"effect\": \"none\"}"); 
        }

        //{"lights": [], "on": true, "location": [-0.35540708 , 0.17794897], "gamut": [[1, -1.5], [-1.7, 3], [-9.5, -4.7]], "gamut_type": "C", "colormode": "xy", "xy": [0.35540708, 0.17794897], "hue": 0, "sat": 0, "bri": 205, "ct": 153, "effect": "colorloop", "alert": "none", "type": "LightGroup", "name": "Light group 0", "state": {"any_on": true, "all_on": true}}

        internal void ColorLoopAllLightsOnOff(bool on = true)
        {
            // Sends only the effect field, so the on/off state is left alone.
            ChangeProperty("groups/0/action", "{ \"effect\": " + (on ? "\"colorloop\"" : "\"none\"") + "}");
        }

        internal void CreateGroup()
        {
            // The new ID is one more than the highest known group ID, so groups 1, 2 and 5 give 6.
            // The group is added locally before the POST, and CreateProperty's result is not
            // checked.
            int max_ID = 0;
            foreach (HueGroup _grp in groups.Values)
            {
                if (_grp.ID > max_ID)
                    max_ID = _grp.ID;

            }
            // we need to fill the group with some lights, it can be deleted after adding them
            HueGroup _new_group = new HueGroup();
            _new_group.bridge= this;
            _new_group.ID = max_ID + 1;
            groups.Add(_new_group.ID, _new_group);
            _new_group.Name = "Group " + _new_group.ID.ToString() ;

            // {"name":"Living room","lights":["1", "2"]};
            string json_data = "{\"name\" : \"" + _new_group.Name + "\", \"lights\" : [";
            // Every known light joins the new group. Lights 1 and 3 build `"1" ,"3" ,`, and the
            // final character removed below is the trailing comma.
            foreach (HueLight _light in lights.Values)
            {
                json_data += "\"" + _light.ID.ToString() + "\" ,";
                _new_group.Lights.Add(_light.ID.ToString());
            }

            json_data = json_data.Remove(json_data.Length - 1);
            json_data += " ]}";

            CreateProperty("groups", json_data);

        }

        /// <summary>
        /// Returns true only for a reply without "error". A success element also triggers an
        /// authorisation re-check.
        /// </summary>
        internal bool DeleteProperty(String property_path)
        {
            // Creo il percorso assoluto al FILE richiesto:
            // http://192.168.1.119/api/elrivexserver/config/whitelist/elrivexserver
            Uri uri = new Uri("http://" + this.ipAddress + ":" + this.webPort.ToString() + "/api/" + username + "/" + property_path);
            string json = Utils.HttpRequest(uri, null, null, 1, "DELETE", null);

            if (json != null)
            {
                if (!json.Contains("error"))
                {
                    last_error_code = -1;
                    JToken response = JToken.Parse(json);

                    var values = response[0]["success"];
                    if (values != null)
                    {
                        System.Console.WriteLine("Done");
                        CheckIfServerAuthorized();
                    }
                    return true;
                }
                else
                {
                    JToken response = JToken.Parse(json);
                    if (response[0] != null)
                    {
                        Int32.TryParse(response[0]["error"]["type"].ToString(), out last_error_code);
                    }
                    return false;
                }
            }
            return false;
        }


        /// <summary>
        /// Reports nothing back; callers can only inspect last_error_code afterwards.
        /// </summary>
        internal void ChangeProperty(String property_path, String new_value)
        {
            // Creo il percorso assoluto al FILE richiesto:
            // http://192.168.1.110/api/elrivexserver/config/whitelist/elrivexserver
            Uri uri = new Uri("http://" + this.ipAddress + ":" + this.webPort.ToString() + "/api/" + username + "/" + property_path);
            string json = Utils.HttpRequest(uri, null, null, 1, "PUT", new_value);

            if (json != null)
            {
                if (!json.Contains("error"))
                {
                    last_error_code = -1;
                }
                else
                {
                    JToken response = JToken.Parse(json);
                    if (response[0] != null)
                    {
                        Int32.TryParse(response[0]["error"]["type"].ToString(), out last_error_code);
                    }
                }
            }
        }


        /// <summary>
        /// Returns the raw JSON text on success, so ReadLightsList and ReadGroupsList parse it
        /// themselves.
        /// </summary>
        internal String RequestProperty(string property_path)
        {
            // Creo il percorso assoluto al FILE richiesto:
            // http://192.168.1.119/api/elrivexserver/config/whitelist/elrivexserver
            Uri uri = new Uri("http://" + this.ipAddress + ":" + this.webPort.ToString() + "/api/" + username + "/" + property_path);
            string json = Utils.HttpGet(uri, null, null, 10);

            if (json != null)
            {
                if (!json.Contains("error"))
                {
                    last_error_code = -1;
                    return json;
                }
                else
                {
                    JToken response = JToken.Parse(json);
                    if (response[0] != null)
                    {
                        Int32.TryParse(response[0]["error"]["type"].ToString(), out last_error_code);
                    }
                    return null;
                }
            }
            return null;

        }

        /// <summary>
        /// Returns true for any reply without "error", and false on an error reply or no reply.
        /// </summary>
        internal bool CreateProperty(string property_path, string value)
        {
            Uri uri = new Uri("http://" + this.ipAddress + ":" + this.webPort.ToString() + "/api/" + username + "/" + property_path);
            string json = Utils.HttpRequest(uri, null, null, 1, "POST", value);

            if (json != null)
            {
                if (!json.Contains("error"))
                {
                    last_error_code = -1;
                    return true;
                }
                else
                {
                    JToken response = JToken.Parse(json);

                    if (response[0] != null)
                    {
                        Int32.TryParse(response[0]["error"]["type"].ToString(), out last_error_code);
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Linear scan comparing UniqueID; returns the first match, or null if there is none.
        /// </summary>
        internal HueLight getLightByUID(String _light_UID)
        {
            foreach (var _light in this.lights.Values)
            {
                if ( _light.UniqueID == _light_UID)
                    return _light;
            }
            return null;
        }

        /// <summary>
        /// The ContainsKey check gives null for an unknown number instead of the
        /// KeyNotFoundException the indexer would throw.
        /// </summary>
        internal HueLight getLightByID(int _light_ID)
        {
            if (lights.ContainsKey(_light_ID))
                return lights[_light_ID];

            return null;
        }


        internal HueGroup getGroupByID(int _group_ID)
        {
            if (groups.ContainsKey(_group_ID))
                return groups[_group_ID];

            return null;
        }
    }
}

/*
 * Holds one smart-home gateway hub within a project: its identity attributes, tokens, the hub's
 * JSON project and the GWHub model parsed from it, reported properties per device id, smartplate
 * ids, and four device maps (lights, shutters, thermostats, analogs) keyed by device index. init
 * reads all of this from an XML element and parses the PlantConfiguration payload into GatewayHub.
 * updateNode writes the same shape back, while updateNodeForServer writes a reduced form that adds
 * the main communication object index. Every device holds a parent link to its hub, which init,
 * Clone, updateNode and the editor setter set. ReplaceDevice rewrites a device identifier across
 * the reported-property keys and each device's selected_device.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Zenbeto.Core.Json;
using Zenbeto.HappyHome20.ObjModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Xml;
using System.Linq;
using Utils;

namespace sysComponents
{
	/// <summary>
	/// Builds on CollectibleObject, whose Clone gives the starting copy that this class's Clone
	/// then fills in.
	/// </summary>
	public class SysGWSmartHomeHub : CollectibleObject
	{
		/// <summary>
		///  Variables
		/// </summary>
		private object _parent;
		/// <summary>
		/// Display and plant name; the XML stores it under both "label" and "plant_name".
		/// </summary>
		private string _name;
		/// <summary>
		/// Position of this hub, read from and written to the "index" attribute.
		/// </summary>
		private int _index;
		/// <summary>
		/// Plain project JSON text for the hub; it is the source that _gw_hub is parsed from and is
		/// stored encoded in PlantConfiguration/HubJson.
		/// </summary>
		private string _json;
		/// <summary>
		/// Parsed hub model; ChannelPath walks it, and it is null after a failed parse.
		/// </summary>
		private GWHub _gw_hub;

		/// <summary>
		/// Starts as LOCAL in the constructor, but init falls back to CLOUD when the attribute is
		/// missing.
		/// </summary>
		private SysGWSmartHomeLoadType _load_type;
		private string _editor;
		/// <summary>
		/// Stored in the "mac_address" attribute.
		/// </summary>
		private string _hubIdentifier;

		/// <summary>
		/// Saved as a short date string, so any time of day is dropped on a round trip.
		/// </summary>
		private DateTime _load_date;

		private string _token_id;
		private string _token_refresh;
		private string _token_device;

		/// <summary>
		/// Keyed by device id; each list holds the Id/Name pairs that the "reported_property"
		/// attribute encodes as "Id:Name" items separated by '|'.
		/// </summary>
		private Dictionary<string, List<AnalogValue>> _reported_properties;
		/// <summary>
		/// Smartplate device ids, one per Smartplate element.
		/// </summary>
		private List<string> _smartplates;

		/// <summary>
		/// Device maps keyed by each device's own index, so two devices with the same index make
		/// init throw on Add.
		/// </summary>
		private Dictionary<int, SysGWSmartHomeLight> _light;
		private Dictionary<int, SysGWSmartHomeShutter> _shutter;
		private Dictionary<int, SysGWSmartHomeThermostat> _thermostat;
		private Dictionary<int, SysGWSmartHomeAnalog> _analog;
		/// <summary>
		/// Set only by readMainCommObjFromXml, which fills in just _index, and written back only by
		/// updateNodeForServer.
		/// </summary>
		[JsonIgnore] public CommunicationObject _main_comm_object = null;
		#region Property grid

		public override string GetDefaultName()
		{
			// Name taken from the resource class, used wherever the base class needs a default
			// name.
			return Resources.SysGWSmartHomeHub.default_name;
		}
		#endregion

		/// <summary>
		/// Root constructor.
		/// </summary>
		public SysGWSmartHomeHub()
		{
			// All collections start empty rather than null, so init, updateNode and ReplaceDevice
			// can enumerate them at once; _json, the tokens and the identifier stay null until
			// init or a setter fills them.
			_editor = string.Empty;
			_reported_properties = new Dictionary<string, List<AnalogValue>>();
			_smartplates = new List<string>();
			_light = new Dictionary<int, SysGWSmartHomeLight>();
			_shutter = new Dictionary<int, SysGWSmartHomeShutter>();
			_thermostat = new Dictionary<int, SysGWSmartHomeThermostat>();
			_analog = new Dictionary<int, SysGWSmartHomeAnalog>();
			
			_load_type = SysGWSmartHomeLoadType.LOCAL;
			
			_name = Resources.SysGWSmartHomeHub.label;
		}

		/// <summary>
		/// Starts from the base class copy, then rebuilds every collection so the clone can be
		/// edited apart from the original. The clone shares _parent and the parsed _gw_hub with the
		/// original. Reported-property lists are new lists holding the same AnalogValue items. Each
		/// device is cloned and re-parented to the new hub. A null source collection becomes an
		/// empty one.
		/// </summary>
		public SysGWSmartHomeHub Clone()
		{
			SysGWSmartHomeHub hub = (SysGWSmartHomeHub)base.Clone();
			
			hub._parent = this._parent;
			hub._gw_hub = _gw_hub;

			// REPORTED PROPERTIES
			if (_reported_properties != null)
			{
				hub._reported_properties = new Dictionary<string, List<AnalogValue>>();
				foreach (var entry in _reported_properties)
				{
					// A new list per key, so adding or removing values on the clone leaves the
					// original's lists as they were.
					hub._reported_properties.Add(entry.Key, new List<AnalogValue>(entry.Value));
				}
			}
			else
			{
				hub._reported_properties = new Dictionary<string, List<AnalogValue>>();
			}

			// SMARTPLATES
			hub._smartplates = _smartplates != null ? new List<string>(_smartplates) : new List<string>();

			// LIGHTS
			if (_light != null)
			{
				hub._light = new Dictionary<int, SysGWSmartHomeLight>();
				foreach (var entry in _light)
				{
					var clonedComp = entry.Value.Clone();
					// Without this the cloned device would still point at the original hub.
					clonedComp.parent = hub;
					hub._light.Add(entry.Key, clonedComp);
				}
			}
			else
			{
				hub._light = new Dictionary<int, SysGWSmartHomeLight>();
			}

			// SHUTTERS
			if (_shutter != null)
			{
				hub._shutter = new Dictionary<int, SysGWSmartHomeShutter>();
				foreach (var entry in _shutter)
				{
					var clonedComp = entry.Value.Clone();
					clonedComp.parent = hub;
					hub._shutter.Add(entry.Key, clonedComp);
				}
			}
			else
			{
				hub._shutter = new Dictionary<int, SysGWSmartHomeShutter>();
			}

			// THERMOSTATS
			if (_thermostat != null)
			{
				hub._thermostat = new Dictionary<int, SysGWSmartHomeThermostat>();
				foreach (var entry in _thermostat)
				{
					var clonedComp = entry.Value.Clone();
					clonedComp.parent = hub;
					hub._thermostat.Add(entry.Key, clonedComp);
				}
			}
			else
			{
				hub._thermostat = new Dictionary<int, SysGWSmartHomeThermostat>();
			}

			// ANALOGS
			if (_analog != null)
			{
				hub._analog = new Dictionary<int, SysGWSmartHomeAnalog>();
				foreach (var entry in _analog)
				{
					var clonedComp = entry.Value.Clone();
					clonedComp.parent = hub;
					hub._analog.Add(entry.Key, clonedComp);
				}
			}
			else
			{
				hub._analog = new Dictionary<int, SysGWSmartHomeAnalog>();
			}

			return hub;
		}

		#region
		/// <summary>
		/// Reads one hub element. The node must be an XmlElement, and "index" must parse as an int,
		/// or int.Parse throws. Collections are appended to, not cleared, so a second call on the
		/// same instance hits duplicate keys and Add throws. When is_main_project is false, each
		/// device also reads its main communication object index.
		/// </summary>
		public void init(XmlNode node, bool is_main_project = true)
		{
			XmlElement elem = (XmlElement)node;

			// Overwritten three lines below by "plant_name", so the name comes from plant_name in
			// the end; updateNode writes the same value to both.
			_name = elem.GetAttribute("label");
			_index = int.Parse(elem.GetAttribute("index"));
			_hubIdentifier = elem.GetAttributeAsString("mac_address");
			_name = elem.GetAttributeAsString("plant_name");
			// If parsing fails, the out argument leaves _load_date at DateTime.MinValue; the text
			// is read with the current culture, just as updateNode writes it.
			DateTime.TryParse(elem.GetAttributeAsString("load_date"), out _load_date);
			XmlNode n = node["PlantConfiguration"];
			if (n != null)
			{				
				string gw_json = ((XmlElement)n).GetAttributeAsString("HubJson");
				if (!string.IsNullOrEmpty(gw_json))
				{
					// The stored attribute is turned back into text by DecryptPayload, kept in
					// _json, and parsed at once; this calls the Stream overload, so the string
					// overload's extra assignment to json is skipped.
					_json = SysGWSmartHomeUtility.DecryptPayload(gw_json);
					ParseProject(GetStream(_json));
				}
			}			

			// Read after the payload, so a parse failure does not stop the rest of the element
			// from loading.
			_load_type = elem.GetAttributeAsEnum<SysGWSmartHomeLoadType>("load_type", SysGWSmartHomeLoadType.CLOUD);
			
			_token_id = elem.GetAttributeAsString("token_id");
			_token_refresh = elem.GetAttributeAsString("token_refresh");
			_token_device = elem.GetAttributeAsString("token_device");

			XmlNode repPropNode = node["ReportedProperties"];
			if (repPropNode != null)
			{
				foreach (XmlNode reportedPropNode in repPropNode.ChildNodes)
				{
					if (reportedPropNode.Name == "Device")
					{
						XmlElement ele = (XmlElement)reportedPropNode;
						string ieee = ele.GetAttribute("id");
						if (!string.IsNullOrEmpty(ele.GetAttribute("reported_property")))
						{
							// Example: "t1:Temperature|h1" splits into "t1:Temperature" and "h1".
							string[] properties = ele.GetAttribute("reported_property").Split('|');
							List<AnalogValue> ppl = new List<AnalogValue>();

							foreach (string s in properties)
							{
								string pp = s;
								string[] temp = pp.Split(':');
								AnalogValue a = new AnalogValue();
								// Exactly two parts give a separate Id and Name, e.g. Id "t1",
								// Name "Temperature"; any other count, such as "h1" or "a:b:c",
								// uses the whole piece for both.
								if (temp != null && temp.Length == 2)
								{
									a.Id = temp[0];
									a.Name = temp[1];
								}
								else
								{
									a.Id = s;
									a.Name = s;
								}
								ppl.Add(a);
							}

							// A second Device element with the same id throws ArgumentException; a
							// Device whose reported_property is empty or missing gets no entry at
							// all.
							_reported_properties.Add(ieee, ppl);
						}					
					}
				}
			}

			XmlNode smartPlates = node["Smartplates"];
			if(smartPlates != null)
			{
				foreach(XmlNode smartPlatesNode in smartPlates.ChildNodes)
				{
					if (smartPlatesNode.Name == "Smartplate")
					{
						string smartp = ((XmlElement)smartPlatesNode).GetAttribute("id");
						_smartplates.Add(smartp);
					}
				}
			}

			XmlNode lights = node["Lights"];
			if (lights != null)
			{
				foreach (XmlNode lightsNode in lights.ChildNodes)
				{
					if (lightsNode.Name == "Light")
					{
						SysGWSmartHomeLight light = new SysGWSmartHomeLight();
						// The parent is set before device init runs, so the device can reach its
						// hub while it reads.
						light.parent = this;
						light.init(lightsNode);
						if (!is_main_project)
						{
							light.readMainCommObjFromXml(lightsNode);
						}

						// The key comes from the index the device read in its own init, not from
						// the element's position.
						_light.Add(light.index, light);
					}
				}
			}

			XmlNode shutters = node["Shutters"];
			if (shutters != null)
			{
				foreach (XmlNode shuttersNode in shutters.ChildNodes)
				{
					if (shuttersNode.Name == "Shutter")
					{
						SysGWSmartHomeShutter shutter = new SysGWSmartHomeShutter();
						shutter.parent = this;
						shutter.init(shuttersNode);
						if (!is_main_project) { 
							shutter.readMainCommObjFromXml(shuttersNode);
						}

						_shutter.Add(shutter.index, shutter);
					}
				}
			}

			XmlNode thermos = node["Thermostats"];
			if (thermos != null)
			{
				foreach (XmlNode thermosNode in thermos.ChildNodes)
				{
					if (thermosNode.Name == "Thermostat")
					{
						SysGWSmartHomeThermostat ther = new SysGWSmartHomeThermostat();
						ther.parent = this;
						ther.init(thermosNode);
						if (!is_main_project)
						{
							ther.readMainCommObjFromXml(thermosNode);
						}

						_thermostat.Add(ther.index, ther);
					}
				}
			}

			XmlNode analogs = node["AnalogValues"];
			if (analogs != null)
			{
				foreach (XmlNode analogsNode in analogs.ChildNodes)
				{
					if (analogsNode.Name == "AnalogValue")
					{
						SysGWSmartHomeAnalog analog = new SysGWSmartHomeAnalog();
						analog.parent = this;
						analog.init(analogsNode);
						if (!is_main_project)
						{
							analog.readMainCommObjFromXml(analogsNode);
						}

						_analog.Add(analog.index, analog);
					}
				}
			}
		}

		/// <summary>
		/// GetAttributeAsInt reports whether a "main_comm_object" value was found; only then is a
		/// CommunicationObject created, carrying just that index. Otherwise any earlier
		/// _main_comm_object stays as it was.
		/// </summary>
		public void readMainCommObjFromXml(XmlNode node)
		{
			var elem = (XmlElement)node;
			int index = -1;
			if (elem.GetAttributeAsInt("main_comm_object", out index, -1))
			{
				_main_comm_object = new CommunicationObject();
				_main_comm_object._index = index;
			}
		}

		/// <summary>
		/// Searches views, zones, rooms and elements in order and returns the names of the first
		/// element whose channel, resolved against the hub, has Id equal to my_channel, joined with
		/// backslashes, e.g. "View\Zone\Room\Lamp". It returns "" when nothing matches and also
		/// when anything throws, such as a null _gw_hub.
		/// </summary>
		public string ChannelPath(string my_channel)
		{
			try
			{
				foreach (SupervisionView view in _gw_hub.SupervisionViews)
				{
					string view_name = view.ViewName;
					foreach (Zone zone in view.Zones)
					{
						string zone_name = zone.Name;
						foreach (Room room in zone.Rooms)
						{
							string room_name = room.Name;
							foreach (Element element in room.Elements)
							{
								string element_name = element.Name;

								if (element.Channel.Get(_gw_hub).Id == my_channel)
								{
									return string.Join("\\", view_name, zone_name, room_name, element_name);
								}
							}
						}
					}
				}
			}
			catch
			{

			}
			return "";
		}

		public override string ToString()
		{
			return _name;
		}

		private void LoadProject(string filename)
		{
			string s = File.ReadAllText(filename);
			ParseProject(s);
		}

		/// <summary>
		/// Keeps the given text in json before parsing, so updateNode later saves the same text
		/// that produced GatewayHub.
		/// </summary>
		public void ParseProject(string json)
		{
			Stream jsonStream = GetStream(json);
			this.json = json;
			ParseProject(jsonStream);
		}

		[System.ComponentModel.Browsable(false)]
		[JsonIgnore]
		public string LastParseError { get; private set; }

		/// <summary>
		/// Clears LastParseError first, so after each call it is null on success or holds the full
		/// exception text on failure, with GatewayHub set to null.
		/// </summary>
		public void ParseProject(Stream jsonStream)
		{
			LastParseError = null;
			try
			{
				GatewayHub = GWHubCreator.parseAsync(jsonStream);
			}
			catch (Exception ex)
			{
				GatewayHub = null;
				LastParseError = ex.ToString();
				System.Diagnostics.Trace.WriteLine("ParseProject failed: " + ex.ToString());
			}
		}

		/// <summary>
		/// Writes the text into a memory stream and rewinds it for the parser. Flush pushes the
		/// buffered characters into ms, and Position = 0 makes reading start at the first byte. The
		/// writer is not disposed, because disposing it would also close ms.
		/// </summary>
		private Stream GetStream(string s)
		{
			var ms = new MemoryStream();
			var sw = new StreamWriter(ms);
			sw.Write(s);
			sw.Flush();
			ms.Position = 0;
			return ms;
		}
		#endregion

		#region Update XMLNODE
		/// <summary>
		/// Writes the full hub state into node, creating each child section if it is missing. Every
		/// section except PlantConfiguration is cleared and rebuilt from memory, so devices removed
		/// in memory also disappear from the XML. init finds sections by name, so their order does
		/// not matter when reading.
		/// </summary>
		public void updateNode(ref XmlElement node)
		{
			// Attributes
			node.SetAttribute("label", _name);
			node.SetAttribute("index", _index.ToString());
			// Written as the enum's integer value.
			node.SetAttribute("load_type", ((int)_load_type).ToString());
			node.SetAttribute("mac_address", _hubIdentifier);
			node.SetAttribute("plant_name", _name);
			node.SetAttribute("load_date", _load_date.ToShortDateString());

			node.SetAttribute("token_id", _token_id);
			node.SetAttribute("token_refresh", _token_refresh);
			node.SetAttribute("token_device", _token_device);

			XmlDocument doc = node.OwnerDocument;
						
			// Plantconfiguration
			var plantConf = node["PlantConfiguration"];
			if (plantConf == null)
			{
				plantConf = doc.CreateElement("PlantConfiguration");
				node.AppendChild(plantConf);
			}
			
			// When _json is empty, any HubJson attribute already present is left untouched.
			if (_json != "")
			{
				
				var gw_json_encoded = SysGWSmartHomeUtility.CryptPayload(_json);

				plantConf.SetAttribute("HubJson", gw_json_encoded);
			}

			var repNode = node["ReportedProperties"];
			if (repNode == null)
			{
				repNode = doc.CreateElement("ReportedProperties");
				node.AppendChild(repNode);
			}
			// XmlElement.RemoveAll drops both child elements and attributes of the section before
			// it is refilled.
			repNode.RemoveAll();
			foreach (KeyValuePair<string, List<AnalogValue>> kvp in _reported_properties)
			{
				XmlElement ele = doc.CreateElement("Device");
				ele.SetAttribute("id", kvp.Key);
				List<string> properties = new List<string>();
				foreach (AnalogValue temp in kvp.Value)
				{
					// The inverse of init's parsing, e.g. Id "t1", Name "Temperature" gives
					// "t1:Temperature". An Id or Name that contains ':' or '|' will not split back
					// into the same pairs.
					properties.Add(temp.Id + ":" + temp.Name);
				}
				ele.SetAttribute("reported_property", string.Join("|", properties));
				repNode.AppendChild(ele);
			}

			var smartp = node["Smartplates"];
			if (smartp == null)
			{
				smartp = doc.CreateElement("Smartplates");
				node.AppendChild(smartp);
			}

			//Smartplates
			smartp.RemoveAll();

			foreach (string smartplateIeee in _smartplates)
			{
				//Smartplate
				XmlElement nn = doc.CreateElement("Smartplate");
				nn.SetAttribute("id", smartplateIeee);

				smartp.AppendChild(nn);
			}

			var lights = node["Lights"];
			if (lights == null)
			{
				lights = doc.CreateElement("Lights");
				node.AppendChild(lights);
			}

			//Lights
			lights.RemoveAll();

			foreach (SysGWSmartHomeLight light in _light.Values)
			{
				//Device
				XmlElement nn = doc.CreateElement("Light");
				// Re-links the device to this hub before it writes itself, in case it was detached
				// or cloned.
				light.parent = this;
				light.updateNode(ref nn);
				lights.AppendChild(nn);
			}

			var thermos = node["Thermostats"];
			if (thermos == null)
			{
				thermos = doc.CreateElement("Thermostats");
				node.AppendChild(thermos);
			}

			//Thermostats
			thermos.RemoveAll();

			foreach (SysGWSmartHomeThermostat thermo in _thermostat.Values)
			{
				//Device
				XmlElement nn = doc.CreateElement("Thermostat");
				thermo.parent = this;
				thermo.updateNode(ref nn);
				thermos.AppendChild(nn);
			}

			var shutts = node["Shutters"];
			if (shutts == null)
			{
				shutts = doc.CreateElement("Shutters");
				node.AppendChild(shutts);
			}

			//Shutters
			shutts.RemoveAll();

			foreach (SysGWSmartHomeShutter shutter in _shutter.Values)
			{
				//Device
				XmlElement nn = doc.CreateElement("Shutter");
				shutter.parent = this;
				shutter.updateNode(ref nn);
				shutts.AppendChild(nn);
			}

			var anl = node["AnalogValues"];
			if (anl == null)
			{
				anl = doc.CreateElement("AnalogValues");
				node.AppendChild(anl);
			}

			//Analogs
			anl.RemoveAll();

			foreach (SysGWSmartHomeAnalog analog in _analog.Values)
			{
				//Device
				XmlElement nn = doc.CreateElement("AnalogValue");
				analog.parent = this;
				analog.updateNode(ref nn);
				anl.AppendChild(nn);
			}
		}
		/// <summary>
		/// Swaps oldIeee for newIeee wherever it appears as a substring, in reported-property keys
		/// and in every device's selected_device. Replace changes all occurrences inside a string.
		/// Any exception is swallowed, so a failure midway leaves the changes made up to that point
		/// in place.
		/// </summary>
		public void ReplaceDevice(string oldIeee, string newIeee)
		{
			try
			{
				//REPORTED PROPERTIES
				List<string> keysToFix = reported_properties.Keys.Where(k => k.Contains(oldIeee)).ToList();
				foreach (var key in keysToFix)
				{
					var newKey = key.Replace(oldIeee, newIeee);
					var value = reported_properties[key];
					reported_properties.Remove(key);
					// The indexer, rather than Add, means an existing entry under the new key is
					// overwritten instead of throwing.
					reported_properties[newKey] = value;
				}

				//LIGHT
				foreach (var light in _light.Values)
				{
					if (light.selected_device?.Contains(oldIeee) == true)
					{
						light.selected_device = light.selected_device.Replace(oldIeee, newIeee);
					}
				}
				//THERMOSTAT
				foreach (var thermo in _thermostat.Values)
				{
					if (thermo.selected_device?.Contains(oldIeee) == true)
					{
						thermo.selected_device = thermo.selected_device.Replace(oldIeee, newIeee);
					}
				}
				//SHUTTER
				foreach (var shutter in _shutter.Values)
				{
					if (shutter.selected_device?.Contains(oldIeee) == true)
					{
						shutter.selected_device = shutter.selected_device.Replace(oldIeee, newIeee);
					}
				}
				//ANALOG
				foreach (var analog in _analog.Values)
				{
					// The current property is captured before the device id changes; only its Id
					// is used to find the matching entry again.
					var propId = analog.reported_property;
					if (analog.selected_device?.Contains(oldIeee) == true)
					{
						analog.selected_device = analog.selected_device.Replace(oldIeee, newIeee);
					}

					if (propId != null && analog.selected_device != null && reported_properties.ContainsKey(analog.selected_device))
					{
						// This runs after selected_device has been rewritten, so the lookup uses
						// the new identifier key. An analog whose device has no entry keeps its
						// property.
						analog.reported_property = reported_properties[analog.selected_device].FirstOrDefault(f => f.Id == propId.Id);
					}
				}
			}
			catch
			{
				
			}
		}

		/// <summary>
		/// A reduced form of updateNode: it adds main_comm_object when one exists and asks each
		/// device for its server form. It writes no ReportedProperties or Smartplates sections, so
		/// any already in node stay as they were. Device parents are not reset here.
		/// </summary>
		public void updateNodeForServer(ref XmlElement node)
		{
			// Attributes
			node.SetAttribute("label", _name);
			node.SetAttribute("index", _index.ToString());
			node.SetAttribute("load_type", ((int)_load_type).ToString());
			node.SetAttribute("mac_address", _hubIdentifier);
			node.SetAttribute("plant_name", _name);
			node.SetAttribute("load_date", _load_date.ToShortDateString());

			node.SetAttribute("token_id", _token_id);
			node.SetAttribute("token_refresh", _token_refresh);
			node.SetAttribute("token_device", _token_device);
			if (_main_comm_object != null)
			{
				node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
			}

			XmlDocument doc = node.OwnerDocument;
			
			// Plantconfiguration
			var plantConf = node["PlantConfiguration"];
			if (plantConf == null)
			{
				plantConf = doc.CreateElement("PlantConfiguration");
				node.AppendChild(plantConf);
			}

			if (_json != "")
			{
								
				var gw_json_encoded = SysGWSmartHomeUtility.CryptPayload(_json);

				plantConf.SetAttribute("HubJson", gw_json_encoded);
			}
			
			

			var lights = node["Lights"];
			if (lights == null)
			{
				lights = doc.CreateElement("Lights");
				node.AppendChild(lights);
			}

			//Lights
			lights.RemoveAll();

			foreach (SysGWSmartHomeLight light in _light.Values)
			{
				//Device
				XmlElement nn = doc.CreateElement("Light");
				light.updateNodeForServer(ref nn);
				lights.AppendChild(nn);
			}

			var thermos = node["Thermostats"];
			if (thermos == null)
			{
				thermos = doc.CreateElement("Thermostats");
				node.AppendChild(thermos);
			}

			//Thermostats
			thermos.RemoveAll();

			foreach (SysGWSmartHomeThermostat thermo in _thermostat.Values)
			{
				//Device
				XmlElement nn = doc.CreateElement("Thermostat");
				thermo.updateNodeForServer(ref nn);
				thermos.AppendChild(nn);
			}

			var shutts = node["Shutters"];
			if (shutts == null)
			{
				shutts = doc.CreateElement("Shutters");
				node.AppendChild(shutts);
			}

			//Shutters
			shutts.RemoveAll();

			foreach (SysGWSmartHomeShutter shutter in _shutter.Values)
			{
				//Device
				XmlElement nn = doc.CreateElement("Shutter");
				shutter.updateNodeForServer(ref nn);
				shutts.AppendChild(nn);
			}

			var anl = node["AnalogValues"];
			if (anl == null)
			{
				anl = doc.CreateElement("AnalogValues");
				node.AppendChild(anl);
			}

			//Analogs
			anl.RemoveAll();

			foreach (SysGWSmartHomeAnalog analog in _analog.Values)
			{
				//Device
				XmlElement nn = doc.CreateElement("AnalogValue");
				analog.updateNodeForServer(ref nn);
				anl.AppendChild(nn);
			}
		}
		#endregion
	
		public string getDescription()
		{
			// Throws NullReferenceException when parent is null, because GWSmartHome is then null.
			return GWSmartHome.name;
		}

		/// <summary>
		/// Get/Set the root parent component.
		/// </summary>
		[JsonIgnore][Browsable(false)]
		public object parent
		{
			get
			{
				return _parent;
			}

			set
			{
				_parent = value;
			}
		}

		[JsonIgnore][Browsable(false)]
		public SysGWSmartHome GWSmartHome
		{
			get
			{
				// A direct cast: null when no parent is set, and InvalidCastException when the
				// parent is some other type.
				return (SysGWSmartHome)_parent;
			}
		}

		[Browsable(true), PropertyOrder(1)]
		[TypeConverter(typeof(GWSmartHomeNameConverter))]
		public string name
		{
			get
			{
				return _name;
			}

			set
			{
				_name = value;
			}
		}

		[Browsable(false), IgnoreGridView]
		public int index
		{
			get
			{
				return _index;
			}

			set
			{
				_index = value;
			}
		}

		[Browsable(false)]
		public SysGWSmartHomeLoadType load_type
		{
			get
			{
				return _load_type;
			}

			set
			{
				_load_type = value;
			}
		}

		[Browsable(false)]
		public string hubIdentifier
		{
			get
			{
				return _hubIdentifier;
			}

			set
			{
				_hubIdentifier = value;
			}
		}

		[Browsable(false)]
		public DateTime load_date
		{
			get
			{
				return _load_date;
			}

			set
			{
				_load_date = value;
			}
		}

		[Browsable(false)]
		public string json
		{
			get
			{
				return _json;
			}

			set
			{
				_json = value;
			}
		}

		[Browsable(false)]
		public string token_id
		{
			get
			{
				return _token_id;
			}

			set
			{
				_token_id = value;
			}
		}

		[Browsable(false)]
		public string token_refresh
		{
			get
			{
				return _token_refresh;
			}

			set
			{
				_token_refresh = value;
			}
		}

		[Browsable(false)]
		public string token_device
		{
			get
			{
				return _token_device;
			}

			set
			{
				_token_device = value;
			}
		}
	
		[Browsable(true), PropertyOrder(5)]
		[Editor(typeof(GWSmartHomeEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(GWSmartHomeEditorConverter))]
		public string editor
		{
			get
			{
				return _editor;
			}

			set
			{
				// Any assignment, whatever its value, re-links every light, thermostat, shutter
				// and analog to this hub.
				_editor = value;

				// Enumerates through the public properties, so a device map set to null makes this
				// setter throw.
				foreach (SysGWSmartHomeLight light in light.Values)
				{
					light.parent = this;
				}

				foreach (SysGWSmartHomeThermostat thermo in thermostat.Values)
				{
					thermo.parent = this;
				}

				foreach (SysGWSmartHomeShutter shutter in shutter.Values)
				{
					shutter.parent = this;
				}

				foreach (SysGWSmartHomeAnalog analog in analog.Values)
				{
					analog.parent = this;
				}
			}
		}

		[Browsable(false)]
		[JsonIgnore]
		[IgnoreGridView]
		public GWHub GatewayHub
		{
			get
			{
				return _gw_hub;
			}
			set
			{
				_gw_hub = value;
			}
		}

		/// <summary>
		/// JsonIgnore keeps this out of JSON, so these values persist only through the
		/// ReportedProperties XML section.
		/// </summary>
		[Browsable(false)]
		[JsonIgnore]
		public Dictionary<string, List<AnalogValue>> reported_properties
		{
			get
			{
				return _reported_properties;
			}
			set
			{
				_reported_properties = value;
			}
		}

		[Browsable(false)]
		public List<string> smartplates
		{
			get
			{
				return _smartplates;
			}
			set
			{
				_smartplates = value;
			}
		}

		/// <summary>
		/// Like the other device maps, this is skipped by JSON and edited through its collection
		/// editor; the XML written by updateNode carries it.
		/// </summary>
		[Browsable(true), PropertyOrder(51)]
		[Editor(typeof(SysGWSmartHomeLightCollectionEditor), typeof(UITypeEditor))]
		[EvokeCollectionEditor]
		[JsonIgnore]
		public Dictionary<int, SysGWSmartHomeLight> light
		{
			get
			{
				return _light;
			}
			set
			{
				_light = value;
			}
		}

		[Browsable(true), PropertyOrder(52)]
		[Editor(typeof(SysGWSmartHomeThermostatCollectionEditor), typeof(UITypeEditor))]
		[EvokeCollectionEditor]
		[JsonIgnore]
		public Dictionary<int, SysGWSmartHomeThermostat> thermostat
		{
			get
			{
				return _thermostat;
			}
			set
			{
				_thermostat = value;
			}
		}

		[Browsable(true), PropertyOrder(53)]
		[Editor(typeof(SysGWSmartHomeShutterCollectionEditor), typeof(UITypeEditor))]
		[EvokeCollectionEditor]
		[JsonIgnore]
		public Dictionary<int, SysGWSmartHomeShutter> shutter
		{
			get
			{
				return _shutter;
			}
			set
			{
				_shutter = value;
			}
		}

		[Browsable(true), PropertyOrder(54)]
		[Editor(typeof(SysGWSmartHomeAnalogCollectionEditor), typeof(UITypeEditor))]
		[EvokeCollectionEditor]
		[JsonIgnore]
		public Dictionary<int, SysGWSmartHomeAnalog> analog
		{
			get
			{
				return _analog;
			}
			set
			{
				_analog = value;
			}
		}
	}
}

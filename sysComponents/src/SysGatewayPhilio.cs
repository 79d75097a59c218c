/*
 * Configures a gateway object that drives lights, loading and saving its settings and its list of
 * lights as XML attributes and showing them in a property grid. Each nested light stores node and
 * channel ids, a light type and optional KNX group addresses, and hides the KNX fields in the grid
 * when they do not apply. A modal collection editor edits cloned copies of the lights and hands
 * back a new dictionary keyed by each light's index. When communication objects are built,
 * generateCommunicationObj creates one main object, one UI object per light and KNX-bound objects
 * for lights that use the gateway. generateCommunicationObjPost must run afterwards, because it
 * writes the resulting object indexes into the XML.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using UndoMethods;
using Utils;

namespace sysComponents
{
	[UIComponentPriority(10, 20, 10, true, true)]
	public class SysGatewayPhilio : SysGenericObj
	{
		/// <summary>
		/// One light behind the gateway. It holds plain configuration, which updateNode and init
		/// write to and read from a Light XML element, plus runtime communication objects that are
		/// filled in only while communication objects are being generated.
		/// </summary>
		public class SysGatewayPhilioLight : CollectibleObject
		{
			/// <summary>
			/// Stored in XML as its integer value, so on_off is written as 0 and dimmer as 1.
			/// </summary>
			public enum SysGatewayPhilioLightType
			{
				on_off,
				dimmer
			}

			private string _name;

			private int _index;

			private int _node_id;

			private int _channel_id;

			private SysGatewayPhilioLightType _light_type;

			private bool _use_gateway;

			private KnxReadGroup _knx_on_off_group;

			private KnxWriteGroup _knx_on_off_fb_group;

			private KnxReadGroup _knx_value_group;

			private KnxWriteGroup _knx_value_fb_group;

			private KnxReadGroup _knx_dimm_group;

			public bool used_in_ui;

			/// <summary>
			/// Runtime link that is not serialized to JSON. generateCommunicationObj assigns it for
			/// every light, and updateNodeForServer writes its index.
			/// </summary>
			[Newtonsoft.Json.JsonIgnore]
			public CommunicationObject _ui_comm_obj;

			/// <summary>
			/// These three stay null unless the light uses the gateway and the matching KNX group
			/// has at least one address. The value and dimm objects also require the dimmer type.
			/// </summary>
			[Newtonsoft.Json.JsonIgnore]
			public CommunicationObject _on_off_comm_obj;

			[Newtonsoft.Json.JsonIgnore]
			public CommunicationObject _value_comm_obj;

			[Newtonsoft.Json.JsonIgnore]
			public CommunicationObject _dimm_comm_obj;

			public override string GetDefaultName()
			{
				return sysComponents.Resources.SysGatewayPhilioLight.default_name;
			}

			/// <summary>
			/// Starts all five KNX groups as empty instances rather than null, so the grid editors
			/// and HasKNXGroup have an object to work with before init runs.
			/// </summary>
			public SysGatewayPhilioLight()
			{
				_knx_on_off_group = new KnxReadGroup(true);
				_knx_on_off_fb_group = new KnxWriteGroup(true);
				_knx_value_group = new KnxReadGroup(true);
				_knx_value_fb_group = new KnxWriteGroup(true);
				_knx_dimm_group = new KnxReadGroup(true);
			}

			/// <summary>
			/// Hides the base Clone and only casts its result. The collection editor relies on it
			/// to work on copies instead of the stored lights.
			/// </summary>
			public new SysGatewayPhilioLight Clone()
			{
				return (SysGatewayPhilioLight)base.Clone();
			}

			/// <summary>
			/// Reads a Light element in the format updateNode writes. Every KNX group is rebuilt
			/// here, so values set earlier are replaced.
			/// </summary>
			public void init(XmlNode node)
			{
				XmlElement xmlElement = (XmlElement)node;
				_name = xmlElement.GetAttribute("label");
				// index, node_id and channel_id are required: GetAttribute returns an empty string
				// when the attribute is missing, and int.Parse then throws.
				_index = int.Parse(xmlElement.GetAttribute("index"));
				_node_id = int.Parse(xmlElement.GetAttribute("node_id"));
				_channel_id = int.Parse(xmlElement.GetAttribute("channel_id"));
				// If light_type is missing or not an integer, the field keeps its default of
				// on_off. The cast does not check the range, so an unknown number is stored as it
				// is.
				XmlAttribute xmlAttribute = xmlElement.Attributes["light_type"];
				if (xmlAttribute != null && int.TryParse(xmlAttribute.Value, out var result))
				{
					_light_type = (SysGatewayPhilioLightType)result;
				}
				string attribute = xmlElement.GetAttribute("use_gateway");
				if (!string.IsNullOrEmpty(attribute))
				{
					// Accepts "1", which updateNode writes, or "True", which is bool.ToString. Any
					// other non-empty text gives false, and an empty attribute keeps the current
					// value.
					_use_gateway = ((attribute == "1") ? true : (attribute == true.ToString()));
				}
				// Each group follows the same pattern: a non-empty attribute is parsed into a
				// group, and otherwise an empty group is created. The group fields are therefore
				// never null after init.
				attribute = xmlElement.GetAttribute("knx_on_off_group");
				if (!string.IsNullOrEmpty(attribute))
				{
					_knx_on_off_group = new KnxReadGroup(true, attribute, null, null);
				}
				else
				{
					_knx_on_off_group = new KnxReadGroup(true);
				}
				attribute = xmlElement.GetAttribute("knx_on_off_fb_group");
				if (!string.IsNullOrEmpty(attribute))
				{
					_knx_on_off_fb_group = new KnxWriteGroup(true, attribute, null);
				}
				else
				{
					_knx_on_off_fb_group = new KnxWriteGroup(true);
				}
				attribute = xmlElement.GetAttribute("knx_value_group");
				if (!string.IsNullOrEmpty(attribute))
				{
					_knx_value_group = new KnxReadGroup(true, attribute, null, null);
				}
				else
				{
					_knx_value_group = new KnxReadGroup(true);
				}
				attribute = xmlElement.GetAttribute("knx_value_fb_group");
				if (!string.IsNullOrEmpty(attribute))
				{
					_knx_value_fb_group = new KnxWriteGroup(true, attribute, null);
				}
				else
				{
					_knx_value_fb_group = new KnxWriteGroup(true);
				}
				attribute = xmlElement.GetAttribute("knx_dimm_group");
				if (!string.IsNullOrEmpty(attribute))
				{
					_knx_dimm_group = new KnxReadGroup(true, attribute, null, null);
				}
				else
				{
					_knx_dimm_group = new KnxReadGroup(true);
				}
			}

			/// <summary>
			/// Shows or hides the KNX group properties in the property grid. It does this by
			/// setting, through reflection, the private field named by commonDefs.BrowsableField on
			/// each property's BrowsableAttribute.
			/// </summary>
			public void updateProperties()
			{
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
				BrowsableAttribute browsableAttribute;
				// Without the gateway, all five group properties are hidden. With it, the on/off
				// pair is always shown, and the value, value feedback and dimm groups are shown
				// only for the dimmer type.
				if (_use_gateway)
				{
					browsableAttribute = (BrowsableAttribute)properties["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
					browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, true);
					browsableAttribute = (BrowsableAttribute)properties["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
					browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, true);
					if (_light_type == SysGatewayPhilioLightType.dimmer)
					{
						browsableAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
						browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, true);
						browsableAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
						browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, true);
						browsableAttribute = (BrowsableAttribute)properties["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
						browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, true);
					}
					else
					{
						browsableAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
						browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, false);
						browsableAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
						browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, false);
						browsableAttribute = (BrowsableAttribute)properties["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
						browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, false);
					}
				}
				else
				{
					browsableAttribute = (BrowsableAttribute)properties["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
					browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, false);
					browsableAttribute = (BrowsableAttribute)properties["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
					browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, false);
					browsableAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
					browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, false);
					browsableAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
					browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, false);
					browsableAttribute = (BrowsableAttribute)properties["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
					browsableAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, false);
				}
			}

			/// <summary>
			/// Writes every configuration field as an attribute, and init reads the same names
			/// back. Group attributes are skipped only when a group is null, because an empty group
			/// is still written through its ToString.
			/// </summary>
			public void updateNode(ref XmlElement node)
			{
				node.SetAttribute("label", _name);
				node.SetAttribute("index", _index.ToString());
				node.SetAttribute("node_id", _node_id.ToString());
				node.SetAttribute("channel_id", _channel_id.ToString());
				node.SetAttribute("light_type", ((int)_light_type).ToString());
				// Written as "1" or "0", which init reads back as true and false.
				node.SetAttribute("use_gateway", _use_gateway ? "1" : "0");
				if (_knx_on_off_group != null)
				{
					node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());
				}
				if (_knx_on_off_fb_group != null)
				{
					node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());
				}
				if (_knx_value_group != null)
				{
					node.SetAttribute("knx_value_group", _knx_value_group.ToString());
				}
				if (_knx_value_fb_group != null)
				{
					node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
				}
				if (_knx_dimm_group != null)
				{
					node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());
				}
			}

			/// <summary>
			/// Builds on updateNode and adds the indexes of the communication objects that exist.
			/// For example, an on_off light without the gateway gets only ui_comm_obj, because
			/// generateCommunicationObj leaves the other three null.
			/// </summary>
			public void updateNodeForServer(ref XmlElement node)
			{
				updateNode(ref node);
				if (_ui_comm_obj != null)
				{
					node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
				}
				if (_on_off_comm_obj != null)
				{
					node.SetAttribute("on_off_comm_obj", _on_off_comm_obj._index.ToString());
				}
				if (_value_comm_obj != null)
				{
					node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
				}
				if (_dimm_comm_obj != null)
				{
					node.SetAttribute("dimm_comm_obj", _dimm_comm_obj._index.ToString());
				}
			}

			[Browsable(true)]
			[PropertyOrder(10)]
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

			[Browsable(false)]
			[IgnoreGridView]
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

			[Browsable(true)]
			[PropertyOrder(30)]
			public int node_id
			{
				get
				{
					return _node_id;
				}
				set
				{
					_node_id = value;
				}
			}

			[Browsable(true)]
			[PropertyOrder(31)]
			public int channel_id
			{
				get
				{
					return _channel_id;
				}
				set
				{
					_channel_id = value;
				}
			}

			[Browsable(true)]
			[PropertyOrder(35)]
			[TypeConverter(typeof(MyEnumExpandableConverter))]
			public SysGatewayPhilioLightType light_type
			{
				get
				{
					return _light_type;
				}
				// Changing the type or the gateway flag refreshes which KNX group properties the
				// grid shows.
				set
				{
					_light_type = value;
					updateProperties();
				}
			}

			[Browsable(true)]
			[PropertyOrder(80)]
			[TypeConverter(typeof(MyBoolConverter))]
			public bool use_gateway
			{
				get
				{
					return _use_gateway;
				}
				set
				{
					_use_gateway = value;
					updateProperties();
				}
			}

			[Browsable(true)]
			[ReadOnly(false)]
			[PropertyOrder(81)]
			[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
			[TypeConverter(typeof(KnxGroupAddressConverter))]
			public KnxReadGroup knx_on_off_group
			{
				get
				{
					return _knx_on_off_group;
				}
				set
				{
					_knx_on_off_group = value;
				}
			}

			[Browsable(true)]
			[PropertyOrder(82)]
			[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
			[TypeConverter(typeof(KnxGroupAddressConverter))]
			public KnxWriteGroup knx_on_off_fb_group
			{
				get
				{
					return _knx_on_off_fb_group;
				}
				set
				{
					_knx_on_off_fb_group = value;
				}
			}

			[Browsable(true)]
			[ReadOnly(false)]
			[PropertyOrder(83)]
			[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
			[TypeConverter(typeof(KnxGroupAddressConverter))]
			public KnxReadGroup knx_value_group
			{
				get
				{
					return _knx_value_group;
				}
				set
				{
					_knx_value_group = value;
				}
			}

			[Browsable(true)]
			[PropertyOrder(84)]
			[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
			[TypeConverter(typeof(KnxGroupAddressConverter))]
			public KnxWriteGroup knx_value_fb_group
			{
				get
				{
					return _knx_value_fb_group;
				}
				set
				{
					_knx_value_fb_group = value;
				}
			}

			[Browsable(true)]
			[ReadOnly(false)]
			[PropertyOrder(85)]
			[Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
			[TypeConverter(typeof(KnxGroupAddressConverter))]
			public KnxReadGroup knx_dimm_group
			{
				get
				{
					return _knx_dimm_group;
				}
				set
				{
					_knx_dimm_group = value;
				}
			}
		}

		/// <summary>
		/// Modal editor for the lights dictionary. It edits clones in a list, so cancelling the
		/// dialog leaves the stored lights unchanged.
		/// </summary>
		public class SysGatewayPhilioLightsDataTypeCollectionEditor : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}

			/// <summary>
			/// Returns the original dictionary when the dialog is not confirmed with OK. Otherwise
			/// it returns a new dictionary built from the edited list, and the grid assigns that
			/// back through the lights setter.
			/// </summary>
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				SysGatewayPhilio sysGatewayPhilio = (SysGatewayPhilio)context.Instance;
				CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();
				collectionEditorPlus.SetObjType(typeof(SysGatewayPhilioLight));
				Dictionary<int, SysGatewayPhilioLight> dictionary = (Dictionary<int, SysGatewayPhilioLight>)value;
				collectionEditorPlus.getTextDel = getTextForObject;
				collectionEditorPlus.max_elements = 1000;
				// The undo stack condition is saved before the lights are cloned and restored
				// after, then saved again around the dialog and restored at the end. This brackets
				// both the cloning and the editing session.
				UndoRedoManager.Instance().saveStackCondition();
				collectionEditorPlus.my_list = new List<SysGatewayPhilioLight>();
				foreach (SysGatewayPhilioLight value2 in dictionary.Values)
				{
					SysGatewayPhilioLight item = value2.Clone();
					collectionEditorPlus.my_list.Add(item);
				}
				UndoRedoManager.Instance().restoreStackCondition();
				UndoRedoManager.Instance().saveStackCondition();
				collectionEditorPlus.Populate();
				collectionEditorPlus.Text = sysComponents.Resources.SysGatewayPhilio.editor_light;
				if (collectionEditorPlus.ShowDialog() == DialogResult.OK)
				{
					dictionary = new Dictionary<int, SysGatewayPhilioLight>();
					foreach (SysGatewayPhilioLight my_item in collectionEditorPlus.my_list)
					{
						// Dictionary.Add throws if two edited lights share the same index.
						dictionary.Add(my_item.index, my_item);
					}
					value = dictionary;
				}
				UndoRedoManager.Instance().restoreStackCondition();
				return value;
			}

			/// <summary>
			/// Gives the editor a label for each entry: the light's name when it is non-empty, and
			/// otherwise a generic resource text.
			/// </summary>
			public string getTextForObject(object obj)
			{
				SysGatewayPhilioLight sysGatewayPhilioLight = (SysGatewayPhilioLight)obj;
				if (sysGatewayPhilioLight.name != null && sysGatewayPhilioLight.name != string.Empty)
				{
					return sysGatewayPhilioLight.name;
				}
				return sysComponents.Resources.SysGatewayPhilio.name_light;
			}
		}

		/// <summary>
		/// Keyed by each light's index. init and the collection editor both use that index as the
		/// key.
		/// </summary>
		public Dictionary<int, SysGatewayPhilioLight> _lights;

		/// <summary>
		/// In the main project this is created by generateCommunicationObj. Elsewhere init rebuilds
		/// it from the main_comm_object attribute as an object that carries only its index.
		/// </summary>
		public CommunicationObject _main_comm_object;

		private List<GenericCommandDesc> _available_commands;

		/// <summary>
		/// Default credentials and port, which are used when the XML has no matching attribute.
		/// </summary>
		private string _username = "admin";

		private string _password = "888888";

		private string _ip_address;

		private int _ip_port = 80;

		public Type LocalResource = typeof(sysComponents.Resources.SysGatewayPhilio);

		public SysGatewayPhilio()
		{
			_lights = new Dictionary<int, SysGatewayPhilioLight>();
		}

		/// <summary>
		/// All four connection attributes are optional. ip_port, when present, must be an integer,
		/// or int.Parse throws.
		/// </summary>
		public override void init(XmlNode XmlCfg, string dir)
		{
			base.init(XmlCfg, dir);
			if (XmlCfg.Attributes["ip_address"] != null)
			{
				_ip_address = XmlCfg.Attributes["ip_address"].Value;
			}
			if (XmlCfg.Attributes["username"] != null)
			{
				_username = XmlCfg.Attributes["username"].Value;
			}
			if (XmlCfg.Attributes["password"] != null)
			{
				_password = XmlCfg.Attributes["password"].Value;
			}
			if (XmlCfg.Attributes["ip_port"] != null)
			{
				_ip_port = int.Parse(XmlCfg.Attributes["ip_port"].Value);
			}
			// Only child elements named Light under Lights are loaded.
			XmlNode xmlNode = XmlCfg["Lights"];
			if (xmlNode != null)
			{
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					if (childNode.Name == "Light")
					{
						SysGatewayPhilioLight sysGatewayPhilioLight = new SysGatewayPhilioLight();
						sysGatewayPhilioLight.init(childNode);
						// Uses the indexer instead of Add, so a later Light with the same index
						// replaces an earlier one instead of throwing.
						_lights[sysGatewayPhilioLight.index] = sysGatewayPhilioLight;
					}
				}
			}
			// Outside the main project, the object index written earlier by
			// generateCommunicationObj is read back. If the attribute is absent or not an integer,
			// _main_comm_object is left unchanged.
			if (!is_main_project)
			{
				int value = -1;
				if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out value, -1))
				{
					_main_comm_object = new CommunicationObject();
					_main_comm_object._index = value;
				}
			}
			// Runs after the lights and settings are loaded, so the generated statuses and
			// commands and the grid refresh see the final state.
			generateStatusAndCommandsAfterInit();
			updatePropertyEditorWhenSelected();
		}

		/// <summary>
		/// Checks each light's five KNX groups, skipping null ones, and returns true on the first
		/// match. Only when no light matches does it defer to the base check.
		/// </summary>
		public override bool HasKNXGroup(string knxGroup)
		{
			if (lights != null)
			{
				foreach (SysGatewayPhilioLight value in lights.Values)
				{
					if (value.knx_dimm_group != null && value.knx_dimm_group.hasKNXGroup(knxGroup))
					{
						return true;
					}
					if (value.knx_on_off_fb_group != null && value.knx_on_off_fb_group.hasKNXGroup(knxGroup))
					{
						return true;
					}
					if (value.knx_on_off_group != null && value.knx_on_off_group.hasKNXGroup(knxGroup))
					{
						return true;
					}
					if (value.knx_value_fb_group != null && value.knx_value_fb_group.hasKNXGroup(knxGroup))
					{
						return true;
					}
					if (value.knx_value_group != null && value.knx_value_group.hasKNXGroup(knxGroup))
					{
						return true;
					}
				}
			}
			return base.HasKNXGroup(knxGroup);
		}

		/// <summary>
		/// Appends one main object and one UI object per light to comm_objects. ArrayList.Add
		/// returns the position, and that position becomes each object's index. KNX-bound objects
		/// are then added only for lights that use the gateway. Returns false on the first group
		/// address that cannot be mapped, leaving any lights already processed with their objects
		/// assigned.
		/// </summary>
		public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlElement xmlElement = (XmlElement)oggetto;
			_ = oggetto.OwnerDocument;
			_main_comm_object = new CommunicationObject();
			_main_comm_object._type = CommunicationObject.ObjType.COMMOBJ_PHILIO;
			// The index is stored on the XML so that init can restore the main object outside the
			// main project.
			_main_comm_object._index = comm_objects.Add(_main_comm_object);
			xmlElement.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
			foreach (SysGatewayPhilioLight value in lights.Values)
			{
				value._ui_comm_obj = new CommunicationObject();
				value._ui_comm_obj._type = CommunicationObject.ObjType.COMMOBJ_PHILIO;
				value._ui_comm_obj._index = comm_objects.Add(value._ui_comm_obj);
				// Cleared on every run, so a light whose gateway flag or type has changed since
				// the last run does not keep stale objects.
				value._on_off_comm_obj = null;
				value._value_comm_obj = null;
				value._dimm_comm_obj = null;
				if (!value.use_gateway)
				{
					continue;
				}
				if (value.knx_on_off_group != null && value.knx_on_off_group.groups.Count > 0)
				{
					// The first address creates the object with no parent, and the last argument
					// is true when more addresses follow. Each further address must resolve to
					// that same object. With three addresses, for example, addresses 1 and 2 must
					// both return the object created for address 0, or the method returns false.
					CommunicationObject communicationObject = KnxGroupIntoCommObjExt(this, value.knx_on_off_group.groups[0].RawAddress, value.knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.FUNCTION_PHILIO_LIGHT_ON_OFF, comm_objects, ets_coll, null, value.knx_on_off_group.groups.Count > 1);
					if (communicationObject != null)
					{
						value._on_off_comm_obj = communicationObject;
					}
					else
					{
						return false;
					}
					for (int i = 1; i < value.knx_on_off_group.groups.Count; i++)
					{
						if (KnxGroupIntoCommObjExt(this, value.knx_on_off_group.groups[i].RawAddress, value.knx_on_off_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.FUNCTION_PHILIO_LIGHT_ON_OFF, comm_objects, ets_coll, communicationObject, true) != communicationObject)
						{
							return false;
						}
					}
				}
				// The value and dimm groups are only turned into objects for dimmer lights. On/off
				// lights stop after their on/off group.
				if (value.light_type != SysGatewayPhilioLight.SysGatewayPhilioLightType.dimmer)
				{
					continue;
				}
				if (value.knx_value_group != null && value.knx_value_group.groups.Count > 0)
				{
					CommunicationObject communicationObject2 = KnxGroupIntoCommObjExt(this, value.knx_value_group.groups[0].RawAddress, value.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.FUNCTION_PHILIO_LIGHT_VALUE, comm_objects, ets_coll, null, value.knx_value_group.groups.Count > 1);
					if (communicationObject2 != null)
					{
						value._value_comm_obj = communicationObject2;
					}
					else
					{
						return false;
					}
					for (int j = 1; j < value.knx_value_group.groups.Count; j++)
					{
						if (KnxGroupIntoCommObjExt(this, value.knx_value_group.groups[j].RawAddress, value.knx_value_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType.FUNCTION_PHILIO_LIGHT_VALUE, comm_objects, ets_coll, communicationObject2, true) != communicationObject2)
						{
							return false;
						}
					}
				}
				// An absent or empty dimm group simply moves on to the next light. It is not
				// treated as a failure.
				if (value.knx_dimm_group == null || value.knx_dimm_group.groups.Count <= 0)
				{
					continue;
				}
				CommunicationObject communicationObject3 = KnxGroupIntoCommObjExt(this, value.knx_dimm_group.groups[0].RawAddress, value.knx_dimm_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.FUNCTION_PHILIO_LIGHT_DIMM, comm_objects, ets_coll, null, value.knx_dimm_group.groups.Count > 1);
				if (communicationObject3 != null)
				{
					value._dimm_comm_obj = communicationObject3;
				}
				else
				{
					return false;
				}
				for (int k = 1; k < value.knx_dimm_group.groups.Count; k++)
				{
					if (KnxGroupIntoCommObjExt(this, value.knx_dimm_group.groups[k].RawAddress, value.knx_dimm_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.FUNCTION_PHILIO_LIGHT_DIMM, comm_objects, ets_coll, communicationObject3, true) != communicationObject3)
					{
						return false;
					}
				}
			}
			// Reached only when every light's groups mapped to objects without failure.
			return true;
		}

		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();
			propEditorRefresh();
		}

		/// <summary>
		/// Removes this object's commands first, so repeated calls do not register duplicates. It
		/// then registers three commands: on/off and dimmer, each with node id, channel id and
		/// value parameters, and a single-parameter JSON command. Each command is tagged with the
		/// HTML name and index that removeCommandDescs matches.
		/// </summary>
		public override void generateCommandDescs()
		{
			removeCommandDescs();
			string htmlName = getHtmlName();
			new GenericCommandDesc("PhilioObj", name + "-" + sysComponents.Resources.SysGatewayPhilio.cmd_light_ON_OFF, 3, new string[3]
			{
				sysComponents.Resources.SysGatewayPhilio.cmd_light_prop_node_id,
				sysComponents.Resources.SysGatewayPhilio.cmd_light_prop_channel_id,
				sysComponents.Resources.SysGatewayPhilio.cmd_light_prop_on_off
			}, new string[3] { "cmd_light_prop_node_id", "cmd_light_prop_channel_id", "cmd_light_prop_on_off" }, htmlName, index, this, 111, 10, 165, 1, null, null, null, null).addCommandToSystem();
			new GenericCommandDesc("PhilioObj", name + "-" + sysComponents.Resources.SysGatewayPhilio.cmd_light_dimmer, 3, new string[3]
			{
				sysComponents.Resources.SysGatewayPhilio.cmd_light_prop_node_id,
				sysComponents.Resources.SysGatewayPhilio.cmd_light_prop_channel_id,
				sysComponents.Resources.SysGatewayPhilio.cmd_light_prop_dimmer
			}, new string[3] { "cmd_light_prop_node_id", "cmd_light_prop_channel_id", "cmd_light_prop_dimmer" }, htmlName, index, this, 112, 10, 165, 2, null, null, null, null).addCommandToSystem();
			new GenericCommandDesc("PhilioObj", name + "-" + sysComponents.Resources.SysGatewayPhilio.cmd_send_json_cmd, 1, new string[1] { sysComponents.Resources.SysGatewayPhilio.cmd_prop_json_string }, new string[1] { "cmd_prop_json_string" }, htmlName, index, this, 110, 10, 165, 3, null, null, null, null).addCommandToSystem();
		}

		public override void removeCommandDescs()
		{
			string htmlName = getHtmlName();
			removeCommandsFromSystemByObjectHtmlNameAndIndex(htmlName, index);
		}

		public override bool AdditionalInitToXmlElem(ref XmlElement elem)
		{
			return true;
		}

		/// <summary>
		/// Rewrites the Lights element with the server form of each light, which includes the
		/// communication object indexes. It must run after generateCommunicationObj, because before
		/// that the objects are null and their attributes are left out.
		/// </summary>
		public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlElement xmlElement = (XmlElement)oggetto;
			XmlDocument ownerDocument = oggetto.OwnerDocument;
			XmlNode xmlNode = oggetto["Lights"];
			if (xmlNode == null)
			{
				xmlNode = ownerDocument.CreateElement("Lights");
				oggetto.AppendChild(xmlNode);
			}
			// XmlNode.RemoveAll drops every existing child and attribute, so the element ends up
			// holding exactly the current lights.
			xmlNode.RemoveAll();
			foreach (SysGatewayPhilioLight value in _lights.Values)
			{
				XmlElement xmlElement2 = ownerDocument.CreateElement("Light");
				value.updateNodeForServer(ref xmlElement2);
				xmlNode.AppendChild(xmlElement2);
			}
		}

		[Browsable(true)]
		[PropertyOrder(35)]
		public string ip_address
		{
			get
			{
				return _ip_address;
			}
			// Each connection setter also writes its attribute straight into my_node, which must
			// already be set and be an XmlElement for the cast to succeed.
			set
			{
				_ip_address = value;
				((XmlElement)my_node).SetAttribute("ip_address", value);
			}
		}

		[Browsable(true)]
		[PropertyOrder(36)]
		public string username
		{
			get
			{
				return _username;
			}
			set
			{
				_username = value;
				((XmlElement)my_node).SetAttribute("username", value);
			}
		}

		[Browsable(true)]
		[PropertyOrder(37)]
		[IsPassword]
		[PasswordPropertyText(true)]
		public string password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
				((XmlElement)my_node).SetAttribute("password", value);
			}
		}

		[Browsable(true)]
		[PropertyOrder(40)]
		public int ip_port
		{
			get
			{
				return _ip_port;
			}
			set
			{
				_ip_port = value;
				((XmlElement)my_node).SetAttribute("ip_port", value.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(60)]
		[EvokeCollectionEditor]
		[IgnoreSetUndo]
		[Editor(typeof(SysGatewayPhilioLightsDataTypeCollectionEditor), typeof(UITypeEditor))]
		public Dictionary<int, SysGatewayPhilioLight> lights
		{
			get
			{
				return _lights;
			}
			// Keeps the XML in step with the new dictionary by rebuilding the Lights element with
			// updateNode. When my_node is null, only the field is updated.
			set
			{
				_lights = value;
				if (my_node == null)
				{
					return;
				}
				XmlDocument ownerDocument = my_node.OwnerDocument;
				XmlNode xmlNode = my_node["Lights"];
				if (xmlNode == null)
				{
					xmlNode = ownerDocument.CreateElement("Lights");
					my_node.AppendChild(xmlNode);
				}
				// Clearing the element first keeps lights removed in the editor from lingering in
				// the XML.
				xmlNode.RemoveAll();
				foreach (SysGatewayPhilioLight value2 in value.Values)
				{
					XmlElement xmlElement = ownerDocument.CreateElement("Light");
					value2.updateNode(ref xmlElement);
					xmlNode.AppendChild(xmlElement);
				}
			}
		}
	}
}

/*
 * Configures a Philips Hue bridge as a gateway object whose fields are kept in step with its XML
 * node. init reads the bridge address, MAC address and username from attributes, builds a
 * HueBridge with the lights and groups stored under "HueBridge", and loads SysGatewayHueElement
 * entries from "HueElements", keyed by element index. Each element gets four command descriptions:
 * switch, dim, colour temperature and RGB. They are registered under a status hash of html name
 * and object index, and removeCommandDescs uses the same key, so regenerating replaces rather than
 * adds. generateCommunicationObj turns each element's KNX groups into communication objects, and
 * generateCommunicationObjPost writes the elements' server form back into the node. The property
 * setters write their new values straight into my_node.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;
using System.Collections;
using Newtonsoft.Json.Linq;
using sysComponents.Hue;
using System.ComponentModel;
using System.Windows.Forms;

namespace sysComponents
{
    [UIComponentPriority(10, 5, 10, true, true)]
    public class SysGatewayHue : SysGenericObj
    {
        public static HueForm HueFinderForm;
        /// <summary>
        /// Elements keyed by their own index; the data property returns this same dictionary
        /// instance, so edits through either name reach both.
        /// </summary>
        public Dictionary<int, SysGatewayHueElement> elements;
        /// <summary>
        /// In a non-main project init rebuilds this from the "main_comm_object" attribute with only
        /// its index set. generateCommunicationObj creates a fresh __CFG object and writes that
        /// attribute.
        /// </summary>
        public CommunicationObject _main_comm_object = null;
        private string _ip_address = null;
        private string _MAC_address = null;
        /// <summary>
        /// Falls back to a fixed default name in init when the node has no "username" attribute.
        /// </summary>
        internal string _username = null;
        /// <summary>
        /// Rebuilt on every init. The ip_address setter serialises its lights and groups back under
        /// "HueBridge".
        /// </summary>
        internal HueBridge bridge;
        public Type LocalResource = typeof(Resources.SysGatewayHue);

        /// <summary>
        /// The dictionary exists from construction, so HasKNXGroup and the command methods find an
        /// empty set rather than null before init runs.
        /// </summary>
        public SysGatewayHue() : base()
        {
            elements = new Dictionary<int, SysGatewayHueElement>();
       
        }

        /// <summary>
        /// Steps run in this order: base init, address and credential attributes, bridge, lights
        /// and groups, elements, the main communication object, then commands. Commands come last
        /// because they are generated from the loaded elements.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // Each attribute is optional; when it is missing, the field stays null.
            if (XmlCfg.Attributes["ip_address"] != null)
            {
                _ip_address = XmlCfg.Attributes["ip_address"].Value;
            }

            if (XmlCfg.Attributes["MAC_address"] != null)
            {
                _MAC_address = XmlCfg.Attributes["MAC_address"].Value;

            }

             
            if (XmlCfg.Attributes["username"] != null)
                _username = XmlCfg.Attributes["username"].Value;
            else
                _username = "elrivexserver";

            bridge = new HueBridge();
            bridge.modelName = "Philips hue bridge";
            bridge.ipAddress = _ip_address;
            // An address saved as "host:port" gives the bridge its host and port apart, as the IP
            // editor does.
            string[] ipAndPort = (_ip_address ?? "").Split(':');
            // A value with exactly one colon and a numeric tail, such as "bridge:8080", gives
            // ipAddress "bridge" and webPort 8080. Any other form keeps the whole string as
            // ipAddress and leaves webPort untouched: no colon, several colons, or a non-numeric
            // port. A null address becomes "" and splits into one part, so it is skipped as well.
            int port;
            if (ipAndPort.Length == 2 && int.TryParse(ipAndPort[1], out port))
            {
                bridge.ipAddress = ipAndPort[0];
                bridge.webPort = port;
            }
            bridge.MACaddress = _MAC_address;
            bridge.username = _username;

            //create lights 
            XmlNode lightsCfg = XmlCfg["HueBridge"];
            if (lightsCfg != null)
            {
                // Child nodes named anything other than HueLight or HueGroup are ignored.
                foreach (XmlNode light in lightsCfg.ChildNodes)
                {
                    if (light.Name == "HueLight")
                    {
                        var item = new HueLight();
                        item.init(light);
                        // Dictionary.Add throws ArgumentException if two lights share an ID; the
                        // same holds for groups below.
                        bridge.lights.Add(item.ID, item);
                    }
                    if (light.Name == "HueGroup")
                    {
                        var item = new HueGroup();
                        item.init(light);
                        bridge.groups.Add(item.ID, item);
                    }
                }
            }

            //kind of prepare stuff(no comm obj objs yet)
            XmlNode dataCfg = XmlCfg["HueElements"];
            if (dataCfg != null)
            {
                foreach (XmlNode node in dataCfg.ChildNodes)
                {
                    if (node.Name == "HueElement")
                    {
                        SysGatewayHueElement value = new SysGatewayHueElement();

                        // The parent is assigned before init, so it is already set while the
                        // element reads its node.
                        value.parent = this;
                        value.init(node);
                        // Only a non-main project reads each element's stored main communication
                        // object back from XML; the main project creates them in
                        // generateCommunicationObj.
                        if (!is_main_project)
                        {
                            value.readMainCommObjFromXml(node);
                        }

                        // The indexer overwrites, so with duplicate indices the last element in
                        // the XML wins, unlike the Add calls for lights and groups.
                        elements[value.index] = value;
                    }
                }
            }

            if (!is_main_project)
            {
                int main_co_id = -1;

                // The placeholder object is created only when the attribute could be read as an
                // int; otherwise _main_comm_object keeps its previous value.
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_co_id, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = main_co_id;
                }
            }

            generateCommandDescs();
        }
        internal void updateCommandsAndStatus()
        {
        }
        /// <summary>
        /// Old commands are removed first, so calling this twice leaves one set per element.
        /// Example: an object with html name "hue" and index 3 gets status hash "hue@3", and each
        /// element's four commands are keyed by that hash plus the element's index.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();

            string statusHash = getHtmlName() + "@" + index;
            foreach (var element in elements.Values)
            {
                // The label is the element name, a dash and a localised description. Each command
                // binds the element object itself and names its parameters through the resource
                // texts and their internal keys.
                new GenericCommandDesc("switch_an_element", element.name + "-" + Resources.SysGatewayHue.Turn_on_off_the_element, 1,
                    new String[] { Resources.SysGatewayHue.value_status },
                    new String[] { "value_status" }, statusHash, element.index,
                    element, 0x456, 10, 5, 0, this, _name, null, Resources.SysGatewayHue.object_description).addCommandToSystem();

                new GenericCommandDesc("dimm_an_element", element.name + "-" + Resources.SysGatewayHue.Dimm_the_element_to_a_value, 1,
                    new String[] { Resources.SysGatewayHue.value }, new String[] { "value" },
                    statusHash, element.index, element, 0x457, 10, 5, 1, this, _name, null, Resources.SysGatewayHue.object_description).addCommandToSystem();

                new GenericCommandDesc("set_element_temperature", element.name + "-" + Resources.SysGatewayHue.Set_the_element_color_temperature_white + ")", 1,
                    new String[] { Resources.SysGatewayHue.color_temperature }, new String[] { "color_temperature" },
                    statusHash, element.index, element, 0x458, 10, 5, 2, this, _name, null, Resources.SysGatewayHue.object_description).addCommandToSystem();

                // The RGB command is the only one with three parameters: red, green and blue, in
                // that order.
                new GenericCommandDesc("set_element_color", element.name + "-" + Resources.SysGatewayHue.Set_the_element_color_RGB + ")", 3,
                    new String[] { Resources.SysGatewayHue.red_value, Resources.SysGatewayHue.green_value, Resources.SysGatewayHue.blue_value }, new String[] { "red_value", "green_value", "blue_value" },
                    statusHash, element.index, element, 0x459, 10, 5, 3, this, _name, null, Resources.SysGatewayHue.object_description).addCommandToSystem();
            }
        }

        /// <summary>
        /// Removal goes by status hash and the indices of the elements currently in the dictionary.
        /// It must run before the dictionary is replaced, as the data setter does, or the old
        /// elements' commands would no longer be found.
        /// </summary>
        public override void removeCommandDescs()
        {
            string statusHash = getHtmlName() + "@" + index;
            foreach (var element in elements.Values)
            {
                removeCommandsFromSystemByObjectHtmlNameAndIndex(statusHash, element.index);
            }
        }

        /// <summary>
        /// Returns true on the first element field whose KNX group set contains the address; null
        /// fields are skipped. Returns false when nothing matches or when there are no elements.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (elements != null)
            {
                foreach (var element in elements.Values)
                {
                    if (element.knx_B_group != null && element.knx_B_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_B_group_feedback != null && element.knx_B_group_feedback.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_dimm_group != null && element.knx_dimm_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_G_group != null && element.knx_G_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_G_group_feedback != null && element.knx_G_group_feedback.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_R_group != null && element.knx_R_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_R_group_feedback != null && element.knx_R_group_feedback.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_value_fb_group != null && element.knx_value_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_value_group != null && element.knx_value_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_on_off_group != null && element.knx_on_off_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_on_off_fb_group != null && element.knx_on_off_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_temperature_group != null && element.knx_temperature_group.hasKNXGroup(knxGroup))
                        return true;
                }

            }
            if (data != null)
            {
                foreach (var element in data.Values)
                {
                    if (element.knx_B_group != null && element.knx_B_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_B_group_feedback != null && element.knx_B_group_feedback.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_dimm_group != null && element.knx_dimm_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_G_group != null && element.knx_G_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_G_group_feedback != null && element.knx_G_group_feedback.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_on_off_fb_group != null && element.knx_on_off_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_on_off_group != null && element.knx_on_off_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_R_group != null && element.knx_R_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_R_group_feedback != null && element.knx_R_group_feedback.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_value_fb_group != null && element.knx_value_fb_group.hasKNXGroup(knxGroup))
                        return true;
                    if (element.knx_value_group != null && element.knx_value_group.hasKNXGroup(knxGroup))
                        return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds "HueElements" from scratch with each element's server form
        /// (updateNodeForServer), creating the element under the given node if it is missing.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement docElem = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;



            XmlNode elements_node = oggetto["HueElements"];
            if (elements_node == null)
            {
                elements_node = doc.CreateElement("HueElements");
                oggetto.AppendChild(elements_node);
            }
            // XmlNode.RemoveAll drops the old children and also any attributes on the HueElements
            // element before the refill.
            elements_node.RemoveAll();

            foreach (var element in elements.Values)
            {
                XmlElement child = doc.CreateElement("HueElement");
                element.updateNodeForServer(ref child);
                elements_node.AppendChild(child);
            }
        }

        /// <summary>
        /// Registers the gateway's __CFG object and one _INT object per element in comm_objects.
        /// For elements using the KNX gateway, it also turns their command groups into
        /// communication objects. Returns false as soon as any group cannot be converted.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement docElem = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.__CFG;
            // ArrayList.Add returns the new item's position, which becomes the object's index.
            // That index is stored in the "main_comm_object" attribute that init reads back in a
            // non-main project.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            docElem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            foreach (var element in elements.Values)
            {
                // Every element's objects are cleared first, so an element without the gateway or
                // without groups ends with nulls rather than objects from an earlier run.
                element._on_off_comm_obj = null;
                element._dimm_comm_obj = null;
                element._value_comm_obj = null;
                element._temperature_comm_obj = null;
                element._R_comm_obj = null;
                element._G_comm_obj = null;
                element._B_comm_obj = null;

                if (element.use_knx_gateway)
                {
                    // The first group creates the object; the last argument tells the call that
                    // more groups will join it. Each further group is passed the same object and
                    // must come back as that object. Example: with three groups, the calls for t=1
                    // and t=2 must both return tmp, or the method returns false.
                    if (element.knx_on_off_group != null && element.knx_on_off_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, element.knx_on_off_group.groups[0].RawAddress,
                            element.knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off,
                            comm_objects, ets_coll, null, element.knx_on_off_group.groups.Count > 1);
                        if (tmp != null) element._on_off_comm_obj = tmp;
                        else return false;

                        for (int t = 1; t < element.knx_on_off_group.groups.Count; t++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_on_off_group.groups[t].RawAddress,
                            element.knx_on_off_group.groups[t].ToString(), true, CommunicationObject.ObjFunctionType.on_off,
                            comm_objects, ets_coll, tmp, true) != tmp)
                                return false;
                        }
                    }
                    // Dimming follows the same first-creates, rest-must-join pattern with the
                    // __Dimmering function type.
                    if (element.knx_dimm_group != null && element.knx_dimm_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, element.knx_dimm_group.groups[0].RawAddress,
                            element.knx_dimm_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.__Dimmering,
                            comm_objects, ets_coll, null, element.knx_dimm_group.groups.Count > 1);
                        if (tmp != null) element._dimm_comm_obj = tmp;
                        else return false;

                        for (int t = 1; t < element.knx_dimm_group.groups.Count; t++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_dimm_group.groups[t].RawAddress,
                            element.knx_dimm_group.groups[t].ToString(), true, CommunicationObject.ObjFunctionType.__Dimmering,
                            comm_objects, ets_coll, tmp, true) != tmp)
                                return false;
                        }
                    }
                    // The value group uses the __DataFloat function type, as do the R, G and B
                    // groups below.
                    if (element.knx_value_group != null && element.knx_value_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, element.knx_value_group.groups[0].RawAddress,
                            element.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.__DataFloat,
                            comm_objects, ets_coll, null, element.knx_value_group.groups.Count > 1);
                        if (tmp != null) element._value_comm_obj = tmp;
                        else return false;

                        for (int t = 1; t < element.knx_value_group.groups.Count; t++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_value_group.groups[t].RawAddress,
                            element.knx_value_group.groups[t].ToString(), true, CommunicationObject.ObjFunctionType.__DataFloat,
                            comm_objects, ets_coll, tmp, true) != tmp)
                                return false;
                        }
                    }
                    // Colour temperature groups use the __HVACSetPoint function type.
                    if (element.knx_temperature_group != null && element.knx_temperature_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, element.knx_temperature_group.groups[0].RawAddress,
                            element.knx_temperature_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.__HVACSetPoint,
                            comm_objects, ets_coll, null, element.knx_temperature_group.groups.Count > 1);
                        if (tmp != null) element._temperature_comm_obj = tmp;
                        else return false;

                        for (int t = 1; t < element.knx_temperature_group.groups.Count; t++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_temperature_group.groups[t].RawAddress,
                            element.knx_temperature_group.groups[t].ToString(), true, CommunicationObject.ObjFunctionType.__HVACSetPoint,
                            comm_objects, ets_coll, tmp, true) != tmp)
                                return false;
                        }
                    }
                    // The red, green and blue groups each get their own __DataFloat object, built
                    // with the same pattern as above.
                    if (element.knx_R_group != null && element.knx_R_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, element.knx_R_group.groups[0].RawAddress,
                            element.knx_R_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.__DataFloat,
                            comm_objects, ets_coll, null, element.knx_R_group.groups.Count > 1);
                        if (tmp != null) element._R_comm_obj = tmp;
                        else return false;

                        for (int t = 1; t < element.knx_R_group.groups.Count; t++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_R_group.groups[t].RawAddress,
                            element.knx_R_group.groups[t].ToString(), true, CommunicationObject.ObjFunctionType.__DataFloat,
                            comm_objects, ets_coll, tmp, true) != tmp)
                                return false;
                        }
                    }

                    if (element.knx_G_group != null && element.knx_G_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, element.knx_G_group.groups[0].RawAddress,
                            element.knx_G_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.__DataFloat,
                            comm_objects, ets_coll, null, element.knx_G_group.groups.Count > 1);
                        if (tmp != null) element._G_comm_obj = tmp;
                        else return false;

                        for (int t = 1; t < element.knx_G_group.groups.Count; t++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_G_group.groups[t].RawAddress,
                            element.knx_G_group.groups[t].ToString(), true, CommunicationObject.ObjFunctionType.__DataFloat,
                            comm_objects, ets_coll, tmp, true) != tmp)
                                return false;
                        }
                    }

                    if (element.knx_B_group != null && element.knx_B_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, element.knx_B_group.groups[0].RawAddress,
                            element.knx_B_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.__DataFloat,
                            comm_objects, ets_coll, null, element.knx_B_group.groups.Count > 1);
                        if (tmp != null) element._B_comm_obj = tmp;
                        else return false;

                        for (int t = 1; t < element.knx_B_group.groups.Count; t++)
                        {
                            if (KnxGroupIntoCommObjExt(this, element.knx_B_group.groups[t].RawAddress,
                            element.knx_B_group.groups[t].ToString(), true, CommunicationObject.ObjFunctionType.__DataFloat,
                            comm_objects, ets_coll, tmp, true) != tmp)
                                return false;
                        }
                    }
                }
                {
                    // This bare block runs for every element, whether or not it uses the KNX
                    // gateway. Each element gets an _INT object whose index is its position in
                    // comm_objects.
                    element._main_comm_object = new CommunicationObject();
                    element._main_comm_object._type = CommunicationObject.ObjType._INT;
                    element._main_comm_object._index = comm_objects.Add(element._main_comm_object);
                }

            }

            // Reached only when every group of every element was converted.
            return true;
        }


        public override bool IsLicenseValid(LicensesManager license)
        {
            // Valid only when the license manager holds a stored Hue license, the same type
            // getRequiredLicense reports.
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Hue);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.Hue;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            propEditorRefresh();
        }

        /// <summary>
        /// Setting the address writes the attribute and copies the bridge's current username into
        /// both the field and the node. It then rewrites "HueBridge" with the bridge's lights
        /// followed by its groups, replacing whatever was stored there.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(41)]
        [Editor(typeof(SysGatewayHueIPEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ip_address
        {
            get
            {
                return _ip_address;
            }

            set
            {
                _ip_address = value;
                ((XmlElement)my_node).SetAttribute("ip_address", value);
                if (bridge != null)
                {
                    ((XmlElement)my_node).SetAttribute("username", bridge.username);
                    _username = bridge.username;
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlElement bridge_node = my_node["HueBridge"];
                    if (bridge_node == null)
                    {
                        bridge_node = doc.CreateElement("HueBridge");
                        my_node.AppendChild(bridge_node);
                    }
                    // Clearing first keeps lights or groups that have left the bridge from
                    // lingering in the saved XML.
                    bridge_node.RemoveAll();
                    foreach (HueLight elem in bridge.lights.Values)
                    {
                        XmlElement child = doc.CreateElement("HueLight");
                        elem.updateNodeForServer(ref child);
                        bridge_node.AppendChild(child);
                    }
                    foreach (HueGroup elem in bridge.groups.Values)
                    {
                        XmlElement child = doc.CreateElement("HueGroup");
                        elem.updateNodeForServer(ref child);
                        bridge_node.AppendChild(child);
                    }
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(42)]
        [Editor(typeof(SysGatewayHueIPEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string MAC_address
        {
            get
            {
                return _MAC_address;
            }

            set
            {
                // Only the field and the attribute change; the bridge object built in init is not
                // touched.
                _MAC_address = value;
                ((XmlElement)my_node).SetAttribute("MAC_address", value);
            }
        }

        /// <summary>
        /// The collection editor edits this dictionary; IgnoreSetUndo and EvokeCollectionEditor
        /// mark how the grid treats the property.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysGatewayHueLightCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(50)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayHueElement> data
        {
            get
            {
                return elements;
            }

            set
            {
                // Must run before the swap, while elements still holds the old entries whose
                // commands are to be removed.
                removeCommandDescs();
                elements = value;

                // With no node, the XML step is skipped but commands are still regenerated.
                // Elements are saved with updateNode here, not the server form used by
                // generateCommunicationObjPost.
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode elements_node = my_node["HueElements"];
                    if (elements_node == null)
                    {
                        elements_node = doc.CreateElement("HueElements");
                        my_node.AppendChild(elements_node);
                    }
                    elements_node.RemoveAll();

                    foreach (var element in value.Values)
                    {
                        XmlElement child = doc.CreateElement("HueElement");
                        element.updateNode(ref child);
                        elements_node.AppendChild(child);
                    }
                }
                // Commands of the previous elements were removed before the swap, so the new
                // elements' commands are generated fresh.
                generateCommandDescs();
            }
        }

        public void saveData()
        {
          
        }
    }
}

/*
 * Models the areas, device groups, scenes, shade groups and outputs of an XML project export, each
 * class filling itself from one XmlNode in its constructor. Constructors read attributes by name,
 * walk the child elements and build nested objects by calling the matching constructors, so one
 * BelridorArea call loads its whole subtree of areas, devices, scenes and outputs. Passing null
 * gives an object with empty lists and unset fields, which the JSON loader then fills through the
 * property setters. Outputs and shade groups can also write their label, id and related values
 * back onto an XmlElement.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UndoMethods;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace BelridorQSClasses
{
    /// <summary>
    /// Top-level container holding the Area children of one Areas element. Only direct children are
    /// read here, and nested areas are loaded by BelridorArea itself. A null node gives an empty
    /// list.
    /// </summary>
    public class BelridorMainArea
    {
        public List<BelridorArea> _area;

        public BelridorMainArea(XmlNode mainarea)
        {
            _area =  new List<BelridorArea>();

            if (mainarea != null)
            {
                XmlNode archild = mainarea.FirstChild;

                while (archild != null)
                {
                    if (archild.Name == "Area")
                    {
                        BelridorArea archive = new BelridorArea(archild);
                        _area.Add(archive);
                        archild = archild.NextSibling;
                    }
                    else
                    {
                        archild = archild.NextSibling;
                    }
                }
            }
        }
    }

    /// <summary>
    /// One area, with its attributes kept as strings and its content split into device groups,
    /// loose devices, scenes, shade groups, outputs and nested areas. A missing attribute leaves
    /// its field null.
    /// </summary>
    public class BelridorArea
    {
        private String _name;
        private String _integration_id;
        private String _occupancygroup_id;
        private String _sort_order;

        private List<BelridorDeviceGroup> _devicegroups;
        private List<BelridorDevice> _devices;
        private List<BelridorScene> _scenes;
        private List<BelridorShadeGroup> _shadegroups;
        private List<BelridorOutput> _outputs;
        /// <summary>
        /// Nested areas, walked recursively both by the indexer and by the tree builder.
        /// </summary>
        public List<BelridorArea> _areas;

        public BelridorArea(XmlNode area)
        {
            // Every list is created before the null check, so an area built from a null node still
            // has empty, non-null collections that callers can enumerate.
            _devicegroups = new List<BelridorDeviceGroup>();
            _devices = new List<BelridorDevice>();
            _scenes = new List<BelridorScene>();
            _shadegroups = new List<BelridorShadeGroup>();
            _outputs = new List<BelridorOutput>();
            _areas = new List<BelridorArea>();

            if (area != null)
            {
                // Attributes are looked up by exact name. IntegrationID becomes the id property.
                XmlAttribute temp = area.Attributes["Name"];
                if (temp != null)
                {
                    _name = temp.Value;
                }

                temp = area.Attributes["IntegrationID"];
                if (temp != null)
                {
                    _integration_id = temp.Value;
                }

                temp = area.Attributes["OccupancyGroupAssignedToID"];
                if (temp != null)
                {
                    _occupancygroup_id = temp.Value;
                }

                temp = area.Attributes["SortOrder"];
                if (temp != null)
                {
                    _sort_order = temp.Value;
                }
            

                // Children are handled in document order, and unknown element names are skipped.
                for (XmlNode child = area.FirstChild; child != null; child = child.NextSibling)
                {
                    switch (child.Name)
                    {
                        // Under DeviceGroups, both DeviceGroup and Device elements are accepted.
                        // Groups go to devicegroups, and a bare Device goes straight to devices.
                        case "DeviceGroups":
                            XmlNode devicegroup = child.FirstChild;
                            while ((devicegroup != null))
                            {
                                if (devicegroup.Name == "DeviceGroup")
                                {
                                    BelridorDeviceGroup dg = new BelridorDeviceGroup(devicegroup);
                                    _devicegroups.Add(dg);
                                }
                                if (devicegroup.Name == "Device")
                                {
                                    BelridorDevice device = new BelridorDevice(devicegroup);
                                    _devices.Add(device);
                                }
                                devicegroup = devicegroup.NextSibling;
                            }
                            break;

                        case "Scenes":
                            XmlNode scene = child.FirstChild;
                            while (scene != null)
                            {
                                if (scene.Name == "Scene")
                                {
                                    BelridorScene ls = new BelridorScene(scene);
                                    _scenes.Add(ls);
                                }
                                scene = scene.NextSibling;
                            }
                            break;

                        case "ShadeGroups":
                            XmlNode shadegroup = child.FirstChild;
                            while (shadegroup != null)
                            {
                                if (shadegroup.Name == "ShadeGroup")
                                {
                                    BelridorShadeGroup sg = new BelridorShadeGroup(shadegroup);
                                    _shadegroups.Add(sg);
                                }
                                shadegroup = shadegroup.NextSibling;
                            }
                            break;

                        case "Outputs":
                            XmlNode output = child.FirstChild;
                            while (output != null)
                            {
                                if (output.Name == "Output")
                                {
                                    BelridorOutput o = new BelridorOutput(output);
                                    _outputs.Add(o);
                                }
                                output = output.NextSibling;
                            }
                            break;

                        // Area elements wrapped in an Areas element and bare Area children,
                        // handled in the next case, both end up in _areas, each loaded
                        // recursively.
                        case "Areas":
                            XmlNode subarea = child.FirstChild;

                            while (subarea != null)
                            {
                                if (subarea.Name == "Area")
                                {
                                    BelridorArea suba = new BelridorArea(subarea);
                                    _areas.Add(suba);
                                }
                                subarea = subarea.NextSibling;
                            }
                            break;
                        case "Area":
                            // this is a "flat" structure. We should be in a nested <Areas> situation according to schema.
                            // this is a workaround of some sorts as our reader was not picking up the sub-wrapping, and
                            // this in turn caused duplication of everything.
                            BelridorArea areas = new BelridorArea(child);
                            _areas.Add(areas);
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        public string name { get { return _name; } set { _name = value; } }
        public string id { get { return _integration_id; } set { _integration_id = value; } }

        public string occupancygroup_id { get { return _occupancygroup_id; } set { _occupancygroup_id = value; } }
        public string sortorder { get { return _sort_order; } set { _sort_order = value; } }

        /// <summary>
        /// The setters replace whole lists. Load uses the devices setter to attach all JSON devices
        /// to one area.
        /// </summary>
        public List<BelridorDeviceGroup> devicegroups { get { return _devicegroups; } set { _devicegroups = value; } }
        public List<BelridorDevice> devices { get { return _devices; } set { _devices = value; } }
        public List<BelridorScene> scenes { get { return _scenes; } set { _scenes = value; } }
        public List<BelridorShadeGroup> shadegroups { get { return _shadegroups; } set { _shadegroups = value; } }
        public List<BelridorOutput> outputs { get { return _outputs; } set { _outputs = value; } }
    }

    /// <summary>
    /// A named group of devices, whose name and sort order can come from attributes or from child
    /// elements.
    /// </summary>
    public class BelridorDeviceGroup
    {
        private String _name;
        /// <summary>
        /// Two sort orders are kept: _sort_order holds the SortOrder attribute text, and _sortorder
        /// holds the parsed sortorder child element. Only the int value is exposed.
        /// </summary>
        private int _sortorder;
        private String _sort_order;


        public List<BelridorDevice> _devices;

        public BelridorDeviceGroup(XmlNode devicegroup)
        {
            _devices = new List<BelridorDevice>();

            if (devicegroup != null)
            {
                XmlAttribute temp = devicegroup.Attributes["Name"];
                if (temp != null)
                {
                    _name = temp.Value;
                }
                temp = devicegroup.Attributes["SortOrder"];
                if (temp != null)
                {
                    _sort_order = temp.Value;
                }
                for (XmlNode child = devicegroup.FirstChild; child != null; child = child.NextSibling)
                {
                    if (child.Name == "Devices")
                    {
                        for (XmlNode device = child.FirstChild; device != null; device = device.NextSibling)
                        {
                            if (device.Name == "Device")
                            {
                                BelridorDevice added = new BelridorDevice(device);
                                _devices.Add(added);
                            }
                        }
                    }

                    // Child elements are read after the attributes, so a Name element overrides a
                    // Name attribute.
                    if (child.Name == "Name")
                    {
                        _name = child.InnerText;
                    }
                    else if (child.Name == "sortorder")
                    {
                        // TryParse sets _sortorder to 0 when the text is not an integer, replacing
                        // any earlier value.
                        Int32.TryParse(child.InnerText, out _sortorder);
                    }
                }
            }
        }
        public string name { get { return _name; } set { _name = value; } }
        public int sortorder { get { return _sortorder; } set { _sortorder = value; } }
        public List<BelridorDevice> devices { get { return _devices; } set { _devices = value; } }
    }

    /// <summary>
    /// A scene whose number and name come from attributes and whose presets come from Preset
    /// elements inside Presets. The number stays a string.
    /// </summary>
    public class BelridorScene
    {
        private String _name;
        private String _number;
        private List<BelridorPreset> _presets;

        public BelridorScene(XmlNode scene)
        {
            _presets = new List<BelridorPreset>();

            if (scene != null)
            {
                XmlAttribute temp = scene.Attributes["Number"];
                if (temp != null)
                {
                    _number = temp.Value;
                }
                temp = scene.Attributes["Name"];
                if (temp != null)
                {
                    _name = temp.Value;
                }

                for (XmlNode child = scene.FirstChild; child != null; child = child.NextSibling)
                {
                    if (child.Name == "Presets" )
                    {
                        for (XmlNode preset = child.FirstChild; preset != null; preset = preset.NextSibling)
                        {
                            if (preset.Name == "Preset")
                            {
                                BelridorPreset lp = new BelridorPreset(preset);
                                _presets.Add(lp);
                            }
                        }

                    }
                }
            }
        }
        public string name { get { return _name; } set { _name = value; } }
        public string number { get { return _number; } set { _number = value; } }
        public List<BelridorPreset> presets { get { return _presets; } set { _presets = value; } }
    }

    /// <summary>
    /// A shade group. The name field and the comm objects come from BelridorOutputParent.
    /// </summary>
    public class BelridorShadeGroup : BelridorOutputParent
    {
        private string _id;
        public BelridorShadeGroup(XmlNode shadegroup)
        {
            if (shadegroup != null)
            {
                XmlAttribute temp = shadegroup.Attributes["Name"];
                if (temp != null)
                {
                    _name = temp.Value;
                }
                temp = shadegroup.Attributes["IntegrationID"];
                if (temp != null)
                {
                    _id = temp.Value;
                }
            }
        }

        /// <summary>
        /// Example: id "7" and name "Blinds" give "ID:7 - Blinds". Without an id, the base class
        /// text is used.
        /// </summary>
        public override string ToString()
        {
            if (_id != null)
                return "ID:" + _id + " - " + _name;
            else
                return base.ToString();
        }
        public string name { get { return _name; } set { _name = value; } }
        public string id { get { return _id; } set { _id = value; } }


        /// <summary>
        /// The id must be set before this call, since _id.ToString() is called on it. The label is
        /// written from the name as it is.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("id", _id.ToString());
        }

        /// <summary>
        /// Adds the _index of each comm object that is set. An unset one leaves its attribute off
        /// the node.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            if (_ui_comm_obj != null)
                node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());

            if (_ui_comm_obj2 != null)
                node.SetAttribute("ui_comm_obj2", _ui_comm_obj2._index.ToString());
        }
    }

    /// <summary>
    /// An output whose name, integration id, wattage and sort order are kept as strings, and whose
    /// type is reduced from the OutputType attribute.
    /// </summary>
    public class BelridorOutput : BelridorOutputParent
    {
        public String _id;
        BelridorOutputType _type;
        private String _wattage;
        private String _sortorder;

        /// <summary>
        /// The JSON loader builds outputs from null, which leaves every field unset and the type at
        /// Dimmer.
        /// </summary>
        public BelridorOutput(XmlNode output)
        {
            if (output != null)
            {
                XmlAttribute temp = output.Attributes["Name"];
                if (temp != null)
                {
                    _name = temp.Value;
                }
                temp = output.Attributes["IntegrationID"];
                if (temp != null)
                {
                    _id = temp.Value;
                }
                temp = output.Attributes["OutputType"];
                if (temp != null)
                {
                    // Groups the export's output types into six kinds, so "ELV" becomes Dimmer and
                    // "CCO_PULSED" becomes CCO_Pulse. Any other value, or a missing OutputType
                    // attribute, leaves _type at its default, Dimmer.
                    switch (temp.Value)
                    {
                        case "INC":
                        case "MLV":
                        case "ELV":
                        case "DALI":
                        case "ECO_SYSTEM_FLUORESCENT":
                        case "FLUORESCENT_DB":
                        case "ZERO_TO_TEN":
                        case "AUTO_DETECT":
                        case "CEILING_FAN_TYPE":
                            _type = BelridorOutputType.Dimmer;
                            break;

                        case "RELAY_LIGHTING":
                        case "NON_DIM_INC":
                        case "NON_DIM_ELV":
                        case "NON_DIM":
                            _type = BelridorOutputType.Switch;
                            break;

                        case "CCO_PULSED":
                            _type = BelridorOutputType.CCO_Pulse;
                            break;

                        case "CCO_MAINTAINED":
                            _type = BelridorOutputType.CCO_Maintained;
                            break;

                        case "MOTOR":
                        case "SYSTEM_SHADE":
                            _type = BelridorOutputType.Shade;
                            break;

                        case "VENETIAN_BLIND":
                        case "SHEER_BLIND":
                            _type = BelridorOutputType.Blind;
                            break;

                        default:
                            break;

                    }

                }
                temp = output.Attributes["Wattage"];
                if (temp != null)
                {
                    _wattage = temp.Value;
                }
                temp = output.Attributes["SortOrder"];
                if (temp != null)
                {
                    _sortorder = temp.Value;
                }

                output = output.NextSibling;

            }
        }
        /// <summary>
        /// Same format as BelridorShadeGroup.ToString, read through the name and id properties.
        /// </summary>
        public override string ToString()
        {
            if (_id != null)
                return "ID:" + id + " - " + name;
            else
                return base.ToString();
        }

        /// <summary>
        /// The id must be non-null, as in BelridorShadeGroup.updateNode.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("id", _id.ToString());
            // The type is written as its enum ordinal, so Dimmer is "0" and Blind is "5".
            // Reordering BelridorOutputType changes the values that get written.
            node.SetAttribute("type", ((Int32)_type).ToString());
        }

        /// <summary>
        /// Unlike the shade group version, this writes only the first comm object.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            if (_ui_comm_obj != null)
                node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
        }

        /// <summary>
        /// The first six members are the kinds the OutputType mapping produces. The constructor
        /// never assigns the last two.
        /// </summary>
        public enum BelridorOutputType
        {
            Dimmer,
            Switch,
            CCO_Maintained,
            CCO_Pulse,
            Shade,
            Blind,
            // Members the widgets (UIComponents) use.
            eBelridor310kOutput_ShadeExterior,
            eBelridor310KOutput_ShadeInterior
        }
        public string name { get { return _name; } set { _name = value; } }
        public string id { get { return _id; } set { _id = value; } }
        public BelridorOutputType type_QS { get { return _type; } set { _type = value; } }
        public string wattage { get { return _wattage; } set { _wattage = value; } }
        public string sortorder { get { return _sortorder; } set { _sortorder = value; } }
    }
}

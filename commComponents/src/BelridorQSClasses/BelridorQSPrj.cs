/*
 * Reads a lighting project export from disk, either as XML through the XmlDocument base or as
 * JSON, into a tree of main areas, areas, outputs, devices and shade groups, then indexes outputs,
 * components and shade groups by id. Load first clears every collection and parses the file. It
 * then hands the first main area to populateDictionaries, which walks the areas recursively and
 * fills the id dictionaries and their parallel lists that the Get...ForID lookups read. The static
 * methods turn a loaded project into WinForms TreeNode hierarchies, putting each model object into
 * its node's Tag and picking an image key by its kind. Load must run before any lookup, because
 * the dictionaries are created there.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UndoMethods;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;


namespace BelridorQSClasses
{
    /// <summary>
    /// Derives from XmlDocument so the XML branch of Load can parse into this object itself. The
    /// JSON branch loads nothing into the document.
    /// </summary>
    public class BelridorQSPrj : XmlDocument
    {
        private String _project_name;
        /// <summary>
        /// Export date and time are filled only by the XML branch, from the DbExportDate and
        /// DbExportTime elements.
        /// </summary>
        private String _export_date;
        private String _export_time;
        private List<BelridorMainArea> _main_areas;    
        /// <summary>
        /// Flat list filled only by the XML branch: each Area directly under a top-level Areas
        /// element, each followed by at most one of its sub-areas.
        /// </summary>
        private List<BelridorArea> _areas;
        
        public string project_name { get { return _project_name; } }
        public List<BelridorMainArea> main_areas { get { return _main_areas; } }
        public List<BelridorArea> areas { get { return _areas; } }
        public List<BelridorOutput> outputs { get { return _outputs_list; } }
        public List<BelridorShadeGroup> shadegroups { get { return _shadegroups_list; } }

        /// <summary>
        /// Outputs and shade groups are keyed by integration id and components by comp_id. All of
        /// these stay null until the first Load.
        /// </summary>
        public Dictionary<string, BelridorOutput> _outputs_by_id;
        public Dictionary<string, BelridorShadeGroup> _shadegroups_by_id;
        public Dictionary<string, BelridorComponent> _components_by_id;
        public List<BelridorOutput> _outputs_list; // these are duplicates of the dictionaries, just for enumerating easier
        public List<BelridorShadeGroup> _shadegroups_list; // these are duplicates of the dictionaries, just for enumerating easier
        public List<BelridorComponent> _components_list; // these are duplicates of the dictionaries, just for enumerating easier
       
        /// <summary>
        /// Replaces the project contents with those of filename, and xml selects the parser. When
        /// the file does not exist, every collection is left empty and nothing is reported.
        /// _project_name is not cleared, so it keeps its previous value unless the new file sets
        /// it.
        /// </summary>
        public void Load(String filename, Boolean xml = true)
        {
            // Each collection is reused and cleared if it exists, or created otherwise, so lists
            // handed out earlier through the properties see the new contents.
            if (_main_areas != null)
                _main_areas.Clear();
            else
                _main_areas = new List<BelridorMainArea>();

            if (_areas != null)
                _areas.Clear();
            else
                _areas = new List<BelridorArea>();

            if (_outputs_by_id != null)
                _outputs_by_id.Clear();
            else
                _outputs_by_id = new Dictionary<string, BelridorOutput>();

            if (_shadegroups_by_id != null)
                _shadegroups_by_id.Clear();
            else
                _shadegroups_by_id = new Dictionary<string, BelridorShadeGroup>();

            if (_outputs_list != null)
                _outputs_list.Clear();
            else
                _outputs_list = new List<BelridorOutput>();

            if (_shadegroups_list != null)
                _shadegroups_list.Clear();
            else
                _shadegroups_list = new List<BelridorShadeGroup>();

            if (_components_list != null)
                _components_list.Clear();
            else
                _components_list = new List<BelridorComponent>();

            if (_components_by_id != null)
                _components_by_id.Clear();
            else
                _components_by_id = new Dictionary<string, BelridorComponent>();

            if (File.Exists(filename)) 
            {
                if (xml)
                {
                    // base.Load throws on malformed XML and nothing here catches it, so the
                    // collections stay cleared when that happens.
                    base.Load(filename);

                    // A root element with another name leaves the model empty, though the document
                    // itself stays loaded.
                    if (this.DocumentElement.Name == "Project")
                    {
                        // The project's top-level children are visited in document order. Names
                        // outside the switch are ignored.
                        XmlNode pnode = this.DocumentElement.FirstChild;

                        while (pnode != null)
                        {
                            switch (pnode.Name)
                            {
                                // The Areas case walks the children of this Areas node with its
                                // own cursor and leaves pnode on the Areas node, so the outer loop
                                // goes on to the elements after Areas.
                                case "Areas":
                                    // BelridorMainArea collects the Area children of this Areas
                                    // node. That list is what the tree view and
                                    // populateDictionaries use later.
                                    BelridorMainArea main = new BelridorMainArea(pnode);
                                    _main_areas.Add(main);
                                    // The flat _areas list comes from a second walk over the same
                                    // children that BelridorMainArea has already read into its own
                                    // tree.
                                    XmlNode arnode = pnode.FirstChild;
                                    while (arnode != null)
                                    {
                                        XmlNode archild = arnode;
                                        if (archild != null)
                                        {
                                            if (archild.Name == "Area")
                                            {
                                                BelridorArea archive = new BelridorArea(archild);
                                                _areas.Add(archive);

                                                // Only the area's first child is checked, and only
                                                // the first Area inside it goes into the flat list.
                                                // The full nesting stays reachable through each
                                                // BelridorArea's _areas.
                                                XmlNode subareasnode = archild.FirstChild;
                                                if (subareasnode != null && subareasnode.Name == "Areas")
                                                {
                                                    XmlNode subarea = subareasnode.FirstChild;
                                                    if (subarea != null && subarea.Name == "Area")
                                                    {
                                                        BelridorArea sub_arc = new BelridorArea(subarea);
                                                        // The sub-area is added after its parent area.
                                                        _areas.Add(sub_arc);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (arnode.Name == "Areas")
                                            {
                                                XmlNode area = this.DocumentElement.FirstChild;
                                                if (area.Name == "Area")
                                                {
                                                    BelridorArea arc = new BelridorArea(area);
                                                    _areas.Add(arc);
                                                }
                                            }
                                            // Together with the advance at the end of the loop,
                                            // this branch moves arnode forward by two siblings. One
                                            // sibling is skipped and arnode may already be null
                                            // when it reaches the advance below.
                                            arnode = arnode.NextSibling;
                                        }

                                        arnode = arnode.NextSibling;
                                    }
                                    break;

                                // ProjectName, DbExportDate and DbExportTime take the element's
                                // text, so a repeated element leaves its last value.
                                case "ProjectName":
                                    _project_name = pnode.InnerText;
                                    break;

                                case "DbExportDate":
                                    _export_date = pnode.InnerText;
                                    break;

                                case "DbExportTime":
                                    _export_time = pnode.InnerText;
                                    break;

                                default:
                                    break;
                            }
                            // The outer loop only advances when a node is still present.
                            if (pnode != null)
                                pnode = pnode.NextSibling;
                        }
                    }

                    // Only the first main area is indexed. Outputs and components under any later
                    // Areas element still appear in the tree but cannot be found by id.
                    if (_main_areas.Count > 0)
                    {
                        BelridorMainArea rootarea = _main_areas[0];
                        populateDictionaries(rootarea, _outputs_by_id);
                    }
                }
                else
                {
                    // The JSON branch builds areas from zones. Zones naming the same area share
                    // one BelridorArea keyed by that name, and every device is attached to the
                    // first of those areas.
                    using (StreamReader reader = new StreamReader(filename))
                    {
                        Dictionary<string, BelridorArea> areas = new Dictionary<string, BelridorArea>();
                        List<BelridorDevice> devices = new List<BelridorDevice>();

                        string text = reader.ReadToEnd();
                        // Any exception in this block ends parsing, for example a missing Zones or
                        // Devices key or an ID that does not convert to an integer. Zones and
                        // devices collected before that point are still used below.
                        try
                        {
                            // Expected shape: an object whose first property holds an object with
                            // Zones and Devices arrays. main.First is that property and its First
                            // is the property's value.
                            JObject main = JObject.Parse(text);

                            JToken jZones = main.First.First["Zones"];
                            JToken jDevices = main.First.First["Devices"];

                            foreach(JToken jzone in jZones.Children())
                            {
                                if (jzone != null)
                                {
                                    JToken jId = jzone["ID"];
                                    if (jId != null)
                                    {
                                        // ID is converted to an integer and stored back as text,
                                        // so 12 becomes "12".
                                        int id = jId.Value<int>();

                                        JToken jName = jzone["Name"];
                                        if (jName != null)
                                        {
                                            string name = jName.Value<string>();

                                            // The zone's Area is an object whose Name picks the
                                            // room. Rooms are keyed by that name alone, so two
                                            // areas with the same name merge into one.
                                            JToken jroom = jzone["Area"];
                                            string roomname = string.Empty;
                                            if (jroom != null)
                                            {
                                                roomname = jroom["Name"].Value<string>();
                                            }
                                            // A zone without an ID, without a Name, or with an
                                            // empty or missing area name is skipped.
                                            if (!string.IsNullOrEmpty(roomname))
                                            {
                                                BelridorArea room = null;
                                                if (areas.ContainsKey(roomname))
                                                {
                                                    room = areas[roomname];
                                                }
                                                else
                                                {
                                                    // A room made from a null node has empty lists and a
                                                    // null id. Only its name is set here.
                                                    room = new BelridorArea(null);
                                                    room.name = roomname;
                                                    areas[roomname] = room;
                                                }

                                                // type_QS is never set on these outputs, so they
                                                // keep the enum default Dimmer and show the QSDimmer
                                                // icon in the tree.
                                                BelridorOutput output = new BelridorOutput(null);
                                                output.name = name;
                                                output.id = id.ToString();
                                                room.outputs.Add(output);
                                            }
                                        }
                                    }
                                }
                            }

                            foreach(JToken jd in jDevices.Children())
                            {
                                if (jd != null)
                                {
                                    JToken jId = jd["ID"];
                                    if (jId != null)
                                    {
                                        int id = jId.Value<int>();

                                        JToken jName = jd["Name"];
                                        if (jName != null)
                                        {
                                            // A device without ID or Name is skipped. One without
                                            // Buttons is kept with no components.
                                            BelridorDevice device = new BelridorDevice(null);
                                            device.name = jName.Value<string>();
                                            device.id = id.ToString();

                                            JToken jbuttons = jd["Buttons"];
                                            if (jbuttons != null)
                                            {
                                                foreach (JToken jb in jbuttons.Children())
                                                {
                                                    JToken jbname = jb["Name"];
                                                    JToken jbnum = jb["Number"];
                                                    // A button missing Name or Number is skipped without
                                                    // affecting the others on the same device.
                                                    if (jbname != null && jbnum != null)
                                                    {
                                                        // Each JSON button becomes one component holding one
                                                        // BelridorButton whose engraving repeats the button
                                                        // name. device_id links the component back to its
                                                        // device.
                                                        BelridorComponent component = new BelridorComponent(null);
                                                        // Number is read as an integer and stored as text,
                                                        // so 1 becomes "1".
                                                        component.number = jbnum.Value<int>().ToString();
                                                        component.name = jbname.Value<string>();

                                                        BelridorButton lb = new BelridorButton(null);
                                                        lb.engraving = component.name;
                                                        component.buttons.Add(lb);

                                                        component.device_id = device.id;
                                                        device.components.Add(component);
                                                    }
                                                }
                                            }

                                            devices.Add(device);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {                            
                        }

                        // With no usable zones, no root area is created, so the devices parsed
                        // above are discarded and the dictionaries stay empty.
                        if (areas.Count > 0)
                        {
                            BelridorMainArea rootarea = new BelridorMainArea(null);
                            _main_areas.Add(rootarea);
                            // The order of the areas follows the enumeration of Dictionary.Values.
                            rootarea._area = new List<BelridorArea>(areas.Values);

                            if (_main_areas.Count > 0 && _main_areas[0]._area.Count > 0)
                            {
                                // The setter replaces the first area's empty device list with the
                                // whole device list, so all inputs appear under that one area.
                                _main_areas[0]._area[0].devices = devices;
                            }

                            populateDictionaries(rootarea, _outputs_by_id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indexes each top-level area of mainarea, and through populateAreaOutput every area
        /// nested below it.
        /// </summary>
        public void populateDictionaries(BelridorMainArea mainarea, Dictionary<String, BelridorOutput> outputs_by_id)
        {
            foreach (BelridorArea area in mainarea._area)
            {
                populateAreaOutput(area, outputs_by_id);
            }
        }


        /// <summary>
        /// Adds the area's outputs, the components of its loose and grouped devices, and its shade
        /// groups to the id dictionaries and lists, then recurses into sub-areas depth first.
        /// Dictionary.Add throws on a repeated or null key, so two outputs with the same id, or an
        /// XML output without IntegrationID, stops indexing with an exception that Load does not
        /// catch.
        /// </summary>
        public void populateAreaOutput(BelridorArea mainarea, Dictionary<String, BelridorOutput> outputs_by_id)
        {
            // Devices and device groups are indexed only inside this block. An area with no
            // outputs still contributes the components of its devices.
            if (mainarea.outputs.Count > 0 || mainarea.devices.Count > 0 || mainarea.devicegroups.Count > 0)
            {
                foreach (BelridorOutput output in mainarea.outputs)
                {
                    _outputs_by_id.Add(output.id, output);
                    _outputs_list.Add(output);
                }

                // Components of loose devices are indexed before those of devices inside device
                // groups.
                foreach (BelridorDevice device in mainarea.devices)
                {
                    foreach (BelridorComponent comp in device.components)
                    {
                        _components_by_id.Add(comp.comp_id, comp);
                        _components_list.Add(comp);
                    }
                }

                foreach (BelridorDeviceGroup dg in mainarea.devicegroups)
                {
                    foreach (BelridorDevice device in dg.devices)
                    {
                        foreach (BelridorComponent comp in device.components)
                        {
                            _components_by_id.Add(comp.comp_id, comp);
                            _components_list.Add(comp);
                        }
                    }
                }
            }

            // Shade groups are indexed even when the area has no outputs or devices.
            if (mainarea.shadegroups.Count > 0)
            {
                foreach (BelridorShadeGroup shadegroup in mainarea.shadegroups)
                {
                    _shadegroups_by_id.Add(shadegroup.id, shadegroup);
                    _shadegroups_list.Add(shadegroup);
                }
            }


            // Sub-areas are handled after the area's own items, so a parent's entries come before
            // its children's in the lists.
            foreach (BelridorArea area in mainarea._areas)
            {
                populateAreaOutput(area, outputs_by_id);
            }

        }

        /// <summary>
        /// This lookup and the two below return null for an unknown id. The dictionaries are null
        /// before the first Load, so calling them earlier throws.
        /// </summary>
        public BelridorComponent GetComponentForID(String id)
        {
            if (_components_by_id.ContainsKey(id))
                return _components_by_id[id];

            return null;
        }
        public BelridorOutput GetOutputForID(String id)
        {
            if (_outputs_by_id.ContainsKey(id))
                return _outputs_by_id[id];

            return null;
        }
        public BelridorShadeGroup GetShadeGroupForID(String id)
        {
            if (_shadegroups_by_id.ContainsKey(id))
                return _shadegroups_by_id[id];

            return null;
        }


        /// <summary>
        /// Removes only the child nodes. The text, images and Tag of main are left as they are.
        /// </summary>
        public static void deleteTreeNode(ref TreeNode main, BelridorQSPrj project)
        {
            main.Nodes.Clear();
        }

        /// <summary>
        /// main gets the project name and the home icon, and one child node per area of every main
        /// area. Areas under a second Areas element are therefore shown, even though Load indexes
        /// only the first.
        /// </summary>
        public static void PopulateNode(ref TreeNode main, BelridorQSPrj project)
        {
            main.Text = project.project_name;
            main.ImageKey = "home";
            main.SelectedImageKey = "home";

            foreach (BelridorMainArea mainArea in project.main_areas)
            {
                foreach (BelridorArea parent in mainArea._area)
                {
                    TreeNode parentnode = new TreeNode(parent.name);
                    parentnode.ImageKey = "zone";
                    parentnode.SelectedImageKey = "zone";
                    main.Nodes.Add(parentnode);
                    // The Tag carries the BelridorArea object so that selection handlers can get
                    // back to the model.
                    parentnode.Tag = parent;
                    populateAreaNode(ref parentnode, parent);
                }
            }
        }

        /// <summary>
        /// Adds a node for the device under parent, with one child per component. For example, id
        /// "5" gives the text "ID:5 - " followed by the device type.
        /// </summary>
        public static void PopulateDeviceNode(ref TreeNode parent, BelridorDevice device)
        {
            string text =  "ID:" + device.id + " - " + device.type;
            TreeNode devicenode = new TreeNode(text);
            devicenode.ImageKey = "station";
            devicenode.SelectedImageKey = "station";
            devicenode.Tag = device;
            parent.Nodes.Add(devicenode);

            foreach (BelridorComponent component in device.components)
            {
                string text2 = null;
                TreeNode componentnode = new TreeNode(text2);
                // For a BUTTON, CCI or LED component without buttons, text2 stays null and no
                // image key is set. Any other type shows only its type name, with no image key.
                switch (component.type)
                {
                    case BelridorComponent.BelridorComponentType.BUTTON:
                        if (component.buttons.Count > 0)
                        {
                            BelridorButton lbutton = (BelridorButton)component.buttons[0];
                            // Example: component number "3" whose first button has engraving "Up"
                            // gives "N:3 - ", then the button's name, then " / Up".
                            text2 = "N:" + component.number + " - " + lbutton.name + " / " + lbutton.engraving;
                            componentnode.ImageKey = "input";
                            componentnode.SelectedImageKey = "input";
                        }
                        break;
                    case BelridorComponent.BelridorComponentType.CCI:
                        if (component.buttons.Count > 0)
                        {
                            text2 = "N:" + component.number + " - " + component.type.ToString();
                            componentnode.ImageKey = "QSCCI";
                            componentnode.SelectedImageKey = "QSCCI";
                        }
                        break;
                    case BelridorComponent.BelridorComponentType.LED:
                        if (component.buttons.Count > 0)
                        {
                            text2 = "N:" + component.number + " - " + component.type.ToString();
                            componentnode.ImageKey = "QSLED";
                            componentnode.SelectedImageKey = "QSLED";
                        }
                        break;
                    default:
                        text2 = component.type.ToString();
                        break;

                }
                componentnode.Text = text2;
                // Name is the node's key, so lookups by key in a TreeNodeCollection find the
                // component by its label.
                componentnode.Name = text2;
                componentnode.Tag = component;
                devicenode.Nodes.Add(componentnode);
            }
        }

        /// <summary>
        /// Builds the nodes below parent for one area. Sub-area nodes come first, each filled
        /// recursively, followed by the Outputs, Inputs and Shade Groups folders. Each folder
        /// appears only when the area has items of that kind.
        /// </summary>
        public static void populateAreaNode(ref TreeNode parent, BelridorArea mainarea)
        {
            foreach (BelridorArea area in mainarea._areas)
            {
                string nametext = null;
                // An id of "0" shows the name alone. Any other id, including null, gets the
                // prefix, so id "4" and name "Hall" give "ID:4 - Hall".
                if (area.id != "0")
                    nametext = "ID:" + area.id + " - " + area.name;
                else
                    nametext = area.name;
                TreeNode areanode = new TreeNode(nametext);
                areanode.ImageKey = "zone";
                areanode.SelectedImageKey = "zone";
                parent.Nodes.Add(areanode);
                areanode.Tag = area;
                populateAreaNode(ref areanode, area);
            }

            if (mainarea.outputs.Count > 0)
            {
                TreeNode outputson = new TreeNode("Outputs");
                outputson.ImageKey = "outputs";
                outputson.SelectedImageKey = "outputs";
                parent.Nodes.Add(outputson);

                foreach (BelridorOutput output in mainarea.outputs)
                {
                    TreeNode outputnode = new TreeNode("ID:" + output.id + " - " + output.name); 
                    // Types not matched below, including the two 310k shade members, fall back to
                    // the generic output icon.
                    switch (output.type_QS)
                    {
                        case BelridorOutput.BelridorOutputType.Dimmer:
                            outputnode.ImageKey = "QSDimmer";
                            outputnode.SelectedImageKey = "QSDimmer";
                            break;
                        case BelridorOutput.BelridorOutputType.Switch:
                        case BelridorOutput.BelridorOutputType.CCO_Maintained:
                        case BelridorOutput.BelridorOutputType.CCO_Pulse:
                            outputnode.ImageKey = "QSSwitch";
                            outputnode.SelectedImageKey = "QSSwitch";
                            break;
                        case BelridorOutput.BelridorOutputType.Shade:
                            outputnode.ImageKey = "QSShade";
                            outputnode.SelectedImageKey = "QSShade";
                            break;
                        case BelridorOutput.BelridorOutputType.Blind:
                            outputnode.ImageKey = "QSBlind";
                            outputnode.SelectedImageKey = "QSBlind";
                            break;
                        default:
                            outputnode.ImageKey = "output";
                            outputnode.SelectedImageKey = "output";
                            break;
                    }
                    outputnode.Tag = output;
                    outputson.Nodes.Add(outputnode);
                }
            }

            if (mainarea.devicegroups.Count > 0 || mainarea.devices.Count > 0)
            {
                TreeNode inputson = new TreeNode("Inputs");
                inputson.ImageKey = "inputs";
                inputson.SelectedImageKey = "inputs";
                // The Inputs folder carries the string "Inputs" as its Tag. The Outputs and Shade
                // Groups folders get no Tag.
                inputson.Tag = "Inputs";
                parent.Nodes.Add(inputson);

                // Loose devices are listed before grouped ones, all directly under the one Inputs
                // folder.
                foreach (BelridorDevice device in mainarea.devices)
                {
                    PopulateDeviceNode(ref inputson,  device);
                }

                foreach (BelridorDeviceGroup devicegroup in mainarea.devicegroups)
                {
                    foreach (BelridorDevice device in devicegroup._devices)
                    {
                        PopulateDeviceNode(ref inputson, device);
                    }
                }
            }

            if (mainarea.shadegroups.Count > 0)
            {
                TreeNode shadegroupson = new TreeNode("Shade Groups");
                shadegroupson.ImageKey = "QSShadeGroup";
                shadegroupson.SelectedImageKey = "QSShadeGroup";
                parent.Nodes.Add(shadegroupson);

                foreach (BelridorShadeGroup sg in mainarea.shadegroups)
                {
                    // The label comes from BelridorShadeGroup.ToString, in the form "ID:" + id + "
                    // - " + name when an id is present.
                    TreeNode sgnode = new TreeNode(sg.ToString());
                    sgnode.ImageKey = "QSShadeGroup";
                    sgnode.SelectedImageKey = "QSShadeGroup";
                    sgnode.Tag = sg;
                    shadegroupson.Nodes.Add(sgnode);
                }
            }

        }
    }
}

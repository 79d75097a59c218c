/*
 * Reads an XML hardware-project export into an in-memory tree and shows that tree in a WinForms
 * TreeView. BelridorPrj.Load reads the root element and hands each child element to the
 * constructor of the matching class. Each constructor walks its own child elements by name and
 * skips any it does not know: areas hold rooms, rooms hold outputs and control stations, stations
 * hold devices, and devices hold buttons. After parsing, Load fills two address lookups, which
 * GetOutputForAddress and GetButtonForAddress read. PopulateNode copies the same tree into
 * TreeNode objects whose Tag points back at the model object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace BelridorClasses {
    #region Prj class

    /// <summary>
    /// Extends XmlDocument, so the raw loaded document stays available beside the parsed areas and
    /// lookups. Call Load before reading areas or calling PopulateNode, because the area list is
    /// only created there.
    /// </summary>
    public class BelridorPrj : XmlDocument {
        private string _project_name;
        private string _export_date;
        private string _export_time;
        private List<BelridorArea> _areas;
        /// <summary>
        /// Keyed by output address. Holds the first output seen for each address, in step with
        /// _outputs_list.
        /// </summary>
        private Hashtable _outputs_by_addr;
        /// <summary>
        /// Outputs in area, room and document order, with one entry per distinct address.
        /// </summary>
        private List<BelridorOutput> _outputs_list;
        /// <summary>
        /// Keyed by device address string. When two devices share an address, the one met last in
        /// the document wins.
        /// </summary>
        private Dictionary<string, BelridorDevice> _buttons_dev_by_address;
        /// <summary>
        /// Creates the lookups but not the area list, so address queries made before Load return
        /// null instead of throwing.
        /// </summary>
        public BelridorPrj() : base() {
            _outputs_by_addr = new Hashtable();
            _buttons_dev_by_address = new Dictionary<string, BelridorDevice>();
            _outputs_list = new List<BelridorOutput>();
        }
        public string project_name { get { return _project_name; } }

        public List<BelridorArea> areas { get { return _areas; } }
        public List<BelridorOutput> outputs { get { return _outputs_list; } }

        /// <summary>
        /// Every collection is emptied first, so a second Load replaces the earlier contents
        /// instead of appending to them. If the file does not exist, nothing is read and the
        /// collections stay empty. If the root element is not HWProject, the XML is loaded but no
        /// areas are built.
        /// </summary>
        public override void Load(string filename) {
            if (_areas != null) {
                _areas.Clear();
            }
            else {
                _areas = new List<BelridorArea>();
            }
            if (_outputs_by_addr != null) {
                _outputs_by_addr.Clear();
            }
            else {
                _outputs_by_addr = new Hashtable();
            }
            if (_buttons_dev_by_address != null) {
                _buttons_dev_by_address.Clear();
            }
            else {
                _buttons_dev_by_address = new Dictionary<string, BelridorDevice>();
            }
            if (_outputs_list != null) {
                _outputs_list.Clear();
            }
            else {
                _outputs_list = new List<BelridorOutput>();
            }
            if (File.Exists(filename)) {
                base.Load(filename);
                if (DocumentElement.Name == "HWProject") {
                    // Only direct children of the root are scanned. Area, ProjectName, ExportDate
                    // and ExportTime may come in any order, and other elements are ignored.
                    XmlNode c = DocumentElement.FirstChild;
                    while (c != null) {
                        if (c.Name == "Area") {
                            BelridorArea a = new BelridorArea(c);
                            _areas.Add(a);
                        }
                        else if (c.Name == "ProjectName") {
                            _project_name = c.InnerText;
                        }
                        else if (c.Name == "ExportDate") {
                            _export_date = c.InnerText;
                        }
                        else if (c.Name == "ExportTime") {
                            _export_time = c.InnerText;
                        }
                        c = c.NextSibling;
                    }
                    // Populate helper lookups
                    foreach (BelridorArea a in areas) {
                        foreach (BelridorRoom r in a.rooms) {
                            foreach (BelridorOutput output in r.outputs) {
                                // Duplicate output addresses are dropped here. If two outputs both
                                // have address "A1", only the first reaches the lookup and the
                                // outputs list, though both stay in their rooms.
                                if (!_outputs_by_addr.Contains(output.address)) {
                                    _outputs_by_addr.Add(output.address, output);
                                    _outputs_list.Add(output);
                                }
                            }
                            foreach (BelridorControlStation station in r.inputs) {
                                foreach (BelridorDevice dev in station.devices) {
                                    // The indexer overwrites, so, unlike outputs, a later device
                                    // with the same address replaces the earlier one.
                                    _buttons_dev_by_address[dev.address] = dev;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when no loaded output has exactly this address. Hashtable string keys
        /// compare with ordinal, case-sensitive equality.
        /// </summary>
        public BelridorOutput GetOutputForAddress(string address) {
            if (_outputs_by_addr.ContainsKey(address)) {
                return (BelridorOutput)_outputs_by_addr[address];
            }
            return null;
        }
        /// <summary>
        /// Looks up the device by the text before the separator, then returns the first of its
        /// buttons with the parsed number. Returns null when the separator is missing, the device
        /// is unknown, or no button has that number.
        /// </summary>
        public BelridorButton GetButtonForAddress(string address) {
            // The expected format matches BelridorButton.ToString, for example "1:2:3 + btn:4",
            // which splits into device "1:2:3" and button 4.
            string[] s = address.Split(new string[]{" + btn:"}, StringSplitOptions.None);
            if (s.Length > 1 && _buttons_dev_by_address.ContainsKey(s[0])) {
                BelridorDevice dev = _buttons_dev_by_address[s[0]];
                // int.Parse throws FormatException when the text after the separator is not an
                // integer, as in "1:2:3 + btn:x". Only s[0] and s[1] are read, so "1:2:3 + btn:4 +
                // btn:5" resolves to button 4.
                int btn_num = int.Parse(s[1]);
                foreach (BelridorButton btn in dev.buttons) {
                    if (btn.number == btn_num) {
                        return btn;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the child nodes. The text and images that PopulateNode set on main itself
        /// stay in place.
        /// </summary>
        public static void deleteTreeNode(ref TreeNode main, BelridorPrj project)
        {
            main.Nodes.Clear();
        }

        /// <summary>
        /// Builds one level per model layer under main: area, then room, then an "Outputs" or
        /// "Inputs" group node, then station, device and button. A group node is created only when
        /// its room has outputs or inputs, and group nodes carry no Tag, so handlers can tell them
        /// from model nodes by a null Tag. main is not cleared first, so a second call without
        /// deleteTreeNode duplicates the children.
        /// </summary>
        public static void PopulateNode(ref TreeNode main, BelridorPrj project) {
            main.Text = project.project_name;
            // The image keys used throughout must exist in the ImageList of the TreeView that
            // shows these nodes, or the intended icons will not appear.
            main.ImageKey = "home";
            main.SelectedImageKey = "home";
            foreach (BelridorArea a in project.areas) {
                TreeNode z1 = new TreeNode(a.name);
                z1.ImageKey = "zone";
                z1.SelectedImageKey = "zone";
                main.Nodes.Add(z1);
                z1.Tag = a;
                foreach (BelridorRoom r in a.rooms) {
                    TreeNode r1 = new TreeNode(r.name);
                    r1.ImageKey = "room";
                    r1.SelectedImageKey = "room";
                    z1.Nodes.Add(r1);
                    r1.Tag = r;
                    if (r.outputs.Count > 0) {
                        TreeNode t1 = new TreeNode("Outputs");
                        t1.ImageKey = "outputs";
                        t1.SelectedImageKey = "outputs";
                        r1.Nodes.Add(t1);
                        foreach (BelridorOutput output in r.outputs) {
                            // The label joins name and address; for example, an output named
                            // "Hall" at "A1" shows "Hall - A1".
                            TreeNode t2 = new TreeNode(output.name + " - " + output.address);
                            t2.ImageKey = "output";
                            t2.SelectedImageKey = "output";
                            t2.Tag = output;
                            t1.Nodes.Add(t2);
                        }
                    }
                    if (r.inputs.Count > 0) {
                        TreeNode i1 = new TreeNode("Inputs");
                        r1.Nodes.Add(i1);
                        i1.ImageKey = "inputs";
                        i1.SelectedImageKey = "inputs";
                        foreach (BelridorControlStation station in r.inputs) {
                            TreeNode s1 = new TreeNode(station.name);
                            s1.ImageKey = "station";
                            s1.SelectedImageKey = "station";
                            s1.Tag = station;
                            i1.Nodes.Add(s1);
                            if (station.devices.Count > 0) {
                                foreach (BelridorDevice dev in station.devices) {
                                    // Devices are labelled by id and address, for example "3 -
                                    // 1:2:3".
                                    TreeNode d1 = new TreeNode(dev.id + " - " + dev.address);
                                    d1.ImageKey = "device";
                                    d1.SelectedImageKey = "device";
                                    d1.Tag = dev;
                                    s1.Nodes.Add(d1);
                                    if (dev.buttons.Count > 0) {
                                        foreach (BelridorButton button in dev.buttons) {
                                            // Buttons show their number first, so button 4 named
                                            // "Entry" becomes "4 - Entry".
                                            TreeNode b1 = new TreeNode(button.number.ToString() + " - " + button.name);
                                            b1.ImageKey = "input";
                                            b1.SelectedImageKey = "input";
                                            b1.Tag = button;
                                            d1.Nodes.Add(b1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion

    #region Area class

    /// <summary>
    /// Built from one Area element. A null node gives an empty area with a null name and id 0.
    /// </summary>
    public class BelridorArea {
        private string _name;
        private int _id;
        private List<BelridorRoom> _rooms;

        public BelridorArea(XmlNode area) {
            _rooms = new List<BelridorRoom>();
            if (area != null) {
                XmlNode c = area.FirstChild;
                while (c != null) {
                    if (c.Name == "Room") {
                        // room found
                        BelridorRoom room = new BelridorRoom(c);
                        _rooms.Add(room);
                    }
                    else if (c.Name == "Name") {
                        _name = c.InnerText;
                    }
                    else if (c.Name == "Id") {
                        // TryParse leaves _id at 0 when Id is missing or not an integer, so id 0
                        // cannot be told apart from a failed parse.
                        int.TryParse(c.InnerText, out _id);
                    }
                    c = c.NextSibling;
                }
            }
        }

        public string name { get { return _name; } set { _name = value; } }
        public int id { get { return _id; } set { _id = value; } }

        public List<BelridorRoom> rooms { get { return _rooms; } set { _rooms = value; } }
    }

    #endregion

    #region Room class

    /// <summary>
    /// Built from one Room element. Outputs and Inputs are container elements: their Output and
    /// ControlStation children become list entries, and any other children inside them are skipped.
    /// </summary>
    public class BelridorRoom {
        private string _name;
        private int _id;
        private List<BelridorOutput> _outputs;

        /// <summary>
        /// Holds control stations, each of which owns devices and their buttons.
        /// </summary>
        private List<BelridorControlStation> _inputs;

        public BelridorRoom(XmlNode room) {
            _outputs = new List<BelridorOutput>();
            _inputs = new List<BelridorControlStation>();
            if (room != null) {
                XmlNode c = room.FirstChild;
                while (c != null) {
                    if (c.Name == "Outputs") {
                        XmlNode output_n = c.FirstChild;
                        while (output_n != null) {
                            if (output_n.Name == "Output") {
                                BelridorOutput o = new BelridorOutput(output_n);
                                _outputs.Add(o);
                            }
                            output_n = output_n.NextSibling;
                        }
                    }
                    else if (c.Name == "Inputs") {
                        // add control station
                        XmlNode station_n = c.FirstChild;
                        while (station_n != null) {
                            if (station_n.Name == "ControlStation") {
                                BelridorControlStation input = new BelridorControlStation(station_n);
                                _inputs.Add(input);
                            }
                            station_n = station_n.NextSibling;
                        }
                    }
                    else if (c.Name == "Name") {
                        _name = c.InnerText;
                    }
                    else if (c.Name == "Id") {
                        int.TryParse(c.InnerText, out _id);
                    }
                    c = c.NextSibling;
                }
            }
        }

        public string name { get { return _name; } set { _name = value;} }
        public int id { get { return _id; } set { _id = value;} }
        public List<BelridorOutput> outputs { get { return _outputs; } set { _outputs = value;} }
        public List<BelridorControlStation> inputs { get { return _inputs; } set { _inputs = value; } }
    }

    #endregion
    /// <summary>
    /// One load output parsed from an Output element. Its name is kept in the inherited _name
    /// field, and the last received level is runtime state that is not read from XML. output must
    /// not be null, because its FirstChild is read directly.
    /// </summary>
    public class BelridorOutput : BelridorOutputParent {
        private int _id;
        private string _zone_num;
        /// <summary>
        /// Public, and also exposed through the address property; both reach the same storage.
        /// </summary>
        public string _address;
        private string _fixture_type;
        private int _fixture_wattage;
        private int _boosted_wattage;
        private int _high_end;
        private int _low_end;
        private int _electronic_bypass_level;
        private int _manual_override_level;
        /// <summary>
        /// Runtime level, set only through SetLastValue. It starts at 0.
        /// </summary>
        private int _last_received_level;
        private BelridorOutputType _type;


        public BelridorOutput(XmlNode output) : base(){
            XmlNode c = output.FirstChild;
            while (c != null) {
                switch (c.Name) {
                case "Name":
                    _name = c.InnerText;
                    break;
                case "Id":
                    int.TryParse(c.InnerText, out _id);
                    break;
                case "ZoneNum":
                    _zone_num = c.InnerText;
                    break;
                case "Address":
                    _address = c.InnerText;
                    break;
                case "Type":
                    // The Type text must match one of these cases exactly. Any other value, or a
                    // missing Type element, leaves _type at the enum's zero value.
                    switch (c.InnerText) {
                    case "DIMMER":
                        _type = BelridorOutputType.Dimmer;
                        break;
                    case "SWITCH":
                        _type = BelridorOutputType.Switch;
                        break;
                    case "MAINTAINED OUTPUT":
                        _type = BelridorOutputType.CCO_Maintained;
                        break;
                    case "PULSED OUTPUT":
                        _type = BelridorOutputType.CCO_Pulse;
                        break;
                    }
                    break;
                case "FixtureType":
                    _fixture_type = c.InnerText;
                    break;
                case "FixtureWattage":
                    int.TryParse(c.InnerText, out _fixture_wattage);
                    break;
                case "BoostedWattage":
                    int.TryParse(c.InnerText, out _boosted_wattage);
                    break;
                case "HighEnd":
                    int.TryParse(c.InnerText, out _high_end);
                    break;
                case "LowEnd":
                    int.TryParse(c.InnerText, out _low_end);
                    break;
                case "ElectronicBypassLevel":
                    int.TryParse(c.InnerText, out _electronic_bypass_level);
                    break;
                case "ManualOverrideLevel":
                    int.TryParse(c.InnerText, out _manual_override_level);
                    break;
                }
                c = c.NextSibling;
            }
        }

        /// <summary>
        /// Identifies the output by address, and falls back to the name when no Address element was
        /// read.
        /// </summary>
        public override string ToString() {
            if (_address != null) {
                return _address;
            }
            return _name;
        }

        /// <summary>
        /// int.TryParse sets the level to 0 on failure. "75" stores 75, but "75%" or null stores 0
        /// and discards the earlier value.
        /// </summary>
        public void SetLastValue(string value) {
            int.TryParse(value, out _last_received_level);
        }

        public void SetLastValue(int value) {
            _last_received_level = value;
        }

        public int GetLastValue() {
            return _last_received_level;
        }

        /// <summary>
        /// The type is written as the enum's integer value, so reordering BelridorOutputType changes
        /// the saved files.
        /// </summary>
        public void updateNode(ref XmlElement node) {
            node.SetAttribute("label", _name);
            node.SetAttribute("id", _id.ToString());
            node.SetAttribute("address", _address);
            // For example, the enum member whose value is 2 is written as "2".
            node.SetAttribute("type", ((int)_type).ToString());
        }

        /// <summary>
        /// Writes the same attributes as updateNode, then adds the _index of each linked
        /// communication object. Either attribute is left out when its object is null.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);
            if (_ui_comm_obj != null) node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
            if (_ui_comm_obj2 != null) node.SetAttribute("ui_comm_obj2", _ui_comm_obj2._index.ToString());
        }

        public string name { get { return _name; } set { _name = value; } }
        public int id { get { return _id; } set { _id = value; } }
        public string zone_num { get { return _zone_num; } set { _zone_num = value; } }
        public string address { get { return _address; } set { _address = value; } }
        public BelridorOutputType type { get { return _type; } set { _type = value; } }
        public string fixture_type { get { return _fixture_type; } set { _fixture_type = value; } }
        public int fixture_wattage { get { return _fixture_wattage; } set { _fixture_wattage = value; } }
        public int boosted_wattage { get { return _boosted_wattage; } set { _boosted_wattage = value; } }
        public int high_end { get { return _high_end; } set { _high_end = value; } }
        public int low_end { get { return _low_end; } set { _low_end = value; } }
        public int electronic_bypass_level { get { return _electronic_bypass_level; } set { _electronic_bypass_level = value; } }
        public int manual_override_level { get { return _manual_override_level; } set { _manual_override_level = value; } }
    }

    #region Control Station Class

    /// <summary>
    /// Built from a ControlStation element. Only Name and Devices are read, so id stays 0 unless it
    /// is assigned afterwards.
    /// </summary>
    public class BelridorControlStation 
    {
        private string _name;
        private int _id;
        private List<BelridorDevice> _devices;
        public BelridorControlStation(XmlNode cs) : base() {
            _devices = new List<BelridorDevice>();
            XmlNode c = cs.FirstChild;
            while (c != null) {
                switch (c.Name) {
                case "Name":
                    _name = c.InnerText;
                    break;
                case "Devices":
                    XmlNode d = c.FirstChild;
                    while (d != null) {
                        if (d.Name == "Device") {
                            BelridorDevice dev = new BelridorDevice(d);
                            _devices.Add(dev);
                        }
                        d = d.NextSibling;
                    }
                    break;
                }
                c = c.NextSibling;
            }
        }
        public string name { get { 
                return _name; 
            } set { 
                _name = value; 
            }
        }
        public int id { get { return _id; } set { _id = value; } }
        public List<BelridorDevice> devices { get { return _devices; } set { _devices = value; } }
    }

    #endregion

    #region Device class
    /// <summary>
    /// One device on a control station, parsed from a Device element. It owns the buttons whose
    /// ToString keys GetButtonForAddress resolves through the device address.
    /// </summary>
    public class BelridorDevice
    {
        private string _id;
        private string _address;
        private string _model;
        private string _type;

        private List<BelridorButton> _buttons;

        public string id { get { return _id; } set { _id = value; } }
        public string address { get { return _address; } set { _address = value; } }
        public string model { get { return _model; } set { _model = value; } }
        public string type { get { return _type; } set { _type = value; } }
        public List<BelridorButton> buttons { get { return _buttons; } }

        public BelridorDevice(XmlNode dev) {
            _buttons = new List<BelridorButton>();
            if (dev != null) {
                XmlNode c = dev.FirstChild;
                while (c != null) {
                    switch (c.Name) {
                        case "Id":
                            _id = c.InnerText;
                            break;
                        case "Address":
                            _address = c.InnerText;
                            break;
                        case "Model":
                            _model = c.InnerText;
                            break;
                        case "Type":
                            _type = c.InnerText;
                            break;
                        case "Buttons":
                            XmlNode d = c.FirstChild;
                            while (d != null) {
                                if (d.Name == "Button") {
                                    BelridorButton b = new BelridorButton(d);
                                    _buttons.Add(b);
                                    // The button copies the device address as it stands at this
                                    // point. If the Address element comes after Buttons, these
                                    // buttons get null: ToString then gives "NO DEV + btn:n", and
                                    // GetButtonForAddress cannot find them.
                                    b._dev_address = _address;
                                }
                                d = d.NextSibling;
                            }
                            break;
                    }
                    c = c.NextSibling;
                }
            }
        }
    }
    #endregion

    #region Button class

    /// <summary>
    /// One keypad button parsed from a Button element. Every field except the number is kept as raw
    /// text.
    /// </summary>
    public class BelridorButton
    {
        private string _name;
        private int _number;
        private string _type;
        private string _scene_saver;
        private string _cycle_dym;
        private string _tracking;
        private string _primary_action;
        private string _led_type;
        /// <summary>
        /// Set by BelridorDevice after construction, not read from the Button element.
        /// </summary>
        public string _dev_address;

        /// <summary>
        /// Produces the "device + btn:number" key that GetButtonForAddress splits. If the separator
        /// changes here, it must change there too.
        /// </summary>
        public override string ToString()
        {
            if (_dev_address != null)
            {
                return (_dev_address + " + btn:" + number.ToString());
            }
            return ("NO DEV + btn:" + number.ToString());
        }

        public BelridorButton(XmlNode button) {
            if (button != null) {
                XmlNode c = button.FirstChild;
                while (c != null) {
                    switch (c.Name) {
                        case "Number":
                            // A missing or non-numeric Number leaves 0, which GetButtonForAddress
                            // then matches for "btn:0".
                            int.TryParse(c.InnerText, out _number);
                            break;
                        case "Name":
                            _name = c.InnerText;
                            break;
                        case "Type":
                            _type = c.InnerText;
                            break;
                        case "SceneSaver":
                            _scene_saver = c.InnerText;
                            break;
                        case "CycleDim":
                            _cycle_dym = c.InnerText;
                            break;
                        case "Tracking":
                            _tracking = c.InnerText;
                            break;
                        case "PrimaryAction":
                            _primary_action = c.InnerText;
                            break;
                        case "LEDType":
                            _led_type = c.InnerText;
                            break;
                    }
                    c = c.NextSibling;
                }
            }
        }

        public string name { get { return _name; } set { _name = value; } }
        public int number { get { return _number; } set { _number = value; } }
        public string type { get { return _type; } set { _type= value; } }
        public string scene_saver { get { return _scene_saver; } set { _scene_saver = value; } }
        public string cycle_dym { get { return _cycle_dym; } set { _cycle_dym = value; } }
        public string tracking { get { return _tracking; } set { _tracking = value; } }
        public string primary_action { get { return _primary_action; } set { _primary_action = value; } }
        public string led_type { get { return _led_type; } set { _led_type= value; } }
    }
    #endregion
}

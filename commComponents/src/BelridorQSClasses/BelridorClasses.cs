/*
 * Builds an object tree from an XML document by walking child nodes by hand. A device holds
 * components. A component holds button-like entries (button, CCI, LED or scene controller), and
 * each entry holds actions. An action holds presets, and a preset holds preset assignments. Each
 * parsing constructor takes the XmlNode for its own level, copies optional attributes or child
 * text into fields, and constructs the next level from matching child elements, so one call on a
 * device node parses everything beneath it. The only value passed between levels is the device
 * IntegrationID, which the device copies into each component, where it forms comp_id. Apart from
 * the component type, values are kept as raw strings.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BelridorQSClasses {
    /// <summary>
    /// A named preset and its list of assignments, read from a Preset element reached through
    /// BelridorAction.
    /// </summary>
    public class BelridorPreset {

        private string _name;

        private List<BelridorPresetAssignment> _presetassignments;


        /// <summary>
        /// Reads the Name attribute, then every PresetAssignment grandchild found under each
        /// PresetAssignments child, in document order. Element names must match exactly, including
        /// case. A null node gives a preset with a null name and an empty list.
        /// </summary>
        public BelridorPreset(XmlNode preset) {
            _presetassignments = new List<BelridorPresetAssignment>();
            if (preset != null) {
                XmlAttribute xatt = preset.Attributes["Name"];
                if (xatt != null) {
                    _name = xatt.Value;
                }
                for (var child = preset.FirstChild; child != null; child = child.NextSibling) {
                    if (child.Name == "PresetAssignments") {
                        for (var subchild = child.FirstChild; subchild != null; subchild = subchild.NextSibling) {
                            if (subchild.Name == "PresetAssignment") {
                                var preassignment = new BelridorPresetAssignment(subchild);
                                _presetassignments.Add(preassignment);
                            }
                        }
                    }
                }
            }
        }

        public string name {
            get { return _name; }
            set { _name = value; }
        }


        /// <summary>
        /// The setter replaces the whole list and accepts null, unlike the constructor, which
        /// always leaves a list.
        /// </summary>
        public List<BelridorPresetAssignment> presetassignments { get { return _presetassignments; } set { _presetassignments = value; } }
    }


    /// <summary>
    /// One device with its descriptive attributes and the components parsed from beneath it.
    /// </summary>
    public class BelridorDevice {

        #region private fields

        private string _name;
        private string _id;
        private string _gangposition;
        private string _sortorder;
        private string _type;

        /// <summary>
        /// Created in the constructor and exposed without a setter. Callers can still add to or
        /// remove from the list itself.
        /// </summary>
        private List<BelridorComponent> _components;

        #endregion private fields

        #region public fields

        public string id { get { return _id; } set { _id = value; } }
        public string name { get { return _name; } set { _name = value; } }
        public string gangposition { get { return _gangposition; } set { _gangposition = value; } }
        public string sortorder { get { return _sortorder; } set { _sortorder = value; } }
        public string type { get { return _type; } set { _type = value; } }
        public List<BelridorComponent> components { get { return _components; } }

        #endregion public fields

        /// <summary>
        /// The five attributes are read inside the child loop, so a device element with no child
        /// nodes keeps all of them null, even if the attributes are present.
        /// </summary>
        public BelridorDevice(XmlNode device) {
            _components = new List<BelridorComponent>();
            if (device != null) {

                for (var child = device.FirstChild; child != null; child = child.NextSibling) {
                    XmlAttribute xatt = device.Attributes["Name"];
                    if (xatt != null) {
                        _name = xatt.Value;
                    }
                    xatt = device.Attributes["IntegrationID"];
                    if (xatt != null) {
                        _id = xatt.Value;
                    }
                    xatt = device.Attributes["DeviceType"];
                    if (xatt != null) {
                        _type = xatt.Value;
                    }
                    xatt = device.Attributes["GangPosition"];
                    if (xatt != null) {
                        _gangposition = xatt.Value;
                    }
                    xatt = device.Attributes["SortOrder"];
                    if (xatt != null) {
                        _sortorder = xatt.Value;
                    }
                    // Components are looked for one level below each child, so they are
                    // grandchildren of the device node. Their name is matched case-insensitively,
                    // so both "Component" and "component" are accepted.
                    for (var subchild = child.FirstChild; subchild != null; subchild = subchild.NextSibling) {
                        if (subchild.Name.ToLower() == "component") {
                            var comp = new BelridorComponent(subchild);
                            _components.Add(comp);
                            // Assigned after construction because the component cannot see its
                            // device. The device_id setter rebuilds comp_id, so IntegrationID "12"
                            // and ComponentNumber "3" give "12-3". With no IntegrationID the
                            // result is "-3", because a null string concatenates as empty.
                            comp.device_id = _id;
                        }
                    }
                }
            }
        }
    }

    public class BelridorComponent {

        /// <summary>
        /// BUTTON, CCI and LED take 0, 1 and 2. SCENE_CONTROLLER is set explicitly to 4, so no
        /// member has the value 3.
        /// </summary>
        public enum BelridorComponentType {
            BUTTON=0,
            CCI, 
            LED,
            SCENE_CONTROLLER = 4
        };

        #region private fields

        /// <summary>
        /// Stays null until the owning device assigns device_id.
        /// </summary>
        private string _device_id;
        private string _comp_id;

        private string _number;

        private BelridorComponentType _type;

        private string _name;

        private List<BelridorButtonSuper> _buttons;

        #endregion private fields

        #region public fields

        /// <summary>
        /// The PropertyOrder values 0, 1 and 2 rank comp_id, number and device_id in that order.
        /// </summary>
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(0)]
        public string comp_id { get { return _comp_id; } set { _comp_id = value; } }
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(1)]
        public string number { get { return _number; } set { _number = value; } }
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(2)]
        public string device_id { get { return _device_id; } set { _device_id = value; _comp_id=_device_id+"-"+_number; } }
        public BelridorComponentType type { get { return _type; } set { _type = value; } }

        public string name { get { return _name; } set { _name = value; } }

        public List<BelridorButtonSuper> buttons { get { return _buttons; } }

        #endregion public fields

        /// <summary>
        /// Reads the component number and type, then builds the matching entry kind from the
        /// children. The type decides which child element name is accepted and how the display name
        /// is formed.
        /// </summary>
        public BelridorComponent(XmlNode component) {
            _buttons = new List<BelridorButtonSuper>();

            if (component != null) {
                var attcomp = component.Attributes["ComponentNumber"];
                if (attcomp != null) {
                    _number = attcomp.Value;
                }
                // _device_id is always null here in a new object, so this gives "-" plus the
                // number, e.g. "-3", or just "-" when ComponentNumber is absent. The device later
                // replaces it through device_id.
                _comp_id = _device_id + "-" + _number;
                var atttype = component.Attributes["ComponentType"];
                if (atttype != null) {
                    // The match is case-sensitive. Any other value, or a missing attribute, leaves
                    // type at its default BUTTON (0) with an empty buttons list and a null name.
                    switch (atttype.Value) {

                        case "CCI":
                            _type = BelridorComponentType.CCI;
                            for (var child = component.FirstChild; child != null; child = child.NextSibling) {
                                if (child.Name.ToLower() == "cci") {
                                    var cci = new BelridorCCI(child);
                                    _buttons.Add(cci);
                                    // Rewritten for every matching child, so the last one wins. A
                                    // CCI component numbered 2 gets "N:2 - CCI". With no matching
                                    // child, the name stays null.
                                    _name = "N:" + number + " - "+type.ToString();
                                }
                            }
                            break;
                        case "BUTTON":
                            _type = BelridorComponentType.BUTTON;
                            for (var child = component.FirstChild; child != null; child = child.NextSibling) {
                                if (child.Name.ToLower() == "button") {
                                    var button = new BelridorButton(child);
                                    _buttons.Add(button);
                                    // Uses the button's own name and engraving, e.g. "N:1 - Top /
                                    // Lights". Either value being null is concatenated as empty
                                    // text.
                                    _name = "N:" + number + " - " + button.name+ " / " + button.engraving;  
                                }
                            }
                            break;
                        case "LED":
                            _type = BelridorComponentType.LED;
                            for (var child = component.FirstChild; child != null; child = child.NextSibling) {
                                if (child.Name.ToLower() == "led") {
                                    var led = new BelridorLED(child);
                                    _buttons.Add(led);
                                    _name = "N:" + number + " - " + type.ToString();
                                }
                            }
                            break;
                        case "SCENE_CONTROLLER":
                            _type = BelridorComponentType.SCENE_CONTROLLER;
                            for (var child = component.FirstChild; child != null; child = child.NextSibling) {
                                if (child.Name.ToLower() == "scenecontroller") {
                                    var scene = new BelridorSceneController(child);
                                    _buttons.Add(scene);
                                    _name = "N:" + number + " - " + type.ToString();
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a label from the device id and the name, e.g. "ID:12 N:1 - LED", or "ID: NA N:1 -
        /// LED" before a device id is set. With a null name it falls back to object.ToString, which
        /// is the type's full name.
        /// </summary>
        public override string ToString() {
            if (_name != null) {
                if (_device_id != null) {
                    return "ID:" + device_id + " " + _name;
                }
                else return "ID: NA " + _name;
            }
            return base.ToString();
        }
    }

    /// <summary>
    /// Common base for the four entry kinds, so a component can keep them in one list and read name
    /// and actions from any of them.
    /// </summary>
    public class BelridorButtonSuper {
        internal string _name;
        /// <summary>
        /// Internal so derived constructors can assign it directly. Each derived parsing
        /// constructor creates the list, but this base constructor does not.
        /// </summary>
        internal List<BelridorAction> _actions;
        #region public_fields
        public string name { get { return _name; } set { _name = value; } }
        public List<BelridorAction> actions { get { return _actions; } set { _actions = value; } }
        #endregion public_fields
        /// <summary>
        /// Leaves both name and actions null. An instance made only through this constructor has no
        /// action list.
        /// </summary>
        public BelridorButtonSuper() {
        }
    }

    /// <summary>
    /// A keypad button entry, with the engraving and the other button settings read from its
    /// attributes.
    /// </summary>
    public class BelridorButton: BelridorButtonSuper {

        #region private fields

        private string _primary_action;

        private string _button_type;

        private string _scene_saver;

        private string _cycle_dim;

        private string _double_tap;

        private string _stop_moving;

        private string _program_id;

        private string _led_logic;

        private string _reverse_led_logic;

        private string _engraving;

        #endregion private fields

        #region public fields

        public string primary_action { get { return _primary_action; } set { _primary_action = value; } }

        public string button_type { get { return _button_type; } set { _button_type = value; } }

        public string scene_saver { get { return _scene_saver; } set { _scene_saver = value; } }

        public string cycle_dim { get { return _cycle_dim; } set { _cycle_dim = value; } }

        public string double_tap { get { return _double_tap; } set { _double_tap = value; } }

        public string stop_moving { get { return _stop_moving; } set { _stop_moving = value; } }

        public string program_id { get { return _program_id; } set { _program_id = value; } }

        public string led_logic { get { return _led_logic; } set { _led_logic = value; } }

        public string reverse_led_logic { get { return _reverse_led_logic; } set { _reverse_led_logic = value; } }

        public string engraving { get { return _engraving; } set { _engraving = value; } }

        #endregion public fields

        /// <summary>
        /// Every attribute is optional. A missing attribute leaves its field null, and all values
        /// are kept as raw strings with no parsing. Each direct Actions child becomes one
        /// BelridorAction.
        /// </summary>
        public BelridorButton(XmlNode button) {
            // The list is created before the null check, so actions is never null, even for a null
            // node.
            _actions = new List<BelridorAction>();
            if (button != null)
            {
                XmlAttribute xatt = button.Attributes["Name"];
                if (xatt != null) {
                    _name = xatt.Value;
                }

                xatt = button.Attributes["ButtonType"];
                if (xatt != null)
                {
                    _button_type = xatt.Value;
                }
                xatt = button.Attributes["Engraving"];
                if (xatt != null)
                {
                    _engraving = xatt.Value;
                }
                xatt = button.Attributes["PrimaryActionType"];
                if (xatt != null) {
                    _primary_action = xatt.Value;
                }
                xatt = button.Attributes["SceneSaver"];
                if (xatt != null) {
                    _scene_saver = xatt.Value;
                }
                xatt = button.Attributes["CycleDim"];
                if (xatt != null) {
                    _cycle_dim = xatt.Value;
                }
                xatt = button.Attributes["AllowDoubleTap"];
                if (xatt != null) {
                    _double_tap = xatt.Value;
                }
                xatt = button.Attributes["StopIfMoving"];
                if (xatt != null) {
                    _stop_moving = xatt.Value;
                }
                xatt = button.Attributes["ProgrammingModelID"];
                if (xatt != null) {
                    _program_id = xatt.Value;
                }
                xatt = button.Attributes["LedLogic"];
                if (xatt != null) {
                    _led_logic = xatt.Value;
                }
                xatt = button.Attributes["ReverseLedLogic"];
                if (xatt != null) {
                    _reverse_led_logic = xatt.Value;
                }
                // The match on "Actions" is case-sensitive, unlike the case-insensitive check in
                // BelridorComponent that chose this node.
                for (var child = button.FirstChild; child != null; child = child.NextSibling) {
                    if (child.Name == "Actions") {
                        var action = new BelridorAction(child);
                        _actions.Add(action);
                    }
                }
            }
        }

    }

    /// <summary>
    /// A CCI entry carrying the same settings as a button, apart from name and engraving.
    /// </summary>
    public class BelridorCCI : BelridorButtonSuper {

        #region private fields

        private string _primary_action;

        private string _button_type;

        private string _scene_saver;

        private string _cycle_dim;

        private string _double_tap;

        private string _stop_moving;

        private string _program_id;

        private string _led_logic;

        private string _reverse_led_logic;

        #endregion private fields

        #region public fields

        public string primary_action { get { return _primary_action; } set { _primary_action = value; } }

        public string button_type { get { return _button_type; } set { _button_type = value; } }

        public string scene_saver { get { return _scene_saver; } set { _scene_saver = value; } }

        public string cycle_dim { get { return _cycle_dim; } set { _cycle_dim = value; } }

        public string double_tap { get { return _double_tap; } set { _double_tap = value; } }

        public string stop_moving { get { return _stop_moving; } set { _stop_moving = value; } }

        public string program_id { get { return _program_id; } set { _program_id = value; } }

        public string led_logic { get { return _led_logic; } set { _led_logic = value; } }

        public string reverse_led_logic { get { return _reverse_led_logic; } set { _reverse_led_logic = value; } }

        #endregion public fields

        /// <summary>
        /// Attributes mirror BelridorButton, except that Name and Engraving are not read, so name
        /// stays null for a CCI. Only Actions elements that have at least one child are turned into
        /// actions.
        /// </summary>
        public BelridorCCI(XmlNode buttoncci) {
            // As in BelridorButton, the list exists even when the node is null.
            _actions = new List<BelridorAction>();
            if (buttoncci != null) {
                if (buttoncci.Attributes["ButtonType"] != null) {
                    _button_type = buttoncci.Attributes["ButtonType"].Value;
                }
                if (buttoncci.Attributes["PrimaryActionType"] != null) {
                    _primary_action = buttoncci.Attributes["PrimaryActionType"].Value;
                }
                if (buttoncci.Attributes["SceneSaver"] != null) {
                    _scene_saver = buttoncci.Attributes["SceneSaver"].Value;
                }
                if (buttoncci.Attributes["CycleDim"] != null) {
                    _cycle_dim = buttoncci.Attributes["CycleDim"].Value;
                }
                if (buttoncci.Attributes["AllowDoubleTap"] != null) {
                    _double_tap = buttoncci.Attributes["AllowDoubleTap"].Value;
                }
                if (buttoncci.Attributes["StopIfMoving"] != null) {
                    _stop_moving = buttoncci.Attributes["StopIfMoving"].Value;
                }
                if (buttoncci.Attributes["LedLogic"] != null) {
                    _led_logic = buttoncci.Attributes["LedLogic"].Value;
                }
                if (buttoncci.Attributes["ProgrammingModelID"] != null) {
                    _program_id = buttoncci.Attributes["ProgrammingModelID"].Value;
                }
                if (buttoncci.Attributes["ReverseLedLogic"] != null) {
                    _reverse_led_logic = buttoncci.Attributes["ReverseLedLogic"].Value;
                }
                for (var child = buttoncci.FirstChild; child != null; child = child.NextSibling) {
                    if (child.Name == "Actions" && child.FirstChild != null) {
                        BelridorAction act = new BelridorAction(child);
                        _actions.Add(act);
                        child = child.NextSibling ?? child;
                    }
                }
            }
        }
    }

    /// <summary>
    /// An LED entry with a programming model id and a reverse-logic flag. It never receives a name.
    /// </summary>
    public class BelridorLED : BelridorButtonSuper {

        #region private fields

        private string _program_model;

        private string _reverse_logic;

        #endregion private fields

        #region public fields

        public string program_model { get { return _program_model; } set { _program_model = value; } }

        public string reverse_logic { get { return _reverse_logic; } set { _reverse_logic = value; } }

        #endregion public fields

        /// <summary>
        /// Reads the attribute spelled "isReverseLogic" (lowercase first letter) and
        /// ProgrammingModelID. No Name attribute is read, so name stays null.
        /// </summary>
        public BelridorLED(XmlNode buttonled) {
            _actions = new List<BelridorAction>();
            if (buttonled != null) {
                XmlAttribute xatt = buttonled.Attributes["isReverseLogic"];
                if (xatt != null) {
                    _reverse_logic = xatt.Value;
                }
                xatt = buttonled.Attributes["ProgrammingModelID"];
                if (xatt != null) {
                    _program_model = xatt.Value;
                }
                for (var child = buttonled.FirstChild; child != null; child = child.NextSibling) {
                    // Unlike BelridorCCI, an empty Actions element is still turned into an action,
                    // which then has no presets.
                    if (child.Name == "Actions") {
                        BelridorAction action = new BelridorAction(child);
                        _actions.Add(action);
                        child = child.NextSibling ?? child;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A scene controller entry that reads no attributes of its own and only collects actions.
    /// </summary>
    public class BelridorSceneController : BelridorButtonSuper {

        #region private field

        string attr;

        private string _program_model;

        private string _reverse_logic;

        #endregion private fields

        #region public fields

        public string program_model { get { return _program_model; } set { _program_model = value; } }

        public string reverse_logic { get { return _reverse_logic; } set { _reverse_logic = value; } }

        #endregion public fields

        /// <summary>
        /// As in the other entry kinds, the action list exists even when the node is null.
        /// </summary>
        public BelridorSceneController(XmlNode scenecontroller) {
            _actions = new List<BelridorAction>();
            if (scenecontroller != null) {
                for (var child = scenecontroller.FirstChild; child != null; child = child.NextSibling) {
                    if (child.Name == "Actions") {
                        // This inner loop only tests that the Actions element has at least one
                        // child. It breaks after the first pass, so each non-empty Actions element
                        // yields exactly one action. That action is built from the Actions element
                        // itself, not from the child.
                        for (var subchild = child.FirstChild; subchild != null; subchild = subchild.NextSibling) {
                            BelridorAction action = new BelridorAction(child);
                            _actions.Add(action);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// An action's name and type, plus the presets found under the Actions element it was built
    /// from.
    /// </summary>
    public class BelridorAction {

        #region private fields

        string _name_action;
        string _type_action;


        private List<BelridorPreset> _presets;

        #endregion private fields

        /// <summary>
        /// Leaves presets null, so callers using this constructor must assign the list before
        /// adding to it.
        /// </summary>
        public BelridorAction() {
        }

        /// <summary>
        /// Expects the Actions element, not a single Action. Unlike the other parsing constructors
        /// it has no null check, so a null node throws NullReferenceException at the first
        /// FirstChild access.
        /// </summary>
        public BelridorAction(XmlNode action) {
            _presets = new List<BelridorPreset>();
            // Name and ActionType are overwritten for each child, while presets from every child
            // are collected into one list. For example, two Action children named "A" and "B",
            // each with one Preset, give name_action "B" and two presets.
            for (var child = action.FirstChild; child != null; child = child.NextSibling) {
                XmlAttribute xatt = child.Attributes["Name"];
                if (xatt != null) {
                    _name_action = xatt.Value;
                }
                xatt = child.Attributes["ActionType"];
                if (xatt != null) {
                    _type_action = xatt.Value;
                }
                // Presets are taken from a Presets element directly under each child, and only its
                // Preset children are turned into BelridorPreset objects.
                for (var subchild = child.FirstChild; subchild != null; subchild = subchild.NextSibling) {
                    if (subchild.Name == "Presets") {
                        for (var subsubchild = subchild.FirstChild; subsubchild != null; subsubchild = subsubchild.NextSibling) {
                            if (subsubchild.Name == "Preset") {
                                var preset = new BelridorPreset(subsubchild);
                                _presets.Add(preset);
                            }
                        }
                    }
                }
            }
        }

        public string name_action { get { return _name_action; } set { _name_action = value; } }

        public string type_action { get { return _type_action; } set { _type_action = value; } }

        public List<BelridorPreset> presets { get { return _presets; } set { _presets = value; } }
    }

    /// <summary>
    /// One assignment inside a preset. The two assignment attributes and five values from child
    /// elements are all kept as text.
    /// </summary>
    public class BelridorPresetAssignment {

        #region private fields

        private string _name;
        private string _type;
        private string _delay;
        private string _fade;
        private string _level;
        private string _id;
        private string _number;


        #endregion private fields

        #region public fields

        public string name { get { return _name; } set { _name = value; } }
        public string type { get { return _type; } set { _type = value; } }
        public string delay { get { return _delay; } set { _delay = value; } }
        public string fade { get { return _fade; } set { _fade = value; } }
        public string level { get { return _level; } set { _level = value; } }
        public string id { get { return _id; } set { _id = value; } }
        public string number { get { return _number; } set { _number = value; } }
        #endregion public fields

        /// <summary>
        /// A null node leaves every field null. Otherwise the two Assignment attributes are read
        /// first, then the child elements.
        /// </summary>
        public BelridorPresetAssignment(XmlNode presetassignment) {
            if (presetassignment != null) {
                XmlAttribute xatt = presetassignment.Attributes["AssignmentName"];
                if (xatt != null) {
                    _name = xatt.Value;
                }
                xatt = presetassignment.Attributes["AssignmentType"];
                if (xatt != null) {
                    _type = xatt.Value;
                }
                var child = presetassignment.FirstChild;
                // Every branch, including default, advances to the next sibling, so each direct
                // child is visited once and the loop ends after the last one. A repeated element
                // name overwrites the earlier value, and unknown names are ignored. InnerText
                // joins the text of any nested nodes, so <Level>75</Level> stores the string "75".
                while (child != null) {
                    
                    switch (child.Name) {
                        case "Delay":
                            _delay = child.InnerText;
                            child = child.NextSibling;
                            break;
                        case "Number":
                            _number = child.InnerText;
                            child = child.NextSibling;
                            break;
                        case "Fade":
                            _fade = child.InnerText;
                            child = child.NextSibling;
                            break;
                        case "Level":
                            _level = child.InnerText;
                            child = child.NextSibling;
                            break;
                        case "IntegrationID":
                            _id = child.InnerText;
                            child = child.NextSibling;
                            break;
                        default:
                            child = child.NextSibling;
                            break;
                    }
                }
            }
        }
    }
}

/*
 * Models one bridge light or light group as an editor element that links it to bus group
 * addresses, loads and saves it as XML, and controls what the property grid shows. init reads a
 * saved node and binds the runtime HueLight or HueGroup through parent.bridge;
 * SearchCorrespondingElement repeats that binding later from the stored IDs, and updateNode writes
 * the node back, with updateNodeForServer adding communication-object indices on top. The
 * simulateType setter decides which read and feedback groups exist and sets the unused ones to
 * null. updateProperties, called from several setters, switches grid visibility to match the
 * element type, the mode and the gateway flag. The light, light_ID, light_UID, group and group_ID
 * setters keep the bound object, the stored IDs and the label in step, and some of them ask the
 * user through a modal message box.
 */
using System;

using System.ComponentModel;
using System.Reflection;

using Newtonsoft.Json;

using System.Drawing;
using System.Drawing.Design;

using System.Runtime.Serialization.Formatters.Binary;

using commComponents;
using commComponents.GlobalizedPropertyGrid;

using System.Windows.Forms;

using System.Xml;
using Utils;
using sysComponents.Hue;

namespace sysComponents
{
    /// <summary>
    /// One light or light group of the bridge, linked to bus group addresses. The simulate type
    /// decides which of the group-address properties exist, which are shown in the property grid
    /// and which get saved.
    /// </summary>
    public class SysGatewayHueElement : CollectibleObject
    {
        /// <summary>
        /// Display label, saved as the "label" attribute. The light and group setters overwrite it
        /// only under the renaming rule described at those setters, so a label typed in the grid
        /// survives a change of light or group.
        /// </summary>
        private string _name;
        /// <summary>
        /// Saved as the "index" attribute. init reads it with int.Parse, so of all the attributes
        /// it is the one a saved node cannot lack.
        /// </summary>
        private int    _index;

        /// <summary>
        /// Chooses between the light fields and the group fields. init, SearchCorrespondingElement,
        /// updateNode and updateProperties each branch on it, and for a given value only one of the
        /// two bindings is read, written or shown.
        /// </summary>
        private SysGatewayHueElementType _elementType;


        /// <summary>
        /// Runtime links into the bridge model. They are not serialized; only the IDs below are
        /// saved, and they are bound again through init or SearchCorrespondingElement.
        /// </summary>
        [JsonIgnore]
        private HueLight _light;
        [JsonIgnore]
        private HueGroup _group;

        /// <summary>
        /// -1 means no light is selected. The light_UID setter uses 0 instead when it accepts a
        /// light the bridge does not know.
        /// </summary>
        private int _light_ID;
        /// <summary>
        /// When this is non-empty it takes precedence over _light_ID while binding, in both init
        /// and SearchCorrespondingElement.
        /// </summary>
        private string _light_UID;

        /// <summary>
        /// -1 means no group is selected.
        /// </summary>
        private int _group_ID;


        /// <summary>
        /// Selects which group addresses exist and are visible, and which colour settings
        /// updateNode writes. init assigns this field directly, so the group-clearing logic of the
        /// simulateType setter never runs while loading.
        /// </summary>
        private SysGatewayHueElementSimulate _simulateType;

        /// <summary>
        /// Starts as the default Color. It is written to XML only in the two colour modes, where it
        /// is converted to hue, saturation and brightness.
        /// </summary>
        private Color _start_color;
        /// <summary>
        /// Held in kelvin, kept between 2000 and 10000 by the property setter. The XML holds the
        /// reciprocal scaled by 1,000,000, not kelvin (see init and updateNode).
        /// </summary>
        private int _color_temperature = 3000;

        /// <summary>
        /// Saved only in the white and colour modes. init reads it only when the attribute exists,
        /// so for a node saved in any other mode a reload keeps whatever value the element already
        /// held.
        /// </summary>
        private bool _force_color = false;


        /// <summary>
        /// When false, the property grid hides every bus group-address property. The addresses are
        /// still saved.
        /// </summary>
        private bool _use_knx_gateway = false;

        /// <summary>
        /// Any of these group fields may be null after simulateType changes, because that setter
        /// clears the groups the mode does not use. Every consumer below checks for null.
        /// </summary>
        private KnxReadGroup _knx_on_off_group;
        private KnxReadGroup _knx_dimm_group;
        private KnxWriteGroup _knx_on_off_fb_group;

        private KnxReadGroup _knx_value_group;
        private KnxWriteGroup _knx_value_fb_group;

        private KnxReadGroup _knx_temperature_group;
        private KnxWriteGroup _knx_temperature_fb_group;

        private KnxReadGroup _knx_R_group;
        private KnxWriteGroup _knx_R_group_feedback;

        private KnxReadGroup _knx_G_group;
        private KnxWriteGroup _knx_G_group_feedback;

        private KnxReadGroup _knx_B_group;
        private KnxWriteGroup _knx_B_group_feedback;

        /// <summary>
        /// Saved in every mode as its integer value under "dimm_curve". init casts the number back
        /// and does not check the range.
        /// </summary>
        private SysGatewayHueDimmCurve _dimm_curve;

        /// <summary>
        /// Decides whether minimum_dimm_value applies. It starts true, and init sets it back to
        /// true when the attribute is missing.
        /// </summary>
        private bool _turnoff_with_dimm = true;
        /// <summary>
        /// Only used when _turnoff_with_dimm is false. That is the only case in which the grid
        /// shows it.
        /// </summary>
        private byte _minimum_dimm_value;


        /// <summary>
        /// Communication objects exported to the server by updateNodeForServer. Only their _index
        /// is written.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _on_off_comm_obj;
        [JsonIgnore]
        public CommunicationObject _dimm_comm_obj;
        [JsonIgnore]
        public CommunicationObject _value_comm_obj;

        [JsonIgnore]
        public CommunicationObject _temperature_comm_obj;

        [JsonIgnore]
        public CommunicationObject _R_comm_obj;
        [JsonIgnore]
        public CommunicationObject _G_comm_obj;
        [JsonIgnore]
        public CommunicationObject _B_comm_obj;

        public bool used_in_ui = false;

        /// <summary>
        /// Rebuilt by readMainCommObjFromXml with only _index set. No other members are filled in.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _main_comm_object;

        /// <summary>
        /// Owner of this element and the source of the bridge for every light and group lookup.
        /// init and SearchCorrespondingElement use it without checking for null, while the ID
        /// setters do nothing when it is null.
        /// </summary>
        [JsonIgnore]
        public SysGatewayHue _parent;

        /// <summary>
        /// Returns a resource text and reads no state of the element.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysGatewayHueElement.default_name;
        }

        /// <summary>
        /// Starts with an empty read/write group for every channel, so a new element has no null
        /// groups until simulateType is assigned.
        /// </summary>
        public SysGatewayHueElement()
            :base()
        {
            // The label starts from the object_default_label resource, which is a different entry
            // from the default_name that GetDefaultName returns.
            _name = Resources.SysGatewayHueElement.object_default_label;

            // Each group is built with the same constructor argument that init and the
            // simulateType setter use for empty groups. _light_ID and _group_ID are not assigned
            // here, so they stay 0 rather than the -1 "none" marker until init or a setter writes
            // them.
            _knx_on_off_group = new KnxReadGroup(true);
            _knx_dimm_group = new KnxReadGroup(true);
            _knx_on_off_fb_group = new KnxWriteGroup(true);

            _knx_value_group = new KnxReadGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);

            _knx_temperature_group = new KnxReadGroup(true);
            _knx_temperature_fb_group = new KnxWriteGroup(true);

            _knx_R_group = new KnxReadGroup(true);
            _knx_R_group_feedback = new KnxWriteGroup(true);

            _knx_G_group = new KnxReadGroup(true);
            _knx_G_group_feedback = new KnxWriteGroup(true);

            _knx_B_group = new KnxReadGroup(true);
            _knx_B_group_feedback = new KnxWriteGroup(true);
        }

        /// <summary>
        /// The copy shares the parent, light and group instances with this element. They are
        /// reassigned after base.Clone rather than copied.
        /// </summary>
        public SysGatewayHueElement Clone()
        {
            // The base class makes the copy. The references are then assigned through the
            // properties, not the fields, so a non-null light also rewrites the copy's _light_ID
            // and _light_UID from that light, and the light and group renaming rule is applied to
            // the copy's label.
            SysGatewayHueElement res = (SysGatewayHueElement)base.Clone();

            res.parent = this.parent;

            res.light = this.light;
            res.group = this.group;

            return res;
        }

        /// <summary>
        /// Loads from an element written by updateNode. parent and parent.bridge must already be
        /// set, because light and group lookups go through them. A missing or non-numeric "index"
        /// throws. Other missing numeric attributes fall back to 0 or -1.
        /// </summary>
        public void init(XmlNode node)
        {
            // The cast requires an XmlElement; any other kind of node makes it throw before any
            // field is changed.
            XmlElement root = (XmlElement)node;

            // GetAttribute returns an empty string for a missing attribute, so a node without
            // "label" gives an empty name. The light and group setters later treat that as unnamed
            // and fill in the bound object's name.
            _name = root.GetAttribute("label");
            _index = int.Parse(root.GetAttribute("index"));

            int elType = 0;
            // TryParse leaves 0 on failure, so a missing or bad "element_type" loads as Light.
            int.TryParse(root.GetAttribute("element_type"), out elType);
            // The number is cast without a range check, so an undefined value is kept as it is.
            // Every value other than Light takes the group branch below.
            _elementType = (SysGatewayHueElementType)elType;

            if (_elementType == SysGatewayHueElementType.Light)
            {
                // Reset before reading so that values from an earlier load cannot leak into an
                // element reused for another node.
                _light_ID = -1;
                // Only the light fields are reset here. _group_ID and _group keep what they held,
                // and the group branch likewise leaves the light fields untouched, so an element
                // reused for a node of the other type carries stale values on the unused side.
                _light_UID = null;


                // A present but non-numeric light_ID ends as 0 and not -1, because TryParse writes
                // 0 when it fails.
                if (root.Attributes["light_ID"] != null)
                {
                    int.TryParse(root.Attributes["light_ID"].Value, out _light_ID);
                }

                // A lookup only happens when the light_UID attribute is present. With a UID-less
                // attribute the numeric ID is used instead; without the attribute _light stays as
                // it was.
                if (root.Attributes["light_UID"] != null)
                {
                    _light_UID = root.Attributes["light_UID"].Value;

                    if (!string.IsNullOrEmpty(_light_UID))
                    {
                        // The UID lookup wins even when light_ID is also present. For example, a
                        // node with light_ID "3" and a non-empty light_UID binds by UID and keeps
                        // 3 only as the stored ID.
                        _light = parent.bridge.getLightByUID(_light_UID);
                    }
                    else
                        if (_light_ID != -1)
                            _light = parent.bridge.getLightByID(_light_ID);
                }
                
            }
            else // ELEMENT type is a GROUP
            {
                // Resetting first makes a missing group_ID give -1 and skip the lookup. A
                // non-numeric value gives 0 through TryParse, and that is then looked up as group
                // 0.
                _group_ID = -1;

                if (root.Attributes["group_ID"] != null)
                {
                    int.TryParse(root.Attributes["group_ID"].Value, out _group_ID);
                }

                // With -1 no lookup happens and _group keeps whatever reference it held before
                // this call.
                if (_group_ID != -1)
                    _group = parent.bridge.getGroupByID(_group_ID);
            }

            int elSim = 0;
            int.TryParse(root.GetAttribute("simulateType"), out elSim);
            // A missing or non-numeric simulateType loads as the enum value 0.
            _simulateType = (SysGatewayHueElementSimulate)elSim;

            // The colour is three comma-separated integers in H,S,B order, the hue scaled by 255 as
            // updateNode writes it. Any other count is ignored and the colour is left unchanged. A
            // non-numeric part makes int.Parse throw.
            if (root.Attributes["start_color"] != null)
            {
                // StringSplitOptions.None keeps empty parts. "1,,2" therefore still splits into
                // three parts and then throws in int.Parse on the empty middle one.
                string[] val = root.Attributes["start_color"].Value.Split(new string[] { "," }, StringSplitOptions.None);

                if (val.Length == 3)
                {
                    // The first part is divided by 255 to undo the scaling done by updateNode. For
                    // "510,100,200", HSBColor receives 2 as hue, 100 as saturation and 200 as
                    // brightness.
                    _start_color = new HSBColor(int.Parse(val[0]) / 255f, int.Parse(val[1]), int.Parse(val[2])).Color;
                }

            }

            if (root.Attributes["color_temperature"] != null)
            {
                string tempTemp = root.Attributes["color_temperature"].Value;

                // Converts between the stored reciprocal and kelvin. For example, 333 in the file
                // becomes 1000000/333 = 3003 K, and saving 3000 K writes 333. The conversion
                // truncates, so values can shift by a few kelvin over a save/load cycle.
                if (!string.IsNullOrEmpty(tempTemp))
                {
                    int.TryParse(tempTemp, out _color_temperature);
                    // The result is written straight into the field, so the 2000..10000 clamp of
                    // the color_temperature setter does not apply. A stored "1000" loads as
                    // 1000000/1000 = 1000 K.
                    _color_temperature = (int)(1000000.0 / _color_temperature);
                }
            }


            if (root.Attributes["force_color"] != null)
            {
                // Booleans are accepted either as "1" or as bool.TrueString ("True"). Any other
                // text reads as false.
                _force_color = root.Attributes["force_color"].Value == "1" || root.Attributes["force_color"].Value == bool.TrueString;
            }

            // Set to the default before reading so that a missing attribute gives false instead of
            // keeping a previous value.
            _use_knx_gateway = false;

            string tempAttrVal = root.GetAttribute("use_knx_gateway");

            if (!string.IsNullOrEmpty(tempAttrVal))
            {
                // Only the exact texts "1" and "True" count. A lower-case "true" does not equal
                // bool.TrueString and reads as false.
                _use_knx_gateway = (tempAttrVal == "1" || tempAttrVal == bool.TrueString);
            }



            tempAttrVal = root.GetAttribute("turnoff_with_dimm");

            // Defaults to true when the attribute is absent, which matches the field initializer.
            _turnoff_with_dimm = true;

            if (!string.IsNullOrEmpty(tempAttrVal))
            {
                _turnoff_with_dimm = (tempAttrVal == "1" || tempAttrVal == bool.TrueString);
            }
            
            

            // Unlike the flags above, this value is not reset first. A missing or non-numeric
            // minimum_dimm_value keeps the value the element already had.
            tempAttrVal = root.GetAttribute("minimum_dimm_value");

            if (!string.IsNullOrEmpty(tempAttrVal))
            {
                int tempValue = 0;

                if (int.TryParse(tempAttrVal, out tempValue))
                {
                    // The cast keeps only the low byte, so 300 in a file would load as 44.
                    _minimum_dimm_value = (byte)tempValue;
                }
            }

            // Same pattern as the minimum dim value: a missing or non-numeric dimm_curve keeps the
            // current curve.
            tempAttrVal = root.GetAttribute("dimm_curve");

            if (!string.IsNullOrEmpty(tempAttrVal))
            {
                int tempValue = 0;

                if (int.TryParse(tempAttrVal, out tempValue))
                {
                    // The number is cast without checking, so an undefined value loads as that raw
                    // enum value.
                    _dimm_curve = (SysGatewayHueDimmCurve)tempValue;
                }
            }



            // Every group is rebuilt, so after init none of them is null, even those the simulate
            // type does not use. An empty attribute gives an empty group.
            if (!string.IsNullOrEmpty(root.GetAttribute("knx_on_off_group")))
            {
                // A non-empty attribute is passed to the group's string constructor, which parses
                // the address text. The same pattern repeats for every channel below, with command
                // groups built as KnxReadGroup and feedback groups as KnxWriteGroup.
                _knx_on_off_group = new KnxReadGroup(true, root.GetAttribute("knx_on_off_group"));
            }
            else
                _knx_on_off_group = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_dimm_group")))
            {
                _knx_dimm_group = new KnxReadGroup(true, root.GetAttribute("knx_dimm_group"));
            }
            else
                _knx_dimm_group = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_on_off_fb_group")))
            {
                _knx_on_off_fb_group = new KnxWriteGroup(true, root.GetAttribute("knx_on_off_fb_group"));
            }
            else
                _knx_on_off_fb_group = new KnxWriteGroup(true);



            // The value and temperature groups are rebuilt even in modes that do not use them. An
            // element loaded in an on/off mode therefore still holds value and temperature groups,
            // and updateNode writes them back because they are not null.
            if (!string.IsNullOrEmpty(root.GetAttribute("knx_value_group")))
            {
                _knx_value_group = new KnxReadGroup(true, root.GetAttribute("knx_value_group"));
            }
            else
                _knx_value_group = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_value_fb_group")))
            {
                _knx_value_fb_group = new KnxWriteGroup(true, root.GetAttribute("knx_value_fb_group"));
            }
            else
                _knx_value_fb_group = new KnxWriteGroup(true);



            if (!string.IsNullOrEmpty(root.GetAttribute("knx_temperature_group")))
            {
                _knx_temperature_group = new KnxReadGroup(true, root.GetAttribute("knx_temperature_group"));
            }
            else
                _knx_temperature_group = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_temperature_fb_group")))
            {
                _knx_temperature_fb_group = new KnxWriteGroup(true, root.GetAttribute("knx_temperature_fb_group"));
            }
            else
                _knx_temperature_fb_group = new KnxWriteGroup(true);



            // The R, G and B groups follow the same rule. After a load they exist, and are saved
            // again, even when the mode is not an RGB mode.
            if (!string.IsNullOrEmpty(root.GetAttribute("knx_R_group")))
            {
                _knx_R_group = new KnxReadGroup(true, root.GetAttribute("knx_R_group"));
            }
            else
                _knx_R_group = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_R_group_feedback")))
            {
                _knx_R_group_feedback = new KnxWriteGroup(true, root.GetAttribute("knx_R_group_feedback"));
            }
            else
                _knx_R_group_feedback = new KnxWriteGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_G_group")))
            {
                _knx_G_group = new KnxReadGroup(true, root.GetAttribute("knx_G_group"));
            }
            else
                _knx_G_group = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_G_group_feedback")))
            {
                _knx_G_group_feedback = new KnxWriteGroup(true, root.GetAttribute("knx_G_group_feedback"));
            }
            else
                _knx_G_group_feedback = new KnxWriteGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_B_group")))
            {
                _knx_B_group = new KnxReadGroup(true, root.GetAttribute("knx_B_group"));
            }
            else
                _knx_B_group = new KnxReadGroup(true);

            if (!string.IsNullOrEmpty(root.GetAttribute("knx_B_group_feedback")))
            {
                _knx_B_group_feedback = new KnxWriteGroup(true, root.GetAttribute("knx_B_group_feedback"));
            }
            else
                _knx_B_group_feedback = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Kept separate from init so the caller can read the main communication object index on
        /// its own. The element is replaced only when the attribute parses as an int.
        /// </summary>
        public void readMainCommObjFromXml(XmlNode node)
        {
            // As in init, the node must be an XmlElement.
            XmlElement root = (XmlElement)node;

            int temp;
            // GetAttributeAsInt comes from Utils. Only a true result replaces the object;
            // otherwise any earlier _main_comm_object stays, and updateNodeForServer writes its
            // index as before.
            if (root.GetAttributeAsInt("main_comm_obj", out temp) == true)
            {
                // The new object carries only the index, which is the only member
                // updateNodeForServer reads from it.
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = temp;
            }
        }

        /// <summary>
        /// Rebinds _light or _group from the saved IDs, for example after the bridge content has
        /// been reloaded. The reference is cleared first, so an ID the bridge no longer has leaves
        /// it null and does not keep a stale object.
        /// </summary>
        public void SearchCorrespondingElement()
        {
            // Unlike init, this binds the light from _light_ID even when _light_UID is empty,
            // because it works from the fields rather than from the attributes a file held.
            if (_elementType == SysGatewayHueElementType.Light)
            {
                _light = null;

                if (!string.IsNullOrEmpty(_light_UID))
                    _light = parent.bridge.getLightByUID(_light_UID);
                else
                    if (_light_ID != -1)
                        _light = parent.bridge.getLightByID(_light_ID);
            }
            else // ELEMENT type is a GROUP
            {
                _group = null;

                // An element whose _group_ID was never written holds 0, not -1, so this looks it
                // up as group 0.
                if (_group_ID != -1)
                    _group = parent.bridge.getGroupByID(_group_ID);
            }
        }

        /// <summary>
        /// Shows or hides grid properties by writing the private "browsable" field of each
        /// property's BrowsableAttribute through reflection. TypeDescriptor caches these attribute
        /// instances per type, so the change applies to every element of this type shown in a grid.
        /// It also depends on the framework's private field name.
        /// </summary>
        public void updateProperties()
        {
            // Each property named below must carry its own explicit [Browsable] attribute. Without
            // one, the collection can return a shared default attribute instance, and changing
            // that would affect unrelated properties. A misspelled name gives null and throws.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

            // Light and group properties are mutually exclusive, and both follow _elementType.
            BrowsableAttribute browsAttr = (BrowsableAttribute)props["light"].Attributes[typeof(BrowsableAttribute)];
            browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(browsAttr, _elementType == SysGatewayHueElementType.Light);

            // light_ID and light_UID follow the same rule as light, so a group element shows
            // neither ID field.
            browsAttr = (BrowsableAttribute)props["light_ID"].Attributes[typeof(BrowsableAttribute)];
            browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(browsAttr, _elementType == SysGatewayHueElementType.Light);

            browsAttr = (BrowsableAttribute)props["light_UID"].Attributes[typeof(BrowsableAttribute)];
            browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(browsAttr, _elementType == SysGatewayHueElementType.Light);

            // The group properties test for Group explicitly. An element type that is neither
            // Light nor Group therefore hides both the light and the group properties.
            browsAttr = (BrowsableAttribute)props["group"].Attributes[typeof(BrowsableAttribute)];
            browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(browsAttr, _elementType == SysGatewayHueElementType.Group);

            browsAttr = (BrowsableAttribute)props["group_ID"].Attributes[typeof(BrowsableAttribute)];
            browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(browsAttr, _elementType == SysGatewayHueElementType.Group);



            // This must be run again whenever _simulateType, _use_knx_gateway or
            // _turnoff_with_dimm changes. Their setters call it, but direct field writes, as in
            // init, do not.
            switch (_simulateType)
            {
                // Each of the five cases below sets the same nineteen properties, so switching
                // modes leaves none of them with a visibility from the previous mode. A simulate
                // value outside these cases changes none of them and keeps the previous state.
                case SysGatewayHueElementSimulate.on_off_white:
                case SysGatewayHueElementSimulate.dimmer_white:

                    // In both white modes the fixed colour temperature and force_color are offered
                    // and the start colour is not. None of these three depends on the gateway
                    // flag.
                    browsAttr = (BrowsableAttribute)props["color_temperature"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, true);

                    browsAttr = (BrowsableAttribute)props["start_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["force_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, true);



                    // The on/off command and feedback groups are shown in every mode whenever the
                    // gateway is used.
                    browsAttr = (BrowsableAttribute)props["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);


                    
                    // The dimming and value groups, together with the dim-curve settings, belong
                    // only to the dimmer variant of this white/colour pair. The on/off variant
                    // hides them.
                    bool visible = _use_knx_gateway && (_simulateType == SysGatewayHueElementSimulate.dimmer_white);

                    browsAttr = (BrowsableAttribute)props["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    browsAttr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    browsAttr = (BrowsableAttribute)props["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    // The temperature and R/G/B groups stay hidden in both white modes, whatever
                    // the gateway flag is.
                    browsAttr = (BrowsableAttribute)props["knx_temperature_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_temperature_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);



                    browsAttr = (BrowsableAttribute)props["knx_R_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_R_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_G_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_G_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_B_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_B_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    // The dim curve and the turn-off choice share the dimmer-only visibility, so
                    // dimmer_white with the gateway on shows them and on_off_white never does.
                    browsAttr = (BrowsableAttribute)props["dimm_curve"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    browsAttr = (BrowsableAttribute)props["turnoff_with_dimm"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    browsAttr = (BrowsableAttribute)props["minimum_dimm_value"].Attributes[typeof(BrowsableAttribute)];
                    // The minimum dim value only matters when dimming to zero does not switch the
                    // light off.
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible && !_turnoff_with_dimm);
                    break;

                case SysGatewayHueElementSimulate.on_off_color:
                case SysGatewayHueElementSimulate.dimmer_color:

                    // The colour pair mirrors the white pair: the start colour is shown, the fixed
                    // colour temperature is hidden, and force_color is still shown.
                    browsAttr = (BrowsableAttribute)props["color_temperature"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["start_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, true);

                    browsAttr = (BrowsableAttribute)props["force_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, true);


                    // On/off groups again follow only the gateway flag.
                    browsAttr = (BrowsableAttribute)props["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);



                    // Same rule as the white case: only dimmer_color shows dimming and value
                    // groups.
                    visible = _use_knx_gateway && (_simulateType == SysGatewayHueElementSimulate.dimmer_color);

                    browsAttr = (BrowsableAttribute)props["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    browsAttr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    browsAttr = (BrowsableAttribute)props["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    // Temperature and R/G/B groups are hidden for both colour modes, as for the
                    // white ones.
                    browsAttr = (BrowsableAttribute)props["knx_temperature_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_temperature_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);



                    browsAttr = (BrowsableAttribute)props["knx_R_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_R_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_G_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_G_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_B_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_B_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["dimm_curve"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    browsAttr = (BrowsableAttribute)props["turnoff_with_dimm"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible);

                    browsAttr = (BrowsableAttribute)props["minimum_dimm_value"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, visible && !_turnoff_with_dimm);
                    break;

                // RGB is driven through the separate R, G and B groups. Dimming, value,
                // temperature and start-colour settings are hidden.
                case SysGatewayHueElementSimulate.RGB:
                    // RGB hides all three colour settings, so neither a start colour nor a fixed
                    // temperature can be edited in this mode.
                    browsAttr = (BrowsableAttribute)props["color_temperature"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["start_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["force_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);


                    browsAttr = (BrowsableAttribute)props["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);



                    // With the gateway on, RGB shows the on/off pair and the six R/G/B groups, and
                    // nothing for dimming, value or temperature.
                    browsAttr = (BrowsableAttribute)props["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_temperature_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_temperature_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);



                    browsAttr = (BrowsableAttribute)props["knx_R_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_R_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_G_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_G_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_B_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_B_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);



                    browsAttr = (BrowsableAttribute)props["dimm_curve"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["turnoff_with_dimm"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["minimum_dimm_value"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);
                    break;

                // Uses every channel: on/off, dim, value, temperature and R/G/B.
                case SysGatewayHueElementSimulate.RGB_TunableWhite:
                    // Both tunable modes also hide the fixed colour temperature, start colour and
                    // force_color, and show the temperature groups instead.
                    browsAttr = (BrowsableAttribute)props["color_temperature"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["start_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["force_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);


                    browsAttr = (BrowsableAttribute)props["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);



                    // Here the dimming, value and temperature groups depend only on the gateway
                    // flag, with no dimmer-variant test as in the white and colour pairs.
                    browsAttr = (BrowsableAttribute)props["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_temperature_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_temperature_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);



                    browsAttr = (BrowsableAttribute)props["knx_R_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_R_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_G_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_G_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_B_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_B_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);



                    // Worked case: with the gateway on and turnoff_with_dimm false, dimm_curve,
                    // turnoff_with_dimm and minimum_dimm_value are all shown. Setting
                    // turnoff_with_dimm to true hides only minimum_dimm_value.
                    browsAttr = (BrowsableAttribute)props["dimm_curve"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["turnoff_with_dimm"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["minimum_dimm_value"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway && !_turnoff_with_dimm);
                    break;

                // Uses on/off, dim, value and temperature. The R/G/B groups are hidden.
                case SysGatewayHueElementSimulate.TunableWhite:
                    // TunableWhite matches RGB_TunableWhite except that the six R/G/B groups stay
                    // hidden.
                    browsAttr = (BrowsableAttribute)props["color_temperature"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["start_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["force_color"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);


                    browsAttr = (BrowsableAttribute)props["knx_on_off_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);



                    browsAttr = (BrowsableAttribute)props["knx_dimm_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_temperature_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["knx_temperature_fb_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);



                    // R/G/B command and feedback groups are never shown for TunableWhite, even
                    // with the gateway on.
                    browsAttr = (BrowsableAttribute)props["knx_R_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_R_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_G_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_G_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_B_group"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);

                    browsAttr = (BrowsableAttribute)props["knx_B_group_feedback"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, false);



                    browsAttr = (BrowsableAttribute)props["dimm_curve"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["turnoff_with_dimm"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway);

                    browsAttr = (BrowsableAttribute)props["minimum_dimm_value"].Attributes[typeof(BrowsableAttribute)];
                    browsAttr.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(browsAttr, _use_knx_gateway && !_turnoff_with_dimm);
                    break;
            }  
        }

        /// <summary>
        /// Writes the element as XML. This is the format init reads, apart from the colour
        /// attributes, which depend on the mode.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            // Attributes are set on the element passed in. An attribute this call does not write,
            // such as light_ID when no light is bound, is not removed if the node already had it.
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            // The type and the mode are written as integers, which init casts back without a range
            // check.
            node.SetAttribute("element_type", ((int)_elementType).ToString());

            if (_elementType == SysGatewayHueElementType.Light)
            {
                // With no bound light the IDs are not written at all, so a reload gives -1 and no
                // UID.
                if(_light != null)
                {
                    // The ID and UID come from the bound light, not from _light_ID or _light_UID.
                    // An ID or UID accepted through the light_ID or light_UID setter without a
                    // matching light is therefore not saved, and after a reload the element has ID
                    // -1 and no UID.
                    node.SetAttribute("light_ID", _light.ID.ToString());
                    node.SetAttribute("light_UID", _light.UniqueID);
                }
            }
            else
            {
                // Same for groups: the ID is taken from _group, and nothing is written when no
                // group is bound.
                if (_group != null)
                    node.SetAttribute("group_ID", _group.ID.ToString());
                    
            }

            node.SetAttribute("simulateType", ((int)_simulateType).ToString());

            // Only the settings of the current mode are written. RGB, TunableWhite and
            // RGB_TunableWhite write neither colour temperature nor start colour, so a reload
            // keeps the field defaults for those.
            switch (_simulateType)
            {
                // The value is read from the field, so a temperature that init loaded below 2000 K
                // is saved back without being clamped.
                case SysGatewayHueElementSimulate.on_off_white:
                case SysGatewayHueElementSimulate.dimmer_white:

                    // Written as the reciprocal scaled by 1,000,000. For example, 3000 K is saved
                    // as "333". init reverses this.
                    node.SetAttribute("color_temperature", ((int)(1000000.0/_color_temperature)).ToString());


                    node.SetAttribute("force_color", _force_color ? "1" : "0");
                    break;

                case SysGatewayHueElementSimulate.on_off_color:
                case SysGatewayHueElementSimulate.dimmer_color:

                    // The start colour is split into hue, saturation and brightness to produce the
                    // H,S,B text that init parses.
                    HSBColor tempColor = HSBColor.FromColor(_start_color);

                    // The cast binds to H before the multiplication, so the hue is truncated and
                    // then scaled. An H of 2.6 gives 2 * 255 = 510, written as "510", which init
                    // divides back to 2.
                    node.SetAttribute("start_color", ((int)tempColor.H * 255d).ToString() + ","
                                                    + ((int)tempColor.S).ToString() + ","
                                                    + ((int)tempColor.B).ToString());


                    node.SetAttribute("force_color", (_force_color ? "1" : "0"));
                    break;

                // RGB writes no colour settings, and neither do the tunable modes, which have no
                // case here; force_color is therefore not saved for these three modes.
                case SysGatewayHueElementSimulate.RGB:
                    break;
            }

            // Null groups, meaning those cleared by the simulateType setter, are skipped. After a
            // reload they come back as empty groups.
            node.SetAttribute("use_knx_gateway", _use_knx_gateway ? "1" : "0");

            // The simulateType setter never clears the on/off pair, so these two are written in
            // every mode unless they were set to null through their properties.
            if (_knx_on_off_group != null)
                node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());

            if (_knx_on_off_fb_group != null)
                node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());



            if (_knx_dimm_group != null)
                node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());

            if (_knx_value_group != null)
                node.SetAttribute("knx_value_group", _knx_value_group.ToString());

            if (_knx_value_fb_group != null)
                node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());



            if (_knx_temperature_group != null)
                node.SetAttribute("knx_temperature_group", _knx_temperature_group.ToString());

            if (_knx_temperature_fb_group != null)
                node.SetAttribute("knx_temperature_fb_group", _knx_temperature_fb_group.ToString());

            // These three dimming settings are written in every mode, whether or not the mode
            // shows them.
            node.SetAttribute("turnoff_with_dimm", _turnoff_with_dimm ? "1" : "0");
            node.SetAttribute("minimum_dimm_value", Math.Min(_minimum_dimm_value, (byte)255).ToString());
            node.SetAttribute("dimm_curve", ((int)_dimm_curve).ToString());

            // The colour groups are present after init or in the RGB modes, and are absent after
            // the setter switched to a mode without them.
            if (_knx_R_group != null)
                node.SetAttribute("knx_R_group", _knx_R_group.ToString());

            if (_knx_R_group_feedback != null)
                node.SetAttribute("knx_R_group_feedback", _knx_R_group_feedback.ToString());



            if (_knx_G_group != null)
                node.SetAttribute("knx_G_group", _knx_G_group.ToString());

            if (_knx_G_group_feedback != null)
                node.SetAttribute("knx_G_group_feedback", _knx_G_group_feedback.ToString());



            if (_knx_B_group != null)
                node.SetAttribute("knx_B_group", _knx_B_group.ToString());

            if (_knx_B_group_feedback != null)
                node.SetAttribute("knx_B_group_feedback", _knx_B_group_feedback.ToString());
        }

        /// <summary>
        /// This is the server export: the editor XML plus the communication-object indices.
        /// updateNode must run first so the server element holds the full configuration.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            // updateNode fills in the editor attributes first, and the indices below are added to
            // the same element.
            updateNode(ref node);

            // Each communication object is written only when it is assigned. Its _index is the
            // only member read, and a null object leaves no attribute behind.
            if (_main_comm_object != null)
                node.SetAttribute("main_comm_obj", _main_comm_object._index.ToString());

            if (_on_off_comm_obj != null)
                node.SetAttribute("on_off_comm_obj", _on_off_comm_obj._index.ToString());

            if (_dimm_comm_obj != null)
                node.SetAttribute("dimm_comm_obj", _dimm_comm_obj._index.ToString());

            if (_value_comm_obj != null)
                node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());



            if (_temperature_comm_obj != null)
                node.SetAttribute("temperature_comm_obj", _temperature_comm_obj._index.ToString());


            if (_R_comm_obj != null)
                node.SetAttribute("R_comm_obj", _R_comm_obj._index.ToString());

            if (_G_comm_obj != null)
                node.SetAttribute("G_comm_obj", _G_comm_obj._index.ToString());

            if (_B_comm_obj != null)
                node.SetAttribute("B_comm_obj", _B_comm_obj._index.ToString());

        }

        #region public properties

        /// <summary>
        /// Hidden from the grid and excluded from JSON. Assigning it does not rebind the light or
        /// group; that needs init or SearchCorrespondingElement afterwards.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [PropertyOrder(1000)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysGatewayHue parent {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Not shown in the grid. The index is carried only through init and updateNode.
        /// </summary>
        [Browsable(false)]
        [IgnoreGridView]
        public int index {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Edited directly in the grid. The light and group setters may still replace it later when
        /// it equals the name of the previously bound light or group.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }



        [Browsable(true)]
        [PropertyOrder(30)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayHueElementType elementType {
            get { return _elementType; }

            // Changing the type only toggles which properties are visible. The light and group
            // bindings are kept.
            set {
                _elementType = value;

                // Only the light/group visibility depends on _elementType, but the whole
                // visibility table is recomputed.
                this.updateProperties();
            }
        }

        /// <summary>
        /// Edited through SysGatewayHueLightSelectionEditor and excluded from JSON. updateNode
        /// saves the choice as the bound light's ID and UID.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(40)]
        [TypeConverter(typeof(SysGatewayHueLightSelectionEditor))]
        [JsonIgnore]
        public HueLight light {
            get { return _light; }

            // Assigning null leaves the saved IDs unchanged. The name follows the new light only
            // when it is empty or still equals the old light's name, so a name the user typed is
            // kept.
            set
            {
                // The old light is kept so that its name can be compared with the current label
                // below.
                HueLight tempLight = _light;

                _light = value;

                if(_light != null)
                {
                    // Both stored IDs follow the new light, so SearchCorrespondingElement and the
                    // next save find the same light again.
                    _light_ID = _light.ID;
                    _light_UID = _light.UniqueID;

                    // An empty label, as after loading a node without "label", takes the new
                    // light's name.
                    if (string.IsNullOrEmpty(_name))
                    {
                        _name = _light.Name;
                    }
                    else
                    {
                        // Worked case: a label "Kitchen" with an old light named "Kitchen" and a
                        // new light "Hall" becomes "Hall", while a label "Desk lamp" stays as
                        // typed. With no old light bound, a non-empty label is never replaced.
                        if((tempLight != null) && (_name == tempLight.Name))
                        {
                            _name = _light.Name;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Hand-entered light ID, shown only for light elements.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(41)]
        public int light_ID {
            get { return _light_ID; }

            // Ignored while the element has no parent. For an ID the bridge does not have, the
            // user is asked (No is the default). Yes keeps the ID but clears the light and UID. No
            // leaves everything unchanged.
            set
            {
                // Without a parent there is no bridge to check against, so the value entered is
                // dropped and the ID stays unchanged.
                if (_parent == null) return;

                // bridge.lights is keyed by light ID. This check chooses between the confirmation
                // path and the direct binding below.
                if (_parent.bridge.lights.ContainsKey(value) == false)
                {
                    
                    // Because this shows a modal dialog, assigning light_ID from code can prompt
                    // the user. init and SearchCorrespondingElement avoid that by writing the
                    // fields directly.
                    DialogResult res = MessageBox.Show("This light is not connected to the selected bridge at the moment. Continue anyway?", "Light not contained by bridge", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (res == DialogResult.Yes)
                    {
                        _light_ID = value;
                        _light = null;

                        _light_UID = null;
                    }

                    return;
                }

                // Known ID: the light is looked up and its UID copied, so the UID, which binding
                // prefers, agrees with the ID.
                _light_ID = value;
                _light = _parent.bridge.getLightByID(value);

                _light_UID = _light.UniqueID;
            }
        }

        [Browsable(true)]
        [PropertyOrder(42)]
        public string light_UID
        {
            get { return _light_UID; }

            // Finds the light by a linear search over the bridge lights. Accepting an unknown UID
            // sets _light_ID to 0, not -1. When the search succeeds, the ID follows the light that
            // was found.
            set
            {
                // Holds the result of the search and stays null when no light of the bridge has
                // this UID.
                HueLight tempLight = null;

                if (_parent == null) return;

                // Compares each light's UniqueID with the new value in enumeration order and stops
                // at the first match, so with duplicate UIDs the first light enumerated wins.
                foreach (HueLight temp in _parent.bridge.lights.Values) {
                    if (temp.UniqueID == value)
                    {
                        tempLight = temp;
                        break;
                    }
                }

                // Same dialog text and No default as in the light_ID setter.
                if (tempLight == null)
                {
                    DialogResult res = MessageBox.Show("This light is not connected to the selected bridge at the moment. Continue anyway?", "Light not contained by bridge", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (res == DialogResult.Yes)
                    {
                        // The unknown UID is stored, so the next SearchCorrespondingElement tries
                        // it again by UID rather than by ID.
                        _light_UID = value;
                        _light = null;

                        _light_ID = 0;
                        
                    }

                    return;
                }

                _light_UID = value;
                _light = tempLight;

                _light_ID = tempLight.ID;
            }
        }



        /// <summary>
        /// Edited through SysGatewayHueGroupSelectionEditor and excluded from JSON. updateNode
        /// saves only the bound group's ID.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [TypeConverter(typeof(SysGatewayHueGroupSelectionEditor))]
        [JsonIgnore]
        public HueGroup group {
            get { return _group; }

            // Same renaming rule as the light setter. Assigning null keeps _group_ID.
            set
            {
                // Previous group, kept for the label comparison below.
                HueGroup tempGroup = _group;

                _group = value;

                if (_group != null)
                {
                    _group_ID = _group.ID;

                    if (string.IsNullOrEmpty(_name))
                    {
                        _name = _group.Name;
                    }
                    else
                    {
                        if ((tempGroup != null) && (_name == tempGroup.Name))
                        {
                            _name = _group.Name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hand-entered group ID, shown only for group elements.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        public int group_ID {
            get { return _group_ID; }

            // Ignored while there is no parent. An ID the bridge does not have is kept only after
            // the user confirms it, and then _group is cleared.
            set
            {
                if (_parent == null) return;

                // bridge.groups is keyed by group ID. Unlike lights, groups have no UID that has
                // to be kept in step.
                if (_parent.bridge.groups.ContainsKey(value) == false)
                {
                    // Modal dialog with No as the default; answering No discards the value
                    // entered.
                    DialogResult res = MessageBox.Show("This group is not configured into the selected bridge at the moment. Continue anyway?", "Group not present into bridge", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (res == DialogResult.Yes)
                    {
                        _group_ID = value;
                        _group = null;
                    }

                    return;
                }

                // A known ID is bound at once, through the same lookup that init and
                // SearchCorrespondingElement use.
                _group_ID = value;
                _group = _parent.bridge.getGroupByID(value);
            }
        }



        [Browsable(true)]
        [PropertyOrder(60)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayHueElementSimulate simulateType
        {
            get { return _simulateType; }

            // Creates an empty group for each channel the new mode uses, and sets every other
            // channel to null so that updateNode does not save it. Groups that already exist are
            // kept, so addresses survive switching between modes that share a channel.
            set
            {
                _simulateType = value;



                // The switch reads the property, which returns the value just stored. A value
                // outside the five cases changes no group, but visibility is still refreshed
                // below.
                switch (simulateType)
                {
                    case SysGatewayHueElementSimulate.dimmer_white:
                    case SysGatewayHueElementSimulate.dimmer_color:

                        // Both dimmer modes clear all six R/G/B groups and both temperature
                        // groups, and make sure the dimming and value groups exist.
                        knx_R_group = null;
                        knx_G_group = null;
                        knx_B_group = null;



                        knx_R_group_feedback = null;
                        knx_G_group_feedback = null;
                        knx_B_group_feedback = null;



                        // Groups are created only when null, so addresses already entered are
                        // kept. For example, a value group set under TunableWhite survives a
                        // switch to dimmer_white.
                        if (knx_dimm_group == null)
                            knx_dimm_group = new KnxReadGroup(true);

                        if (knx_value_group == null)
                            knx_value_group = new KnxReadGroup(true);

                        if (knx_value_fb_group == null)
                            knx_value_fb_group = new KnxWriteGroup(true);



                        knx_temperature_group = null;
                        knx_temperature_fb_group = null;
                        break;

                    // On/off modes keep only the on/off pair. Every other group becomes null, and
                    // updateNode then leaves it out.
                    case SysGatewayHueElementSimulate.on_off_white:
                    case SysGatewayHueElementSimulate.on_off_color:
                        knx_R_group = null;
                        knx_G_group = null;
                        knx_B_group = null;



                        knx_R_group_feedback = null;
                        knx_G_group_feedback = null;
                        knx_B_group_feedback = null;


                        knx_dimm_group = null;
                        knx_value_group = null;
                        knx_value_fb_group = null;



                        knx_temperature_group = null;
                        knx_temperature_fb_group = null;
                        break;

                    // RGB keeps the on/off pair and the six colour groups; dimming, value and
                    // temperature groups are set to null.
                    case SysGatewayHueElementSimulate.RGB:
                        if (knx_R_group == null)
                            knx_R_group = new KnxReadGroup(true);

                        if (knx_G_group == null)
                            knx_G_group = new KnxReadGroup(true);

                        if (knx_B_group == null)
                            knx_B_group = new KnxReadGroup(true);



                        if (knx_R_group_feedback == null)
                            knx_R_group_feedback = new KnxWriteGroup(true);

                        if (knx_G_group_feedback == null)
                            knx_G_group_feedback = new KnxWriteGroup(true);

                        if (knx_B_group_feedback == null)
                            knx_B_group_feedback = new KnxWriteGroup(true);


                        knx_dimm_group = null;
                        knx_value_group = null;
                        knx_value_fb_group = null;



                        knx_temperature_group = null;
                        knx_temperature_fb_group = null;
                        break;

                    // TunableWhite keeps the on/off, dimming, value and temperature groups and
                    // clears all six colour groups.
                    case SysGatewayHueElementSimulate.TunableWhite:
                        knx_R_group = null;
                        knx_G_group = null;
                        knx_B_group = null;



                        knx_R_group_feedback = null;
                        knx_G_group_feedback = null;
                        knx_B_group_feedback = null;



                        if (knx_dimm_group == null)
                            knx_dimm_group = new KnxReadGroup(true);

                        if (knx_value_group == null)
                            knx_value_group = new KnxReadGroup(true);

                        if (knx_value_fb_group == null)
                            knx_value_fb_group = new KnxWriteGroup(true);



                        if (knx_temperature_group == null)
                            knx_temperature_group = new KnxReadGroup(true);

                        if (knx_temperature_fb_group == null)
                            knx_temperature_fb_group = new KnxWriteGroup(true);
                        break;

                    // RGB_TunableWhite uses every channel, so it only fills in missing groups and
                    // clears nothing.
                    case SysGatewayHueElementSimulate.RGB_TunableWhite:
                        if (knx_R_group == null)
                            knx_R_group = new KnxReadGroup(true);

                        if (knx_G_group == null)
                            knx_G_group = new KnxReadGroup(true);

                        if (knx_B_group == null)
                            knx_B_group = new KnxReadGroup(true);



                        if (knx_R_group_feedback == null)
                            knx_R_group_feedback = new KnxWriteGroup(true);

                        if (knx_G_group_feedback == null)
                            knx_G_group_feedback = new KnxWriteGroup(true);

                        if (knx_B_group_feedback == null)
                            knx_B_group_feedback = new KnxWriteGroup(true);



                        if (knx_dimm_group == null)
                            knx_dimm_group = new KnxReadGroup(true);

                        if (knx_value_group == null)
                            knx_value_group = new KnxReadGroup(true);

                        if (knx_value_fb_group == null)
                            knx_value_fb_group = new KnxWriteGroup(true);



                        if (knx_temperature_group == null)
                            knx_temperature_group = new KnxReadGroup(true);

                        if (knx_temperature_fb_group == null)
                            knx_temperature_fb_group = new KnxWriteGroup(true);
                        break;
                }

                // Recomputes visibility for the new mode. The visibility rules look only at the
                // mode and flags, not at whether a group is null.
                this.updateProperties();
            }
        }

        /// <summary>
        /// Shown only in the colour modes, and updateNode saves it only in those modes.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(65)]
        public Color start_color
        {
            get { return _start_color; }
            set {
                // For dimmer_color the brightness is forced to 255. The stored colour then holds
                // only hue and saturation, and brightness comes from the dimming channel.
                if (_simulateType == SysGatewayHueElementSimulate.dimmer_color)
                {
                    // The incoming colour is converted to hue, saturation and brightness so that
                    // the brightness can be replaced while hue and saturation are kept.
                    HSBColor colore = HSBColor.FromColor(value);
                    // Worked case: a colour with brightness 100 is stored with brightness 255 and
                    // the same hue and saturation.
                    Color tempcolor = HSBColor.FromHSB(new HSBColor(colore.H, colore.S, 255));
                    _start_color = tempcolor;
                }
                else
                    _start_color = value;
            }
        }

        /// <summary>
        /// Shown only in the two white modes, and saved only in those modes.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(70)]
        public int color_temperature {
            get { return _color_temperature; }
            // Clamped to 2000..10000 K. For example, 1500 becomes 2000 and 12000 becomes 10000.
            set {
                _color_temperature = Math.Min(value, 10000);
                _color_temperature = Math.Max(_color_temperature, 2000);
            }
        }

        /// <summary>
        /// Displayed through MyBoolConverter and shown in the white and colour modes.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(71)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool force_color {
            get { return _force_color; }

            set
            {
                _force_color = value;

                // Refreshes the grid, although none of the visibility rules depends on this value.
                this.updateProperties();
            }
        }



        #region 

        [Browsable(true)]
        [PropertyOrder(90)]
        public bool use_knx_gateway {
            get { return _use_knx_gateway; }
            set {
                // Changing this shows or hides all group-address properties.
                _use_knx_gateway = value;

                // Every group visibility and the dimming settings are recomputed here, because all
                // of them depend on this flag.
                this.updateProperties();
            }
        }

        /// <summary>
        /// Switching command group, edited with KnxGroupEditor and converted to and from text by
        /// KnxGroupAddressConverter. The simulateType setter never clears it, so it is non-null
        /// unless null is assigned here.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(91)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_on_off_group {
            get { return _knx_on_off_group; }
            set { _knx_on_off_group = value; }
        }

        /// <summary>
        /// Feedback partner of the on/off group; like it, never cleared by the simulateType setter.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(92)]
        public KnxWriteGroup knx_on_off_fb_group {
            get { return _knx_on_off_fb_group; }
            set { _knx_on_off_fb_group = value; }
        }

        /// <summary>
        /// Plain field write. Assigning null here has the same effect on saving as the clearing
        /// done by the simulateType setter, because updateNode skips null groups.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(93)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_dimm_group {
            get { return _knx_dimm_group; }
            set { _knx_dimm_group = value; }
        }

        /// <summary>
        /// Shown only where dimming is visible, that is in the dimmer and tunable modes with the
        /// gateway on.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(94)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGatewayHueDimmCurve dimm_curve {
            get { return _dimm_curve; }
            set { _dimm_curve = value; }
        }

        [Browsable(true)]
        [PropertyOrder(95)]
        public bool turnoff_with_dimm {
            get { return _turnoff_with_dimm; }
            set {
                // Controls whether minimum_dimm_value is shown. It is visible only when this is
                // false.
                _turnoff_with_dimm = value;

                this.updateProperties();
            }
        }

        /// <summary>
        /// No range beyond the byte type. init keeps only the low byte of larger values from a
        /// file.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(96)]
        public byte minimum_dimm_value {
            get { return _minimum_dimm_value; }
            set { _minimum_dimm_value = value; }
        }

        /// <summary>
        /// Value command group. The simulateType setter creates it for the dimmer and tunable modes
        /// and clears it for the others.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(97)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_value_group {
            get { return _knx_value_group; }
            set { _knx_value_group = value; }
        }

        /// <summary>
        /// Value feedback group, created and cleared together with knx_value_group.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(98)]
        public KnxWriteGroup knx_value_fb_group {
            get { return _knx_value_fb_group; }
            set { _knx_value_fb_group = value; }
        }


        /// <summary>
        /// Temperature command group. After a simulateType change it exists only in the two tunable
        /// modes.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(99)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_temperature_group {
            get { return _knx_temperature_group; }
            set { _knx_temperature_group = value; }
        }

        /// <summary>
        /// Temperature feedback group, created and cleared together with knx_temperature_group.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(100)]
        public KnxWriteGroup knx_temperature_fb_group {
            get { return _knx_temperature_fb_group; }
            set { _knx_temperature_fb_group = value; }
        }

        /// <summary>
        /// Red command group. The R, G and B command and feedback groups below are created together
        /// for RGB and RGB_TunableWhite and cleared together for every other mode.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(105)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_R_group {
            get { return _knx_R_group; }
            set { _knx_R_group = value; }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(106)]
        public KnxWriteGroup knx_R_group_feedback {
            get { return _knx_R_group_feedback; }
            set { _knx_R_group_feedback = value; }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(107)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_G_group {
            get { return _knx_G_group; }
            set { _knx_G_group = value; }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(108)]
        public KnxWriteGroup knx_G_group_feedback {
            get { return _knx_G_group_feedback; }
            set { _knx_G_group_feedback = value; }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(109)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_B_group {
            get { return _knx_B_group; }
            set { _knx_B_group = value; }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(110)]
        public KnxWriteGroup knx_B_group_feedback {
            get { return _knx_B_group_feedback; }
            set { _knx_B_group_feedback = value; }
        }
        #endregion
        #endregion
    }
}

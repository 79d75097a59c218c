/*
 * Models a colour lamp in a project editor. It reads its settings from an XML element, writes
 * every later edit back to that element, and emits the runtime links the lamp needs. init loads
 * the fields in a fixed order, migrates an older Modbus flag, registers nine commands and sets
 * which properties the grid shows. Once every project object exists, updateAfterSystemLoadFinished
 * turns the stored indexes into Modbus, Hue or Z-Wave objects. generateCommunicationObj then
 * creates the shared comm objects and any KNX or Modbus feedback links, and
 * generateCommunicationObjPost adds the Hue or Z-Wave link in a second pass. The setters and the
 * visibility switch all share _lamp_type and _type, so changing either one reshapes loading,
 * generation and the grid.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using Svg;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Utils;
using static sysComponents.SysZWaveController;
using SysZWaveNode = sysComponents.SysZWaveController.SysZWaveNode;
using ResSysRGBLamp = sysComponents.Resources.SysRGBLamp;

namespace sysComponents
{
    /// <summary>
    /// The attribute arguments also appear as the trailing numbers of each command descriptor
    /// below.
    /// </summary>
    [UIComponentPriority(2, 5)]
    public class SysRGBLamp : SysGenericObj
    {
        /// <summary>
        /// The integer values are what is written to the "lamp_type" attribute, so existing members
        /// must keep their numbers.
        /// </summary>
        public enum SysRGBLampType
        {
            /// <summary>
            /// Default used by init when the node has no lamp_type attribute. It is also the only
            /// value for which the grid shows the data-type selector, the KNX groups and the
            /// external switch settings.
            /// </summary>
            KNX = 0,
            /// <summary>
            /// Also the value init assigns when an older node carries use_modbus set to true,
            /// before writing it back as lamp_type.
            /// </summary>
            Modbus = 1,
            /// <summary>
            /// With this type the lamp creates no feedback objects of its own. It links to a comm
            /// object owned by the chosen Hue gateway element, in generateCommunicationObjPost.
            /// </summary>
            Hue = 3,
            /// <summary>
            /// Like Hue, this type links in the second generation pass, here to the comm object of
            /// a command instance found on a controller node.
            /// </summary>
            Zwave = 10,
            /// <summary>
            /// No switch in this class names this member. A lamp of this type therefore resolves no
            /// gateway, gets only the three shared comm objects and sets no grid visibility of its
            /// own.
            /// </summary>
            ANAC_LAMP = 11
        }

        /// <summary>
        /// The data type selects which KNX groups below are used. The groups not in use stay loaded
        /// and saved, so switching type keeps the earlier assignments.
        /// </summary>
        SysRGBDataType _type;
        /// <summary>
        /// Write groups are loaded, saved, shown and checked by HasKNXGroup.
        /// generateCommunicationObj builds comm objects only from the read groups, so write groups
        /// never get an index on the node.
        /// </summary>
        KnxWriteGroup _value_R_group;
        /// <summary>
        /// A read group may hold several addresses. Generation builds one comm object from the
        /// first address and attaches every further address to it, and it fails if any address ends
        /// up in another object.
        /// </summary>
        KnxReadGroup _value_R_fb_group;
        KnxWriteGroup _value_G_group;
        KnxReadGroup _value_G_fb_group;
        KnxWriteGroup _value_B_group;
        KnxReadGroup _value_B_fb_group;
        /// <summary>
        /// The W pair is shown and used only with the _rgbw_1byte data type, next to the R, G and B
        /// pairs.
        /// </summary>
        KnxWriteGroup _value_W_group;
        KnxReadGroup _value_W_fb_group;
        /// <summary>
        /// The temperature and intensity pairs serve the three white layouts: _w_1byte,
        /// _w_1bytefloat and _w_1byte2bytes.
        /// </summary>
        KnxWriteGroup _value_W_temp_group;
        KnxReadGroup _value_W_temp_fb_group;
        KnxWriteGroup _value_intensity_group;
        KnxReadGroup _value_intensity_fb_group;
        /// <summary>
        /// A single group for the whole colour value. The _3byte, _rgbw_4byte and _xy data types
        /// use it instead of the per-channel pairs above.
        /// </summary>
        KnxWriteGroup _value_RGB_group;
        KnxReadGroup _value_RGB_fb_group;

        SysRGBLampType _lamp_type;
        /// <summary>
        /// Matters only in KNX mode. It decides whether the on/off feedback object is built and
        /// whether the two on/off groups are shown. The groups stay loaded and saved either way.
        /// </summary>
        bool _use_external_switch;
        KnxWriteGroup _on_off_group;
        KnxReadGroup _on_off_fb_group;

        /// <summary>
        /// KNX groups for the hue, saturation and brightness components, used only with the
        /// _hsv_1byte data type. They are separate from the Hue gateway fields further down.
        /// </summary>
        KnxWriteGroup _hueGroup;
        KnxReadGroup _hueFeedbackGroup;
        KnxWriteGroup _saturationGroup;
        KnxReadGroup _saturationFeedbackGroup;
        KnxWriteGroup _brightnessGroup;
        KnxReadGroup _brightnessFeedbackGroup;

        /// <summary>
        /// These are public because other code reads them when wiring the runtime. Their _index is
        /// a slot in the comm_objects list built by generateCommunicationObj.
        /// </summary>
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// Created on every generation and for every lamp type, together with the main and presets
        /// objects and always right after the main one.
        /// </summary>
        public CommunicationObject _actual_color_comm_object;
        public CommunicationObject _presets_comm_object;

        public CommunicationObject _R_val_comm_object;
        public CommunicationObject _G_val_comm_object;
        public CommunicationObject _B_val_comm_object;
        /// <summary>
        /// Only the KNX branches fill the feedback fields. In Modbus mode the R, G and B attributes
        /// point at the data points' own comm objects, and these fields are left as they were.
        /// </summary>
        public CommunicationObject _R_val_fb_comm_object;
        public CommunicationObject _G_val_fb_comm_object;
        public CommunicationObject _B_val_fb_comm_object;
        public CommunicationObject _W_val_fb_comm_object;
        /// <summary>
        /// Shared by the intensity feedback of the white layouts and the brightness feedback of the
        /// HSV layout. Both write the intensity_fb_comm_obj attribute.
        /// </summary>
        public CommunicationObject _intensity_fb_comm_object;
        /// <summary>
        /// Shared by the _3byte, _rgbw_4byte and _xy layouts, which differ only in the function
        /// type given to the object.
        /// </summary>
        public CommunicationObject _RGB_val_fb_comm_object;
        public CommunicationObject _on_off_fb_comm_object;
        /// <summary>
        /// Filled only in the _hsv_1byte layout. The same holds for the saturation field below and
        /// for the brightness use of the intensity field.
        /// </summary>
        public CommunicationObject _hue_val_fb_comm_object;
        public CommunicationObject _sat_val_fb_comm_object;

        /// <summary>
        /// The indexes are the persisted form of the references below. The references are resolved
        /// from them only in updateAfterSystemLoadFinished.
        /// </summary>
        int _modbusGW_index;
        /// <summary>
        /// Keys into the Modbus gateway's data dictionary, with -1 standing for no point. Setting a
        /// data point through its property keeps the index and the reference in step.
        /// </summary>
        int _R_val_index;
        int _G_val_index;
        int _B_val_index;
        /// <summary>
        /// Set either from _modbusGW_index after load or directly by the gateway property.
        /// generateCommunicationObj skips the Modbus links entirely while it is null.
        /// </summary>
        SysGatewayModbus _gateway;
        SysGatewayModbusDataPoint _R_val_DP;
        SysGatewayModbusDataPoint _G_val_DP;
        SysGatewayModbusDataPoint _B_val_DP;

        /// <summary>
        /// Read and saved whatever the lamp type, so a later switch to Hue still finds the earlier
        /// gateway choice.
        /// </summary>
        int _hueGW_index;

        SysGatewayHue _gatewayHue;
        SysGatewayHueElement _hue_element;
        /// <summary>
        /// Key into _gatewayHue.data. Both updateAfterSystemLoadFinished and
        /// generateCommunicationObjPost skip the lookup while it is -1.
        /// </summary>
        int _hue_element_index;

        /// <summary>
        /// The same resource type supplies the localized command labels used in
        /// generateCommandDescs.
        /// </summary>
        public Type LocalResource = typeof(ResSysRGBLamp);

        /// <summary>
        /// Matched against each controller's index field, not against a position in a list, in the
        /// same way as the Modbus and Hue gateway indexes.
        /// </summary>
        int _zwaveGW_index;
        /// <summary>
        /// Key into the controller's nodes dictionary. Only -1 suppresses the node lookup after
        /// load.
        /// </summary>
        int _zwaveGW_node_id;
        /// <summary>
        /// Bytes, so a saved "-1" cannot be represented and reloads as 0.
        /// </summary>
        byte _zwaveGW_instance_id;
        /// <summary>
        /// Passed to getCommandInstance on the node together with the instance id, to pick the
        /// command instance.
        /// </summary>
        byte _zwaveGW_instance_endpoint;
        /// <summary>
        /// Resolved after load from the three Z-Wave values above. The zwaveCtrl setter clears the
        /// node and the instance, and the zwave_node setter clears the instance, so a change higher
        /// in the chain drops the choices below it.
        /// </summary>
        SysZWaveController _zwaveCtrl;
        SysZWaveNode _zwave_node;
        SysZWaveCommandInstance _zwave_instance;

        /// <summary>
        /// Persisted in the "storage_id" attribute and created on first load.
        /// </summary>
        public string _storage_id;

        /// <summary>
        /// Only the base constructor runs here. Every field of this class receives its value in
        /// init.
        /// </summary>
        public SysRGBLamp() : base()
        {
        }

        /// <summary>
        /// Called with the lamp's XML element, and the order of the steps matters. Groups and
        /// indexes are read first, then the migration may override lamp_type, and only at the end
        /// are commands registered and visibility set from the final values. A malformed integer
        /// attribute read with int.Parse escapes as an exception and stops the load.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // Runs before any attribute of this class is read, so whatever the base class takes
            // from the same node is in place before the fields below are filled.
            base.init(XmlCfg, dir);

            // storage_id is generated once and written back into the node, so later loads of the
            // same saved project reuse the same id.
            var storage_id_att = XmlCfg.Attributes["storage_id"];
            // Example: a node that already has storage_id="abc" keeps that value. A node without
            // it gets a fresh value from GenerateId, which is written into the node at once.
            if (storage_id_att != null)
                _storage_id = storage_id_att.Value;
            else
            {
                _storage_id = Utils.Utilities.GenerateId();
                ((XmlElement)XmlCfg).SetAttribute("storage_id", _storage_id);
            }

            // lamp_type is persisted as the enum's integer value, and the members are not
            // contiguous (0, 1, 3, 10). Renumbering them would remap saved projects. int.Parse
            // throws on a malformed value, so a corrupt attribute aborts init.
            if (XmlCfg.Attributes["lamp_type"] != null)
                _lamp_type = (SysRGBLampType)int.Parse(XmlCfg.Attributes["lamp_type"].Value);
            else
                _lamp_type = SysRGBLampType.KNX;

            // The cast accepts any integer, including one that matches no SysRGBDataType member.
            // Such a value passes no data-type test in generation or in the grid, so no KNX colour
            // feedback is built and every data-type group is hidden. A missing attribute gives
            // _1byte.
            if (XmlCfg.Attributes["RGB_type"] != null)
                _type = (SysRGBDataType)int.Parse(XmlCfg.Attributes["RGB_type"].Value);
            else
                _type = SysRGBDataType._1byte;

            // Each group is created even when its attribute is missing, so the fields are never
            // null after init. Later code still null-checks them.
            if (XmlCfg.Attributes["ETS_value_RGB_group"] != null)
                _value_RGB_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_value_RGB_group"].Value.ToString(), null);
            else
                _value_RGB_group = new KnxWriteGroup(true);

            // Read groups take one more null argument than write groups. Otherwise both kinds are
            // rebuilt from the same text that the property setter saved with ToString().
            if (XmlCfg.Attributes["ETS_value_RGB_fb_group"] != null)
                _value_RGB_fb_group = new KnxReadGroup(true, XmlCfg.Attributes["ETS_value_RGB_fb_group"].Value.ToString(), null, null);
            else
                _value_RGB_fb_group = new KnxReadGroup(true);

            // Every group attribute follows the same pattern. When the attribute is present, its
            // saved address text is passed to the group constructor; when it is absent, the
            // one-argument constructor is used, with the same leading true flag.
            if (XmlCfg.Attributes["ETS_value_R_group"] != null)
                _value_R_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_value_R_group"].Value.ToString(), null);
            else
                _value_R_group = new KnxWriteGroup(true);

            if (XmlCfg.Attributes["ETS_value_R_fb_group"] != null)
                _value_R_fb_group = new KnxReadGroup(true, XmlCfg.Attributes["ETS_value_R_fb_group"].Value.ToString(), null, null);
            else
                _value_R_fb_group = new KnxReadGroup(true);

            if (XmlCfg.Attributes["ETS_value_G_group"] != null)
                _value_G_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_value_G_group"].Value.ToString(), null);
            else
                _value_G_group = new KnxWriteGroup(true);

            if (XmlCfg.Attributes["ETS_value_G_fb_group"] != null)
                _value_G_fb_group = new KnxReadGroup(true, XmlCfg.Attributes["ETS_value_G_fb_group"].Value.ToString(), null, null);
            else
                _value_G_fb_group = new KnxReadGroup(true);

            if (XmlCfg.Attributes["ETS_value_B_group"] != null)
                _value_B_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_value_B_group"].Value.ToString(), null);
            else
                _value_B_group = new KnxWriteGroup(true);

            if (XmlCfg.Attributes["ETS_value_B_fb_group"] != null)
                _value_B_fb_group = new KnxReadGroup(true, XmlCfg.Attributes["ETS_value_B_fb_group"].Value.ToString(), null, null);
            else
                _value_B_fb_group = new KnxReadGroup(true);

            if (XmlCfg.Attributes["ETS_value_W_group"] != null)
                _value_W_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_value_W_group"].Value.ToString(), null);
            else
                _value_W_group = new KnxWriteGroup(true);

            if (XmlCfg.Attributes["ETS_value_W_fb_group"] != null)
                _value_W_fb_group = new KnxReadGroup(true, XmlCfg.Attributes["ETS_value_W_fb_group"].Value.ToString(), null, null);
            else
                _value_W_fb_group = new KnxReadGroup(true);

            // The temperature and intensity attributes drop the value_ part of the field names
            // (ETS_W_temp_group, ETS_intensity_group). A rename must change this read and the
            // matching setter together.
            if (XmlCfg.Attributes["ETS_W_temp_group"] != null)
                _value_W_temp_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_W_temp_group"].Value.ToString(), null);
            else
                _value_W_temp_group = new KnxWriteGroup(true);

            if (XmlCfg.Attributes["ETS_W_temp_fb_group"] != null)
                _value_W_temp_fb_group = new KnxReadGroup(true, XmlCfg.Attributes["ETS_W_temp_fb_group"].Value.ToString(), null, null);
            else
                _value_W_temp_fb_group = new KnxReadGroup(true);

            if (XmlCfg.Attributes["ETS_intensity_group"] != null)
                _value_intensity_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_intensity_group"].Value.ToString(), null);
            else
                _value_intensity_group = new KnxWriteGroup(true);

            if (XmlCfg.Attributes["ETS_intensity_fb_group"] != null)
                _value_intensity_fb_group = new KnxReadGroup(true, XmlCfg.Attributes["ETS_intensity_fb_group"].Value.ToString(), null, null);
            else
                _value_intensity_fb_group = new KnxReadGroup(true);

            // From here on, att_loc is reused for each attribute lookup.
            XmlAttribute att_loc;
            // The HSV attributes use lower-case names without the ETS_ prefix. The HueGroup family
            // of setters writes these same names.
            att_loc = XmlCfg.Attributes["hue_group"];
            if (att_loc != null)
                _hueGroup = new KnxWriteGroup(true, att_loc.Value.ToString(), null);
            else
                _hueGroup = new KnxWriteGroup(true);

            att_loc = XmlCfg.Attributes["saturation_group"];
            if (att_loc != null)
                _saturationGroup = new KnxWriteGroup(true, att_loc.Value.ToString(), null);
            else
                _saturationGroup = new KnxWriteGroup(true);

            att_loc = XmlCfg.Attributes["brightness_group"];
            if (att_loc != null)
                _brightnessGroup = new KnxWriteGroup(true, att_loc.Value.ToString(), null);
            else
                _brightnessGroup = new KnxWriteGroup(true);

            att_loc = XmlCfg.Attributes["hue_feedback_group"];
            if (att_loc != null)
                _hueFeedbackGroup = new KnxReadGroup(true, att_loc.Value.ToString(), null, null);
            else
                _hueFeedbackGroup = new KnxReadGroup(true);

            att_loc = XmlCfg.Attributes["saturation_feedback_group"];
            if (att_loc != null)
                _saturationFeedbackGroup = new KnxReadGroup(true, att_loc.Value.ToString(), null, null);
            else
                _saturationFeedbackGroup = new KnxReadGroup(true);

            att_loc = XmlCfg.Attributes["brightness_feedback_group"];
            if (att_loc != null)
                _brightnessFeedbackGroup = new KnxReadGroup(true, att_loc.Value.ToString(), null, null);
            else
                _brightnessFeedbackGroup = new KnxReadGroup(true);

            // Accepts "1" as well as "True". The setter writes bool.ToString(), which gives "True"
            // or "False", so values written by the setter read back correctly.
            att_loc = XmlCfg.Attributes["use_external_switch"];
            if (att_loc != null)
                _use_external_switch = (att_loc.Value == "1" || att_loc.Value == "True");
            else
                _use_external_switch = false;

            // Loaded whatever the value of use_external_switch, so turning the flag on again
            // brings back the earlier addresses.
            att_loc = XmlCfg.Attributes["ETS_on_off_group"];
            if (att_loc != null)
                _on_off_group = new KnxWriteGroup(true, att_loc.Value.ToString(), null);
            else
                _on_off_group = new KnxWriteGroup(true);

            att_loc = XmlCfg.Attributes["ETS_on_off_fb_group"];
            if (att_loc != null)
                _on_off_fb_group = new KnxReadGroup(true, att_loc.Value.ToString(), null, null);
            else
                _on_off_fb_group = new KnxReadGroup(true);

            // Migration of the older boolean flag. It runs after lamp_type has been read, so
            // use_modbus="True" overrides any stored lamp_type. Writing lamp_type and then
            // removing use_modbus means the next save carries only lamp_type, and this block never
            // fires again for that node. With use_modbus="False", the lamp_type read above (or the
            // KNX default) is kept and still written back.
            if (XmlCfg.Attributes["use_modbus"] != null)
            {
                // campi per retro-compatibilità
                if (bool.Parse(XmlCfg.Attributes["use_modbus"].Value))
                    _lamp_type = SysRGBLampType.Modbus;
                ((XmlElement)XmlCfg).SetAttribute("lamp_type", ((int)_lamp_type).ToString());
                // Reached only after bool.Parse succeeded. Text other than true or false, in any
                // letter case, throws first and leaves use_modbus in the node.
                XmlCfg.Attributes.Remove(XmlCfg.Attributes["use_modbus"]);
            }

            // An index of -1 means "not chosen". Later lookups by -1 simply find nothing, and the
            // referenced objects stay null.
            if (XmlCfg.Attributes["modbusGW_index"] != null)
                _modbusGW_index = int.Parse(XmlCfg.Attributes["modbusGW_index"].Value);
            else
                _modbusGW_index = -1;

            // These indexes use int.Parse, so malformed text throws. The Hue element and the
            // Z-Wave node further down use TryParse instead.
            if (XmlCfg.Attributes["R_val_index"] != null)
                _R_val_index = int.Parse(XmlCfg.Attributes["R_val_index"].Value);
            else
                _R_val_index = -1;

            if (XmlCfg.Attributes["G_val_index"] != null)
                _G_val_index = int.Parse(XmlCfg.Attributes["G_val_index"].Value);
            else
                _G_val_index = -1;

            if (XmlCfg.Attributes["B_val_index"] != null)
                _B_val_index = int.Parse(XmlCfg.Attributes["B_val_index"].Value);
            else
                _B_val_index = -1;

            // Loaded whatever the lamp type, like the Modbus indexes above, so each backend's
            // choice survives a switch to another type and back.
            if (XmlCfg.Attributes["HueGW_index"] != null)
                _hueGW_index = int.Parse(XmlCfg.Attributes["HueGW_index"].Value);
            else
                _hueGW_index = -1;

            // Preset to -1 ("no element"), but int.TryParse writes 0 into the out field when the
            // text does not parse. An unreadable attribute therefore yields 0, not -1.
            _hue_element_index = -1;
            // Example: hue_element_index="7" gives 7, and a missing attribute keeps -1. Text such
            // as "x7" gives 0, which then looks up key 0 in the gateway's data.
            if (XmlCfg.Attributes["hue_element_index"] != null)
                int.TryParse(XmlCfg.Attributes["hue_element_index"].Value, out _hue_element_index);

            // Defaults for the Z-Wave link. A node id of -1 is what updateAfterSystemLoadFinished
            // treats as "no node selected".
            _zwaveGW_index = -1;
            _zwaveGW_node_id = -1;
            // These byte presets are what getCommandInstance receives after load when the command
            // attributes are missing.
            _zwaveGW_instance_id = 0;
            _zwaveGW_instance_endpoint = 0;
            // int.Parse here throws on malformed text, while the node id below goes through
            // TryParse.
            if (XmlCfg.Attributes["ZWaveGW_index"] != null)
                _zwaveGW_index = int.Parse(XmlCfg.Attributes["ZWaveGW_index"].Value);
            else
                _zwaveGW_index = -1;

            // Same int.TryParse rule: a present but unparsable zwave_node_id becomes 0, while a
            // missing attribute keeps the -1 preset.
            att_loc = XmlCfg.Attributes["zwave_node_id"];
            if (att_loc != null)
                int.TryParse(att_loc.Value, out _zwaveGW_node_id);

            // The endpoint is read only when the command id parses as a byte. The zwave_instance
            // setter stores "-1" for a cleared instance. "-1" fails byte.TryParse, which leaves
            // _zwaveGW_instance_id at 0 and the endpoint at its preset 0, so a cleared instance
            // reloads as id 0, endpoint 0.
            att_loc = XmlCfg.Attributes["zwave_cmd_id"];
            if (att_loc != null)
                if (byte.TryParse(att_loc.Value, out _zwaveGW_instance_id))
                {
                    // Example: zwave_cmd_id="2" with zwave_cmd_endpoint="1" gives id 2 and
                    // endpoint 1. When zwave_cmd_endpoint is missing, the endpoint stays 0, and a
                    // value a byte cannot hold, such as "300", also leaves it 0.
                    att_loc = XmlCfg.Attributes["zwave_cmd_endpoint"];
                    if (att_loc != null) byte.TryParse(att_loc.Value, out _zwaveGW_instance_endpoint);
                }

            // Outside the main project, the comm object is not rebuilt by
            // generateCommunicationObj. Only its saved index is restored here, and only when the
            // saved attribute yields a value, so _main_comm_object can stay null.
            if (!is_main_project)
            {
                int _main_comm_object_index = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out _main_comm_object_index, -1))
                {
                    // The placeholder carries only _index. Its _type stays unset, unlike the
                    // objects generateCommunicationObj creates for the main project.
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = _main_comm_object_index;
                }
            }

            // Commands are registered and the editor visibility is set only after every field
            // above is loaded, because both depend on _lamp_type and _type.
            generateStatusAndCommandsAfterInit();
            // The lamp_type, type and use_external_switch setters also call this, so grid
            // visibility follows each later change as well as the loaded state.
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Gateways, data points, Hue elements and Z-Wave nodes are only stored as indexes in XML.
        /// They are turned back into object references here, once every object of the project
        /// exists. When no gateway matches the stored index, the references stay null and the lamp
        /// has no link.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {
            // Shared by all three cases, and each case checks it for null before iterating.
            List<object> lst;
            // Only the current lamp_type is resolved. Indexes stored for the other backends stay
            // unresolved until this runs again under that type, or until the matching property is
            // set in the grid.
            switch (_lamp_type)
            {
                case SysRGBLampType.Modbus:
                    // Matching is by the gateway's index field, not by position in the list. The
                    // first gateway with that index wins.
                    lst = searchObjByType(typeof(SysGatewayModbus), true);
                    if (lst != null)
                        foreach (SysGatewayModbus gw in lst)
                            if (gw.index == _modbusGW_index)
                            {
                                _gateway = gw;
                                break;
                            }
                    // Unlike the Z-Wave case, _gateway is not reset before the search, so a
                    // reference held from earlier is kept when nothing matches. On a fresh load it
                    // is null, and the data points stay null as well.
                    if (_gateway == null)
                        break;

                    // A TryGetValue miss sets the data point to null, for example an index of -1
                    // or a removed point.
                    _gateway.data.TryGetValue(_R_val_index, out _R_val_DP);
                    // Each channel is looked up on its own, so one missing point leaves only that
                    // channel null.
                    _gateway.data.TryGetValue(_G_val_index, out _G_val_DP);
                    _gateway.data.TryGetValue(_B_val_index, out _B_val_DP);
                    break;

                // Same first-match search as the Modbus case, compared against each Hue gateway's
                // index field.
                case SysRGBLampType.Hue:
                    lst = searchObjByType(typeof(SysGatewayHue), true);
                    if (lst != null)
                        foreach (SysGatewayHue hue in lst)
                            if (hue.index == _hueGW_index)
                            {
                                _gatewayHue = hue;
                                break;
                            }
                    // -1 means no element was chosen. The lookup is skipped so _hue_element keeps
                    // its current value.
                    if (_hue_element_index == -1 || _gatewayHue == null)
                        break;
                    // A key that is not found sets _hue_element to null, replacing whatever it
                    // held.
                    _gatewayHue.data.TryGetValue(_hue_element_index, out _hue_element);
                    break;

                case SysRGBLampType.Zwave:
                    // Cleared first so a controller that is no longer found does not leave the old
                    // controller and node references in place.
                    _zwaveCtrl = null;
                    _zwave_node = null;
                    lst = searchObjByType(typeof(SysZWaveController), true);
                    if (lst != null)
                        foreach (SysZWaveController ctrl in lst)
                            if (ctrl.index == _zwaveGW_index)
                            {
                                _zwaveCtrl = ctrl;
                                break;
                            }
                    // The instance is resolved only when both the controller and the node exist.
                    // With node id -1 it stays untouched.
                    if (_zwaveCtrl !=null && _zwaveGW_node_id != -1)
                    {
                        // Example: node id 5 on a controller without key 5 leaves _zwave_node
                        // null. _zwave_instance is then not touched, so it keeps whatever it held
                        // before this call.
                        _zwaveCtrl.nodes.TryGetValue(_zwaveGW_node_id,out _zwave_node);
                        if (_zwave_node != null)
                            _zwave_instance = _zwave_node.getCommandInstance(_zwaveGW_instance_id, _zwaveGW_instance_endpoint);
                    }
                    break;
            }
        }

        /// <summary>
        /// Existing descriptors are removed first, keyed by html name and index, so calling this
        /// again does not register duplicates. The trailing number on each line runs from 0 to 8
        /// and follows the order of the commands below.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();

            // Computed once and passed to all nine descriptors. That is what lets
            // removeCommandDescs find every one of them by the same html name and index.
            string html_nm = getHtmlName();
            // The string arrays pair a localized label with the parameter's fixed key, such as
            // "powervalue". The key is the part other code refers to, so it must not be
            // translated.
            new GenericCommandDesc("setPowerState", name + "-" + ResSysRGBLamp.setPowerState, 1, new string[1] { ResSysRGBLamp.powerValue }, new string[1] { "powervalue" }, html_nm, index, this, 151, 2, 5, 0).addCommandToSystem();
            // Each label is the lamp's name, a hyphen and the localized command title. Renaming
            // the lamp therefore changes the visible label but not the first argument.
            new GenericCommandDesc("startRGBSequenceShuffle", name + "-" + ResSysRGBLamp.startRGBSequenceShuffle, 1, new string[1] { ResSysRGBLamp.time }, new string[1] { "time" }, html_nm, index, this, 144, 2, 5, 1).addCommandToSystem();
            // Shuffle and repeat take the same single parameter, keyed "time".
            new GenericCommandDesc("startRGBSequenceRepeat", name + "-" + ResSysRGBLamp.startRGBSequenceRepeat, 1, new string[1] { ResSysRGBLamp.time }, new string[1] { "time" }, html_nm, index, this, 145, 2, 5, 2).addCommandToSystem();
            // This command takes no parameters, so both arrays are omitted and the count is 0.
            new GenericCommandDesc("stopRGBSequence", name + "-" + ResSysRGBLamp.stopRGBSequence, 0, null, html_nm, index, this, 146, 2, 5, 3).addCommandToSystem();
            // Saving and recalling both use the key "savePosition", so callers pass the position
            // under one name for either command.
            new GenericCommandDesc("saveColorToPosition", name + "-" + ResSysRGBLamp.saveColorToPosition, 1, new string[1] { ResSysRGBLamp.savePosition }, new string[1] { "savePosition" }, html_nm, index, this, 147, 2, 5, 4).addCommandToSystem();
            new GenericCommandDesc("recallColorPosition", name + "-" + ResSysRGBLamp.recallColorPosition, 1, new string[1] { ResSysRGBLamp.savePosition }, new string[1] { "savePosition" }, html_nm, index, this, 148, 2, 5, 5).addCommandToSystem();
            // Three parameters, in red, green, blue order. The count must equal the length of both
            // arrays.
            new GenericCommandDesc("setRGBColor", name + "-" + ResSysRGBLamp.setRGBColor, 3, new string[3] { ResSysRGBLamp.red, ResSysRGBLamp.green, ResSysRGBLamp.blue }, new string[3] { "red", "green", "blue" }, html_nm, index, this, 152, 2, 5, 6).addCommandToSystem();
            // All nine commands are registered whatever lamp_type or data type is set, so the
            // descriptors do not depend on the lamp's mode.
            new GenericCommandDesc("setTemperature", name + "-" + ResSysRGBLamp.setTemperature, 1, new string[1] { ResSysRGBLamp.temperature }, new string[1] { "temperature" }, html_nm, index, this, 149, 2, 5, 7).addCommandToSystem();
            new GenericCommandDesc("setIntensity", name + "-" + ResSysRGBLamp.setIntensity, 1, new string[1] { ResSysRGBLamp.intensity }, new string[1] { "intensity" }, html_nm, index, this, 150, 2, 5, 8).addCommandToSystem();
        }
        /// <summary>
        /// Removal is keyed by html name plus index, so it must run before name or index change, or
        /// the old entries will no longer match.
        /// </summary>
        public override void removeCommandDescs()
        {
            // Must yield the same string that generateCommandDescs used, which is why both methods
            // read the html name through the same call.
            string html_nm = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_nm, index);
        }


        /// <summary>
        /// Builds the runtime communication objects for this lamp and records their positions in
        /// the XML node. It returns false as soon as a KNX feedback group cannot be mapped.
        /// Attributes written up to that point stay in the node.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // Every index recorded below is written onto this element as an attribute. The cast
            // throws if oggetto is not an element.
            XmlElement elem = (XmlElement)oggetto;

            XmlDocument comm_doc = oggetto.OwnerDocument;

            // ArrayList.Add returns the new element's position, so _index is the object's slot in
            // comm_objects. That slot is what the runtime resolves from the "main_comm_object"
            // attribute. For example, with five objects already in the list, this becomes index 5.
            _main_comm_object = new CommunicationObject();
            // All three shared objects are typed OT_INT and appended before any feedback object
            // this call creates.
            _main_comm_object._type = CommunicationObject.ObjType.OT_INT;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            elem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            // The three always-present objects are added in a fixed order: main, actual colour,
            // presets. Their indexes are consecutive.
            _actual_color_comm_object = new CommunicationObject();
            _actual_color_comm_object._type = CommunicationObject.ObjType.OT_INT;
            // Example continued: with five objects already present, main gets 5, actual colour 6
            // and presets 7, and each gets its own attribute on the node.
            _actual_color_comm_object._index = comm_objects.Add(_actual_color_comm_object);
            elem.SetAttribute("actual_color_comm_object", _actual_color_comm_object._index.ToString());

            _presets_comm_object = new CommunicationObject();
            _presets_comm_object._type = CommunicationObject.ObjType.OT_INT;
            _presets_comm_object._index = comm_objects.Add(_presets_comm_object);
            elem.SetAttribute("presets_comm_object", _presets_comm_object._index.ToString());

            // Feedback attributes from an earlier generation are removed first. Otherwise, after a
            // change of type or lamp_type, a stale index from the previous layout would remain in
            // the node.
            elem.RemoveAttribute("R_val_fb_comm_obj");
            elem.RemoveAttribute("G_val_fb_comm_obj");
            elem.RemoveAttribute("B_val_fb_comm_obj");
            elem.RemoveAttribute("W_val_fb_comm_obj");
            elem.RemoveAttribute("RGB_val_fb_comm_obj");
            elem.RemoveAttribute("intensity_fb_comm_obj");
            elem.RemoveAttribute("hue_val_fb_comm_obj");
            elem.RemoveAttribute("sat_val_fb_comm_obj");
            elem.RemoveAttribute("on_off_fb_comm_obj");

            // From here on, only the KNX case creates new objects. Modbus reuses the data points'
            // objects, and Hue and Z-Wave wait for generateCommunicationObjPost.
            switch (_lamp_type)
            {
                // The data-type tests form one if/else chain, so at most one layout's feedback is
                // built. The on/off feedback follows when it is enabled.
                case SysRGBLampType.KNX:
                    {
                        // The feedback objects created depend on _type. Each data type maps to a
                        // different set of groups and function types, and only the matching branch
                        // runs.
                        if (_type == SysRGBDataType._1byte || _type == SysRGBDataType._rgbw_1byte)
                        {
                            // The first address of a group creates the comm object. The last
                            // argument tells the helper whether more addresses will be merged into
                            // it.
                            if (_value_R_fb_group != null && _value_R_fb_group.groups.Count > 0)
                            {
                                // A null result means the address could not be turned into a comm
                                // object, and the whole generation is reported as failed.
                                _R_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_R_fb_group.groups[0].RawAddress, _value_R_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.brightness_status, comm_objects, ets_coll, null, _value_R_fb_group.groups.Count > 1);
                                // An early return here leaves the three shared objects in
                                // comm_objects and their attributes on the node. The caller sees
                                // only false.
                                if (_R_val_fb_comm_object != null)
                                    elem.SetAttribute("R_val_fb_comm_obj", _R_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                // Each further address must be attached to the object created for
                                // the first one. If the helper returns any other object, the
                                // addresses would be split and generation fails.
                                for (int i = 1; i < _value_R_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_R_fb_group.groups[i].RawAddress, _value_R_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.brightness_status, comm_objects, ets_coll, _R_val_fb_comm_object, true) != _R_val_fb_comm_object)
                                        return false;
                            }

                            // Red is tagged brightness_status, green blinds_movement_status and
                            // blue blinds_status. These are the same function types the Modbus
                            // branch gives its R, G and B data points, so both modes label the
                            // channels alike.
                            if (_value_G_fb_group != null && _value_G_fb_group.groups.Count > 0)
                            {
                                _G_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_G_fb_group.groups[0].RawAddress, _value_G_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.blinds_movement_status, comm_objects, ets_coll, null, _value_G_fb_group.groups.Count > 1);
                                if (_G_val_fb_comm_object != null)
                                    elem.SetAttribute("G_val_fb_comm_obj", _G_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_G_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_G_fb_group.groups[i].RawAddress, _value_G_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.blinds_movement_status, comm_objects, ets_coll, _G_val_fb_comm_object, true) != _G_val_fb_comm_object)
                                        return false;
                            }

                            // Each channel is handled on its own: an empty group is skipped and
                            // gets no attribute, while a failing group stops the whole method.
                            if (_value_B_fb_group != null && _value_B_fb_group.groups.Count > 0)
                            {
                                _B_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_B_fb_group.groups[0].RawAddress, _value_B_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.blinds_status, comm_objects, ets_coll, null, _value_B_fb_group.groups.Count > 1);
                                if (_B_val_fb_comm_object != null)
                                    elem.SetAttribute("B_val_fb_comm_obj", _B_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_B_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_B_fb_group.groups[i].RawAddress, _value_B_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.blinds_status, comm_objects, ets_coll, _B_val_fb_comm_object, true) != _B_val_fb_comm_object)
                                        return false;
                            }

                            // The white channel feedback exists only for the RGBW variant of the
                            // 1-byte layout. Plain 1-byte RGB skips it.
                            if (_type == SysRGBDataType._rgbw_1byte)
                                if (_value_W_fb_group != null && _value_W_fb_group.groups.Count > 0)
                                {
                                    // The _w_1byte layout gives its temperature feedback the same
                                    // position_CT_status function type, and both write
                                    // W_val_fb_comm_obj.
                                    _W_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_W_fb_group.groups[0].RawAddress, _value_W_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.position_CT_status, comm_objects, ets_coll, null, _value_W_fb_group.groups.Count > 1);
                                    if (_W_val_fb_comm_object != null)
                                        elem.SetAttribute("W_val_fb_comm_obj", _W_val_fb_comm_object._index.ToString());
                                    else
                                        return false;
                                    for (int i = 1; i < _value_W_fb_group.groups.Count; i++)
                                        if (KnxGroupIntoCommObjExt(this, _value_W_fb_group.groups[i].RawAddress, _value_W_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.position_CT_status, comm_objects, ets_coll, _W_val_fb_comm_object, true) != _W_val_fb_comm_object)
                                            return false;
                                }
                        }

                        else if (_type == SysRGBDataType._3byte)
                        {
                            // The 3-byte layout carries the whole colour in one group, so a single
                            // RGB feedback object replaces the R, G and B ones.
                            if (_value_RGB_fb_group != null && _value_RGB_fb_group.groups.Count > 0)
                            {
                                // The 3-byte value uses rgb_value_status.
                                _RGB_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_RGB_fb_group.groups[0].RawAddress, _value_RGB_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.rgb_value_status, comm_objects, ets_coll, null, _value_RGB_fb_group.groups.Count > 1);
                                if (_RGB_val_fb_comm_object != null)
                                    elem.SetAttribute("RGB_val_fb_comm_obj", _RGB_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_RGB_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_RGB_fb_group.groups[i].RawAddress, _value_RGB_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.rgb_value_status, comm_objects, ets_coll, _RGB_val_fb_comm_object, true) != _RGB_val_fb_comm_object)
                                        return false;
                            }
                        }

                        else if (_type == SysRGBDataType._rgbw_4byte)
                        {
                            // The 4-byte RGBW layout reuses the RGB feedback group and attribute,
                            // but with a different function type.
                            if (_value_RGB_fb_group != null && _value_RGB_fb_group.groups.Count > 0)
                            {
                                // Only the function type differs from the _3byte branch. Both fill
                                // _RGB_val_fb_comm_object and write RGB_val_fb_comm_obj.
                                _RGB_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_RGB_fb_group.groups[0].RawAddress, _value_RGB_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.controller_status, comm_objects, ets_coll, null, _value_RGB_fb_group.groups.Count > 1);
                                if (_RGB_val_fb_comm_object != null)
                                    elem.SetAttribute("RGB_val_fb_comm_obj", _RGB_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_RGB_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_RGB_fb_group.groups[i].RawAddress, _value_RGB_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.controller_status, comm_objects, ets_coll, _RGB_val_fb_comm_object, true) != _RGB_val_fb_comm_object)
                                        return false;
                            }
                        }

                        else if (_type == SysRGBDataType._w_1byte)
                        {
                            // The white/temperature layouts create two objects: one from the W
                            // temperature feedback group and one for intensity.
                            if (_value_W_temp_fb_group != null && _value_W_temp_fb_group.groups.Count > 0)
                            {
                                // The white layouts put their temperature feedback into
                                // _W_val_fb_comm_object and the W_val_fb_comm_obj attribute, the
                                // same slot the RGBW W channel uses.
                                _W_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_W_temp_fb_group.groups[0].RawAddress, _value_W_temp_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.position_CT_status, comm_objects, ets_coll, null, _value_W_temp_fb_group.groups.Count > 1);
                                if (_W_val_fb_comm_object != null)
                                    elem.SetAttribute("W_val_fb_comm_obj", _W_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_W_temp_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_W_temp_fb_group.groups[i].RawAddress, _value_W_temp_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.position_CT_status, comm_objects, ets_coll, _W_val_fb_comm_object, true) != _W_val_fb_comm_object)
                                        return false;
                            }

                            if (_value_intensity_fb_group != null && _value_intensity_fb_group.groups.Count > 0)
                            {
                                // Unlike the other first calls, intensity passes false for "more
                                // addresses follow", even when the group holds several. The extra
                                // addresses are still merged by the loop below.
                                _intensity_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_intensity_fb_group.groups[0].RawAddress, _value_intensity_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.position_status, comm_objects, ets_coll, null, false);
                                if (_intensity_fb_comm_object != null)
                                    elem.SetAttribute("intensity_fb_comm_obj", _intensity_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_intensity_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_intensity_fb_group.groups[i].RawAddress, _value_intensity_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.position_status, comm_objects, ets_coll, _intensity_fb_comm_object, true) != _intensity_fb_comm_object)
                                        return false;
                            }
                        }

                        else if (_type == SysRGBDataType._w_1bytefloat)
                        {
                            if (_value_W_temp_fb_group != null && _value_W_temp_fb_group.groups.Count > 0)
                            {
                                _W_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_W_temp_fb_group.groups[0].RawAddress, _value_W_temp_fb_group.groups[0].ToString(), true, (CommunicationObject.ObjFunctionType)48, comm_objects, ets_coll, null, _value_W_temp_fb_group.groups.Count > 1);
                                if (_W_val_fb_comm_object != null)
                                    elem.SetAttribute("W_val_fb_comm_obj", _W_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_W_temp_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_W_temp_fb_group.groups[i].RawAddress, _value_W_temp_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.fan_stage_status, comm_objects, ets_coll, _W_val_fb_comm_object, true) != _W_val_fb_comm_object)
                                        return false;
                            }

                            // The intensity block is the same in all three white layouts. Only the
                            // temperature object before it gets a different function type in each
                            // one.
                            if (_value_intensity_fb_group != null && _value_intensity_fb_group.groups.Count > 0)
                            {
                                _intensity_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_intensity_fb_group.groups[0].RawAddress, _value_intensity_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.position_status, comm_objects, ets_coll, null, false);
                                if (_intensity_fb_comm_object != null)
                                    elem.SetAttribute("intensity_fb_comm_obj", _intensity_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_intensity_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_intensity_fb_group.groups[i].RawAddress, _value_intensity_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.position_status, comm_objects, ets_coll, _intensity_fb_comm_object, true) != _intensity_fb_comm_object)
                                        return false;
                            }
                        }

                        else if (_type == SysRGBDataType._w_1byte2bytes)
                        {
                            if (_value_W_temp_fb_group != null && _value_W_temp_fb_group.groups.Count > 0)
                            {
                                // In this layout the temperature feedback is tagged
                                // position_edges_status.
                                _W_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_W_temp_fb_group.groups[0].RawAddress, _value_W_temp_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.position_edges_status, comm_objects, ets_coll, null, _value_W_temp_fb_group.groups.Count > 1);
                                if (_W_val_fb_comm_object != null)
                                    elem.SetAttribute("W_val_fb_comm_obj", _W_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_W_temp_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_W_temp_fb_group.groups[i].RawAddress, _value_W_temp_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.position_edges_status, comm_objects, ets_coll, _W_val_fb_comm_object, true) != _W_val_fb_comm_object)
                                        return false;
                            }

                            if (_value_intensity_fb_group != null && _value_intensity_fb_group.groups.Count > 0)
                            {
                                _intensity_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_intensity_fb_group.groups[0].RawAddress, _value_intensity_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.position_status, comm_objects, ets_coll, null, false);
                                if (_intensity_fb_comm_object != null)
                                    elem.SetAttribute("intensity_fb_comm_obj", _intensity_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_intensity_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_intensity_fb_group.groups[i].RawAddress, _value_intensity_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.position_status, comm_objects, ets_coll, _intensity_fb_comm_object, true) != _intensity_fb_comm_object)
                                        return false;
                            }
                        }
                        
                        else if (_type == SysRGBDataType._hsv_1byte)
                        {
                            // The HSV layout maps hue, saturation and brightness feedback to
                            // separate objects. Brightness shares the intensity object and its
                            // "intensity_fb_comm_obj" attribute.
                            if (_hueFeedbackGroup != null && _hueFeedbackGroup.groups.Count > 0)
                            {
                                // Hue feedback reuses brightness_status and saturation reuses
                                // blinds_movement_status, the function types the 1-byte layout
                                // gives to red and green.
                                _hue_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _hueFeedbackGroup.groups[0].RawAddress, _hueFeedbackGroup.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.brightness_status, comm_objects, ets_coll, null, _hueFeedbackGroup.groups.Count > 1);
                                if (_hue_val_fb_comm_object != null)
                                    elem.SetAttribute("hue_val_fb_comm_obj", _hue_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _hueFeedbackGroup.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _hueFeedbackGroup.groups[i].RawAddress, _hueFeedbackGroup.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.brightness_status, comm_objects, ets_coll, _hue_val_fb_comm_object, true) != _hue_val_fb_comm_object)
                                        return false;
                            }

                            if (_saturationFeedbackGroup != null && _saturationFeedbackGroup.groups.Count > 0)
                            {
                                _sat_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _saturationFeedbackGroup.groups[0].RawAddress, _saturationFeedbackGroup.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.blinds_movement_status, comm_objects, ets_coll, null, _saturationFeedbackGroup.groups.Count > 1);
                                if (_sat_val_fb_comm_object != null)
                                    elem.SetAttribute("sat_val_fb_comm_obj", _sat_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _saturationFeedbackGroup.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _saturationFeedbackGroup.groups[i].RawAddress, _saturationFeedbackGroup.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.blinds_movement_status, comm_objects, ets_coll, _sat_val_fb_comm_object, true) != _sat_val_fb_comm_object)
                                        return false;
                            }

                            // As with the intensity groups, the first call passes false for
                            // further addresses, and the loop below still merges any extra ones.
                            if (_brightnessFeedbackGroup != null && _brightnessFeedbackGroup.groups.Count > 0)
                            {
                                _intensity_fb_comm_object = KnxGroupIntoCommObjExt(this, _brightnessFeedbackGroup.groups[0].RawAddress, _brightnessFeedbackGroup.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.position_status, comm_objects, ets_coll, null, false);
                                if (_intensity_fb_comm_object != null)
                                    elem.SetAttribute("intensity_fb_comm_obj", _intensity_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _brightnessFeedbackGroup.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _brightnessFeedbackGroup.groups[i].RawAddress, _brightnessFeedbackGroup.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.position_status, comm_objects, ets_coll, _intensity_fb_comm_object, true) != _intensity_fb_comm_object)
                                        return false;
                            }
                        }
                        
                        else if (_type == SysRGBDataType._xy)
                        {
                            // The xy layout uses the RGB feedback group as its single feedback
                            // source.
                            if (_value_RGB_fb_group != null && _value_RGB_fb_group.groups.Count > 0)
                            {
                                // The xy layout tags its feedback CT_status while still using the
                                // RGB group and attribute.
                                _RGB_val_fb_comm_object = KnxGroupIntoCommObjExt(this, _value_RGB_fb_group.groups[0].RawAddress, _value_RGB_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.CT_status, comm_objects, ets_coll, null, _value_RGB_fb_group.groups.Count > 1);
                                if (_RGB_val_fb_comm_object != null)
                                    elem.SetAttribute("RGB_val_fb_comm_obj", _RGB_val_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _value_RGB_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _value_RGB_fb_group.groups[i].RawAddress, _value_RGB_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.CT_status, comm_objects, ets_coll, _RGB_val_fb_comm_object, true) != _RGB_val_fb_comm_object)
                                        return false;
                            }
                        }

                        // The on/off feedback is built only when an external switch is enabled.
                        // The group is ignored otherwise, even if addresses are assigned.
                        if (_use_external_switch)
                            if (_on_off_fb_group != null && _on_off_fb_group.groups.Count > 0)
                            {
                                // Reached only if the data-type branch above did not return false,
                                // whichever branch ran, so any KNX layout can add on/off feedback.
                                _on_off_fb_comm_object = KnxGroupIntoCommObjExt(this, _on_off_fb_group.groups[0].RawAddress, _on_off_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_status, comm_objects, ets_coll, null, _on_off_fb_group.groups.Count > 1);
                                if (_on_off_fb_comm_object != null)
                                    elem.SetAttribute("on_off_fb_comm_obj", _on_off_fb_comm_object._index.ToString());
                                else
                                    return false;
                                for (int i = 1; i < _on_off_fb_group.groups.Count; i++)
                                    if (KnxGroupIntoCommObjExt(this, _on_off_fb_group.groups[i].RawAddress, _on_off_fb_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_status, comm_objects, ets_coll, _on_off_fb_comm_object, true) != _on_off_fb_comm_object)
                                        return false;
                            }
                    }
                    break;

                // No new objects are created for Modbus. The data point's existing UI comm object
                // is reused, and its function is set here so the runtime reads it as the matching
                // colour channel.
                case SysRGBLampType.Modbus:
                    // With no resolved gateway, nothing is written for Modbus, and the feedback
                    // attributes removed above stay absent from the node.
                    if (_gateway != null)
                    {
                        // -1 means the channel was never chosen, and that channel is skipped.
                        if (_R_val_index != -1)
                        {
                            // Re-read from the gateway rather than trusting the cached field, so a
                            // data point replaced since load is picked up.
                            _gateway.data.TryGetValue(_R_val_index, out _R_val_DP);
                            // A data point without a UI comm object gets no attribute, so the lamp
                            // has no feedback for that channel.
                            if (_R_val_DP != null && _R_val_DP._ui_comm_obj != null)
                            {
                                // The function is stored on the data point object taken from the
                                // gateway, not on the lamp, and it stays set after this call.
                                _R_val_DP._function = CommunicationObject.ObjFunctionType.brightness_status;
                                // These are the attribute names the KNX 1-byte branch writes, so
                                // R, G and B feedback is found under the same names in both modes.
                                elem.SetAttribute("R_val_fb_comm_obj", _R_val_DP._ui_comm_obj._index.ToString());
                            }
                        }

                        if (_G_val_index != -1)
                        {
                            _gateway.data.TryGetValue(_G_val_index, out _G_val_DP);
                            if (_G_val_DP != null && _G_val_DP._ui_comm_obj != null)
                            {
                                _G_val_DP._function = CommunicationObject.ObjFunctionType.blinds_movement_status;
                                elem.SetAttribute("G_val_fb_comm_obj", _G_val_DP._ui_comm_obj._index.ToString());
                            }
                        }

                        if (_B_val_index != -1)
                        {
                            _gateway.data.TryGetValue(_B_val_index, out _B_val_DP);
                            if (_B_val_DP != null && _B_val_DP._ui_comm_obj != null)
                            {
                                _B_val_DP._function = CommunicationObject.ObjFunctionType.blinds_status;
                                elem.SetAttribute("B_val_fb_comm_obj", _B_val_DP._ui_comm_obj._index.ToString());
                            }
                        }
                    }
                    break;

                // Hue and Z-Wave objects belong to their gateway and are linked in
                // generateCommunicationObjPost instead.
                case SysRGBLampType.Hue:
                    // Hue has nothing to build in this pass. Both this case and Z-Wave reach the
                    // true result.
                    break;

                case SysRGBLampType.Zwave:
                    break;
            }

            // Also returned when nothing was built, for example when all KNX groups are empty, or
            // for Hue and Z-Wave lamps.
            return true;
        }


        /// <summary>
        /// Second pass, for links to comm objects owned by the Hue gateway or the Z-Wave
        /// controller. When the element or instance has no _main_comm_object, nothing is written
        /// and the lamp stays unlinked.
        /// </summary>
        public void  generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The link attributes are written to this element, as in the first pass.
            XmlElement elem = (XmlElement)oggetto;

            XmlDocument comm_doc = oggetto.OwnerDocument;
            // Only Hue and Z-Wave have work in this pass. KNX and Modbus lamps leave it without
            // changes.
            switch (_lamp_type)
            {
                case SysRGBLampType.Hue:
                    // Same guard as after load: with no element index or no gateway there is no
                    // link.
                    if (_hue_element_index == -1 || _gatewayHue == null)
                        break;
                    // Looked up again by index so the element is the gateway's current entry, not
                    // a reference kept since load.
                    _gatewayHue.data.TryGetValue(_hue_element_index, out _hue_element);
                    if (_hue_element == null || _hue_element._main_comm_object == null)
                        break;
                    // Marks the element as used by a UI object, so it is treated as referenced.
                    _hue_element.used_in_ui = true;
                    // The value is the element's slot in the shared comm object list, the same
                    // kind of index the first pass writes for its own objects.
                    elem.SetAttribute("hue_comm_object", _hue_element._main_comm_object._index.ToString());
                    break;

                case SysRGBLampType.Zwave:
                    // All three references must be set. A missing one means the Z-Wave link is
                    // incomplete, and nothing is written.
                    if (_zwave_instance!=null && _zwave_node!=null && _zwaveCtrl != null)
                    {
                        // The node and the instance are both fetched again by id from the
                        // controller, so the comm object comes from the controller's current
                        // entries rather than from cached references.
                        _zwaveCtrl.nodes.TryGetValue(_zwave_node.NodeID, out _zwave_node);
                        // A node that is no longer in the controller sets _zwave_node to null
                        // here, and nothing is written.
                        if (_zwave_node != null)
                        {
                            // The id and endpoint come from the instance held before this call,
                            // either chosen in the grid or found after load. The fresh lookup then
                            // replaces that instance.
                            _zwave_instance = _zwave_node.getCommandInstance(_zwave_instance._CommandInstanceId, _zwave_instance._EndPointId);
                            if (_zwave_instance !=null && _zwave_instance._main_comm_object != null)
                            {
                                // The instance is marked as used only once its comm object is
                                // known to exist.
                                _zwave_instance.used_in_ui = true;
                                elem.SetAttribute("zwave_comm_obj", _zwave_instance._main_comm_object._index.ToString());
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Checks every group and gateway regardless of lamp_type or data type. A group assigned
        /// while another mode was active, or hidden in the editor, still counts as used.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Goes through the properties, which return the fields directly, and stops at the
            // first match. The order of the checks therefore affects only how soon it returns.
            if (B_val_DP != null && B_val_DP.hasKnxGroup(knxGroup)) return true;
            if (G_val_DP != null && G_val_DP.hasKnxGroup(knxGroup)) return true;
            // Gateways answer for their own groups, so an address used anywhere in the chosen
            // Modbus or Hue gateway also counts as used by this lamp.
            if (gateway != null && gateway.HasKNXGroup(knxGroup)) return true;
            if (gatewayHue != null && gatewayHue.HasKNXGroup(knxGroup)) return true;
            if (on_off_fb_group != null && on_off_fb_group.hasKNXGroup(knxGroup)) return true;
            if (on_off_group != null && on_off_group.hasKNXGroup(knxGroup)) return true;
            if (R_val_DP != null && R_val_DP.hasKnxGroup(knxGroup)) return true;
            if (value_B_fb_group != null && value_B_fb_group.hasKNXGroup(knxGroup)) return true;
            if (value_B_group != null && value_B_group.hasKNXGroup(knxGroup)) return true;
            if (value_G_fb_group != null && value_G_fb_group.hasKNXGroup(knxGroup)) return true;
            if (value_G_group != null && value_G_group.hasKNXGroup(knxGroup)) return true;
            if (value_intensity_fb_group != null && value_intensity_fb_group.hasKNXGroup(knxGroup)) return true;
            if (value_intensity_group != null && value_intensity_group.hasKNXGroup(knxGroup)) return true;
            if (value_R_fb_group != null && value_R_fb_group.hasKNXGroup(knxGroup)) return true;
            if (value_R_group != null && value_R_group.hasKNXGroup(knxGroup)) return true;
            if (value_RGB_fb_group != null && value_RGB_fb_group.hasKNXGroup(knxGroup)) return true;
            if (value_RGB_group != null && value_RGB_group.hasKNXGroup(knxGroup)) return true;
            if (value_W_fb_group != null && value_W_fb_group.hasKNXGroup(knxGroup)) return true;
            if (value_W_group != null && value_W_group.hasKNXGroup(knxGroup)) return true;
            if (value_W_temp_fb_group != null && value_W_temp_fb_group.hasKNXGroup(knxGroup)) return true;
            if (value_W_temp_group != null && value_W_temp_group.hasKNXGroup(knxGroup)) return true;
            if (HueGroup != null && HueGroup.hasKNXGroup(knxGroup)) return true;
            if (HueFeedbackGroup != null && HueFeedbackGroup.hasKNXGroup(knxGroup)) return true;
            if (SaturationGroup != null && SaturationGroup.hasKNXGroup(knxGroup)) return true;
            if (SaturationFeedbackGroup != null && SaturationFeedbackGroup.hasKNXGroup(knxGroup)) return true;
            if (BrightnessGroup != null && BrightnessGroup.hasKNXGroup(knxGroup)) return true;
            if (BrightnessFeedbackGroup != null && BrightnessFeedbackGroup.hasKNXGroup(knxGroup)) return true;
            // No Z-Wave reference is consulted here.
            return false;
        }

        #region properties
        /// <summary>
        /// Changing lamp_type persists the integer value and re-runs the visibility logic, so the
        /// grid shows only the fields of the new mode.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Category("Funzionamento"), PropertyOrder(50)]
        public SysRGBLampType lamp_type
        {
            get { return _lamp_type; }
            set
            {
                // The field is assigned before the refresh, because
                // updatePropertyEditorWhenSelected decides visibility from _lamp_type.
                _lamp_type = value;
                ((XmlElement)my_node).SetAttribute("lamp_type", ((int)value).ToString());
                // Links set up for the other lamp types are not cleared. They stay in the fields
                // and on the node.
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Persisted under "RGB_type". The KNX branch of the visibility logic depends on this
        /// value, hence the refresh.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(52)]
        public SysRGBDataType type
        {
            get { return _type; }
            set
            {
                // Set before the refresh, which reads _type to choose the KNX groups to show.
                // Nothing here clears the groups of the previous layout.
                _type = value;
                ((XmlElement)my_node).SetAttribute("RGB_type", ((int)_type).ToString());
                updatePropertyEditorWhenSelected();
            }
        }


        /// <summary>
        /// Shown in KNX mode for the _3byte, _rgbw_4byte and _xy data types. init reads back the
        /// same ETS_value_RGB_group attribute that this setter writes.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(55)]
        public KnxWriteGroup value_RGB_group
        {
            get { return _value_RGB_group; }
            set
            {
                // A null value is ignored, so the group can never be cleared through this setter.
                // The stored attribute is the group's ToString() form, which init parses back.
                if (value != null)
                {
                    _value_RGB_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_RGB_group", value.ToString());
                }
            }
        }

        /// <summary>
        /// Shown together with value_RGB_group. Generation turns it into _RGB_val_fb_comm_object,
        /// with a function type chosen by the data type.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(56)]
        public KnxReadGroup value_RGB_fb_group
        {
            get { return _value_RGB_fb_group; }
            set
            {
                if (value != null)
                {
                    _value_RGB_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_RGB_fb_group", value.ToString());
                }
            }
        }

	    /// <summary>
	    /// Shown in KNX mode for _1byte and _rgbw_1byte, and kept in the node under
	    /// ETS_value_R_group even while hidden.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(60)]
        public KnxWriteGroup value_R_group
	    {
            get { return _value_R_group; }
		    set { 
                if (value != null) 
                {
                    _value_R_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_R_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// In the 1-byte layouts its addresses become _R_val_fb_comm_object, tagged
	    /// brightness_status.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(61)]
        public KnxReadGroup value_R_fb_group
	    {
            get { return _value_R_fb_group; }
		    set { 
                if (value != null)  
                {
                    _value_R_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_R_fb_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Same visibility rule as the red groups.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(62)]
        public KnxWriteGroup value_G_group
	    {
            get { return _value_G_group; }
		    set { 
                if (value != null)
                {
                    _value_G_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_G_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Becomes _G_val_fb_comm_object, tagged blinds_movement_status.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(63)]
        public KnxReadGroup value_G_fb_group
	    {
            get { return _value_G_fb_group; }
		    set { 
                if (value != null)
                {
                    _value_G_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_G_fb_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Same visibility rule as the red and green groups.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(64)]
        public KnxWriteGroup value_B_group
	    {
            get { return _value_B_group; }
		    set { 
                if (value != null)
                {
                    _value_B_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_B_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Becomes _B_val_fb_comm_object, tagged blinds_status.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(65)]
        public KnxReadGroup value_B_fb_group
	    {
            get { return _value_B_fb_group; }
		    set { 
                if (value != null)
                {
                    _value_B_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_B_fb_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Shown only for _rgbw_1byte.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(66)]
        public KnxWriteGroup value_W_group
	    {
            get { return _value_W_group; }
		    set { 
                if (value != null)
                {
                    _value_W_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_W_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Read only for _rgbw_1byte, where it becomes _W_val_fb_comm_object tagged
	    /// position_CT_status.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(67)]
        public KnxReadGroup value_W_fb_group
	    {
            get { return _value_W_fb_group; }
		    set { 
                if (value != null)
                {
                    _value_W_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_value_W_fb_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Shown for the three white layouts and saved as ETS_W_temp_group, the name init reads.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(68)]
        public KnxWriteGroup value_W_temp_group
	    {
            get { return _value_W_temp_group; }
		    set { 
                if (value != null)
                {
                    _value_W_temp_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_W_temp_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Saved as ETS_W_temp_fb_group. In the white layouts it becomes _W_val_fb_comm_object, the
	    /// same field the RGBW W channel fills.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(69)]
        public KnxReadGroup value_W_temp_fb_group
	    {
            get { return _value_W_temp_fb_group; }
		    set { 
                if (value != null)
                {
                    _value_W_temp_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_W_temp_fb_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// Shown for the three white layouts and saved as ETS_intensity_group.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(70)]
        public KnxWriteGroup value_intensity_group
	    {
            get { return _value_intensity_group; }
		    set { 
                if (value != null)
                {
                    _value_intensity_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_intensity_group", value.ToString());
                }
            }
	    }

	    /// <summary>
	    /// In the white layouts this becomes _intensity_fb_comm_object, and its first call passes
	    /// false for further addresses.
	    /// </summary>
	    [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
	    [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(71)]
        public KnxReadGroup value_intensity_fb_group
	    {
            get { return _value_intensity_fb_group; }
		    set { 
                if (value != null)
                {
                    _value_intensity_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_intensity_fb_group", value.ToString());
                }
            }
	    }

        /// <summary>
        /// Toggling this shows or hides the on/off groups in KNX mode, so the editor is refreshed.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(74)]
        [TypeConverter(typeof(MyBoolConverter))]
	    public bool use_external_switch
	    {
            get { return _use_external_switch; }
		    set { 
                _use_external_switch = value; 
                ((XmlElement)my_node).SetAttribute("use_external_switch", value.ToString());
                updatePropertyEditorWhenSelected();
            }
	    }

        /// <summary>
        /// Shown only in KNX mode while use_external_switch is true.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(75)]
        public KnxWriteGroup on_off_group
	    {
            get { return _on_off_group; }
		    set {
                if (value != null)
                {
                    _on_off_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_on_off_group", value.ToString());
                }
            }
	    }

		/// <summary>
		/// Generation reads it only while use_external_switch is true, and it then becomes
		/// _on_off_fb_comm_object tagged on_status.
		/// </summary>
		[Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(76)]
        public KnxReadGroup on_off_fb_group
	    {
            get { return _on_off_fb_group; }
		    set {
                if (value != null)
                {
                    _on_off_fb_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_on_off_fb_group", value.ToString());
                }
            }
	    }

        /// <summary>
        /// The gateway is persisted only as its index. The R, G and B data points belong to a
        /// gateway, so they are reset when the gateway changes.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(UIGatewayModbusConverter))]
        [PropertyOrder(90)]
        public SysGatewayModbus gateway
        {
            /// INFO: l-attributo modbusGW_index viene usato per il ripristino del progetto
            get { return _gateway; }
            // Only the gateway's index goes into modbusGW_index. After a reload,
            // updateAfterSystemLoadFinished finds the gateway again by that index.
            set
            {
                _gateway = value;
                // Only the cached references are cleared here. The R, G and B index attributes
                // keep their last values until new points are chosen.
                _R_val_DP = _G_val_DP = _B_val_DP = null;
                ((XmlElement)my_node).SetAttribute("modbusGW_index", _gateway.index.ToString());
            }
        }

        /// <summary>
        /// Shown only in Modbus mode. Generation re-reads the point from this index instead of
        /// using the cached reference.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        [PropertyOrder(91)]
        public SysGatewayModbusDataPoint R_val_DP
        {
            // Returns the cached reference, which HasKNXGroup also reads through this getter.
            get { return _R_val_DP; }
            set
            {
                _R_val_DP = value;
                // A null data point is stored as index -1, the "not chosen" value used on load.
                _R_val_index = _R_val_DP == null ? -1 : _R_val_DP.index;
                ((XmlElement)my_node).SetAttribute("R_val_index", _R_val_index.ToString());
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        [PropertyOrder(92)]
        public SysGatewayModbusDataPoint G_val_DP
        {
            get { return _G_val_DP; }
            set
            {
                _G_val_DP = value;
                // Same -1 rule as the red data point.
                _G_val_index = _G_val_DP == null ? -1 : _G_val_DP.index;
                ((XmlElement)my_node).SetAttribute("G_val_index", _G_val_index.ToString());
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(UIGatewayModbusDataPointConverter))]
        [PropertyOrder(93)]
        public SysGatewayModbusDataPoint B_val_DP
        {
            get { return _B_val_DP; }
            set
            {
                _B_val_DP = value;
                // Same -1 rule. HasKNXGroup checks this point before the others.
                _B_val_index = _B_val_DP == null ? -1 : _B_val_DP.index;
                ((XmlElement)my_node).SetAttribute("B_val_index", _B_val_index.ToString());
            }
        }

        // Hue

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(0x3C)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup HueGroup
        {
            // Shown only for _hsv_1byte and saved under hue_group.
            get { return _hueGroup; }
            set
            {
                if (value != null)
                {
                    _hueGroup = value;
                    ((XmlElement)my_node).SetAttribute("hue_group", value.ToString());
                }
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(0x3D)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup HueFeedbackGroup
        {
            // In the HSV layout this becomes _hue_val_fb_comm_object, tagged brightness_status.
            get { return _hueFeedbackGroup; }
            set
            {
                if (value != null)
                {
                    _hueFeedbackGroup = value;
                    ((XmlElement)my_node).SetAttribute("hue_feedback_group", value.ToString());
                }
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(0x3E)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup SaturationGroup
        {
            // Saved under saturation_group.
            get { return _saturationGroup; }
            set
            {
                if (value != null)
                {
                    _saturationGroup = value;
                    ((XmlElement)my_node).SetAttribute("saturation_group", value.ToString());
                }
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(0x3F)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup SaturationFeedbackGroup
        {
            // Becomes _sat_val_fb_comm_object, tagged blinds_movement_status.
            get { return _saturationFeedbackGroup; }
            set
            {
                if (value != null)
                {
                    _saturationFeedbackGroup = value;
                    ((XmlElement)my_node).SetAttribute("saturation_feedback_group", value.ToString());
                }
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(0x40)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup BrightnessGroup
        {
            // Saved under brightness_group.
            get { return _brightnessGroup; }
            set
            {
                if (value != null)
                {
                    _brightnessGroup = value;
                    ((XmlElement)my_node).SetAttribute("brightness_group", value.ToString());
                }
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [PropertyOrder(0x41)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup BrightnessFeedbackGroup
        {
            // Becomes _intensity_fb_comm_object and writes intensity_fb_comm_obj, the attribute
            // the white layouts use for intensity.
            get { return _brightnessFeedbackGroup; }
            set
            {
                if (value != null)
                {
                    _brightnessFeedbackGroup = value;
                    ((XmlElement)my_node).SetAttribute("brightness_feedback_group", value.ToString());
                }
            }
        }

        /// <summary>
        /// Shown only in Hue mode. Its index is saved as HueGW_index and matched again after load.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(0x0064)]
        [TypeConverter(typeof(SysGatewayHueConverter))]
        public SysGatewayHue gatewayHue
        {
            get { return this._gatewayHue; }
            set
            {
                // Picking a new Hue gateway drops the element choice, because element indexes
                // belong to a gateway.
                _gatewayHue = value;
                _hue_element = null;
                _hue_element_index = -1;
                ((XmlElement)my_node).SetAttribute("HueGW_index", _gatewayHue.index.ToString());
            }
        }

        /// <summary>
        /// Shown only in Hue mode. The stored index is looked up in _gatewayHue.data both after
        /// load and in the second generation pass.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(SysHueElementEditor))]
        [PropertyOrder(0x0065)]
        public SysGatewayHueElement hue_element
        {
            get { return _hue_element; }
            set
            {
                _hue_element = value;
                // Clearing the element writes "-1", which init and the load hook treat as "no
                // element".
                if (_hue_element == null)
                {
                    ((XmlElement)my_node).SetAttribute("hue_element_index", "-1");
                    _hue_element_index = -1;
                    return;
                }
                // Example: choosing the element with index 4 stores "4", and the next load looks
                // up key 4 in the chosen gateway's data.
                _hue_element_index = _hue_element.index;
                ((XmlElement)my_node).SetAttribute("hue_element_index", _hue_element_index.ToString());
            }
        }


        // Zwave

        [Browsable(true)]
        [TypeConverter(typeof(SysZWaveCtrlConverter))]
        [PropertyOrder(0x0096)]
        public SysZWaveController zwaveCtrl
        {
            // The controller is saved only as its index, under ZWaveGW_index.
            get { return this._zwaveCtrl; }
            set
            {
                // Picking a new controller drops the node and instance, because both are looked up
                // inside a controller.
                this._zwaveCtrl = value;
                this._zwave_node = null;
                this._zwave_instance = null;
                ((XmlElement)my_node).SetAttribute("ZWaveGW_index", this._zwaveCtrl.index.ToString());
            }
        }
        /// <summary>
        /// Shown only in Z-Wave mode, between the controller and instance selectors.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(SysZWaveNodeConverter))]
        [PropertyOrder(0x0097)]
        public SysZWaveNode zwave_node
        {
            get { return this._zwave_node; }
            set
            {
                // Changing the node clears the instance through the property, not the field, so
                // its XML attributes are reset to "-1" as well.
                if (value != _zwave_node)
                    zwave_instance = null;
                // The comparison above is by reference, so assigning the node already held keeps
                // the current instance.
                _zwave_node = value;
                // A cleared node is stored as "-1", matching the preset used on load.
                if (_zwave_node == null)
                {
                    ((XmlElement)my_node).SetAttribute("zwave_node_id", "-1");
                    return;
                }
                ((XmlElement)my_node).SetAttribute("zwave_node_id", _zwave_node._NodeId.ToString());
            }
        }

        /// <summary>
        /// Shown only in Z-Wave mode. Both saved values are passed to getCommandInstance after the
        /// next load.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(SysZWaveCommandInstanceConverter))]
        [PropertyOrder(0x0098)]
        public SysZWaveCommandInstance zwave_instance
        {
            get { return this._zwave_instance; }
            set
            {
                this._zwave_instance = value;
                // A cleared instance stores "-1" for both attributes. On reload that text does not
                // parse as a byte, so id and endpoint come back as 0.
                if (this._zwave_instance == null)
                {
                    ((XmlElement)my_node).SetAttribute("zwave_cmd_id", "-1");
                    ((XmlElement)my_node).SetAttribute("zwave_cmd_endpoint", "-1");
                    return;
                }
                ((XmlElement)my_node).SetAttribute("zwave_cmd_id", this._zwave_instance.CommandInstanceId.ToString());
                ((XmlElement)my_node).SetAttribute("zwave_cmd_endpoint", this._zwave_instance._EndPointId.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Shows only the properties that apply to the current lamp_type and, for KNX, to the
        /// current data type.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            // Called first, so for any property also handled below, the value written in this
            // method is the one that stays in place.
            base.updatePropertyEditorWhenSelected();

            // Must be read on each call because the descriptors reflect the attribute flags
            // changed below.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

            // Each of the four branches writes the same 33 properties. lamp_type itself is never
            // toggled here.
            switch (_lamp_type)
            {
                // Every branch sets each listed property to an explicit true or false, because of
                // the shared attribute state. A new property needs a line in all four branches.
                case SysRGBLampType.KNX:
                    {
                        BrowsableAttribute av = (BrowsableAttribute)pdc["value_RGB_group"].Attributes[typeof(BrowsableAttribute)];
                        // The BrowsableAttribute taken from TypeDescriptor is the instance the
                        // type's metadata holds, so writing its private "browsable" field changes
                        // visibility for every SysRGBLamp shown in the grid, not only this one.
                        // Each lamp_type branch must therefore assign every toggled property
                        // itself; a property left out keeps whatever the previously selected lamp
                        // set.
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._3byte || _type == SysRGBDataType._rgbw_4byte || _type == SysRGBDataType._xy);
                        // Example: with _type set to _xy, only the RGB pair is shown among the KNX
                        // groups. The R, G, B, W, temperature, intensity and HSV groups are all
                        // hidden.
                        av = (BrowsableAttribute)pdc["value_RGB_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._3byte || _type == SysRGBDataType._rgbw_4byte || _type == SysRGBDataType._xy);

                        av = (BrowsableAttribute)pdc["value_R_group"].Attributes[typeof(BrowsableAttribute)];
                        // Separate R, G and B groups apply to the 1-byte layouts, with and without
                        // white.
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._1byte || _type == SysRGBDataType._rgbw_1byte);
                        // A group hidden here keeps its value, and HasKNXGroup still reports its
                        // addresses.
                        av = (BrowsableAttribute)pdc["value_R_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._1byte || _type == SysRGBDataType._rgbw_1byte);
                        av = (BrowsableAttribute)pdc["value_G_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._1byte || _type == SysRGBDataType._rgbw_1byte);
                        av = (BrowsableAttribute)pdc["value_G_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._1byte || _type == SysRGBDataType._rgbw_1byte);
                        av = (BrowsableAttribute)pdc["value_B_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._1byte || _type == SysRGBDataType._rgbw_1byte);
                        av = (BrowsableAttribute)pdc["value_B_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._1byte || _type == SysRGBDataType._rgbw_1byte);
                        av = (BrowsableAttribute)pdc["value_W_group"].Attributes[typeof(BrowsableAttribute)];
                        // The W channel groups appear only for 1-byte RGBW.
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._rgbw_1byte);
                        av = (BrowsableAttribute)pdc["value_W_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._rgbw_1byte);

                        av = (BrowsableAttribute)pdc["value_W_temp_group"].Attributes[typeof(BrowsableAttribute)];
                        // Temperature and intensity groups are shared by the three
                        // white/temperature layouts.
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._w_1byte || _type == SysRGBDataType._w_1bytefloat || _type == SysRGBDataType._w_1byte2bytes);
                        av = (BrowsableAttribute)pdc["value_W_temp_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._w_1byte || _type == SysRGBDataType._w_1bytefloat || _type == SysRGBDataType._w_1byte2bytes);
                        av = (BrowsableAttribute)pdc["value_intensity_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._w_1byte || _type == SysRGBDataType._w_1bytefloat || _type == SysRGBDataType._w_1byte2bytes);
                        av = (BrowsableAttribute)pdc["value_intensity_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._w_1byte || _type == SysRGBDataType._w_1bytefloat || _type == SysRGBDataType._w_1byte2bytes);
                        
                        av = (BrowsableAttribute)pdc["HueGroup"].Attributes[typeof(BrowsableAttribute)];
                        // Hue, saturation and brightness groups appear only for the HSV layout.
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._hsv_1byte);

                        av = (BrowsableAttribute)pdc["HueFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._hsv_1byte);

                        av = (BrowsableAttribute)pdc["SaturationGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._hsv_1byte);
                        av = (BrowsableAttribute)pdc["SaturationFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._hsv_1byte);

                        av = (BrowsableAttribute)pdc["BrightnessGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._hsv_1byte);
                        av = (BrowsableAttribute)pdc["BrightnessFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, _type == SysRGBDataType._hsv_1byte);

                        av = (BrowsableAttribute)pdc["type"].Attributes[typeof(BrowsableAttribute)];
                        // The data type selector exists only for KNX. The other lamp types hide
                        // it.
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        
                        // The switch flag is always shown in KNX mode, while the two groups below
                        // follow its current value.
                        av = (BrowsableAttribute)pdc["use_external_switch"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        av = (BrowsableAttribute)pdc["on_off_group"].Attributes[typeof(BrowsableAttribute)];
                        // The on/off groups follow the use_external_switch flag.
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, use_external_switch);
                        av = (BrowsableAttribute)pdc["on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, use_external_switch);

                        // In KNX mode the Modbus, Hue and Z-Wave selectors are hidden.
                        av = (BrowsableAttribute)pdc["gateway"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["R_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["G_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["B_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["gatewayHue"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["hue_element"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        // Zwave

                        av = (BrowsableAttribute)pdc["zwave_node"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["zwave_instance"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["zwaveCtrl"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        break;
                    }


                // In Modbus mode every KNX group and the data type are hidden. Only the gateway
                // and its three data points are shown.
                case SysRGBLampType.Modbus:
                    {
                        // The Modbus branch lists the properties in a different order from the KNX
                        // one, but writes the same set.
                        BrowsableAttribute av = (BrowsableAttribute)pdc["value_R_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_G_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_B_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_R_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_G_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_B_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_temp_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_temp_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_intensity_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_intensity_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        // Hidden because only the KNX branch of generateCommunicationObj reads
                        // _type.
                        av = (BrowsableAttribute)pdc["type"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["value_RGB_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_RGB_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["HueGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["HueFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["SaturationGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["SaturationFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["BrightnessGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["BrightnessFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        // Hidden as well, because generation reads the flag only in the KNX case.
                        av = (BrowsableAttribute)pdc["use_external_switch"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["on_off_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["gateway"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        av = (BrowsableAttribute)pdc["R_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        av = (BrowsableAttribute)pdc["G_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        av = (BrowsableAttribute)pdc["B_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);

                        av = (BrowsableAttribute)pdc["gatewayHue"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["hue_element"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        // Zwave

                        av = (BrowsableAttribute)pdc["zwave_node"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["zwave_instance"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["zwaveCtrl"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        break;
                    }

                // In Hue mode only the gateway and element selectors are shown.
                case SysRGBLampType.Hue:
                    {
                        // Same sequence as the Modbus branch, except that the Modbus selectors are
                        // hidden and the two Hue selectors are shown.
                        BrowsableAttribute av = (BrowsableAttribute)pdc["value_R_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_G_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_B_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_R_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_G_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_B_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_temp_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_temp_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_intensity_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_intensity_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["type"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["value_RGB_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_RGB_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["HueGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["HueFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["SaturationGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["SaturationFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["BrightnessGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["BrightnessFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["use_external_switch"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["on_off_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["gateway"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["R_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["G_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["B_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        // The gateway and element selectors are the only properties this branch
                        // sets to true.
                        av = (BrowsableAttribute)pdc["gatewayHue"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        av = (BrowsableAttribute)pdc["hue_element"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);

                        // Zwave

                        av = (BrowsableAttribute)pdc["zwave_node"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["zwave_instance"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["zwaveCtrl"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        break;
                    }

                // In Z-Wave mode only the controller, node and instance selectors are shown.
                case SysRGBLampType.Zwave:
                    {
                        // Hides every KNX, Modbus and Hue property, as the other non-KNX branches
                        // do.
                        BrowsableAttribute av = (BrowsableAttribute)pdc["value_R_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_G_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_B_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_R_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_G_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_B_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_temp_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_W_temp_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_intensity_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_intensity_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["type"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["value_RGB_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["value_RGB_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["HueGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["HueFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["SaturationGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["SaturationFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["BrightnessGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["BrightnessFeedbackGroup"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["use_external_switch"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["on_off_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["on_off_fb_group"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["gateway"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["R_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["G_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["B_val_DP"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);

                        av = (BrowsableAttribute)pdc["gatewayHue"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);
                        av = (BrowsableAttribute)pdc["hue_element"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, false);


                        // Their PropertyOrder values place controller, node and instance in that
                        // sequence, matching the way each setter clears the choices after it.
                        av = (BrowsableAttribute)pdc["zwave_node"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        av = (BrowsableAttribute)pdc["zwave_instance"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        av = (BrowsableAttribute)pdc["zwaveCtrl"].Attributes[typeof(BrowsableAttribute)];
                        av.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(av, true);
                        break;
                    }
            }

            // Visibility flags only take effect in the grid after this refresh, so it must stay
            // after the switch.
            propEditorRefresh();
        }
    }
}

/*
 * Holds the settings of one climate unit under a SysCDZController and turns them into XML and
 * communication objects. A new device has empty groups and value tables at -1. init fills it from
 * a saved element, applying prototype presets before explicit attributes, and updateNode writes
 * those attributes back. Assigning parent copies the controller type, which picks both the grid
 * properties shown through reflection and the branch taken by generateCommunicationObj. That
 * method appends objects to a shared list and keeps them in the *_comm_obj fields, so
 * updateNodeForServer must run after it to write their list positions.
 */
using System;
using System.Collections;
using System.Xml;
using System.Reflection;

using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

using commComponents;

using sysComponents.Resources;


namespace sysComponents
{
    /// <summary>
    /// Configuration of one air-conditioning unit under a SysCDZController. It holds the group
    /// addresses, the fan and mode value tables and the regulator settings, loads and saves them as
    /// XML attributes, and creates the communication objects whose indexes are written to the
    /// server node. Which properties the grid shows depends on the controller type copied from the
    /// parent.
    /// </summary>
    [Browsable(true)]
    public class SysCDZDevice : GlobalizedPropertyGrid.CollectibleObject
    {
        /// <summary>
        /// Left out of JSON output. Clone gives the copy this same delegate instance rather than a
        /// new one, so both devices refresh through the same target.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public d_Refresh propEditorRefresh;

        /// <summary>
        /// Starts as GENERIC, and the constructor does not call setPrototypePresets, so a new
        /// device keeps all ten fan and mode values at -1. That lasts until a prototype with
        /// presets is chosen or init reads values from a file. updateNode stores the prototype as
        /// its integer value, and updateNodeForServer does not export it.
        /// </summary>
        private SysCDZDeviceProtoType _prototype = SysCDZDeviceProtoType.GENERIC;

        /// <summary>
        /// Set from two places: the parent setter copies the controller's ctrl_type, and init reads
        /// an optional controllerType attribute, so whichever runs last wins. init does not refresh
        /// the grid, so after a load that changes the type, updateProperties is needed for the grid
        /// to match. updateNode does not write this attribute, so files it produces depend on the
        /// parent setter for the type.
        /// </summary>
        private SysCDZControllerType _controllerType;
        /// <summary>
        /// Position given by the owner. init requires the index attribute, and both node writers
        /// output the value unchanged as an integer string.
        /// </summary>
        private int _index;
        private string _name;
        
        /// <summary>
        /// Holds only a SysCDZController, because the parent setter ignores any other type. It is
        /// cast to GenericComponent and passed to every KnxGroupIntoCommObjExt call in
        /// generateCommunicationObj.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        private object _parent;
        
        //per versione server
        private int _deviceIndex;
        
        /// <summary>
        /// Stays null unless set through the property or read from a uid attribute. A null uid is
        /// left out of both XML nodes. The server node carries uid only in the branch for the
        /// controller type whose grid shows it.
        /// </summary>
        private string _uid;
        
        // gruppo di scrittura della modalit사
        private KnxWriteGroup _mode_command_group;
        // gruppo di feedback della modalit사
        private KnxReadGroup _mode_fb_group;
        // gruppo di scrittura fredda
        private KnxWriteGroup _mode_cool_command_group;
        // gruppo di feedback della modalit사 fredda
        private KnxReadGroup _mode_cool_fb_group;
        // gruppo di scrittura calda
        private KnxWriteGroup _mode_heat_command_group;
        // gruppo di feedback della modalit사 calda
        private KnxReadGroup _mode_heat_fb_group;
        // gruppo di scrittura asciutta
        private KnxWriteGroup _mode_dry_command_group;
        // gruppo di feedback della modalit사 asciutta
        private KnxReadGroup _mode_dry_fb_group;
        // gruppo di scrittura ventilata
        private KnxWriteGroup _mode_fan_command_group;
        // gruppo di feedback della modalit사 ventilata
        private KnxReadGroup _mode_fan_fb_group;
        // gruppo di scrittura auto
        private KnxWriteGroup _mode_auto_command_group;
        // gruppo di feedback della modalit사 auto
        private KnxReadGroup _mode_auto_fb_group;
        // gruppo di scrittura accensione
        private KnxWriteGroup _on_off_command_group;
        // gruppo di feedback dell'accensione
        private KnxReadGroup _on_off_fb_group;
        // gruppo di scrittura della ventola
        private KnxWriteGroup _fan_command_group;
        // gruppo di feedback della ventola
        private KnxReadGroup _fan_fb_group;
        // gruppo di scrittura della temperatura
        private KnxWriteGroup _temp_command_group;
        // gruppo di feedback della temperatura
        private KnxReadGroup _temp_fb_group;
        // gruppo di feedback della temperatura actual
        private KnxReadGroup _temp_actual_fb_group;


        // gruppo di scrittura MIT accensione
        private KnxReadGroup _mit_on_off_command_group;
        // gruppo di feedback dell'accensione MIT
        private KnxWriteGroup _mit_on_off_fb_group;
        // gruppo di scrittura della temperatura MIT
        private KnxReadGroup _mit_temp_command_group;
        // gruppo di feedback della temperatura MIT
        private KnxWriteGroup _mit_temp_fb_group;
        // gruppo di scrittura della ventola MIT
        private KnxReadGroup _mit_fan_command_group;
        // gruppo di feedback della ventola MIT
        private KnxWriteGroup _mit_fan_fb_group;
        // gruppo di scrittura della modalit温 MIT
        private KnxReadGroup _mit_mode_command_group;
        // gruppo di feedback della modalit温 MIT
        private KnxWriteGroup _mit_mode_fb_group;

        // gruppo di scrittura della temperatura
        private KnxWriteGroup _temp_actual_knx_group;

        // gruppo di scrittura della stagione regolatore
        private KnxWriteGroup _season_command_group;
        /// <summary>
        /// Like the next two regulator objects, this is set back to null at the start of each
        /// generateCommunicationObj call. It is filled only while enable_regulator is true and its
        /// group has an address. updateNodeForServer writes season_comm_obj only when it is
        /// non-null, so disabling the regulator drops the attribute on the next generation.
        /// </summary>
        public CommunicationObject _season_comm_obj;

        // gruppo di scrittura dell'attivazione regolatore
        private KnxWriteGroup _regulator_enable_command_group;
        /// <summary>
        /// Same lifecycle as the season object: cleared at the start of generation, then filled
        /// from the first address of regulator_enable_command_group with the OnOff_command function
        /// type, and only while the regulator is enabled.
        /// </summary>
        public CommunicationObject _regulator_enable_comm_obj;

        // gruppo di scrittura della temperatura del regolatore
        private KnxWriteGroup _actual_temp_command_group;
        /// <summary>
        /// Filled from actual_temp_command_group with the TemperatureSetpoint_command function
        /// type, under the same enable_regulator condition as the other two regulator objects.
        /// </summary>
        public CommunicationObject _actual_temp_comm_obj;


        //regolatore abilitato
        private bool _enable_regulator;

        /// <summary>
        /// The constructor leaves this at the enum's zero value, while init sets OrderedThreshold
        /// when the attribute is missing. A new device and one loaded from a file without this
        /// attribute can therefore start with different values. Both writers output it as its
        /// integer.
        /// </summary>
        private SysCDZFanValInterpretation _fan_val_interpretation;

        // varrori di ventilazione
        private int _fan_val_for_auto = -1;
        /// <summary>
        /// The value tables use -1 as the unset marker. Both writers skip any entry equal to -1,
        /// and init replaces an entry only when its attribute is present. So -1 cannot be stored as
        /// a real value: on reload it reads back as unset, or as the prototype preset if one
        /// applies.
        /// </summary>
        private int _fan_val_for_min = -1;
        private int _fan_val_for_mid = -1;
        private int _fan_val_for_high = -1;

        // valori di modalit온
        private int _mode_val_for_auto = -1;
        /// <summary>
        /// Mode entries follow the same -1 rule. Which of them reach the server depends on the
        /// controller type: the KNX interfaces export the whole table, and the mit_* types export
        /// it only when a mode object or a mode feedback group exists.
        /// </summary>
        private int _mode_val_for_cool = -1;
        private int _mode_val_for_heat = -1;
        private int _mode_val_for_dry = -1;
        private int _mode_val_for_fan = -1;

        /// <summary>
        /// The public *_comm_obj fields are filled by generateCommunicationObj, either from a group
        /// through KnxGroupIntoCommObjExt or as an unbound BIT1 placeholder. updateNodeForServer
        /// reads only their _index.
        /// </summary>
        public CommunicationObject _mode_comm_obj;
        public CommunicationObject _mode_fb_comm_obj;
        public CommunicationObject _mode_cool_comm_obj;
        /// <summary>
        /// The per-mode feedback objects are created only for the extended KNX interface. Each one
        /// is mapped with the on_offfb function type from its own mode feedback group.
        /// </summary>
        public CommunicationObject _mode_cool_fb_comm_obj;
        public CommunicationObject _mode_heat_comm_obj;
        public CommunicationObject _mode_heat_fb_comm_obj;
        public CommunicationObject _mode_dry_comm_obj;
        public CommunicationObject _mode_dry_fb_comm_obj;
        public CommunicationObject _mode_fan_comm_obj;
        public CommunicationObject _mode_fan_fb_comm_obj;
        public CommunicationObject _mode_auto_comm_obj;
        public CommunicationObject _mode_auto_fb_comm_obj;
        /// <summary>
        /// For the KNX interfaces these come from fan_command_group and fan_fb_group. For the mit_*
        /// types and the type that maps no groups, _fan_comm_obj is a BIT1 placeholder and
        /// _fan_fb_comm_obj is not assigned by generation.
        /// </summary>
        public CommunicationObject _fan_comm_obj;
        public CommunicationObject _fan_fb_comm_obj;
        public CommunicationObject _on_off_comm_obj;
        public CommunicationObject _on_off_fb_comm_obj;
        /// <summary>
        /// For the two mit_* types and the type that maps no groups, this is a BIT1 placeholder.
        /// The KNX interfaces map it from the first address of temp_command_group.
        /// </summary>
        public CommunicationObject _temp_set_comm_obj;
        public CommunicationObject _temp_set_fb_comm_obj;
        /// <summary>
        /// For the KNX interfaces this wraps temp_actual_fb_group, mapped with the
        /// TemperatureSetpoint_fb function type. The other types that reach the placeholder code
        /// get a BIT1 placeholder here.
        /// </summary>
        public CommunicationObject _temp_actual_comm_obj;

        /// <summary>
        /// Created only for the two controller types that use the mit_* groups. Each object covers
        /// all addresses of its group: the first address creates it and the rest are attached in a
        /// loop. The server node gets these indexes only in the branches for those two types.
        /// </summary>
        public CommunicationObject _mit_on_off_comm_obj;
        public CommunicationObject _mit_temp_set_comm_obj;
        public CommunicationObject _mit_fan_comm_obj;
        public CommunicationObject _mit_mode_comm_obj;

        /// <summary>
        /// Appended before anything else, with type BIT1, on each call of generateCommunicationObj,
        /// so its index equals the list length at the time of the call. updateNodeForServer writes
        /// its attribute for every controller type.
        /// </summary>
        public CommunicationObject _from_zac_comm_obj;

        /// <summary>
        /// Supplies the resource label used as the default name. The constructor sets the same
        /// string, while init replaces it with the label attribute.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysCDZDevice.default_name;
        }

        /// <summary>
        /// Creates every group, so no group field is null on a fresh device. Nothing else is set
        /// here: the value tables keep their -1 initializers, the prototype stays GENERIC, and the
        /// controller type keeps the enum's zero value until parent or init sets it.
        /// </summary>
        public SysCDZDevice()
        {
            _name = Resources.SysCDZDevice.default_name;
			
			_mode_command_group = new KnxWriteGroup(true);
			_mode_fb_group = new KnxReadGroup(true);
            _mode_cool_command_group = new KnxWriteGroup(true);
			_mode_cool_fb_group = new KnxReadGroup(true);
            _mode_heat_command_group = new KnxWriteGroup(true);
            _mode_heat_fb_group = new KnxReadGroup(true);
            _mode_dry_command_group = new KnxWriteGroup(true);
            _mode_dry_fb_group = new KnxReadGroup(true);
            _mode_fan_command_group = new KnxWriteGroup(true);
            _mode_fan_fb_group = new KnxReadGroup(true);
            _mode_auto_command_group = new KnxWriteGroup(true);
            _mode_auto_fb_group = new KnxReadGroup(true);
            _on_off_command_group = new KnxWriteGroup(true);
            _on_off_fb_group = new KnxReadGroup(true);
            _fan_command_group = new KnxWriteGroup(true);
            _fan_fb_group = new KnxReadGroup(true);
            _temp_command_group = new KnxWriteGroup(true);
            _temp_fb_group = new KnxReadGroup(true);
            // Each group built here is replaced by a new instance when init runs, so addresses put
            // into these fields before init are discarded on load.
            _temp_actual_fb_group = new KnxReadGroup(false);

            // The mit_* command groups are KnxReadGroup and the mit_* feedback groups are
            // KnxWriteGroup. Their properties and init use the same types, so any change of type
            // has to be made in all three places.
            _mit_on_off_command_group = new KnxReadGroup(false);
            _mit_on_off_fb_group = new KnxWriteGroup(true);
            _mit_temp_command_group = new KnxReadGroup(false);
            _mit_temp_fb_group = new KnxWriteGroup(true);
            _mit_fan_command_group = new KnxReadGroup(true);
            _mit_fan_fb_group = new KnxWriteGroup(true);
            _mit_mode_command_group = new KnxReadGroup(true);
            _mit_mode_fb_group = new KnxWriteGroup(true);
 
            // generateCommunicationObj does not turn this group into a communication object. It
            // only appears as an attribute: always in the design node, and in the server node only
            // for the mit_* controller types.
            _temp_actual_knx_group = new KnxWriteGroup(true);

            // The three regulator groups start empty, so a new device with the regulator enabled
            // still creates no regulator objects until addresses are added.
            _regulator_enable_command_group = new KnxWriteGroup(true);
            _season_command_group = new KnxWriteGroup(true);
            _actual_temp_command_group = new KnxWriteGroup(true);
        }

        /// <summary>
        /// assegna le propriet il base a quanto presente nel file XML
        /// </summary>
        /// <param name="node"></param>
        public void init(XmlNode node)
        {
            // The cast throws InvalidCastException if the node is not an element, so callers must
            // pass the device element itself.
            XmlElement element = (XmlElement)node;

            // GetAttribute returns an empty string for a missing attribute, so a node without
            // label gives an empty name instead of the default name set by the constructor.
            _name = element.GetAttribute("label");
            // index is required: int.Parse throws if the attribute is missing, because
            // GetAttribute then returns an empty string. The other numeric attributes are checked
            // for presence first.
            _index = int.Parse(element.GetAttribute("index"));

            // Without this attribute the type stays as it was. That is the enum's zero value on a
            // new device, or the value copied from the parent if parent was assigned first. The
            // integer is cast to the enum without a range check, so an unknown number yields a
            // type that none of the switch cases handles.
            if (element.Attributes["controllerType"] != null)
            {
                _controllerType = (SysCDZControllerType) int.Parse(element.GetAttribute("controllerType"));
            }

            if (element.Attributes["prototype"] != null)
            {
                // The cast does not check the range. An integer with no matching enum name falls
                // into the default branch of setPrototypePresets and changes no value.
                _prototype = (SysCDZDeviceProtoType)int.Parse(element.GetAttribute("prototype"));
                // Presets are applied here, before the explicit fan_val_* and mode_val_*
                // attributes further down are read. Values saved in the file therefore win over
                // the prototype table, and a saved table survives a reload. Moving this call below
                // those reads would make the preset overwrite saved values.
                setPrototypePresets();
            }
            else
            {
                // With no prototype attribute the presets are not applied, so the value tables
                // keep -1 unless the file supplies them.
                _prototype = SysCDZDeviceProtoType.GENERIC;
            }
            
            if (element.Attributes["deviceIndex"] != null)
            {
                // Without this attribute deviceIndex keeps its previous value, which is 0 on a new
                // device. Files written by updateNode always contain it, because updateNode writes
                // it for every type.
                _deviceIndex = int.Parse(element.GetAttribute("deviceIndex"));
            }

            if (element.Attributes["uid"] != null)
            {
                // Without this attribute uid is left untouched rather than reset, so an object
                // that already had a uid keeps it across init.
                _uid = element.GetAttribute("uid");
            }
            

            // Each group is rebuilt on every load. A missing attribute yields an empty group, not
            // null, so later code can read groups.Count without a null check on freshly loaded
            // data.
            if (element.Attributes["mode_command_group"] != null)
            {
				// The string handed to the group constructor is the form updateNode writes with
				// ToString, so whatever the group class produces must parse back here. An
				// attribute that is present but empty still goes through this constructor, not the
				// empty-group one.
				_mode_command_group = new KnxWriteGroup(true, element.GetAttribute("mode_command_group"));
            }
            else
            {
				_mode_command_group = new KnxWriteGroup(true);
            }

            if (element.Attributes["mode_fb_group"] != null)
            {
                // Feedback groups are rebuilt as read groups and command groups as write groups.
                // The attribute names read here must match the names updateNode writes; a mismatch
                // makes the group fall back to empty on reload.
                _mode_fb_group = new KnxReadGroup(true, element.GetAttribute("mode_fb_group"));
            }
            else
            {
                _mode_fb_group = new KnxReadGroup(true);
            }

            if (element.Attributes["mode_cool_command_group"] != null)
            {
				// The per-mode command and feedback groups are loaded whatever the controller
				// type, although only the extended KNX interface shows and uses them. Loading does
				// not depend on the type.
				_mode_cool_command_group = new KnxWriteGroup(true, element.GetAttribute("mode_cool_command_group"));
            }
            else
            {
				_mode_cool_command_group = new KnxWriteGroup(true);
            }

			if (element.Attributes["mode_cool_fb_group"] != null)
            {
                _mode_cool_fb_group = new KnxReadGroup(true, element.GetAttribute("mode_cool_fb_group"));
            }
            else
            {
				_mode_cool_fb_group = new KnxReadGroup(true);
            }

            if (element.Attributes["mode_heat_command_group"] != null)
            {
				_mode_heat_command_group = new KnxWriteGroup(true, element.GetAttribute("mode_heat_command_group"));
            }
            else
            {
				_mode_heat_command_group = new KnxWriteGroup(true);
            }

            if (element.Attributes["mode_heat_fb_group"] != null)
            {
                _mode_heat_fb_group = new KnxReadGroup(true, element.GetAttribute("mode_heat_fb_group"));
            }
            else
            {
                _mode_heat_fb_group = new KnxReadGroup(true);
            }

            if (element.Attributes["mode_dry_command_group"] != null)
            {
				_mode_dry_command_group = new KnxWriteGroup(true, element.GetAttribute("mode_dry_command_group"));
            }
            else
            {
				_mode_dry_command_group = new KnxWriteGroup(true);
            }

			if (element.Attributes["mode_dry_fb_group"] != null)
            {
                _mode_dry_fb_group = new KnxReadGroup(true, element.GetAttribute("mode_dry_fb_group"));
            }
            else
            {
				_mode_dry_fb_group = new KnxReadGroup(true);
            }

            if (element.Attributes["mode_fan_command_group"] != null)
            {
				_mode_fan_command_group = new KnxWriteGroup(true, element.GetAttribute("mode_fan_command_group"));
            }
            else
            {
				_mode_fan_command_group = new KnxWriteGroup(true);
            }

            if (element.Attributes["mode_fan_fb_group"] != null)
            {
                _mode_fan_fb_group = new KnxReadGroup(true, element.GetAttribute("mode_fan_fb_group"));
            }
            else
            {
                _mode_fan_fb_group = new KnxReadGroup(true);
            }

            if (element.Attributes["mode_auto_command_group"] != null)
            {
				_mode_auto_command_group = new KnxWriteGroup(true, element.GetAttribute("mode_auto_command_group"));
            }
            else
            {
				_mode_auto_command_group = new KnxWriteGroup(true);
            }

            if (element.Attributes["mode_auto_fb_group"] != null)
            {
                _mode_auto_fb_group = new KnxReadGroup(true, element.GetAttribute("mode_auto_fb_group"));
            }
            else
            {
                _mode_auto_fb_group = new KnxReadGroup(true);
            }

            if (element.Attributes["on_off_command_group"] != null)
            {
				// The plain on/off, fan and temperature groups serve both KNX interfaces. For the
				// other types they are still loaded and saved in the design node, but they are
				// neither mapped nor sent to the server.
				_on_off_command_group = new KnxWriteGroup(true, element.GetAttribute("on_off_command_group"));
            }
            else
            {
				_on_off_command_group = new KnxWriteGroup(true);
            }

			if (element.Attributes["on_off_fb_group"] != null)
            {
                _on_off_fb_group = new KnxReadGroup(true, element.GetAttribute("on_off_fb_group"));
            }
            else
            {
				_on_off_fb_group = new KnxReadGroup(true);
            }

            if (element.Attributes["fan_command_group"] != null)
            {
				_fan_command_group = new KnxWriteGroup(true, element.GetAttribute("fan_command_group"));
            }
            else
            {
				_fan_command_group = new KnxWriteGroup(true);
            }

			if (element.Attributes["fan_fb_group"] != null)
            {
                _fan_fb_group = new KnxReadGroup(true, element.GetAttribute("fan_fb_group"));
            }
            else
            {
				_fan_fb_group = new KnxReadGroup(true);
            }

            if (element.Attributes["temp_command_group"] != null)
            {
				_temp_command_group = new KnxWriteGroup(true, element.GetAttribute("temp_command_group"));
            }
            else
            {

				_temp_command_group = new KnxWriteGroup(true);
            }

			if (element.Attributes["temp_fb_group"] != null)
            {
                _temp_fb_group = new KnxReadGroup(true, element.GetAttribute("temp_fb_group"));
            }
            else
            {
				_temp_fb_group = new KnxReadGroup(true);
            }

            // accensione
            if (element.Attributes["mit_on_off_command_group"] != null)
            {
                // These mit_* command groups are read groups, and on_off and temp are created with
                // false while fan and mode use true, matching the constructor. Keep the flag the
                // same in both places so a loaded device and a new one behave the same.
                _mit_on_off_command_group = new KnxReadGroup(false, element.GetAttribute("mit_on_off_command_group"));
            }
            else
            {
                _mit_on_off_command_group = new KnxReadGroup(false);
            }

            if (element.Attributes["mit_on_off_fb_group"] != null)
            {
                // The mit_* feedback groups are not mapped to communication objects. They reach
                // the server node only as group strings in the branches for the two mit_* types.
                _mit_on_off_fb_group = new KnxWriteGroup(true, element.GetAttribute("mit_on_off_fb_group"));
            }
            else
            {
                _mit_on_off_fb_group = new KnxWriteGroup(true);
            }

            // temperatura
            if (element.Attributes["mit_temp_command_group"] != null)
            {
                _mit_temp_command_group = new KnxReadGroup(false, element.GetAttribute("mit_temp_command_group"));
            }
            else
            {
                _mit_temp_command_group = new KnxReadGroup(false);
            }

            if (element.Attributes["mit_temp_fb_group"] != null)
            {
                _mit_temp_fb_group = new KnxWriteGroup(true, element.GetAttribute("mit_temp_fb_group"));
            }
            else
            {
                _mit_temp_fb_group = new KnxWriteGroup(true);
            }

            // ventola
            if (element.Attributes["mit_fan_command_group"] != null)
            {
                // The mit_* fan and mode command groups are KnxReadGroup instances built with
                // true, like in the constructor. Only these two and the feedback groups use true
                // among the mit_* set.
                _mit_fan_command_group = new KnxReadGroup(true, element.GetAttribute("mit_fan_command_group"));
            }
            else
            {
                _mit_fan_command_group = new KnxReadGroup(true);
            }

            if (element.Attributes["mit_fan_fb_group"] != null)
            {
                _mit_fan_fb_group = new KnxWriteGroup(true, element.GetAttribute("mit_fan_fb_group"));
            }
            else
            {
                _mit_fan_fb_group = new KnxWriteGroup(true);
            }

            // modalit온
            if (element.Attributes["mit_mode_command_group"] != null)
            {
                _mit_mode_command_group = new KnxReadGroup(true, element.GetAttribute("mit_mode_command_group"));
            }
            else
            {
                _mit_mode_command_group = new KnxReadGroup(true);
            }

            if (element.Attributes["mit_mode_fb_group"] != null)
            {
                _mit_mode_fb_group = new KnxWriteGroup(true, element.GetAttribute("mit_mode_fb_group"));
            }
            else
            {
                _mit_mode_fb_group = new KnxWriteGroup(true);
            }
            
            // temperatura gruppo FB
            if (element.Attributes["temp_actual_fb_group"] != null)
            {
                // The actual-temperature feedback group uses false, unlike the other feedback
                // groups. This matches the constructor.
                _temp_actual_fb_group = new KnxReadGroup(false, element.GetAttribute("temp_actual_fb_group"));
            }
            else
            {
                _temp_actual_fb_group = new KnxReadGroup(false);
            }

            // temperatura actual 
            if (element.Attributes["temp_actual_knx_group"] != null)
            {
                // Loaded for every type, but this group is exported to the server only for the
                // mit_* types, and it is never turned into a communication object.
                _temp_actual_knx_group = new KnxWriteGroup(true, element.GetAttribute("temp_actual_knx_group"));
            }
            else
            {
                _temp_actual_knx_group = new KnxWriteGroup(true);
            }

            if (element.Attributes["fan_val_interpretation"] != null)
            {
                // The integer is cast without a range check, like the controller type and
                // prototype above. updateNode writes this attribute for every device, so the
                // fallback below applies only to files that lack it.
                _fan_val_interpretation = (SysCDZFanValInterpretation) int.Parse(element.GetAttribute("fan_val_interpretation"));
            }
            else
            {
                // A file without this attribute falls back to OrderedThreshold instead of the
                // enum's zero value.
                _fan_val_interpretation = SysCDZFanValInterpretation.OrderedThreshold;
            }

            // Value-table entries are only overwritten when present. Absent ones keep either the
            // prototype preset or the -1 "unset" marker from the field initializer.
            if (element.Attributes["fan_val_for_auto"] != null)
            {
                // Worked example: take a file whose prototype is the preset that sets fan min to
                // 1, with fan_val_for_min="5". The preset sets min to 1 first, then this line sets
                // 5. The same file without fan_val_for_min keeps 1, and a file with prototype
                // GENERIC and no attribute keeps -1.
                _fan_val_for_auto = int.Parse(element.GetAttribute("fan_val_for_auto"));
            }
            if (element.Attributes["fan_val_for_min"] != null)
            {
                _fan_val_for_min = int.Parse(element.GetAttribute("fan_val_for_min"));
            }
            if (element.Attributes["fan_val_for_mid"] != null)
            {
                _fan_val_for_mid = int.Parse(element.GetAttribute("fan_val_for_mid"));
            }
            if (element.Attributes["fan_val_for_high"] != null)
            {
                _fan_val_for_high = int.Parse(element.GetAttribute("fan_val_for_high"));
            }

            if (element.Attributes["mode_val_for_auto"] != null)
            {
                // A mode entry set by hand to -1 under a preset prototype is left out by
                // updateNode, so on reload the preset value comes back instead of -1.
                _mode_val_for_auto = int.Parse(element.GetAttribute("mode_val_for_auto"));
            }
            if (element.Attributes["mode_val_for_cool"] != null)
            {
                // Like the other table entries, a malformed number here makes int.Parse throw, and
                // the rest of init does not run, leaving later fields at their previous values.
                _mode_val_for_cool = int.Parse(element.GetAttribute("mode_val_for_cool"));
            }
            if (element.Attributes["mode_val_for_heat"] != null)
            {
                _mode_val_for_heat = int.Parse(element.GetAttribute("mode_val_for_heat"));
            }
            if (element.Attributes["mode_val_for_dry"] != null)
            {
                _mode_val_for_dry = int.Parse(element.GetAttribute("mode_val_for_dry"));
            }
            if (element.Attributes["mode_val_for_fan"] != null)
            {
                _mode_val_for_fan = int.Parse(element.GetAttribute("mode_val_for_fan"));
            }

            // comandi stagione, abilitazione e temp regolatore

            if (element.Attributes["season_command_group"] != null)
            {
                // The three regulator groups are loaded whatever enable_regulator says, so
                // switching the regulator off and on again keeps their addresses.
                _season_command_group =  new KnxWriteGroup(true, element.GetAttribute("season_command_group"));
            }
            else
            {
                // With no attribute the season group is rebuilt empty, so generateCommunicationObj
                // creates no season object even with the regulator enabled.
                _season_command_group = new KnxWriteGroup(true);
            }

            

            if (element.Attributes["setpoint_offset"] != null)
            {
                // Doubles are parsed with the invariant culture to match updateNode, which writes
                // them the same way. A comma-decimal locale would otherwise misread "0.5".
                _setpoint_offset = double.Parse(element.GetAttribute("setpoint_offset"), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // Default offset of 1 when the file has none. This matches the field initializer.
                _setpoint_offset = 1;
            }

            // abilitazione regolatore
            _enable_regulator = false;
            if (element.Attributes["enable_regulator"] != null)
            {
                // Both "1" and "True" are accepted. updateNode writes bool.ToString(), which gives
                // "True" or "False"; "1" covers the other spelling. Any other text, including
                // "true" in lower case, reads as false.
                _enable_regulator = (element.GetAttribute("enable_regulator") == "1" || element.GetAttribute("enable_regulator") == "True");
            }

            if (element.Attributes["hysteresis_regulator"] != null)
            {
                _hysteresis_regulator = double.Parse(element.GetAttribute("hysteresis_regulator"), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // Default hysteresis of 0.5 when the attribute is absent.
                _hysteresis_regulator =  0.5;
            }

            // gruppo abilitazione regolatore
            if (element.Attributes["regulator_enable_command_group"] != null)
            {
                // The enable group is rebuilt on every load, like all other groups, so no group
                // field is null after init returns.
                _regulator_enable_command_group = new KnxWriteGroup(true, element.GetAttribute("regulator_enable_command_group"));
            }
            else
            {
                _regulator_enable_command_group = new KnxWriteGroup(true);
            }

            // gruppo setpoint attuale per regolatore
            if (element.Attributes["actual_temp_command_group"] != null)
            {
                _actual_temp_command_group = new KnxWriteGroup(true, element.GetAttribute("actual_temp_command_group"));
            }
            else
            {
                _actual_temp_command_group = new KnxWriteGroup(true);
            }
            
        }


        /// <summary>
        /// Public entry point to recompute which properties the grid shows, for example after the
        /// controller type or the regulator flag changed.
        /// </summary>
        public void updateProperties()
        {
            // Needed after init, which can change the controller type and enable_regulator without
            // refreshing the grid. The parent and enable_regulator setters already call the
            // private method themselves.
            UpdatePropertyGridVisibleItems();
        }
        
        /// <summary>
        /// Shows or hides grid properties by writing the private "browsable" field of each
        /// BrowsableAttribute through reflection. The change is made on the attribute instance
        /// returned by TypeDescriptor, not on this object, so it holds until the next call sets it
        /// again. Every property name looked up here must exist on this class; a missing or renamed
        /// property makes the indexer return null and the next line throw.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            // GetProperties(this) returns descriptors whose attribute collections include each
            // property's BrowsableAttribute. Every lookup below indexes this collection by
            // property name.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attrib;

            // The five regulator properties are visible only while enable_regulator is true,
            // whatever the controller type.
            var valueAttrib = props["hysteresis_regulator"];

            // Each property named in this method declares a Browsable attribute, and the cast
            // relies on that.
            attrib = (BrowsableAttribute)valueAttrib.Attributes[typeof (BrowsableAttribute)];
            FieldInfo fieldValue = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            // With enable_regulator false, hysteresis_regulator, setpoint_offset and the three
            // regulator groups all disappear from the grid. Their values stay, and updateNode
            // still writes them.
            fieldValue.SetValue(attrib, _enable_regulator);

            var valueOffset = props["setpoint_offset"];

            attrib = (BrowsableAttribute)valueOffset.Attributes[typeof (BrowsableAttribute)];
            FieldInfo fieldOffset = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            fieldOffset.SetValue(attrib, _enable_regulator);


            // The three regulator groups follow the same flag. This matches
            // generateCommunicationObj, which maps them only while the regulator is enabled.
            var valueSeason = props["season_command_group"];

            attrib = (BrowsableAttribute)valueSeason.Attributes[typeof (BrowsableAttribute)];
            FieldInfo fieldSeason = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            fieldSeason.SetValue(attrib, _enable_regulator);


            var valueEn = props["regulator_enable_command_group"];

            attrib = (BrowsableAttribute)valueEn.Attributes[typeof (BrowsableAttribute)];
            FieldInfo fieldEn = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            fieldEn.SetValue(attrib, _enable_regulator);

            var valueTemp = props["actual_temp_command_group"];

            attrib = (BrowsableAttribute)valueTemp.Attributes[typeof (BrowsableAttribute)];
            FieldInfo fieldTemp = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
            fieldTemp.SetValue(attrib, _enable_regulator);

            // Each case sets every controller-specific property explicitly to true or false, so
            // switching type never leaves a property visible from the previous type. Add any new
            // controller-specific property to every case. A controller type without a case keeps
            // whatever visibility was set before.
            switch (this._controllerType)
            {
                // The simple KNX interface uses one mode command and feedback group with the mode
                // value table. The per-mode cool, heat, dry, fan and auto groups are hidden.
                case (SysCDZControllerType.KNX_interfaceSimple):
                    {
                        // For the simple interface, the single mode command and feedback groups
                        // are shown. generateCommunicationObj maps exactly these two for this
                        // type.
                        var value1 = props["mode_command_group"];

                        attrib = (BrowsableAttribute)value1.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field1 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field1.SetValue(attrib, true);

                        var value2 = props["mode_fb_group"];

                        attrib = (BrowsableAttribute)value2.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field2 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field2.SetValue(attrib, true);

                        // The ten per-mode groups are hidden here. They are still loaded and saved
                        // in the design node, so addresses entered while the extended type was
                        // selected survive a switch to this type.
                        var value3 = props["mode_cool_command_group"];

                        attrib = (BrowsableAttribute)value3.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field3 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field3.SetValue(attrib, false);

                        var value4 = props["mode_cool_fb_group"];

                        attrib = (BrowsableAttribute)value4.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field4 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field4.SetValue(attrib, false);

                        var value5 = props["mode_heat_command_group"];

                        attrib = (BrowsableAttribute)value5.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field5 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field5.SetValue(attrib, false);

                        var value6 = props["mode_heat_fb_group"];

                        attrib = (BrowsableAttribute)value6.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field6 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field6.SetValue(attrib, false);

                        var value7 = props["mode_dry_command_group"];

                        attrib = (BrowsableAttribute)value7.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field7 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field7.SetValue(attrib, false);

                        var value8 = props["mode_dry_fb_group"];

                        attrib = (BrowsableAttribute)value8.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field8 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field8.SetValue(attrib, false);

                        var value9 = props["mode_fan_command_group"];

                        attrib = (BrowsableAttribute)value9.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field9 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field9.SetValue(attrib, false);

                        var value10 = props["mode_fan_fb_group"];

                        attrib = (BrowsableAttribute)value10.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field10 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field10.SetValue(attrib, false);

                        var value11 = props["mode_auto_command_group"];

                        attrib = (BrowsableAttribute)value11.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field11 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field11.SetValue(attrib, false);

                        var value12 = props["mode_auto_fb_group"];

                        attrib = (BrowsableAttribute)value12.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field12 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field12.SetValue(attrib, false);

                        // On/off, fan and temperature use the plain groups for both KNX
                        // interfaces. Each plain group is shown and its mit_* counterpart hidden,
                        // in pairs.
                        var value15 = props["on_off_command_group"];

                        attrib = (BrowsableAttribute)value15.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field15 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field15.SetValue(attrib, true);

                        // The mit_* on/off groups stay hidden for both KNX interfaces. updateNode
                        // still writes them, but updateNodeForServer does not for these types.
                        var value16 = props["mit_on_off_command_group"];

                        attrib = (BrowsableAttribute)value16.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field16 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field16.SetValue(attrib, false);

                        var value17 = props["on_off_fb_group"];

                        attrib = (BrowsableAttribute)value17.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field17 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field17.SetValue(attrib, true);

                        var value18 = props["mit_on_off_fb_group"];

                        attrib = (BrowsableAttribute)value18.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field18 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field18.SetValue(attrib, false);

                        // The mit_* fan and mode groups are hidden too, so no mit_* group can be
                        // edited for this type.
                        var value21 = props["mit_fan_command_group"];

                        attrib = (BrowsableAttribute)value21.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field21 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field21.SetValue(attrib, false);

                        var value22 = props["mit_fan_fb_group"];

                        attrib = (BrowsableAttribute)value22.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field22 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field22.SetValue(attrib, false);

                        var value23 = props["mit_mode_command_group"];

                        attrib = (BrowsableAttribute)value23.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field23 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field23.SetValue(attrib, false);

                        var value24 = props["mit_mode_fb_group"];

                        attrib = (BrowsableAttribute)value24.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field24 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field24.SetValue(attrib, false);


                        // The plain fan and temperature groups, command and feedback, are shown.
                        // generateCommunicationObj maps them for both KNX interfaces.
                        var value27 = props["fan_command_group"];

                        attrib = (BrowsableAttribute)value27.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field27 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field27.SetValue(attrib, true);

                        var value28 = props["fan_fb_group"];

                        attrib = (BrowsableAttribute)value28.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field28 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field28.SetValue(attrib, true);

                        var value29 = props["temp_command_group"];

                        attrib = (BrowsableAttribute)value29.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field29 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field29.SetValue(attrib, true);

                        var value30 = props["mit_temp_command_group"];

                        attrib = (BrowsableAttribute)value30.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field30 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field30.SetValue(attrib, false);

                        var value31 = props["temp_fb_group"];

                        attrib = (BrowsableAttribute)value31.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field31 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field31.SetValue(attrib, true);

                        var value32 = props["mit_temp_fb_group"];

                        attrib = (BrowsableAttribute)value32.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field32 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field32.SetValue(attrib, false);

                        // The fan interpretation and the whole fan and mode value tables are shown
                        // for this type, and updateNodeForServer exports all of them for it.
                        var value34 = props["fan_val_interpretation"];

                        attrib = (BrowsableAttribute)value34.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field34 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field34.SetValue(attrib, true);

                        var value35 = props["fan_val_for_auto"];

                        attrib = (BrowsableAttribute)value35.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field35 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field35.SetValue(attrib, true);

                        var value36 = props["fan_val_for_min"];

                        attrib = (BrowsableAttribute)value36.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field36 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field36.SetValue(attrib, true);

                        var value37 = props["fan_val_for_mid"];

                        attrib = (BrowsableAttribute)value37.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field37 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field37.SetValue(attrib, true);

                        var value38 = props["fan_val_for_high"];

                        attrib = (BrowsableAttribute)value38.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field38 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field38.SetValue(attrib, true);

                        var value39 = props["mode_val_for_auto"];

                        attrib = (BrowsableAttribute)value39.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field39 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field39.SetValue(attrib, true);

                        var value40 = props["mode_val_for_cool"];

                        attrib = (BrowsableAttribute)value40.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field40 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field40.SetValue(attrib, true);

                        var value41 = props["mode_val_for_heat"];

                        attrib = (BrowsableAttribute)value41.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field41 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field41.SetValue(attrib, true);

                        var value42 = props["mode_val_for_dry"];

                        attrib = (BrowsableAttribute)value42.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field42 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field42.SetValue(attrib, true);

                        var value43 = props["mode_val_for_fan"];

                        attrib = (BrowsableAttribute)value43.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field43 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field43.SetValue(attrib, true);

                        // prototype is visible only for the two KNX interfaces.
                        var value45 = props["prototype"];
                        attrib = (BrowsableAttribute)value45.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field45 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field45.SetValue(attrib, true);


                        // deviceIndex and uid are hidden for both KNX interfaces, although
                        // updateNodeForServer writes deviceIndex for every type.
                        var valuedev = props["deviceIndex"];
                        attrib = (BrowsableAttribute)valuedev.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddev = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddev.SetValue(attrib, false);

                        var valuedevuid = props["uid"];
                        attrib = (BrowsableAttribute)valuedevuid.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddevuid = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddevuid.SetValue(attrib, false);


                        // For the KNX interfaces the actual temperature comes from
                        // temp_actual_fb_group, which generateCommunicationObj maps, so
                        // temp_actual_knx_group is hidden. The mit_* types show the opposite pair.
                        var value46 = props["temp_actual_fb_group"];

                        attrib = (BrowsableAttribute)value46.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field46 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field46.SetValue(attrib, true);

                        var value47 = props["temp_actual_knx_group"];

                        attrib = (BrowsableAttribute)value47.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field47 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field47.SetValue(attrib, false);

                        break;
                    }
                // The extended KNX interface uses a separate group per mode, so the single mode
                // groups and the mode value table are hidden and the per-mode groups are shown.
                case (SysCDZControllerType.KNX_interfaceExtended):
                    {
                        // The single mode groups hidden here are not mapped for this type.
                        // generateCommunicationObj gives mode_comm_obj and mode_fb_comm_obj
                        // placeholder objects instead.
                        var value1 = props["mode_command_group"];

                        attrib = (BrowsableAttribute)value1.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field1 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field1.SetValue(attrib, false);

                        var value2 = props["mode_fb_group"];

                        attrib = (BrowsableAttribute)value2.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field2 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field2.SetValue(attrib, false);

                        // All ten per-mode groups are shown, but only the five feedback groups
                        // become communication objects. The five command groups reach the server
                        // node as group strings.
                        var value3 = props["mode_cool_command_group"];

                        attrib = (BrowsableAttribute)value3.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field3 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field3.SetValue(attrib, true);

                        var value4 = props["mode_cool_fb_group"];

                        attrib = (BrowsableAttribute)value4.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field4 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field4.SetValue(attrib, true);

                        var value5 = props["mode_heat_command_group"];

                        attrib = (BrowsableAttribute)value5.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field5 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field5.SetValue(attrib, true);

                        var value6 = props["mode_heat_fb_group"];

                        attrib = (BrowsableAttribute)value6.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field6 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field6.SetValue(attrib, true);

                        var value7 = props["mode_dry_command_group"];

                        attrib = (BrowsableAttribute)value7.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field7 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field7.SetValue(attrib, true);

                        var value8 = props["mode_dry_fb_group"];

                        attrib = (BrowsableAttribute)value8.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field8 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field8.SetValue(attrib, true);

                        var value9 = props["mode_fan_command_group"];

                        attrib = (BrowsableAttribute)value9.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field9 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field9.SetValue(attrib, true);

                        var value10 = props["mode_fan_fb_group"];

                        attrib = (BrowsableAttribute)value10.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field10 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field10.SetValue(attrib, true);

                        var value11 = props["mode_auto_command_group"];

                        attrib = (BrowsableAttribute)value11.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field11 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field11.SetValue(attrib, true);

                        var value12 = props["mode_auto_fb_group"];

                        attrib = (BrowsableAttribute)value12.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field12 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field12.SetValue(attrib, true);

                        // From on/off onward, the visibility matches the simple interface line for
                        // line, except for the mode value table further down.
                        var value15 = props["on_off_command_group"];

                        attrib = (BrowsableAttribute)value15.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field15 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field15.SetValue(attrib, true);

                        var value16 = props["mit_on_off_command_group"];

                        attrib = (BrowsableAttribute)value16.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field16 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field16.SetValue(attrib, false);

                        var value17 = props["on_off_fb_group"];

                        attrib = (BrowsableAttribute)value17.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field17 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field17.SetValue(attrib, true);

                        var value18 = props["mit_on_off_fb_group"];

                        attrib = (BrowsableAttribute)value18.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field18 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field18.SetValue(attrib, false);

                        var value21 = props["mit_fan_command_group"];

                        attrib = (BrowsableAttribute)value21.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field21 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field21.SetValue(attrib, false);

                        var value22 = props["mit_fan_fb_group"];

                        attrib = (BrowsableAttribute)value22.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field22 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field22.SetValue(attrib, false);

                        var value23 = props["mit_mode_command_group"];

                        attrib = (BrowsableAttribute)value23.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field23 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field23.SetValue(attrib, false);

                        var value24 = props["mit_mode_fb_group"];

                        attrib = (BrowsableAttribute)value24.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field24 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field24.SetValue(attrib, false);


                        var value27 = props["fan_command_group"];

                        attrib = (BrowsableAttribute)value27.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field27 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field27.SetValue(attrib, true);

                        var value28 = props["fan_fb_group"];

                        attrib = (BrowsableAttribute)value28.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field28 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field28.SetValue(attrib, true);

                        var value29 = props["temp_command_group"];

                        attrib = (BrowsableAttribute)value29.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field29 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field29.SetValue(attrib, true);

                        var value30 = props["mit_temp_command_group"];

                        attrib = (BrowsableAttribute)value30.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field30 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field30.SetValue(attrib, false);

                        var value31 = props["temp_fb_group"];

                        attrib = (BrowsableAttribute)value31.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field31 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field31.SetValue(attrib, true);

                        var value32 = props["mit_temp_fb_group"];

                        attrib = (BrowsableAttribute)value32.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field32 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field32.SetValue(attrib, false);

                        // The fan interpretation and fan table stay visible for this type. Only
                        // the mode table differs from the simple interface.
                        var value34 = props["fan_val_interpretation"];

                        attrib = (BrowsableAttribute)value34.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field34 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field34.SetValue(attrib, true);

                        var value35 = props["fan_val_for_auto"];

                        attrib = (BrowsableAttribute)value35.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field35 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field35.SetValue(attrib, true);

                        var value36 = props["fan_val_for_min"];

                        attrib = (BrowsableAttribute)value36.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field36 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field36.SetValue(attrib, true);

                        var value37 = props["fan_val_for_mid"];

                        attrib = (BrowsableAttribute)value37.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field37 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field37.SetValue(attrib, true);

                        var value38 = props["fan_val_for_high"];

                        attrib = (BrowsableAttribute)value38.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field38 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field38.SetValue(attrib, true);

                        // The mode value table is hidden for this type. updateNodeForServer still
                        // exports any entry that is not -1, since its KNX branch covers both
                        // interfaces.
                        var value39 = props["mode_val_for_auto"];

                        attrib = (BrowsableAttribute)value39.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field39 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field39.SetValue(attrib, false);

                        var value40 = props["mode_val_for_cool"];

                        attrib = (BrowsableAttribute)value40.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field40 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field40.SetValue(attrib, false);

                        var value41 = props["mode_val_for_heat"];

                        attrib = (BrowsableAttribute)value41.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field41 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field41.SetValue(attrib, false);

                        var value42 = props["mode_val_for_dry"];

                        attrib = (BrowsableAttribute)value42.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field42 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field42.SetValue(attrib, false);

                        var value43 = props["mode_val_for_fan"];

                        attrib = (BrowsableAttribute)value43.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field43 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field43.SetValue(attrib, false);

                        // The prototype, deviceIndex, uid and actual-temperature settings here are
                        // the same as for the simple interface.
                        var value45 = props["prototype"];
                        attrib = (BrowsableAttribute)value45.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field45 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field45.SetValue(attrib, true);


                        var valuedev = props["deviceIndex"];
                        attrib = (BrowsableAttribute)valuedev.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddev = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddev.SetValue(attrib, false);

                        var valuedevuid = props["uid"];
                        attrib = (BrowsableAttribute)valuedevuid.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddevuid = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddevuid.SetValue(attrib, false);


                        var value46 = props["temp_actual_fb_group"];

                        attrib = (BrowsableAttribute)value46.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field46 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field46.SetValue(attrib, true);

                        var value47 = props["temp_actual_knx_group"];

                        attrib = (BrowsableAttribute)value47.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field47 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field47.SetValue(attrib, false);
                        break;
                    }
                // This controller uses the mit_* groups, deviceIndex and temp_actual_knx_group.
                // The plain KNX groups are hidden. fan_val_for_auto, mode_val_for_auto and
                // fan_val_interpretation stay hidden, while the other fan and mode values are
                // shown.
                case (SysCDZControllerType.Mitsubishy_AG150):
                    {
                        // For this type, every plain KNX mode group, single and per-mode, is
                        // hidden. generateCommunicationObj gives it placeholders for mode and mode
                        // feedback and maps mit_mode_command_group instead.
                        var value1 = props["mode_command_group"];

                        attrib = (BrowsableAttribute)value1.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field1 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field1.SetValue(attrib, false);

                        var value2 = props["mode_fb_group"];

                        attrib = (BrowsableAttribute)value2.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field2 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field2.SetValue(attrib, false);

                        var value3 = props["mode_cool_command_group"];

                        attrib = (BrowsableAttribute)value3.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field3 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field3.SetValue(attrib, false);

                        var value4 = props["mode_cool_fb_group"];

                        attrib = (BrowsableAttribute)value4.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field4 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field4.SetValue(attrib, false);

                        var value5 = props["mode_heat_command_group"];

                        attrib = (BrowsableAttribute)value5.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field5 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field5.SetValue(attrib, false);

                        var value6 = props["mode_heat_fb_group"];

                        attrib = (BrowsableAttribute)value6.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field6 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field6.SetValue(attrib, false);

                        var value7 = props["mode_dry_command_group"];

                        attrib = (BrowsableAttribute)value7.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field7 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field7.SetValue(attrib, false);

                        var value8 = props["mode_dry_fb_group"];

                        attrib = (BrowsableAttribute)value8.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field8 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field8.SetValue(attrib, false);

                        var value9 = props["mode_fan_command_group"];

                        attrib = (BrowsableAttribute)value9.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field9 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field9.SetValue(attrib, false);

                        var value10 = props["mode_fan_fb_group"];

                        attrib = (BrowsableAttribute)value10.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field10 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field10.SetValue(attrib, false);

                        var value11 = props["mode_auto_command_group"];

                        attrib = (BrowsableAttribute)value11.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field11 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field11.SetValue(attrib, false);

                        var value12 = props["mode_auto_fb_group"];

                        attrib = (BrowsableAttribute)value12.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field12 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field12.SetValue(attrib, false);

                        // on_off_command_group and on_off_fb_group are hidden and their mit_*
                        // versions shown. The same swap follows for fan and temperature.
                        var value15 = props["on_off_command_group"];

                        attrib = (BrowsableAttribute)value15.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field15 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field15.SetValue(attrib, false);

                        var value16 = props["mit_on_off_command_group"];

                        attrib = (BrowsableAttribute)value16.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field16 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field16.SetValue(attrib, true);

                        var value17 = props["on_off_fb_group"];

                        attrib = (BrowsableAttribute)value17.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field17 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field17.SetValue(attrib, false);

                        var value18 = props["mit_on_off_fb_group"];

                        attrib = (BrowsableAttribute)value18.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field18 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field18.SetValue(attrib, true);

                        var value21 = props["mit_fan_command_group"];

                        attrib = (BrowsableAttribute)value21.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field21 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field21.SetValue(attrib, true);

                        var value22 = props["mit_fan_fb_group"];

                        attrib = (BrowsableAttribute)value22.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field22 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field22.SetValue(attrib, true);

                        var value23 = props["mit_mode_command_group"];

                        attrib = (BrowsableAttribute)value23.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field23 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field23.SetValue(attrib, true);

                        var value24 = props["mit_mode_fb_group"];

                        attrib = (BrowsableAttribute)value24.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field24 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field24.SetValue(attrib, true);


                        // The plain fan and temperature groups are hidden and their mit_*
                        // counterparts shown. Of these, generateCommunicationObj maps only the
                        // mit_* command groups for this type.
                        var value27 = props["fan_command_group"];

                        attrib = (BrowsableAttribute)value27.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field27 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field27.SetValue(attrib, false);

                        var value28 = props["fan_fb_group"];

                        attrib = (BrowsableAttribute)value28.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field28 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field28.SetValue(attrib, false);

                        var value29 = props["temp_command_group"];

                        attrib = (BrowsableAttribute)value29.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field29 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field29.SetValue(attrib, false);

                        var value30 = props["mit_temp_command_group"];

                        attrib = (BrowsableAttribute)value30.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field30 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field30.SetValue(attrib, true);

                        var value31 = props["temp_fb_group"];

                        attrib = (BrowsableAttribute)value31.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field31 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field31.SetValue(attrib, false);

                        var value32 = props["mit_temp_fb_group"];

                        attrib = (BrowsableAttribute)value32.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field32 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field32.SetValue(attrib, true);

                        // The interpretation and both auto entries are hidden, while the min, mid
                        // and high fan values and the cool, heat, dry and fan mode values remain.
                        // updateNodeForServer can still export the hidden auto entries when they
                        // are not -1 and a fan or mode object or group exists.
                        var value34 = props["fan_val_interpretation"];

                        attrib = (BrowsableAttribute)value34.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field34 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field34.SetValue(attrib, false);

                        var value35 = props["fan_val_for_auto"];

                        attrib = (BrowsableAttribute)value35.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field35 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field35.SetValue(attrib, false);

                        var value36 = props["fan_val_for_min"];

                        attrib = (BrowsableAttribute)value36.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field36 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field36.SetValue(attrib, true);

                        var value37 = props["fan_val_for_mid"];

                        attrib = (BrowsableAttribute)value37.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field37 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field37.SetValue(attrib, true);

                        var value38 = props["fan_val_for_high"];

                        attrib = (BrowsableAttribute)value38.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field38 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field38.SetValue(attrib, true);

                        var value39 = props["mode_val_for_auto"];

                        attrib = (BrowsableAttribute)value39.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field39 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field39.SetValue(attrib, false);

                        var value40 = props["mode_val_for_cool"];

                        attrib = (BrowsableAttribute)value40.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field40 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field40.SetValue(attrib, true);

                        var value41 = props["mode_val_for_heat"];

                        attrib = (BrowsableAttribute)value41.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field41 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field41.SetValue(attrib, true);

                        var value42 = props["mode_val_for_dry"];

                        attrib = (BrowsableAttribute)value42.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field42 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field42.SetValue(attrib, true);

                        var value43 = props["mode_val_for_fan"];

                        attrib = (BrowsableAttribute)value43.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field43 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field43.SetValue(attrib, true);

                        // prototype is hidden for this type, but a prototype stored in the file
                        // still applies its presets in init.
                        var value45 = props["prototype"];
                        attrib = (BrowsableAttribute)value45.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field45 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field45.SetValue(attrib, false);


                        // deviceIndex is shown only for this controller type. For the others it is
                        // hidden, although both writers still output it.
                        var valuedev = props["deviceIndex"];
                        attrib = (BrowsableAttribute)valuedev.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddev = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddev.SetValue(attrib, true);

                        var valuedevuid = props["uid"];
                        attrib = (BrowsableAttribute)valuedevuid.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddevuid = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddevuid.SetValue(attrib, false);

                        // temp_actual_fb_group is hidden and temp_actual_knx_group is shown. The
                        // latter is exported in this type's branch of updateNodeForServer.
                        var value46 = props["temp_actual_fb_group"];

                        attrib = (BrowsableAttribute)value46.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field46 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field46.SetValue(attrib, false);

                        var value47 = props["temp_actual_knx_group"];

                        attrib = (BrowsableAttribute)value47.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field47 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field47.SetValue(attrib, true);
                        break;
                    }
                // Same visible set as the previous case, except that uid is shown in place of
                // deviceIndex.
                case (SysCDZControllerType.CoolMasterNet):
                    {
                        // Every setting from here down to prototype matches the previous case.
                        // Only deviceIndex and uid are swapped further down.
                        var value1 = props["mode_command_group"];

                        attrib = (BrowsableAttribute)value1.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field1 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field1.SetValue(attrib, false);

                        var value2 = props["mode_fb_group"];

                        attrib = (BrowsableAttribute)value2.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field2 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field2.SetValue(attrib, false);

                        var value3 = props["mode_cool_command_group"];

                        attrib = (BrowsableAttribute)value3.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field3 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field3.SetValue(attrib, false);

                        var value4 = props["mode_cool_fb_group"];

                        attrib = (BrowsableAttribute)value4.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field4 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field4.SetValue(attrib, false);

                        var value5 = props["mode_heat_command_group"];

                        attrib = (BrowsableAttribute)value5.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field5 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field5.SetValue(attrib, false);

                        var value6 = props["mode_heat_fb_group"];

                        attrib = (BrowsableAttribute)value6.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field6 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field6.SetValue(attrib, false);

                        var value7 = props["mode_dry_command_group"];

                        attrib = (BrowsableAttribute)value7.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field7 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field7.SetValue(attrib, false);

                        var value8 = props["mode_dry_fb_group"];

                        attrib = (BrowsableAttribute)value8.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field8 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field8.SetValue(attrib, false);

                        var value9 = props["mode_fan_command_group"];

                        attrib = (BrowsableAttribute)value9.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field9 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field9.SetValue(attrib, false);

                        var value10 = props["mode_fan_fb_group"];

                        attrib = (BrowsableAttribute)value10.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field10 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field10.SetValue(attrib, false);

                        var value11 = props["mode_auto_command_group"];

                        attrib = (BrowsableAttribute)value11.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field11 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field11.SetValue(attrib, false);

                        var value12 = props["mode_auto_fb_group"];

                        attrib = (BrowsableAttribute)value12.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field12 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field12.SetValue(attrib, false);

                        var value15 = props["on_off_command_group"];

                        attrib = (BrowsableAttribute)value15.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field15 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field15.SetValue(attrib, false);

                        var value16 = props["mit_on_off_command_group"];

                        attrib = (BrowsableAttribute)value16.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field16 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field16.SetValue(attrib, true);

                        var value17 = props["on_off_fb_group"];

                        attrib = (BrowsableAttribute)value17.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field17 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field17.SetValue(attrib, false);

                        var value18 = props["mit_on_off_fb_group"];

                        attrib = (BrowsableAttribute)value18.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field18 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field18.SetValue(attrib, true);

                        var value21 = props["mit_fan_command_group"];

                        attrib = (BrowsableAttribute)value21.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field21 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field21.SetValue(attrib, true);

                        var value22 = props["mit_fan_fb_group"];

                        attrib = (BrowsableAttribute)value22.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field22 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field22.SetValue(attrib, true);

                        var value23 = props["mit_mode_command_group"];

                        attrib = (BrowsableAttribute)value23.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field23 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field23.SetValue(attrib, true);

                        var value24 = props["mit_mode_fb_group"];

                        attrib = (BrowsableAttribute)value24.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field24 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field24.SetValue(attrib, true);


                        // The same plain-to-mit_* swap for fan and temperature as in the previous
                        // case.
                        var value27 = props["fan_command_group"];

                        attrib = (BrowsableAttribute)value27.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field27 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field27.SetValue(attrib, false);

                        var value28 = props["fan_fb_group"];

                        attrib = (BrowsableAttribute)value28.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field28 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field28.SetValue(attrib, false);

                        var value29 = props["temp_command_group"];

                        attrib = (BrowsableAttribute)value29.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field29 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field29.SetValue(attrib, false);

                        var value30 = props["mit_temp_command_group"];

                        attrib = (BrowsableAttribute)value30.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field30 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field30.SetValue(attrib, true);

                        var value31 = props["temp_fb_group"];

                        attrib = (BrowsableAttribute)value31.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field31 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field31.SetValue(attrib, false);

                        var value32 = props["mit_temp_fb_group"];

                        attrib = (BrowsableAttribute)value32.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field32 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field32.SetValue(attrib, true);

                        var value34 = props["fan_val_interpretation"];

                        attrib = (BrowsableAttribute)value34.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field34 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field34.SetValue(attrib, false);

                        var value35 = props["fan_val_for_auto"];

                        attrib = (BrowsableAttribute)value35.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field35 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field35.SetValue(attrib, false);

                        var value36 = props["fan_val_for_min"];

                        attrib = (BrowsableAttribute)value36.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field36 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field36.SetValue(attrib, true);

                        var value37 = props["fan_val_for_mid"];

                        attrib = (BrowsableAttribute)value37.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field37 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field37.SetValue(attrib, true);

                        var value38 = props["fan_val_for_high"];

                        attrib = (BrowsableAttribute)value38.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field38 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field38.SetValue(attrib, true);

                        var value39 = props["mode_val_for_auto"];

                        attrib = (BrowsableAttribute)value39.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field39 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field39.SetValue(attrib, false);

                        var value40 = props["mode_val_for_cool"];

                        attrib = (BrowsableAttribute)value40.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field40 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field40.SetValue(attrib, true);

                        var value41 = props["mode_val_for_heat"];

                        attrib = (BrowsableAttribute)value41.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field41 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field41.SetValue(attrib, true);

                        var value42 = props["mode_val_for_dry"];

                        attrib = (BrowsableAttribute)value42.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field42 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field42.SetValue(attrib, true);

                        var value43 = props["mode_val_for_fan"];

                        attrib = (BrowsableAttribute)value43.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field43 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field43.SetValue(attrib, true);

                        var value45 = props["prototype"];
                        attrib = (BrowsableAttribute)value45.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field45 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field45.SetValue(attrib, false);


                        var valuedev = props["deviceIndex"];
                        attrib = (BrowsableAttribute)valuedev.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddev = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddev.SetValue(attrib, false);

                        // uid is shown only for this type. This matches updateNodeForServer, which
                        // writes uid only in this type's branch.
                        var valuedevuid = props["uid"];
                        attrib = (BrowsableAttribute)valuedevuid.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddevuid = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddevuid.SetValue(attrib, true);


                        var value46 = props["temp_actual_fb_group"];

                        attrib = (BrowsableAttribute)value46.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field46 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field46.SetValue(attrib, false);

                        var value47 = props["temp_actual_knx_group"];

                        attrib = (BrowsableAttribute)value47.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field47 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field47.SetValue(attrib, true);
                        break;
                    }


                // Nothing controller-specific is shown for this type; only the properties outside
                // the switch remain.
                case (SysCDZControllerType.DorvadorDevices):
                    {
                        // Every controller-specific property is hidden. generateCommunicationObj
                        // creates only placeholders for this type, and updateNodeForServer writes
                        // only the common attributes.
                        var value1 = props["mode_command_group"];

                        attrib = (BrowsableAttribute)value1.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field1 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field1.SetValue(attrib, false);

                        var value2 = props["mode_fb_group"];

                        attrib = (BrowsableAttribute)value2.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field2 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field2.SetValue(attrib, false);

                        var value3 = props["mode_cool_command_group"];

                        attrib = (BrowsableAttribute)value3.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field3 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field3.SetValue(attrib, false);

                        var value4 = props["mode_cool_fb_group"];

                        attrib = (BrowsableAttribute)value4.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field4 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field4.SetValue(attrib, false);

                        var value5 = props["mode_heat_command_group"];

                        attrib = (BrowsableAttribute)value5.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field5 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field5.SetValue(attrib, false);

                        var value6 = props["mode_heat_fb_group"];

                        attrib = (BrowsableAttribute)value6.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field6 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field6.SetValue(attrib, false);

                        var value7 = props["mode_dry_command_group"];

                        attrib = (BrowsableAttribute)value7.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field7 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field7.SetValue(attrib, false);

                        var value8 = props["mode_dry_fb_group"];

                        attrib = (BrowsableAttribute)value8.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field8 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field8.SetValue(attrib, false);

                        var value9 = props["mode_fan_command_group"];

                        attrib = (BrowsableAttribute)value9.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field9 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field9.SetValue(attrib, false);

                        var value10 = props["mode_fan_fb_group"];

                        attrib = (BrowsableAttribute)value10.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field10 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field10.SetValue(attrib, false);

                        var value11 = props["mode_auto_command_group"];

                        attrib = (BrowsableAttribute)value11.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field11 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field11.SetValue(attrib, false);

                        var value12 = props["mode_auto_fb_group"];

                        attrib = (BrowsableAttribute)value12.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field12 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field12.SetValue(attrib, false);

                        var value15 = props["on_off_command_group"];

                        attrib = (BrowsableAttribute)value15.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field15 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field15.SetValue(attrib, false);

                        var value16 = props["mit_on_off_command_group"];

                        attrib = (BrowsableAttribute)value16.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field16 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field16.SetValue(attrib, false);

                        var value17 = props["on_off_fb_group"];

                        attrib = (BrowsableAttribute)value17.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field17 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field17.SetValue(attrib, false);

                        var value18 = props["mit_on_off_fb_group"];

                        attrib = (BrowsableAttribute)value18.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field18 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field18.SetValue(attrib, false);

                        var value21 = props["mit_fan_command_group"];

                        attrib = (BrowsableAttribute)value21.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field21 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field21.SetValue(attrib, false);

                        var value22 = props["mit_fan_fb_group"];

                        attrib = (BrowsableAttribute)value22.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field22 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field22.SetValue(attrib, false);

                        var value23 = props["mit_mode_command_group"];

                        attrib = (BrowsableAttribute)value23.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field23 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field23.SetValue(attrib, false);

                        var value24 = props["mit_mode_fb_group"];

                        attrib = (BrowsableAttribute)value24.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field24 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field24.SetValue(attrib, false);


                        // The plain fan and temperature groups and their mit_* versions are all
                        // hidden for this type.
                        var value27 = props["fan_command_group"];

                        attrib = (BrowsableAttribute)value27.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field27 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field27.SetValue(attrib, false);

                        var value28 = props["fan_fb_group"];

                        attrib = (BrowsableAttribute)value28.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field28 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field28.SetValue(attrib, false);

                        var value29 = props["temp_command_group"];

                        attrib = (BrowsableAttribute)value29.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field29 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field29.SetValue(attrib, false);

                        var value30 = props["mit_temp_command_group"];

                        attrib = (BrowsableAttribute)value30.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field30 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field30.SetValue(attrib, false);

                        var value31 = props["temp_fb_group"];

                        attrib = (BrowsableAttribute)value31.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field31 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field31.SetValue(attrib, false);

                        var value32 = props["mit_temp_fb_group"];

                        attrib = (BrowsableAttribute)value32.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field32 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field32.SetValue(attrib, false);

                        // The interpretation, value tables and prototype are hidden as well,
                        // although the design node still stores them.
                        var value34 = props["fan_val_interpretation"];

                        attrib = (BrowsableAttribute)value34.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field34 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field34.SetValue(attrib, false);

                        var value35 = props["fan_val_for_auto"];

                        attrib = (BrowsableAttribute)value35.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field35 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field35.SetValue(attrib, false);

                        var value36 = props["fan_val_for_min"];

                        attrib = (BrowsableAttribute)value36.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field36 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field36.SetValue(attrib, false);

                        var value37 = props["fan_val_for_mid"];

                        attrib = (BrowsableAttribute)value37.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field37 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field37.SetValue(attrib, false);

                        var value38 = props["fan_val_for_high"];

                        attrib = (BrowsableAttribute)value38.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field38 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field38.SetValue(attrib, false);

                        var value39 = props["mode_val_for_auto"];

                        attrib = (BrowsableAttribute)value39.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field39 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field39.SetValue(attrib, false);

                        var value40 = props["mode_val_for_cool"];

                        attrib = (BrowsableAttribute)value40.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field40 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field40.SetValue(attrib, false);

                        var value41 = props["mode_val_for_heat"];

                        attrib = (BrowsableAttribute)value41.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field41 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field41.SetValue(attrib, false);

                        var value42 = props["mode_val_for_dry"];

                        attrib = (BrowsableAttribute)value42.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field42 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field42.SetValue(attrib, false);

                        var value43 = props["mode_val_for_fan"];

                        attrib = (BrowsableAttribute)value43.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field43 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field43.SetValue(attrib, false);

                        var value45 = props["prototype"];
                        attrib = (BrowsableAttribute)value45.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field45 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field45.SetValue(attrib, false);


                        var valuedev = props["deviceIndex"];
                        attrib = (BrowsableAttribute)valuedev.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddev = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddev.SetValue(attrib, false);

                        var valuedevuid = props["uid"];
                        attrib = (BrowsableAttribute)valuedevuid.Attributes[typeof (BrowsableAttribute)];
                        FieldInfo fielddevuid = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        fielddevuid.SetValue(attrib, false);

                        var value46 = props["temp_actual_fb_group"];

                        attrib = (BrowsableAttribute)value46.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field46 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field46.SetValue(attrib, false);

                        var value47 = props["temp_actual_knx_group"];

                        attrib = (BrowsableAttribute)value47.Attributes[typeof(BrowsableAttribute)];
                        FieldInfo field47 = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic);
                        field47.SetValue(attrib, false);
                        break;
                    }
            }
        }

        /// <summary>
        /// Overwrites the mode and fan value tables with the fixed values of the chosen prototype.
        /// It is called from the prototype setter and from init, so choosing a prototype discards
        /// any values typed in by hand for those fields.
        /// </summary>
        private void setPrototypePresets()
        {
            // Each case overwrites all ten entries, not only the unset ones. For example, with the
            // first preset a device whose fan_val_for_min was 10 ends with 51, and one whose
            // mode_val_for_dry was 2 ends with 14.
            switch (_prototype)
            {
                // Every preset fills the whole mode and fan table. A prototype with no case here
                // leaves the current values unchanged, including the -1 "unset" marker.
                case SysCDZDeviceProtoType.ZENNIODD:
                    {
                        _mode_val_for_auto = 0;
                        _mode_val_for_cool = 3;
                        _mode_val_for_heat = 1;
                        _mode_val_for_dry = 14;
                        _mode_val_for_fan = 9;

                        _fan_val_for_auto = 0;
                        // Fan levels for this preset are spread over a 0-255 range, for example
                        // 51, 153 and 255 for min, mid and high, with 0 for auto.
                        _fan_val_for_min = 51;
                        _fan_val_for_mid = 153;
                        _fan_val_for_high = 255;

                        break;
                    }
                // The second preset keeps auto at 0 for both fan and mode, like the first, but
                // uses different numbers for cool, dry and fan mode and for the fan levels.
                case SysCDZDeviceProtoType.ZENNIOIRSC:
                    {
                        _mode_val_for_auto = 0;
                        _mode_val_for_cool = 4;
                        _mode_val_for_heat = 1;
                        _mode_val_for_dry = 2;
                        _mode_val_for_fan = 3;

                        _fan_val_for_auto = 0;
                        // Same 0-255 range split into thirds for this preset: 84, 168 and 255.
                        _fan_val_for_min = 84;
                        _fan_val_for_mid = 168;
                        _fan_val_for_high = 255;


                        break;
                    }
                // The third preset is the only one that sets auto mode to a value other than 0.
                case SysCDZDeviceProtoType.INTESISBOX:
                    {
                        _mode_val_for_auto = 4;
                        _mode_val_for_cool = 0;
                        _mode_val_for_heat = 1;
                        _mode_val_for_dry = 2;
                        _mode_val_for_fan = 3;

                        // This preset uses small ordinal fan values 0 to 3 rather than a 0-255
                        // scale.
                        _fan_val_for_auto = 0;
                        _fan_val_for_min = 1;
                        _fan_val_for_mid = 2;
                        _fan_val_for_high = 3;


                        break;
                    }

                
				// GENERIC and any value without a case fall here and leave all ten entries
				// untouched.
				default:
					break;

			}
		}


		/// <summary>
		/// Appends this device's communication objects to comm_objects and stores each one in its
		/// field, so updateNodeForServer can write their indexes later. Returns false as soon as
		/// one group cannot be mapped; objects added before that point stay in the list.
		/// </summary>
		public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement node = (XmlElement)oggetto;
            XmlDocument document = oggetto.OwnerDocument;

            // This object is created first and always, whatever the controller type. Its index is
            // the position returned by ArrayList.Add.
            _from_zac_comm_obj = new CommunicationObject();
            _from_zac_comm_obj._type = CommunicationObject.ObjType.BIT1; //T1 CDZController
            // Worked example: if comm_objects already holds 7 entries, ArrayList.Add places this
            // object at position 7 and returns 7. That value is stored in _index and later written
            // as from_zac_comm_obj.
            _from_zac_comm_obj._index = comm_objects.Add(_from_zac_comm_obj);


            //COMANDI DI INVERNO E DI REGOLATORE E DI TEMP ATTUALE
            CommunicationObject comm_obj;

            // comandi del regolatore
            _season_comm_obj = null;
            // Clearing these three first means that a device whose regulator was disabled since
            // the last generation gets no regulator attributes in the server node.
            _regulator_enable_comm_obj = null;
            _actual_temp_comm_obj = null;
            if (this._enable_regulator)
            {
                // Only the first address of each regulator group becomes a communication object.
                // Further addresses in these groups are not attached.
                if (this._season_command_group != null && this._season_command_group.groups.Count > 0)
                {
                    // A null return is the only failure signal checked here. It ends generation
                    // with false, and anything already added to comm_objects stays there.
                    comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)this.parent,
                        this._season_command_group.groups[0].RawAddress, this._season_command_group.groups[0].ToString(),
                        true, CommunicationObject.ObjFunctionType.OnOff_command, comm_objects, ets_coll, null);
                    if (comm_obj != null)
                    {
                        _season_comm_obj = comm_obj;
                    }
                    else
                    {
                        return false;
                    }
                }


                // Each regulator group is checked for null and for at least one address. An empty
                // group is skipped without failing the method.
                if (this._regulator_enable_command_group != null && this._regulator_enable_command_group.groups.Count > 0)
                {
                    comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)this.parent,
                        this._regulator_enable_command_group.groups[0].RawAddress, this._regulator_enable_command_group.groups[0].ToString(),
                        true, CommunicationObject.ObjFunctionType.OnOff_command, comm_objects, ets_coll, null);
                    if (comm_obj != null)
                    {
                        _regulator_enable_comm_obj = comm_obj;
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this._actual_temp_command_group != null && this._actual_temp_command_group.groups.Count > 0)
                {
                    comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)this.parent,
                        this._actual_temp_command_group.groups[0].RawAddress, this._actual_temp_command_group.groups[0].ToString(),
                        true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_command, comm_objects, ets_coll, null);
                    if (comm_obj != null)
                    {
                        _actual_temp_comm_obj = comm_obj;
                    }
                    else
                    {
                        return false;
                    }
                }
            }


            #region caso normale
            // A controller type with no case falls into default. Nothing beyond the objects above
            // is created for it, and the method still returns true.
            switch (_controllerType)
            {
                case SysCDZControllerType.KNX_interfaceSimple:
                case SysCDZControllerType.KNX_interfaceExtended:
                    {

                        // An empty or null group creates nothing and leaves the matching field as
                        // it was. The server node then has no attribute for it.
                        if (_on_off_command_group != null && _on_off_command_group.groups.Count > 0)
                        {
                            // This branch maps in this order: on/off command, on/off feedback, fan
                            // command, fan feedback, temperature command, temperature feedback,
                            // actual temperature, then mode. Anything these calls add to
                            // comm_objects follows this order, so moving a block shifts the
                            // indexes of later ones.
                            comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent,
                                _on_off_command_group.groups[0].RawAddress, _on_off_command_group.groups[0].ToString(),
                                true, CommunicationObject.ObjFunctionType.OnOff_command, comm_objects, ets_coll, null);
                            if (comm_obj != null)
                            {
                                _on_off_comm_obj = comm_obj;
                            }
                            else
                            {
                                return false;
                            }

                        }

                        // Unlike the command group above, which uses only its first address, a
                        // feedback group attaches all of its addresses to one object.
                        if (this._on_off_fb_group != null && this._on_off_fb_group.groups.Count > 0)
                        {
                            comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent,
                                this._on_off_fb_group.groups[0].RawAddress, this._on_off_fb_group.groups[0].ToString(),
                                true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, null);
                            if (comm_obj != null)
                            {
                                _on_off_fb_comm_obj = comm_obj;
                            }
                            else
                            {
                                return false;
                            }

                            // Addresses after the first are attached to the same object by passing
                            // it in. Any other return value means the address could not join that
                            // object, and the whole generation fails.
                            for (int k = 1; k < this._on_off_fb_group.groups.Count; k++)
                            {
                                // Worked example: a feedback group with three addresses makes one
                                // call with null, which returns the object, then calls for
                                // positions 1 and 2 that must each return that same object. If the
                                // call for position 2 returns anything else, the method returns
                                // false with the object already added.
                                if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent,
                                        this._on_off_fb_group.groups[k].RawAddress, this._on_off_fb_group.groups[k].ToString(),
                                        true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                {
                                    return false;
                                }
                            }
                        }


                        // As with on/off, the fan command group contributes only its first
                        // address, while its feedback group below attaches all of its addresses.
                        if (_fan_command_group != null && _fan_command_group.groups.Count > 0)
                        {
                            comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _fan_command_group.groups[0].RawAddress, _fan_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Fan_command, comm_objects, ets_coll, null);
                            if (comm_obj != null)
                            {
                                _fan_comm_obj = comm_obj;
                            }
                            else
                            {
                                return false;
                            }

                        }

                        if (this._fan_fb_group != null && this._fan_fb_group.groups.Count > 0)
                        {
                            comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)this.parent, this._fan_fb_group.groups[0].RawAddress, this._fan_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Fan_fb, comm_objects, ets_coll, null);
                            if (comm_obj != null)
                            {
                                _fan_fb_comm_obj = comm_obj;
                            }
                            else
                            {
                                return false;
                            }

                            // Extra fan feedback addresses are attached with the same Fan_fb
                            // function type as the first.
                            for (int k = 1; k < this._fan_fb_group.groups.Count; k++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)this.parent, this._fan_fb_group.groups[k].RawAddress, this._fan_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.Fan_fb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                {
                                    return false;
                                }
                            }
                        }

                        // Only the first temperature command address is used, with the
                        // TemperatureSetpoint_command function type.
                        if (_temp_command_group != null && _temp_command_group.groups.Count > 0)
                        {
                            comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _temp_command_group.groups[0].RawAddress, _temp_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_command, comm_objects, ets_coll, null);
                            if (comm_obj != null)
                            {
                                _temp_set_comm_obj = comm_obj;
                            }
                            else
                            {
                                return false;
                            }
                        }

                        if (this._temp_fb_group != null && this._temp_fb_group.groups.Count > 0)
                        {
                            comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._temp_fb_group.groups[0].RawAddress, this._temp_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_fb, comm_objects, ets_coll, null);
                            if (comm_obj != null)
                            {
                                _temp_set_fb_comm_obj = comm_obj;
                            }
                            else
                            {
                                return false;
                            }

                            for (int k = 1; k < this._temp_fb_group.groups.Count; k++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._temp_fb_group.groups[k].RawAddress, this._temp_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_fb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                {
                                    return false;
                                }
                            }
                        }
                        // The actual-temperature group is mapped with the same
                        // TemperatureSetpoint_fb function type as the setpoint feedback, but into
                        // _temp_actual_comm_obj.
                        if (this._temp_actual_fb_group != null && this._temp_actual_fb_group.groups.Count > 0)
                        {
                            comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._temp_actual_fb_group.groups[0].RawAddress, this._temp_actual_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_fb, comm_objects, ets_coll, null);
                            if (comm_obj != null)
                            {
                                _temp_actual_comm_obj = comm_obj;
                            }
                            else
                            {
                                return false;
                            }

                            for (int k = 1; k < this._temp_actual_fb_group.groups.Count; k++)
                            {
                                if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._temp_actual_fb_group.groups[k].RawAddress, this._temp_actual_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_fb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                {
                                    return false;
                                }
                            }
                        }


                        // Only the simple interface maps a single mode group. The extended branch
                        // below creates placeholder mode objects and maps the per-mode feedback
                        // groups instead.
                        if (_controllerType == SysCDZControllerType.KNX_interfaceSimple)
                        {

                            
                            // For the simple interface, the mode command group contributes its
                            // first address as a Mode_command object.
                            if (_mode_command_group != null && _mode_command_group.groups.Count > 0)
                            {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mode_command_group.groups[0].RawAddress, _mode_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Mode_command, comm_objects, ets_coll, null);
                                if (comm_obj != null)
                                {
                                    _mode_comm_obj = comm_obj;
                                }
                                else
                                {
                                    return false;
                                }

                            }

                            if (this._mode_fb_group != null && this._mode_fb_group.groups.Count > 0)
                            {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_fb_group.groups[0].RawAddress, this._mode_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Mode_fb, comm_objects, ets_coll, null);
                                if (comm_obj != null)
                                {
                                    _mode_fb_comm_obj = comm_obj;
                                }
                                else
                                {
                                    return false;
                                }

                                // Extra mode feedback addresses join the Mode_fb object created
                                // from the first one.
                                for (int k = 1; k < this._mode_fb_group.groups.Count; k++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_fb_group.groups[k].RawAddress, this._mode_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.Mode_fb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {

                            // These placeholder BIT1 objects are bound to no group. They are added
                            // only so that mode_comm_obj and mode_fb_comm_obj have indexes to
                            // write to the server node.
                            _mode_comm_obj = new CommunicationObject();
                            // Worked example: if the list holds 12 entries when this branch is
                            // reached, the mode placeholder gets 12 and the mode feedback
                            // placeholder gets 13, before any per-mode feedback object is added.
                            _mode_comm_obj._type = CommunicationObject.ObjType.BIT1;
                            _mode_comm_obj._index = comm_objects.Add(_mode_comm_obj);

                            _mode_fb_comm_obj = new CommunicationObject();
                            _mode_fb_comm_obj._type = CommunicationObject.ObjType.BIT1;
                            _mode_fb_comm_obj._index = comm_objects.Add(_mode_fb_comm_obj);


                            // The per-mode feedback groups are mapped as OnOff_fb: each one
                            // reports whether that mode is active, not a mode value.
                            if (this._mode_auto_fb_group != null && this._mode_auto_fb_group.groups.Count > 0)
                            {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_auto_fb_group.groups[0].RawAddress, this._mode_auto_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, null);
                                if (comm_obj != null)
                                {
                                    _mode_auto_fb_comm_obj = comm_obj;
                                }
                                else
                                {
                                    return false;
                                }

                                // Each per-mode feedback group attaches its extra addresses the
                                // same way as the plain feedback groups.
                                for (int k = 1; k < this._mode_auto_fb_group.groups.Count; k++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_auto_fb_group.groups[k].RawAddress, this._mode_auto_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                    {
                                        return false;
                                    }
                                }
                            }

                            // Feedback groups are processed in the order auto, cool, heat, dry,
                            // fan. The first one that fails to map stops the method.
                            if (this._mode_cool_fb_group != null && this._mode_cool_fb_group.groups.Count > 0)
                            {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_cool_fb_group.groups[0].RawAddress, this._mode_cool_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, null);
                                if (comm_obj != null)
                                {
                                    _mode_cool_fb_comm_obj = comm_obj;
                                }
                                else
                                {
                                    return false;
                                }

                                for (int k = 1; k < this._mode_cool_fb_group.groups.Count; k++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_cool_fb_group.groups[k].RawAddress, this._mode_cool_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                    {
                                        return false;
                                    }
                                }
                            }

                            if (this._mode_heat_fb_group != null && this._mode_heat_fb_group.groups.Count > 0)
                            {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_heat_fb_group.groups[0].RawAddress, this._mode_heat_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, null);
                                if (comm_obj != null)
                                {
                                    _mode_heat_fb_comm_obj = comm_obj;
                                }
                                else
                                {
                                    return false;
                                }

                                for (int k = 1; k < this._mode_heat_fb_group.groups.Count; k++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_heat_fb_group.groups[k].RawAddress, this._mode_heat_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                    {
                                        return false;
                                    }
                                }
                            }

                            if (this._mode_dry_fb_group != null && this._mode_dry_fb_group.groups.Count > 0)
                            {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_dry_fb_group.groups[0].RawAddress, this._mode_dry_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, null);
                                if (comm_obj != null)
                                {
                                    _mode_dry_fb_comm_obj = comm_obj;
                                }
                                else
                                {
                                    return false;
                                }

                                for (int k = 1; k < this._mode_dry_fb_group.groups.Count; k++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_dry_fb_group.groups[k].RawAddress, this._mode_dry_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                    {
                                        return false;
                                    }
                                }
                            }

                            if (this._mode_fan_fb_group != null && this._mode_fan_fb_group.groups.Count > 0)
                            {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_fan_fb_group.groups[0].RawAddress, this._mode_fan_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, null);
                                if (comm_obj != null)
                                {
                                    _mode_fan_fb_comm_obj = comm_obj;
                                }
                                else
                                {
                                    return false;
                                }

                                for (int k = 1; k < this._mode_fan_fb_group.groups.Count; k++)
                                {
                                    if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mode_fan_fb_group.groups[k].RawAddress, this._mode_fan_fb_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.on_offfb, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                    {
                                        return false;
                                    }
                                }
                            }

                        }
                        break;
                    }
                case SysCDZControllerType.Mitsubishy_AG150:

                    // Placeholders keep the standard attributes (mode, on_off, temp_set, fan,
                    // temp_actual) present in the server node for this controller too. The real
                    // bindings are the mit_* objects that follow. They are appended in a fixed
                    // order, so their indexes depend on it.
                    _mode_comm_obj = new CommunicationObject();
                    // Worked example: with the regulator disabled and 3 entries in the list on
                    // entry, from_zac gets 3 and these six placeholders get 4 to 9, in the order
                    // mode, mode feedback, on/off, temperature setpoint, fan, actual temperature.
                    _mode_comm_obj._type = CommunicationObject.ObjType.BIT1;
                    _mode_comm_obj._index = comm_objects.Add(_mode_comm_obj);

                    _mode_fb_comm_obj = new CommunicationObject();
                    _mode_fb_comm_obj._type = CommunicationObject.ObjType.BIT1;
                    _mode_fb_comm_obj._index = comm_objects.Add(_mode_fb_comm_obj);

                    _on_off_comm_obj = new CommunicationObject();
                    _on_off_comm_obj._type = CommunicationObject.ObjType.BIT1;
                    _on_off_comm_obj._index = comm_objects.Add(_on_off_comm_obj);

                    _temp_set_comm_obj = new CommunicationObject();
                    _temp_set_comm_obj._type = CommunicationObject.ObjType.BIT1;
                    _temp_set_comm_obj._index = comm_objects.Add(_temp_set_comm_obj);

                    _fan_comm_obj = new CommunicationObject();
                    _fan_comm_obj._type = CommunicationObject.ObjType.BIT1;
                    _fan_comm_obj._index = comm_objects.Add(_fan_comm_obj);

                    _temp_actual_comm_obj = new CommunicationObject();
                    _temp_actual_comm_obj._type = CommunicationObject.ObjType.BIT1;
                    _temp_actual_comm_obj._index = comm_objects.Add(_temp_actual_comm_obj);



                    // A null or empty mit_* group is skipped without failing.
                    if (_mit_on_off_command_group != null && _mit_on_off_command_group.groups.Count > 0)
                    {
                        // The last argument is true when the group has more than one address, so
                        // the first object is created ready to take the extra addresses attached
                        // in the loop below.
                        comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mit_on_off_command_group.groups[0].RawAddress, _mit_on_off_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OnOff_command, comm_objects, ets_coll, null, (_mit_on_off_command_group.groups.Count > 1));
                        if (comm_obj != null)
                        {
                            _mit_on_off_comm_obj = comm_obj;
                        }
                        else
                        {
                            return false;
                        }



                        // Each extra address must come back attached to the same object, as in the
                        // KNX branch, or the method returns false.
                        for (int k = 1; k < this._mit_on_off_command_group.groups.Count; k++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mit_on_off_command_group.groups[k].RawAddress, this._mit_on_off_command_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.OnOff_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                            {
                                return false;
                            }
                        }
                    }

                    // The mapping order is on/off, fan, mode, temperature. The mit_* feedback
                    // groups are not mapped here; they appear only as group strings in
                    // updateNodeForServer.
                    if (_mit_fan_command_group != null && _mit_fan_command_group.groups.Count > 0)
                    {
                        comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mit_fan_command_group.groups[0].RawAddress, _mit_fan_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Fan_command, comm_objects, ets_coll, null, (_mit_fan_command_group.groups.Count > 1));
                        if (comm_obj != null)
                        {
                            _mit_fan_comm_obj = comm_obj;
                        }
                        else
                        {
                            return false;
                        }

                        for (int k = 1; k < this._mit_fan_command_group.groups.Count; k++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mit_fan_command_group.groups[k].RawAddress, this._mit_fan_command_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.Fan_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                            {
                                return false;
                            }
                        }
                    }

                    if (_mit_mode_command_group != null && _mit_mode_command_group.groups.Count > 0)
                    {
                        comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mit_mode_command_group.groups[0].RawAddress, _mit_mode_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Mode_command, comm_objects, ets_coll, null, (_mit_mode_command_group.groups.Count > 1));
                        if (comm_obj != null)
                        {
                            _mit_mode_comm_obj = comm_obj;
                        }
                        else
                        {
                            return false;
                        }

                        for (int k = 1; k < this._mit_mode_command_group.groups.Count; k++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mit_mode_command_group.groups[k].RawAddress, this._mit_mode_command_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.Mode_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                            {
                                return false;
                            }
                        }
                    }

                    // A non-empty mit_temp_command_group yields a TemperatureSetpoint_command
                    // object, exported as mit_temp_set_comm_obj.
                    if (_mit_temp_command_group != null && _mit_temp_command_group.groups.Count > 0)
                    {
                        comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mit_temp_command_group.groups[0].RawAddress, _mit_temp_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_command, comm_objects, ets_coll, null, (_mit_temp_command_group.groups.Count > 1));
                        if (comm_obj != null)
                        {
                            _mit_temp_set_comm_obj = comm_obj;
                        }
                        else
                        {
                            return false;
                        }

                        for (int k = 1; k < this._mit_temp_command_group.groups.Count; k++)
                        {
                            if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mit_temp_command_group.groups[k].RawAddress, this._mit_temp_command_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                            {
                                return false;
                            }
                        }
                    }

                    break;
                case SysCDZControllerType.CoolMasterNet:
                        // Same placeholder and mit_* mapping as the previous controller, in the
                        // same order.
                        _mode_comm_obj = new CommunicationObject();
                        // This case repeats the previous one step for step. A change to one
                        // mapping belongs in both, or the two types will number their objects
                        // differently.
                        _mode_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _mode_comm_obj._index = comm_objects.Add(_mode_comm_obj);

                        _mode_fb_comm_obj = new CommunicationObject();
                        _mode_fb_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _mode_fb_comm_obj._index = comm_objects.Add(_mode_fb_comm_obj);

                        _on_off_comm_obj = new CommunicationObject();
                        _on_off_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _on_off_comm_obj._index = comm_objects.Add(_on_off_comm_obj);

                        _temp_set_comm_obj = new CommunicationObject();
                        _temp_set_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _temp_set_comm_obj._index = comm_objects.Add(_temp_set_comm_obj);

                        _fan_comm_obj = new CommunicationObject();
                        _fan_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _fan_comm_obj._index = comm_objects.Add(_fan_comm_obj);

                        _temp_actual_comm_obj = new CommunicationObject();
                        _temp_actual_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _temp_actual_comm_obj._index = comm_objects.Add(_temp_actual_comm_obj);

                        if (_mit_on_off_command_group != null && _mit_on_off_command_group.groups.Count > 0)
                        {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mit_on_off_command_group.groups[0].RawAddress, _mit_on_off_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OnOff_command, comm_objects, ets_coll, null, (_mit_on_off_command_group.groups.Count > 1));
                            if (comm_obj != null)
                            {
                                    _mit_on_off_comm_obj = comm_obj;
                            }
                            else
                            {
                                    return false;
                            }



                            for (int k = 1; k < this._mit_on_off_command_group.groups.Count; k++)
                            {
                                        if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mit_on_off_command_group.groups[k].RawAddress, this._mit_on_off_command_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.OnOff_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                {
                                    return false;
                                }
                            }
                        }

                        if (_mit_fan_command_group != null && _mit_fan_command_group.groups.Count > 0)
                        {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mit_fan_command_group.groups[0].RawAddress, _mit_fan_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Fan_command, comm_objects, ets_coll, null, (_mit_fan_command_group.groups.Count > 1));
                            if (comm_obj != null)
                            {
                                    _mit_fan_comm_obj = comm_obj;
                            }
                            else
                            {
                                    return false;
                            }

                            for (int k = 1; k < this._mit_fan_command_group.groups.Count; k++)
                            {
                                        if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mit_fan_command_group.groups[k].RawAddress, this._mit_fan_command_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.Fan_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                {
                                    return false;
                                }
                            }
                        }

                        if (_mit_mode_command_group != null && _mit_mode_command_group.groups.Count > 0)
                        {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mit_mode_command_group.groups[0].RawAddress, _mit_mode_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Mode_command, comm_objects, ets_coll, null, (_mit_mode_command_group.groups.Count > 1));
                            if (comm_obj != null)
                            {
                                    _mit_mode_comm_obj = comm_obj;
                            }
                            else
                            {
                                    return false;
                            }

                            for (int k = 1; k < this._mit_mode_command_group.groups.Count; k++)
                            {
                                        if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mit_mode_command_group.groups[k].RawAddress, this._mit_mode_command_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.Mode_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                {
                                    return false;
                                }
                            }
                        }

                        if (_mit_temp_command_group != null && _mit_temp_command_group.groups.Count > 0)
                        {
                                comm_obj = GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, _mit_temp_command_group.groups[0].RawAddress, _mit_temp_command_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_command, comm_objects, ets_coll, null, (_mit_temp_command_group.groups.Count > 1));
                            if (comm_obj != null)
                            {
                                    _mit_temp_set_comm_obj = comm_obj;
                            }
                            else
                            {
                                    return false;
                            }

                            for (int k = 1; k < this._mit_temp_command_group.groups.Count; k++)
                            {
                                        if (GenericComponent.KnxGroupIntoCommObjExt((GenericComponent)parent, this._mit_temp_command_group.groups[k].RawAddress, this._mit_temp_command_group.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.TemperatureSetpoint_command, comm_objects, ets_coll, comm_obj, true) != comm_obj)
                                {
                                    return false;
                                }
                            }
                        }

                        break;
                #endregion


                case SysCDZControllerType.DorvadorDevices:
                        // For this controller only placeholders are created, and no group is
                        // mapped.
                        _mode_comm_obj = new CommunicationObject();
                        // These placeholders give the server node the common index attributes,
                        // while no KNX group of this device is mapped.
                        _mode_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _mode_comm_obj._index = comm_objects.Add(_mode_comm_obj);

                        _mode_fb_comm_obj = new CommunicationObject();
                        _mode_fb_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _mode_fb_comm_obj._index = comm_objects.Add(_mode_fb_comm_obj);

                        _on_off_comm_obj = new CommunicationObject();
                        _on_off_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _on_off_comm_obj._index = comm_objects.Add(_on_off_comm_obj);

                        _temp_set_comm_obj = new CommunicationObject();
                        _temp_set_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _temp_set_comm_obj._index = comm_objects.Add(_temp_set_comm_obj);

                        _fan_comm_obj = new CommunicationObject();
                        _fan_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _fan_comm_obj._index = comm_objects.Add(_fan_comm_obj);

                        _temp_actual_comm_obj = new CommunicationObject();
                        _temp_actual_comm_obj._type = CommunicationObject.ObjType.BIT1;
                        _temp_actual_comm_obj._index = comm_objects.Add(_temp_actual_comm_obj);

						break;
				default:
					break;

			}
            // Reaching here means every non-empty group handled by the chosen branch was mapped
            // without a failure.
            return true;
		}

		/// <summary>
		/// Writes the design-time state back to the XML element, all controller types together, so
		/// that init can restore it. Groups are written whenever they are non-null, even when
		/// empty. Value-table entries still at -1 are left out, so they read back as unset.
		/// </summary>
		public void updateNode(ref XmlElement node)
        {
            // Writes the design node in full for every controller type, including groups of types
            // not currently selected, so switching the controller type loses no addresses.
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("deviceIndex", _deviceIndex.ToString());
            // The prototype is stored as its integer. On load, init applies its presets before
            // reading the explicit value attributes written at the end of this method.
            node.SetAttribute("prototype", ((int)this._prototype).ToString());
            // A null uid is left out, and init then keeps whatever uid the object already has.
            if (_uid != null)
            {
                node.SetAttribute("uid", _uid.ToString());
            }

            // Written as "True" or "False", which init accepts.
            node.SetAttribute("enable_regulator", this._enable_regulator.ToString());
            // Invariant culture so init can parse the number back on any locale.
            node.SetAttribute("hysteresis_regulator", _hysteresis_regulator.ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("setpoint_offset", _setpoint_offset.ToString(System.Globalization.CultureInfo.InvariantCulture));


            // Groups are written whenever they are non-null, even with no address. A group
            // property set to null is left out, and init then rebuilds it as an empty group, so
            // null does not survive a save and reload.
            if (this._season_command_group != null)
            {
                node.SetAttribute("season_command_group", _season_command_group.ToString());
            }

            if (this._regulator_enable_command_group != null)
            {
                node.SetAttribute("regulator_enable_command_group", _regulator_enable_command_group.ToString());
            }

            if (this._actual_temp_command_group != null)
            {
                node.SetAttribute("actual_temp_command_group", _actual_temp_command_group.ToString());
            }

            if (this._mode_command_group != null)
            {
				node.SetAttribute("mode_command_group", this._mode_command_group.ToString());
            }
            
            if (this._mode_fb_group != null)
            {
                node.SetAttribute("mode_fb_group", this._mode_fb_group.ToString());
            }

            if (this._mode_auto_command_group != null)
            {
				node.SetAttribute("mode_auto_command_group", this._mode_auto_command_group.ToString());
            }
            
            if (this._mode_auto_fb_group != null)
            {
                node.SetAttribute("mode_auto_fb_group", this._mode_auto_fb_group.ToString());
            }

            if (this._mode_cool_command_group != null)
            {
				node.SetAttribute("mode_cool_command_group", this._mode_cool_command_group.ToString());
            }
            
            if (this._mode_cool_fb_group != null)
            {
                node.SetAttribute("mode_cool_fb_group", this._mode_cool_fb_group.ToString());
            }

            if (this._mode_heat_command_group != null)
            {
				node.SetAttribute("mode_heat_command_group", this._mode_heat_command_group.ToString());
            }
            
            if (this._mode_heat_fb_group != null)
            {
                node.SetAttribute("mode_heat_fb_group", this._mode_heat_fb_group.ToString());
            }

            if (this._mode_dry_command_group != null)
            {
				node.SetAttribute("mode_dry_command_group", this._mode_dry_command_group.ToString());
            }
            
            if (this._mode_dry_fb_group != null)
            {
                node.SetAttribute("mode_dry_fb_group", this._mode_dry_fb_group.ToString());
            }

            if (this._mode_fan_command_group != null)
            {
				node.SetAttribute("mode_fan_command_group", this._mode_fan_command_group.ToString());
            }
            
            if (this._mode_fan_fb_group != null)
            {
                node.SetAttribute("mode_fan_fb_group", this._mode_fan_fb_group.ToString());
            }

            // The attribute order here differs from init's reading order. For XML attributes only
            // the names matter, and they must match the names init reads exactly.
            if (this._mit_mode_command_group != null)
            {
                node.SetAttribute("mit_mode_command_group", this._mit_mode_command_group.ToString());
            }

            if (this._mit_mode_fb_group != null)
            {
                node.SetAttribute("mit_mode_fb_group", this._mit_mode_fb_group.ToString());
            }

            if (this._on_off_command_group != null)
            {
				node.SetAttribute("on_off_command_group", this._on_off_command_group.ToString());
            }
            if (this._mit_on_off_command_group != null)
            {
                node.SetAttribute("mit_on_off_command_group", this._mit_on_off_command_group.ToString());
            }
            if (this._on_off_fb_group != null)
            {
                node.SetAttribute("on_off_fb_group", this._on_off_fb_group.ToString());
            }
            if (this._mit_on_off_fb_group != null)
            {
                node.SetAttribute("mit_on_off_fb_group", this._mit_on_off_fb_group.ToString());
            }

            if (this._mit_fan_command_group != null)
            {
                node.SetAttribute("mit_fan_command_group", this._mit_fan_command_group.ToString());
            }
            if (this._mit_fan_fb_group != null)
            {
                node.SetAttribute("mit_fan_fb_group", this._mit_fan_fb_group.ToString());
            }


            if (this._fan_command_group != null)
            {
				node.SetAttribute("fan_command_group", this._fan_command_group.ToString());
            }
            if (this._fan_fb_group != null)
            {
                node.SetAttribute("fan_fb_group", this._fan_fb_group.ToString());
            }

            if (this._temp_command_group != null)
            {
				node.SetAttribute("temp_command_group", this._temp_command_group.ToString());
            }
            if (this._mit_temp_command_group != null)
            {
                node.SetAttribute("mit_temp_command_group", this._mit_temp_command_group.ToString());
            }
            if (this._temp_fb_group != null)
            {
                node.SetAttribute("temp_fb_group", this._temp_fb_group.ToString());
            }
            if (this._mit_temp_fb_group != null)
            {
                node.SetAttribute("mit_temp_fb_group", this._mit_temp_fb_group.ToString());
            }

            if (this._temp_actual_knx_group != null)
            {
                node.SetAttribute("temp_actual_knx_group", this._temp_actual_knx_group.ToString());
            }

            if (this._temp_actual_fb_group != null)
            {
                node.SetAttribute("temp_actual_fb_group", this._temp_actual_fb_group.ToString());
            }

            // This attribute is written unconditionally, so a file produced here never reaches
            // init's OrderedThreshold fallback.
            node.SetAttribute("fan_val_interpretation", ((int)_fan_val_interpretation).ToString());
            // Entries at -1 are left out, and init treats the missing attribute as absent.
            if (this._fan_val_for_auto != -1)
            {
                node.SetAttribute("fan_val_for_auto", _fan_val_for_auto.ToString());
            }

            if (this._fan_val_for_min != -1)
            {
                node.SetAttribute("fan_val_for_min", _fan_val_for_min.ToString());
            }

            if (this._fan_val_for_mid != -1)
            {
                node.SetAttribute("fan_val_for_mid", _fan_val_for_mid.ToString());
            }

            if (this._fan_val_for_high != -1)
            {
                node.SetAttribute("fan_val_for_high", _fan_val_for_high.ToString());
            }

            if (this._mode_val_for_auto != -1)
            {
                node.SetAttribute("mode_val_for_auto", _mode_val_for_auto.ToString());
            }

            if (this._mode_val_for_cool != -1)
            {
                node.SetAttribute("mode_val_for_cool", _mode_val_for_cool.ToString());
            }

            if (this._mode_val_for_heat != -1)
            {
                node.SetAttribute("mode_val_for_heat", _mode_val_for_heat.ToString());
            }

            if (this._mode_val_for_dry != -1)
            {
                node.SetAttribute("mode_val_for_dry", _mode_val_for_dry.ToString());
            }

            if (this._mode_val_for_fan != -1)
            {
                node.SetAttribute("mode_val_for_fan", _mode_val_for_fan.ToString());
            }
        }

        /// <summary>
        /// Writes the runtime view for the server: communication-object indexes from
        /// generateCommunicationObj plus the groups and values that only matter for the current
        /// controller type. Call it after generateCommunicationObj, otherwise the *_comm_obj
        /// attributes are missing.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            // label, index and deviceIndex are written for every type. prototype and
            // controllerType are not part of the server node, and uid is added only in one type's
            // branch.
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("deviceIndex", _deviceIndex.ToString());

            // Each index attribute is written only when its object exists. Called before
            // generateCommunicationObj, this gives a node with labels and regulator values but no
            // object indexes.
            if (this._from_zac_comm_obj != null)
            {
                node.SetAttribute("from_zac_comm_obj", this._from_zac_comm_obj._index.ToString());
            }

            // For the two mit_* types and the type that maps no groups, the mode, fan, on/off,
            // setpoint and actual-temperature indexes point at BIT1 placeholders rather than
            // mapped objects.
            if (this._mode_comm_obj != null)
            {
                node.SetAttribute("mode_comm_obj", this._mode_comm_obj._index.ToString());
            }

            if (this._mode_fb_comm_obj != null)
            {
                node.SetAttribute("mode_fb_comm_obj", this._mode_fb_comm_obj._index.ToString());
            }

            if (this._fan_comm_obj != null)
            {
                node.SetAttribute("fan_comm_obj", this._fan_comm_obj._index.ToString());
            }

            if (this._on_off_comm_obj != null)
            {
                node.SetAttribute("on_off_comm_obj", this._on_off_comm_obj._index.ToString());
            }

            if (this._temp_set_comm_obj != null)
            {
                node.SetAttribute("temp_set_comm_obj", this._temp_set_comm_obj._index.ToString());
            }

            if (this._temp_actual_comm_obj != null)
            {
                node.SetAttribute("temp_actual_comm_obj", this._temp_actual_comm_obj._index.ToString());
            }

            // The regulator values are written whether or not the regulator is enabled. Only the
            // three regulator object indexes depend on it.
            node.SetAttribute("enable_regulator", this._enable_regulator.ToString());
            node.SetAttribute("hysteresis_regulator", _hysteresis_regulator.ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("setpoint_offset", _setpoint_offset.ToString(System.Globalization.CultureInfo.InvariantCulture));

            if (this._season_comm_obj != null)
            {
                node.SetAttribute("season_comm_obj", this._season_comm_obj._index.ToString());
            }

            if (this._regulator_enable_comm_obj != null)
            {
                node.SetAttribute("regulator_enable_comm_obj", this._regulator_enable_comm_obj._index.ToString());
            }

            if (this._actual_temp_comm_obj != null)
            {
                node.SetAttribute("actual_temp_comm_obj", this._actual_temp_comm_obj._index.ToString());
            }

            // The KNX interfaces export their own groups and the full value tables. The mit_* data
            // is written only for the other two controllers.
            if (_controllerType == SysCDZControllerType.KNX_interfaceExtended || _controllerType == SysCDZControllerType.KNX_interfaceSimple)
            {
                // Both KNX interfaces write the same set here. The extended interface therefore
                // also exports the single mode groups and the mode table, and the simple one the
                // per-mode groups, whatever the grid shows.
                if (this._fan_fb_comm_obj != null)
                {
                    node.SetAttribute("fan_fb_comm_obj", this._fan_fb_comm_obj._index.ToString());
                }

                if (this._on_off_fb_comm_obj != null)
                {
                    node.SetAttribute("on_off_fb_comm_obj", this._on_off_fb_comm_obj._index.ToString());
                }

                if (this._temp_set_fb_comm_obj != null)
                {
                    node.SetAttribute("temp_set_fb_comm_obj", this._temp_set_fb_comm_obj._index.ToString());
                }


                if (this._mode_auto_comm_obj != null)
                {
                    node.SetAttribute("mode_auto_comm_obj", this._mode_auto_comm_obj._index.ToString());
                }
                // For the extended interface, these feedback indexes point at the objects mapped
                // with on_offfb from the per-mode feedback groups.
                if (this._mode_auto_fb_comm_obj != null)
                {
                    node.SetAttribute("mode_auto_fb_comm_obj", this._mode_auto_fb_comm_obj._index.ToString());
                }

                if (this._mode_cool_comm_obj != null)
                {
                    node.SetAttribute("mode_cool_comm_obj", this._mode_cool_comm_obj._index.ToString());
                }
                if (this._mode_cool_fb_comm_obj != null)
                {
                    node.SetAttribute("mode_cool_fb_comm_obj", this._mode_cool_fb_comm_obj._index.ToString());
                }

                if (this._mode_heat_comm_obj != null)
                {
                    node.SetAttribute("mode_heat_comm_obj", this._mode_heat_comm_obj._index.ToString());
                }
                if (this._mode_heat_fb_comm_obj != null)
                {
                    node.SetAttribute("mode_heat_fb_comm_obj", this._mode_heat_fb_comm_obj._index.ToString());
                }

                if (this._mode_dry_comm_obj != null)
                {
                    node.SetAttribute("mode_dry_comm_obj", this._mode_dry_comm_obj._index.ToString());
                }
                if (this._mode_dry_fb_comm_obj != null)
                {
                    node.SetAttribute("mode_dry_fb_comm_obj", this._mode_dry_fb_comm_obj._index.ToString());
                }

                if (this._mode_fan_comm_obj != null)
                {
                    node.SetAttribute("mode_fan_comm_obj", this._mode_fan_comm_obj._index.ToString());
                }
                if (this._mode_fan_fb_comm_obj != null)
                {
                    node.SetAttribute("mode_fan_fb_comm_obj", this._mode_fan_fb_comm_obj._index.ToString());
                }


                // Group strings are exported alongside the object indexes. temp_actual_fb_group is
                // not among them; the actual temperature reaches the server only through
                // temp_actual_comm_obj.
                if (this._mode_command_group != null)
                {
                    node.SetAttribute("mode_command_group", this._mode_command_group.ToString());
                }

                if (this._mode_fb_group != null)
                {
                    node.SetAttribute("mode_fb_group", this._mode_fb_group.ToString());
                }



                if (this._mode_auto_command_group != null)
                {
                    node.SetAttribute("mode_auto_command_group", this._mode_auto_command_group.ToString());
                }

                if (this._mode_auto_fb_group != null)
                {
                    node.SetAttribute("mode_auto_fb_group", this._mode_auto_fb_group.ToString());
                }

                if (this._mode_cool_command_group != null)
                {
                    node.SetAttribute("mode_cool_command_group", this._mode_cool_command_group.ToString());
                }

                if (this._mode_cool_fb_group != null)
                {
                    node.SetAttribute("mode_cool_fb_group", this._mode_cool_fb_group.ToString());
                }

                if (this._mode_heat_command_group != null)
                {
                    node.SetAttribute("mode_heat_command_group", this._mode_heat_command_group.ToString());
                }

                if (this._mode_heat_fb_group != null)
                {
                    node.SetAttribute("mode_heat_fb_group", this._mode_heat_fb_group.ToString());
                }

                if (this._mode_dry_command_group != null)
                {
                    node.SetAttribute("mode_dry_command_group", this._mode_dry_command_group.ToString());
                }

                if (this._mode_dry_fb_group != null)
                {
                    node.SetAttribute("mode_dry_fb_group", this._mode_dry_fb_group.ToString());
                }

                if (this._mode_fan_command_group != null)
                {
                    node.SetAttribute("mode_fan_command_group", this._mode_fan_command_group.ToString());
                }

                if (this._mode_fan_fb_group != null)
                {
                    node.SetAttribute("mode_fan_fb_group", this._mode_fan_fb_group.ToString());
                }

                if (this._on_off_command_group != null)
                {
                    node.SetAttribute("on_off_command_group", this._on_off_command_group.ToString());
                }

                if (this._on_off_fb_group != null)
                {
                    node.SetAttribute("on_off_fb_group", this._on_off_fb_group.ToString());
                }

                if (this._fan_command_group != null)
                {
                    node.SetAttribute("fan_command_group", this._fan_command_group.ToString());
                }
                if (this._fan_fb_group != null)
                {
                    node.SetAttribute("fan_fb_group", this._fan_fb_group.ToString());
                }

                if (this._temp_command_group != null)
                {
                    node.SetAttribute("temp_command_group", this._temp_command_group.ToString());
                }

                if (this._temp_fb_group != null)
                {
                    node.SetAttribute("temp_fb_group", this._temp_fb_group.ToString());
                }

                // For the KNX interfaces the interpretation is written unconditionally, like in
                // updateNode.
                node.SetAttribute("fan_val_interpretation", ((int)_fan_val_interpretation).ToString());
                if (this._fan_val_for_auto != -1)
                {
                    node.SetAttribute("fan_val_for_auto", _fan_val_for_auto.ToString());
                }

                if (this._fan_val_for_min != -1)
                {
                    node.SetAttribute("fan_val_for_min", _fan_val_for_min.ToString());
                }

                if (this._fan_val_for_mid != -1)
                {
                    node.SetAttribute("fan_val_for_mid", _fan_val_for_mid.ToString());
                }

                if (this._fan_val_for_high != -1)
                {
                    node.SetAttribute("fan_val_for_high", _fan_val_for_high.ToString());
                }

                if (this._mode_val_for_auto != -1)
                {
                    node.SetAttribute("mode_val_for_auto", _mode_val_for_auto.ToString());
                }

                if (this._mode_val_for_cool != -1)
                {
                    node.SetAttribute("mode_val_for_cool", _mode_val_for_cool.ToString());
                }

                if (this._mode_val_for_heat != -1)
                {
                    node.SetAttribute("mode_val_for_heat", _mode_val_for_heat.ToString());
                }

                if (this._mode_val_for_dry != -1)
                {
                    node.SetAttribute("mode_val_for_dry", _mode_val_for_dry.ToString());
                }

                if (this._mode_val_for_fan != -1)
                {
                    node.SetAttribute("mode_val_for_fan", _mode_val_for_fan.ToString());
                }
            }
            else if (_controllerType == SysCDZControllerType.Mitsubishy_AG150)
            {

                // temp_actual_knx_group is exported only for the two mit_* types, matching the
                // grid, which shows it only for them.
                if (this._temp_actual_knx_group != null)
                {
                    node.SetAttribute("temp_actual_knx_group", this._temp_actual_knx_group.ToString());
                }

                // The mit_* on/off and temperature entries gate nothing. Only the fan and mode
                // entries below decide whether a value table is exported.
                if (this._mit_on_off_comm_obj != null)
                {
                    node.SetAttribute("mit_on_off_comm_obj", this._mit_on_off_comm_obj._index.ToString());
                }

                if (this._mit_temp_set_comm_obj != null)
                {
                    node.SetAttribute("mit_temp_set_comm_obj", this._mit_temp_set_comm_obj._index.ToString());
                }

                if (this._mit_temp_fb_group != null)
                {
                    node.SetAttribute("mit_temp_fb_group", this._mit_temp_fb_group.ToString());
                }
                if (this._mit_temp_command_group != null)
                {
                    node.SetAttribute("mit_temp_command_group", this._mit_temp_command_group.ToString());
                }

                if (this._mit_on_off_fb_group != null)
                {
                    node.SetAttribute("mit_on_off_fb_group", this._mit_on_off_fb_group.ToString());
                }
                if (this._mit_on_off_command_group != null)
                {
                    node.SetAttribute("mit_on_off_command_group", this._mit_on_off_command_group.ToString());
                }

                // The fan value table is exported only when a fan object or fan feedback group
                // exists for this controller. The mode table below follows the same rule.
                bool something = false;

                // Worked example: on a device generated for the first time with an empty
                // mit_fan_command_group, _mit_fan_comm_obj stays null. mit_fan_fb_group is still
                // non-null after the constructor or init, so the fan table is exported unless that
                // property was set to null.
                if (this._mit_fan_comm_obj != null)
                {
                    node.SetAttribute("mit_fan_comm_obj", this._mit_fan_comm_obj._index.ToString());
                    something = true;
                }
                if (this._mit_fan_fb_group != null)
                {
                    node.SetAttribute("mit_fan_fb_group", this._mit_fan_fb_group.ToString());
                    something = true;
                }

                if (something)
                {
                    if (this._fan_val_for_auto != -1)
                    {
                        node.SetAttribute("fan_val_for_auto", _fan_val_for_auto.ToString());
                    }

                    if (this._fan_val_for_min != -1)
                    {
                        node.SetAttribute("fan_val_for_min", _fan_val_for_min.ToString());
                    }

                    if (this._fan_val_for_mid != -1)
                    {
                        node.SetAttribute("fan_val_for_mid", _fan_val_for_mid.ToString());
                    }

                    if (this._fan_val_for_high != -1)
                    {
                        node.SetAttribute("fan_val_for_high", _fan_val_for_high.ToString());
                    }
                }


                // The flag is reset before the mode checks, so a fan object or fan group found
                // above does not force the mode table out.
                something = false;
                if (this._mit_mode_comm_obj != null)
                {
                    node.SetAttribute("mit_mode_comm_obj", this._mit_mode_comm_obj._index.ToString());
                    something = true;
                }

                if (this._mit_mode_fb_group != null)
                {
                    node.SetAttribute("mit_mode_fb_group", this._mit_mode_fb_group.ToString());
                    something = true;
                }

                if (something)
                {
                    if (this._mode_val_for_auto != -1)
                    {
                        node.SetAttribute("mode_val_for_auto", _mode_val_for_auto.ToString());
                    }

                    if (this._mode_val_for_cool != -1)
                    {
                        node.SetAttribute("mode_val_for_cool", _mode_val_for_cool.ToString());
                    }

                    if (this._mode_val_for_heat != -1)
                    {
                        node.SetAttribute("mode_val_for_heat", _mode_val_for_heat.ToString());
                    }

                    if (this._mode_val_for_dry != -1)
                    {
                        node.SetAttribute("mode_val_for_dry", _mode_val_for_dry.ToString());
                    }

                    if (this._mode_val_for_fan != -1)
                    {
                        node.SetAttribute("mode_val_for_fan", _mode_val_for_fan.ToString());
                    }
                }
            }
            else if (_controllerType == SysCDZControllerType.CoolMasterNet)
            {
                // uid is exported only for this controller type. deviceIndex is written for every
                // type above.
                if (this._uid != null)
                {
                    node.SetAttribute("uid", this._uid.ToString());
                }

                // From here on, this branch repeats the previous type's export exactly.
                if (this._temp_actual_knx_group != null)
                {
                    node.SetAttribute("temp_actual_knx_group", this._temp_actual_knx_group.ToString());
                }

                if (this._mit_on_off_comm_obj != null)
                {
                    node.SetAttribute("mit_on_off_comm_obj", this._mit_on_off_comm_obj._index.ToString());
                }

                if (this._mit_temp_set_comm_obj != null)
                {
                    node.SetAttribute("mit_temp_set_comm_obj", this._mit_temp_set_comm_obj._index.ToString());
                }

                if (this._mit_temp_fb_group != null)
                {
                    node.SetAttribute("mit_temp_fb_group", this._mit_temp_fb_group.ToString());
                }
                if (this._mit_temp_command_group != null)
                {
                    node.SetAttribute("mit_temp_command_group", this._mit_temp_command_group.ToString());
                }

                if (this._mit_on_off_fb_group != null)
                {
                    node.SetAttribute("mit_on_off_fb_group", this._mit_on_off_fb_group.ToString());
                }
                if (this._mit_on_off_command_group != null)
                {
                    node.SetAttribute("mit_on_off_command_group", this._mit_on_off_command_group.ToString());
                }

                bool something = false;

                if (this._mit_fan_comm_obj != null)
                {
                    node.SetAttribute("mit_fan_comm_obj", this._mit_fan_comm_obj._index.ToString());
                    something = true;
                }
                if (this._mit_fan_fb_group != null)
                {
                    node.SetAttribute("mit_fan_fb_group", this._mit_fan_fb_group.ToString());
                    something = true;
                }

                if (something)
                {
                    if (this._fan_val_for_auto != -1)
                    {
                        node.SetAttribute("fan_val_for_auto", _fan_val_for_auto.ToString());
                    }

                    if (this._fan_val_for_min != -1)
                    {
                        node.SetAttribute("fan_val_for_min", _fan_val_for_min.ToString());
                    }

                    if (this._fan_val_for_mid != -1)
                    {
                        node.SetAttribute("fan_val_for_mid", _fan_val_for_mid.ToString());
                    }

                    if (this._fan_val_for_high != -1)
                    {
                        node.SetAttribute("fan_val_for_high", _fan_val_for_high.ToString());
                    }
                }


                something = false;
                if (this._mit_mode_comm_obj != null)
                {
                    node.SetAttribute("mit_mode_comm_obj", this._mit_mode_comm_obj._index.ToString());
                    something = true;
                }

                if (this._mit_mode_fb_group != null)
                {
                    node.SetAttribute("mit_mode_fb_group", this._mit_mode_fb_group.ToString());
                    something = true;
                }

                if (something)
                {
                    if (this._mode_val_for_auto != -1)
                    {
                        node.SetAttribute("mode_val_for_auto", _mode_val_for_auto.ToString());
                    }

                    if (this._mode_val_for_cool != -1)
                    {
                        node.SetAttribute("mode_val_for_cool", _mode_val_for_cool.ToString());
                    }

                    if (this._mode_val_for_heat != -1)
                    {
                        node.SetAttribute("mode_val_for_heat", _mode_val_for_heat.ToString());
                    }

                    if (this._mode_val_for_dry != -1)
                    {
                        node.SetAttribute("mode_val_for_dry", _mode_val_for_dry.ToString());
                    }

                    if (this._mode_val_for_fan != -1)
                    {
                        node.SetAttribute("mode_val_for_fan", _mode_val_for_fan.ToString());
                    }
                }
            }
         
            
        }
        #region propright
        [IgnoreGridView]
        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore()]
        public Object parent
        {
            get
            {
                return _parent;
            }
            // value.GetType() is called before the type check, so assigning null throws
            // NullReferenceException. The check is exact type equality, so an instance of a class
            // derived from SysCDZController is ignored as well.
            set
            {
                // Only a SysCDZController is accepted; any other value is ignored and leaves the
                // parent unchanged. Setting it copies the controller type, so grid visibility and
                // generateCommunicationObj follow the parent's type.
                if (value.GetType() == typeof(SysCDZController))
                {
                    _parent = value;
                    // ctrl_type is copied only at assignment. A later change on the controller
                    // reaches this device only when parent is assigned again.
                    _controllerType = ((SysCDZController)  _parent).ctrl_type;
                    // Visibility is refreshed right away, so assigning parent is enough for the
                    // grid to match the controller type.
                    UpdatePropertyGridVisibleItems();

                }
            }
        }


        [GlobalizedPropertyGrid.PropertyOrder(10)]
        [IgnoreGridView]
        [Browsable(false)]
        public int index
        {
            // Hidden from both the grid and the grid view. Both writers output it, and init
            // requires it.
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }


        [GlobalizedPropertyGrid.PropertyOrder(11)]
        [Browsable(true)]
        public string name
        {
            // UpdatePropertyGridVisibleItems does not change this property, so it is shown for
            // every controller type. It is written as the label attribute.
            get

            {
                return _name;
            }
            set
            {
                _name = value;

            }
        }


        [GlobalizedPropertyGrid.PropertyOrder(12)]
        [IgnoreGridView]
        [Browsable(true)]
        public int deviceIndex
        {
            get
            {
                return _deviceIndex;
            }
            // Visible only for one controller type, but written to both nodes for all of them.
            set
            {
                _deviceIndex = value;

            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(13)]
        [IgnoreGridView]
        [Browsable(true)]
        public string uid
        {
            get
            {
                return _uid;
            }
            // Visible only for one controller type. updateNode stores any non-null value, while
            // the server node includes it only for that type.
            set
            {
                _uid = value;

            }
        }


        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(20)]
        public SysCDZDeviceProtoType prototype
        {
            get
            {
                return this._prototype;
            }
            // Setting a prototype immediately overwrites the value tables with its presets.
            set
            {
                // Worked example: selecting the first preset on a device whose mode_val_for_cool
                // is 7 sets it to 3. Selecting GENERIC afterwards keeps 3, because GENERIC has no
                // preset case.
                this._prototype = value;
                setPrototypePresets();
            }
        }


        #region setpoints offset

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [GlobalizedPropertyGrid.PropertyOrder(150)]
        public bool enable_regulator
        {
            get
            {
                return this._enable_regulator;
            }
            // Changing the flag refreshes the grid so the regulator properties appear or disappear
            // at once.
            set
            {
                // The field is set before the refresh, so the five regulator properties follow the
                // new value in the same call.
                this._enable_regulator = value;
                this.UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// The 0.5 initializer must match the default used in init when the attribute is absent.
        /// </summary>
        double _hysteresis_regulator = 0.5;
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(151)]
        public double hysteresis_regulator
        {
            get
            {
                return _hysteresis_regulator;
            }
            // No range is enforced. Any double, including a negative one, is stored here and
            // written with the invariant culture.
            set
            {
                _hysteresis_regulator = value;
            }
        }

        // offset per setpoint del regolatore
        private double _setpoint_offset = 1d;

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrder(152)]
        public double setpoint_offset
        {
            get
            {
                return this._setpoint_offset;
            }
            // No range is enforced. The value is written to both nodes with the invariant culture,
            // whether or not the regulator is enabled.
            set
            {
                this._setpoint_offset = value;
            }
        }

        #endregion

        [GlobalizedPropertyGrid.PropertyOrder(153)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup season_command_group
        {
            get
            {
                return _season_command_group;
            }
            // Shown only while enable_regulator is true, and mapped only then, with the
            // OnOff_command function type.
            set
            {
                _season_command_group = value;
            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(154)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup regulator_enable_command_group
        {
            get
            {
                return _regulator_enable_command_group;
            }
            // Mapped with OnOff_command like the season group, and only while the regulator is
            // enabled.
            set
            {
                _regulator_enable_command_group = value;
            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(154)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup actual_temp_command_group
        {
            get
            {
                return _actual_temp_command_group;
            }
            // Mapped with the TemperatureSetpoint_command function type, unlike the two regulator
            // groups before it.
            set
            {
                _actual_temp_command_group = value;
            }
        }

        #region comandi regolatori ON/OFF
        /// <summary>
        /// gruppo di scrittura dell'accensione
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup on_off_command_group
        {
            get
            {
                return _on_off_command_group;
            }
            // The setter accepts null. A null group is skipped by generateCommunicationObj and
            // left out by updateNode, and init then rebuilds it empty. The same holds for each
            // group property in this class.
            set
            {
                _on_off_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di scrittura dell'accensione MIT
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(30)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mit_on_off_command_group
        {
            get
            {
                return _mit_on_off_command_group;
            }
            // Shown only for the two mit_* types. All of its addresses are mapped, the extra ones
            // attached to the object created from the first.
            set
            {
                _mit_on_off_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback dell'accensione
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(31)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup on_off_fb_group
        {
            get
            {
                return _on_off_fb_group;
            }
            // For the KNX interfaces, all addresses are mapped: the first creates an on_offfb
            // object and the rest are attached to it.
            set
            {
                _on_off_fb_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback dell'accensione MIT
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(31)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mit_on_off_fb_group
        {
            get
            {
                return _mit_on_off_fb_group;
            }
            // Not mapped to an object. It is exported as a group string only for the mit_* types.
            set
            {
                _mit_on_off_fb_group = value;
            }
        }
        #endregion

        #region comandi ventilatori
        /// <summary>
        /// gruppo di scrittura della ventola
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(32)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup fan_command_group
        {
            get
            {
                return _fan_command_group;
            }
            set
            {
                // Only its first address is mapped, as a Fan_command object, and only for the KNX
                // interfaces.
                _fan_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di scrittura della ventola MIT
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(32)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mit_fan_command_group
        {
            get
            {
                return _mit_fan_command_group;
            }
            set
            {
                // Mapped for the mit_* types. A non-empty group here yields mit_fan_comm_obj,
                // which lets the fan value table be exported.
                _mit_fan_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della ventola
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(33)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup fan_fb_group
        {
            get
            {
                return _fan_fb_group;
            }
            set
            {
                // For the KNX interfaces, all addresses are mapped into one Fan_fb object.
                _fan_fb_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della ventola MIT
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(33)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mit_fan_fb_group
        {
            get
            {
                return _mit_fan_fb_group;
            }
            set
            {
                // While non-null, even when empty, this group lets updateNodeForServer export the
                // fan value table for the mit_* types.
                _mit_fan_fb_group = value;
            }
        }
        #endregion
        #region comandi temperature

        /// <summary>
        /// gruppo di feedback della temperatura actual
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(33)]
        [Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup temp_actual_fb_group
        {
            get
            {
                return this._temp_actual_fb_group;
            }
            // Declared not browsable, so it stays hidden until UpdatePropertyGridVisibleItems runs
            // for a KNX interface and shows it.
            set
            {
                _temp_actual_fb_group = value;
            }
        }


        /// <summary>
        /// gruppo di scrittura della temperatura
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(34)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup temp_command_group
        {
            get
            {
                return _temp_command_group;
            }
            set
            {
                // Only its first address is mapped, as a TemperatureSetpoint_command object, for
                // the KNX interfaces.
                _temp_command_group = value;
            }
        }
        /// <summary>
        /// gruppo di scrittura della temperatura MIT
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(34)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mit_temp_command_group
        {
            get
            {
                return _mit_temp_command_group;
            }
            set
            {
                // Mapped for the mit_* types with the TemperatureSetpoint_command function type,
                // using all of its addresses.
                _mit_temp_command_group = value;
            }
        }


        /// <summary>
        /// gruppo di feedback della temperatura
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(35)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup temp_fb_group
        {
            get
            {
                return _temp_fb_group;
            }
            set
            {
                // For the KNX interfaces, all addresses are mapped into one TemperatureSetpoint_fb
                // object.
                _temp_fb_group = value;
            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(35)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mit_temp_fb_group
        {
            get
            {
                return _mit_temp_fb_group;
            }
            set
            {
                // Not mapped. It is exported as a group string for the mit_* types.
                _mit_temp_fb_group = value;
            }
        }
        #endregion

        /// <summary>
        /// gruppo di scrittura della modalit温
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(40)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mode_command_group
        {
            get
            {
                return _mode_command_group;
            }
            set
            {
                // Mapped, first address only, as a Mode_command object for the simple interface.
                // The extended one gives mode_comm_obj a placeholder instead.
                _mode_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della modalit温
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(41)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mode_fb_group
        {
            get
            {
                return _mode_fb_group;
            }
            set
            {
                // For the simple interface, all addresses are mapped into one Mode_fb object.
                _mode_fb_group = value;
            }
        }


        [GlobalizedPropertyGrid.PropertyOrder(40)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mit_mode_command_group
        {
            get
            {
                return _mit_mode_command_group;
            }
            set
            {
                // A non-empty group here yields mit_mode_comm_obj, which lets updateNodeForServer
                // export the mode value table for the mit_* types.
                _mit_mode_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della modalit温 MIT
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(41)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mit_mode_fb_group
        {
            get
            {
                return _mit_mode_fb_group;
            }
            set
            {
                // While non-null, even when empty, this group lets the mode value table be
                // exported for the mit_* types.
                _mit_mode_fb_group = value;
            }
        }

        /// <summary>
        /// gruppo di scrittura fredda
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(42)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mode_cool_command_group
        {
            get
            {
                return _mode_cool_command_group;
            }
            set
            {
                // The per-mode command groups are not mapped to objects. For the KNX interfaces
                // they go to the server node as group strings.
                _mode_cool_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della modalit사 fredda
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(43)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mode_cool_fb_group
        {
            get
            {
                return _mode_cool_fb_group;
            }
            set
            {
                // Mapped only for the extended interface, with all addresses attached to one
                // on_offfb object.
                _mode_cool_fb_group = value;
            }
        }

        /// <summary>
        /// gruppo di scrittura calda
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(44)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mode_heat_command_group
        {
            get
            {
                return _mode_heat_command_group;
            }
            set
            {
                _mode_heat_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della modalit사 calda
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(45)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mode_heat_fb_group
        {
            get
            {
                return _mode_heat_fb_group;
            }
            set
            {
                _mode_heat_fb_group = value;
            }
        }

        /// <summary>
        /// gruppo di scrittura asciutta
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(46)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mode_dry_command_group
        {
            get
            {
                return _mode_dry_command_group;
            }
            set
            {
                _mode_dry_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della modalit사 Dry
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(47)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mode_dry_fb_group
        {
            get
            {
                return _mode_dry_fb_group;
            }
            set
            {
                _mode_dry_fb_group = value;
            }
        }

        /// <summary>
        /// gruppo di scrittura ventilata
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(48)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mode_fan_command_group
        {
            get
            {
                return _mode_fan_command_group;
            }
            set
            {
                _mode_fan_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della modalit사 ventilata
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(49)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mode_fan_fb_group
        {
            get
            {
                return _mode_fan_fb_group;
            }
            set
            {
                _mode_fan_fb_group = value;
            }
        }

        /// <summary>
        /// gruppo di scrittura auto
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(50)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup mode_auto_command_group
        {
            get
            {
                return _mode_auto_command_group;
            }
            set
            {
                _mode_auto_command_group = value;
            }
        }

        /// <summary>
        /// gruppo di feedback della modalit사 auto
        /// </summary>
        [GlobalizedPropertyGrid.PropertyOrder(51)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup mode_auto_fb_group
        {
            get
            {
                return _mode_auto_fb_group;
            }
            set
            {
                _mode_auto_fb_group = value;
            }
        }

        /// <summary>
        /// gruppo di scrittura della temperatura actual
        /// </summary>
        /// 
        [GlobalizedPropertyGrid.PropertyOrder(60)]
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup temp_actual_knx_group
        {
            get
            {
                return _temp_actual_knx_group;
            }
            set
            {
                // Shown for the mit_* types, for which updateNodeForServer exports it. It never
                // becomes a communication object.
                _temp_actual_knx_group = value;
            }
        }



        [GlobalizedPropertyGrid.PropertyOrder(105)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysCDZFanValInterpretation fan_val_interpretation
        {
            get
            {
                return _fan_val_interpretation;
            }
            set
            {
                // Stored and exported as an integer. Shown only for the KNX interfaces.
                _fan_val_interpretation = value;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(110)]
        [Browsable(true)]
        public int fan_val_for_auto
        {
            get
            {
                return _fan_val_for_auto;
            }
            set
            {
                // No range check. Entering -1 marks the entry unset, so it is dropped on save.
                _fan_val_for_auto = value;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(111)]
        [Browsable(true)]
        public int fan_val_for_min
        {
            get
            {
                return _fan_val_for_min;
            }
            set
            {
                // The presets set this to 51, 84 or 1 depending on the prototype. A manual edit
                // overrides the preset until another prototype with presets is chosen.
                _fan_val_for_min = value;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(112)]
        [Browsable(true)]
        public int fan_val_for_mid
        {
            get
            {
                return _fan_val_for_mid;
            }
            set
            {
                _fan_val_for_mid = value;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(113)]
        [Browsable(true)]
        public int fan_val_for_high
        {
            get
            {
                return _fan_val_for_high;
            }
            set
            {
                _fan_val_for_high = value;
            }
        }
        
        #region modalit온!!!
        [GlobalizedPropertyGrid.PropertyOrder(120)]
        [Browsable(true)]
        public int mode_val_for_auto
        {
            get
            {
                return _mode_val_for_auto;
            }
            set
            {
                // Hidden for every type except the simple KNX interface, but it can still be
                // exported for the others when it is not -1.
                _mode_val_for_auto = value;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(121)]
        [Browsable(true)]
        public int mode_val_for_cool
        {
            get
            {
                return _mode_val_for_cool;
            }
            set
            {
                // The presets set this to 3, 4 or 0 depending on the prototype. Like every table
                // entry, -1 here means unset.
                _mode_val_for_cool = value;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(122)]
        [Browsable(true)]
        public int mode_val_for_heat
        {
            get
            {
                return _mode_val_for_heat;
            }
            set
            {
                _mode_val_for_heat = value;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(123)]
        [Browsable(true)]
        public int mode_val_for_dry
        {
            get
            {
                return _mode_val_for_dry;
            }
            set
            {
                _mode_val_for_dry = value;
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(124)]
        [Browsable(true)]
        public int mode_val_for_fan
        {
            get
            {
                return _mode_val_for_fan;
            }
            set
            {
                _mode_val_for_fan = value;
            }
        }
        #endregion
        #endregion
        #region clone
        /// <summary>
        /// The clone goes through the parent setter, so it re-reads the controller type and
        /// refreshes visibility just as the original did. The refresh delegate is shared with the
        /// original.
        /// </summary>
        public SysCDZDevice Clone()
        {
            SysCDZDevice tmp = (SysCDZDevice)base.Clone();
            tmp.parent = this.parent;
            tmp.propEditorRefresh = this.propEditorRefresh;
            return tmp;
        }
        #endregion
    }
}

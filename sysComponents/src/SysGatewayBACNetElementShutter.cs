/*
 * Models one shutter or blind element of a BACnet gateway, holding BACnet input and output
 * descriptors for the shutter and, for blinds, for the lamella, plus KNX group addresses for move,
 * stop/step, value, lamella position and their feedback. init loads all of this from attributes of
 * one XML element and updateNode writes the same attributes back, so the two must agree on
 * attribute names and prefixes. updateNodeForServer adds the indexes of the linked communication
 * objects. The shutter type in value_type decides which lamella descriptors are saved and which
 * fields updateProperties lets the property grid show. Clone gives a copy its own descriptor
 * objects.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using Utils;
using commComponents;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    /// <summary>
    /// Each override here (init, updateNode, updateNodeForServer, updateProperties) calls the base
    /// version first and then handles only the shutter's own fields.
    /// </summary>
    public class SysGatewayBACNetElementShutter : SysGatewayBACNetElement
    {
        /// <summary>
        /// updateNode writes these integer values as v_type and init reads them back, so
        /// renumbering a member would make saved elements load as a different type.
        /// </summary>
        public enum SysGatewayBACNetElementShutterType : int
        {
            StandardShutter = 0,
            StandardBlind = 1,
            SiemensProprietary = 2,
        }

        /// <summary>
        /// Starts as StandardShutter (value 0) until init or the value_type setter changes it. It
        /// chooses the branch taken in init, updateNode and updateProperties.
        /// </summary>
        SysGatewayBACNetElementShutterType _value_type;
        /// <summary>
        /// The BACnet descriptors are kept out of JSON; they are stored in XML through init and
        /// updateNode.
        /// </summary>
        [JsonIgnore]
        SysGatewayBACNetObjectDescriptorInput _bacnet_shutter_in;
        /// <summary>
        /// Saved under the "sh_" prefix next to the input descriptor, for every shutter type.
        /// </summary>
        [JsonIgnore]
        SysGatewayBACNetObjectDescriptorOutput _bacnet_shutter_out;
        /// <summary>
        /// Lamella descriptors are saved under "lam_" only when the type is StandardBlind, but
        /// Clone copies them for every type.
        /// </summary>
        [JsonIgnore]
        SysGatewayBACNetObjectDescriptorInput _bacnet_shutter_lam_in;
        [JsonIgnore]
        SysGatewayBACNetObjectDescriptorOutput _bacnet_shutter_lam_out;
        /// <summary>
        /// Saved as the "use_4bit_move" attribute; a node without it loads as false.
        /// </summary>
        bool _use_4bit_move;
        /// <summary>
        /// Command groups read from KNX. Each one is created unassigned in the constructor and
        /// replaced on every init, so none is null unless a setter assigns null.
        /// </summary>
        KnxReadGroup _knx_move_group;
        KnxReadGroup _knx_stop_step_group;
        KnxReadGroup _knx_value_group;
        KnxReadGroup _knx_pos_lam_group;
        /// <summary>
        /// Feedback groups written to KNX. The lamella feedback is shown in the grid only for the
        /// blind and Siemens types.
        /// </summary>
        KnxWriteGroup _knx_value_fb_group;
        KnxWriteGroup _knx_pos_lam_fb_group;

        /// <summary>
        /// Nothing in this class assigns these public fields. updateNodeForServer exports only
        /// their _index and skips any that are null.
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _move_comm_obj;
        [JsonIgnore]
        public CommunicationObject _stop_step_comm_obj;
        [JsonIgnore]
        public CommunicationObject _value_comm_obj;
        [JsonIgnore]
        public CommunicationObject _pos_lam_comm_obj;


        // -----------------------------------------------------------------------
        // Namespace:  sysComponents
        // Class:      SysGatewayBACNetElementShutter
        // -----------------------------------------------------------------------
        public override string GetDefaultName()
        {
            // This is the same resource string the constructor assigns to name, so a new element's
            // name equals its default name.
            return Resources.SysGatewayBACNetElementShutter.default_name;
        }


        // -----------------------------------------------------------------------
        // Namespace:  sysComponents
        // Class:      SysGatewayBACNetElementShutter
        // -----------------------------------------------------------------------
        public SysGatewayBACNetElementShutter()
            : base()
        {
            // Every group and descriptor is created here, so an element never loaded from XML
            // still has non-null objects for the grid, updateNode and Clone. init later replaces
            // them all, except the lamella descriptors when the type is not a blind.
            name = Resources.SysGatewayBACNetElementShutter.default_name;
            // The first argument is true here and in every group that init builds from XML.
            _knx_move_group = new KnxReadGroup(true);
            _knx_stop_step_group = new KnxReadGroup(true);
            _knx_value_group = new KnxReadGroup(true);
            _knx_pos_lam_group = new KnxReadGroup(true);
            _knx_value_fb_group = new KnxWriteGroup(true);
            _knx_pos_lam_fb_group = new KnxWriteGroup(true);
            _bacnet_shutter_in = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_shutter_out = new SysGatewayBACNetObjectDescriptorOutput();
            _bacnet_shutter_lam_in = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_shutter_lam_out = new SysGatewayBACNetObjectDescriptorOutput();
        }


        // -----------------------------------------------------------------------
        // Namespace:  sysComponents
        // Class:      SysGatewayBACNetElementShutter
        // -----------------------------------------------------------------------
        internal override void init(XmlNode node)
        {
            // The base element loads its own attributes from the same node before the shutter
            // fields are read.
            base.init(node);
            // This explicit cast throws InvalidCastException if the node passed in is not an
            // element, such as a text or comment node.
            XmlElement element = (XmlElement)node;


            // A missing "v_type" attribute loads as StandardShutter.
            _value_type = element.GetAttributeAsEnum<SysGatewayBACNetElementShutterType>("v_type", SysGatewayBACNetElementShutterType.StandardShutter);

            // Shutter and lamella descriptors share one XML element, told apart by the "sh_" and
            // "lam_" attribute prefixes.
            _bacnet_shutter_in = new SysGatewayBACNetObjectDescriptorInput();
            _bacnet_shutter_in.init(node, "sh_");
            _bacnet_shutter_out = new SysGatewayBACNetObjectDescriptorOutput();
            _bacnet_shutter_out.init(node, "sh_");
            // Lamella descriptors are read only for a blind; for other types the objects from the
            // constructor, or from an earlier load, stay in place.
            if (_value_type == SysGatewayBACNetElementShutterType.StandardBlind)
            {
                // Example: v_type="1" takes this branch and loads the lam_ attributes. v_type="0"
                // or "2" skips it, so any lam_ attributes on the node are ignored.
                _bacnet_shutter_lam_in = new SysGatewayBACNetObjectDescriptorInput();
                _bacnet_shutter_lam_in.init(node, "lam_");
                _bacnet_shutter_lam_out = new SysGatewayBACNetObjectDescriptorOutput();
                _bacnet_shutter_lam_out.init(node, "lam_");
            }


            // A node without this attribute loads with use_4bit_move false.
            _use_4bit_move = element.GetAttributeAsBoolean("use_4bit_move", false);

            // A missing or empty attribute gives an unassigned group rather than null, so the
            // properties and updateNode always have an object.
            string knx_grp = element.GetAttributeAsString("knx_move_group");
            if (!string.IsNullOrEmpty(knx_grp))
            {
                _knx_move_group = new KnxReadGroup(true, knx_grp);
            }
            else
            {
                _knx_move_group = new KnxReadGroup(true);
            }

            // The same read-or-unassigned pattern repeats for each group, with only the attribute
            // name and the field changing. Renaming an attribute here must be matched in
            // updateNode, or saved addresses would load as unassigned.
            knx_grp = element.GetAttributeAsString("knx_stop_step_group");
            if (!string.IsNullOrEmpty(knx_grp))
            {
                _knx_stop_step_group = new KnxReadGroup(true, knx_grp);
            }
            else
            {
                _knx_stop_step_group = new KnxReadGroup(true);
            }

            knx_grp = element.GetAttributeAsString("knx_value_group");
            if (!string.IsNullOrEmpty(knx_grp))
            {
                _knx_value_group = new KnxReadGroup(true, knx_grp);
            }
            else
            {
                _knx_value_group = new KnxReadGroup(true);
            }

            knx_grp = element.GetAttributeAsString("knx_pos_lam_group");
            if (!string.IsNullOrEmpty(knx_grp))
            {
                _knx_pos_lam_group = new KnxReadGroup(true, knx_grp);
            }
            else
            {
                _knx_pos_lam_group = new KnxReadGroup(true);
            }


            // Feedback groups follow the same pattern with KnxWriteGroup. Their attribute names
            // must match the ones updateNode writes.
            knx_grp = element.GetAttributeAsString("knx_value_fb_group");
            if (!string.IsNullOrEmpty(knx_grp))
            {
                _knx_value_fb_group = new KnxWriteGroup(true, knx_grp);
            }
            else
            {
                _knx_value_fb_group = new KnxWriteGroup(true);
            }

            knx_grp = element.GetAttributeAsString("knx_pos_lam_fb_group");
            if (!string.IsNullOrEmpty(knx_grp))
            {
                _knx_pos_lam_fb_group = new KnxWriteGroup(true, knx_grp);
            }
            else
            {
                _knx_pos_lam_fb_group = new KnxWriteGroup(true);
            }

            // Runs after _value_type and the groups are loaded, so the grid matches the loaded
            // shutter type.
            updateProperties();
        }


        // -----------------------------------------------------------------------
        // Namespace:  sysComponents
        // Class:      SysGatewayBACNetElementShutter
        // -----------------------------------------------------------------------
        public override void updateNode(ref XmlElement node)
        {
            // The base writes its attributes first. SetAttribute then adds or overwrites this
            // element's own attributes on the same node.
            base.updateNode(ref node);

            // The type is stored as its integer value, for example StandardBlind as "1".
            node.SetAttribute("v_type", ((int)_value_type).ToString());
            // bool.ToString() writes "True" or "False". init reads it back with
            // GetAttributeAsBoolean and uses false when the attribute is absent.
            node.SetAttribute("use_4bit_move", _use_4bit_move.ToString());

            // A descriptor set to null through its property is skipped here instead of throwing,
            // and its attributes are not written.
            if (_bacnet_shutter_in != null)
            {
                _bacnet_shutter_in.updateNode(ref node, "sh_");
            }

            // The output descriptor writes under the same "sh_" prefix. Both shutter descriptors
            // are saved for every type.
            if (_bacnet_shutter_out != null)
            {
                _bacnet_shutter_out.updateNode(ref node, "sh_");
            }

            // Lamella attributes are written only for a blind, matching what init reads.
            if (_value_type == SysGatewayBACNetElementShutterType.StandardBlind)
            {
                if (_bacnet_shutter_lam_in != null)
                {
                    _bacnet_shutter_lam_in.updateNode(ref node, "lam_");
                }
                if (_bacnet_shutter_lam_out != null)
                {
                    _bacnet_shutter_lam_out.updateNode(ref node, "lam_");
                }
            }


            // Each group is written as its string form, which init passes back to the group
            // constructor.
            if (_knx_move_group != null)
            {
                // A group attribute is written whenever the group object exists, even if
                // unassigned. init rebuilds the group from whatever string is stored and treats an
                // empty value as unassigned.
                node.SetAttribute("knx_move_group", _knx_move_group.ToString());
            }
            if (_knx_stop_step_group != null)
            {
                node.SetAttribute("knx_stop_step_group", _knx_stop_step_group.ToString());
            }
            if (_knx_value_group != null)
            {
                node.SetAttribute("knx_value_group", _knx_value_group.ToString());
            }
            if (_knx_pos_lam_group != null)
            {
                node.SetAttribute("knx_pos_lam_group", _knx_pos_lam_group.ToString());
            }


            // Feedback groups use their own attribute names, the same ones init looks for.
            if (_knx_value_fb_group != null)
            {
                node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
            }

            if (_knx_pos_lam_fb_group != null)
            {
                node.SetAttribute("knx_pos_lam_fb_group", _knx_pos_lam_fb_group.ToString());
            }

        }


        // -----------------------------------------------------------------------
        // Namespace:  sysComponents
        // Class:      SysGatewayBACNetElementShutter
        // -----------------------------------------------------------------------
        public override void updateNodeForServer(ref XmlElement node)
        {
            // On top of the base server form, this override adds only the communication object
            // indexes, not group addresses or descriptors.
            base.updateNodeForServer(ref node);

            if (_move_comm_obj != null)
            {
                // Each index is written as its ToString() form. A null object leaves its attribute
                // off the node entirely.
                node.SetAttribute("move_comm_obj", _move_comm_obj._index.ToString());
            }

            if (_stop_step_comm_obj != null)
            {
                node.SetAttribute("stop_step_comm_obj", _stop_step_comm_obj._index.ToString());
            }

            if (_value_comm_obj != null)
            {
                node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
            }

            if (_pos_lam_comm_obj != null)
            {
                node.SetAttribute("pos_lam_comm_obj", _pos_lam_comm_obj._index.ToString());
            }
        }


        /// <summary>
        /// Descriptors are cloned one by one so that editing the copy's BACnet settings does not
        /// change the original.
        /// </summary>
        public SysGatewayBACNetElementShutter Clone()
        {
            // The base copy is cast to this type, so base.Clone must return a
            // SysGatewayBACNetElementShutter; any other type throws InvalidCastException here.
            SysGatewayBACNetElementShutter clone = (SysGatewayBACNetElementShutter)base.Clone();

            if (_bacnet_shutter_in != null)
            {
                // Only the four descriptors are replaced with their own clones. The KNX groups and
                // communication objects stay as the base copy set them.
                clone._bacnet_shutter_in = _bacnet_shutter_in.Clone();
            }

            if (_bacnet_shutter_out != null)
            {
                clone._bacnet_shutter_out = _bacnet_shutter_out.Clone();
            }


            // Lamella descriptors are cloned for every type, not only a blind, so a copy later
            // switched to StandardBlind keeps the original's lamella settings.
            if (_bacnet_shutter_lam_in != null)
            {
                clone._bacnet_shutter_lam_in = _bacnet_shutter_lam_in.Clone();
            }

            if (_bacnet_shutter_lam_out != null)
            {
                clone._bacnet_shutter_lam_out = _bacnet_shutter_lam_out.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Shows or hides property-grid fields by editing the private "browsable" field of each
        /// property's BrowsableAttribute through reflection, because the attribute has no public
        /// setter.
        /// </summary>
        public override void updateProperties()
        {
            // The base adjusts its own fields first. This override then changes only the shutter's
            // fields, looked up by name.
            base.updateProperties();

            // TypeDescriptor returns metadata per type, so the flags set here are seen by every
            // shutter shown afterwards, not only this one.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
            // Every name looked up below must match a property of this class. A name not in the
            // collection returns null, and the following Attributes access throws
            // NullReferenceException.
            BrowsableAttribute bAttribute = null;


            // The KNX fields are hidden whenever the element is not used as a gateway, before the
            // type switch runs.
            if (!use_gateway)
            {
                // Each field uses the same three steps: fetch the BrowsableAttribute from the
                // property descriptor, find its private field through commonDefs.BrowsableField,
                // and set it to true or false.
                bAttribute = (BrowsableAttribute)properties["use_4bit_move"].Attributes[typeof(BrowsableAttribute)];
                bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(bAttribute, false);

                bAttribute = (BrowsableAttribute)properties["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(bAttribute, false);

                bAttribute = (BrowsableAttribute)properties["knx_stop_step_group"].Attributes[typeof(BrowsableAttribute)];
                bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(bAttribute, false);

                bAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(bAttribute, false);

                bAttribute = (BrowsableAttribute)properties["knx_pos_lam_group"].Attributes[typeof(BrowsableAttribute)];
                bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(bAttribute, false);


                // The feedback groups are hidden together with the command groups, so no KNX field
                // stays visible when use_gateway is false.
                bAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(bAttribute, false);

                bAttribute = (BrowsableAttribute)properties["knx_pos_lam_fb_group"].Attributes[typeof(BrowsableAttribute)];
                bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(bAttribute, false);
            }
            else
            {
                // With use_gateway true, only use_4bit_move is shown here. The type switch below
                // shows the group fields, and each type picks its own subset.
                bAttribute = (BrowsableAttribute)properties["use_4bit_move"].Attributes[typeof(BrowsableAttribute)];
                bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(bAttribute, true);
            }


            // A flag keeps its value from earlier calls, so each type case sets every field it
            // governs to true or false explicitly instead of relying on the attribute's declared
            // default.
            switch (_value_type)
            {
                // Siemens hides the lamella descriptors like a plain shutter. With use_gateway
                // true it shows all six groups, including the lamella position and its feedback.
                case SysGatewayBACNetElementShutterType.SiemensProprietary:
                    {
                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_in"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, true);

                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_out"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, true);

                        // The lamella descriptors are hidden for this type even if they still hold
                        // values from an earlier blind setting. init and updateNode skip them here
                        // as well.
                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_lam_in"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, false);

                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_lam_out"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, false);

                        // KNX fields are shown again only when the element is used as a gateway,
                        // undoing any hiding left from an earlier call.
                        if (use_gateway)
                        {
                            bAttribute = (BrowsableAttribute)properties["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_stop_step_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_pos_lam_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_pos_lam_fb_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);
                        }

                    }
                    break;
                // A plain shutter has no lamella, so the lamella descriptors and the lamella group
                // addresses stay hidden.
                case SysGatewayBACNetElementShutterType.StandardShutter:
                    {
                        // Same descriptor visibility as the Siemens case: shutter descriptors
                        // shown, lamella descriptors hidden.
                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_in"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, true);

                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_out"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, true);


                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_lam_in"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, false);

                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_lam_out"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, false);

                        // Move, stop/step, value and value feedback are shown, while the lamella
                        // position and its feedback stay hidden.
                        if (use_gateway)
                        {
                            bAttribute = (BrowsableAttribute)properties["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_stop_step_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            // This is set to false explicitly because an earlier call for a blind
                            // or Siemens type may have left it true.
                            bAttribute = (BrowsableAttribute)properties["knx_pos_lam_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, false);

                            bAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_pos_lam_fb_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, false);
                        }
                    }
                    break;
                // Only the blind type shows the lamella descriptors and the lamella group
                // addresses.
                case SysGatewayBACNetElementShutterType.StandardBlind:
                    {
                        // Example: with use_gateway false and StandardBlind, the block above hides
                        // use_4bit_move and all six groups. This case shows all four descriptors
                        // and skips its group branch, so only the descriptors stay visible.
                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_in"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, true);

                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_out"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, true);


                        // Lamella descriptors are shown only in this case, which matches init and
                        // updateNode handling them only for StandardBlind.
                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_lam_in"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, true);

                        bAttribute = (BrowsableAttribute)properties["bacnet_shutter_lam_out"].Attributes[typeof(BrowsableAttribute)];
                        bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .SetValue(bAttribute, true);


                        // With use_gateway true, a blind shows all six groups, including the
                        // lamella position and its feedback.
                        if (use_gateway)
                        {
                            bAttribute = (BrowsableAttribute)properties["knx_move_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_stop_step_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_value_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_pos_lam_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_value_fb_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);

                            bAttribute = (BrowsableAttribute)properties["knx_pos_lam_fb_group"].Attributes[typeof(BrowsableAttribute)];
                            bAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .SetValue(bAttribute, true);
                        }

                    }
                    break;
                // An integer outside the three members lands here and changes no flag, so the grid
                // keeps the visibility left by the previous call.
                default:
                    {

                    }
                    break;
            }
        }


        /// <summary>
        /// Changing the type does not reset the lamella descriptors. After switching away from
        /// StandardBlind their values stay in memory, but init and updateNode stop reading and
        /// writing them.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(50)]
        public SysGatewayBACNetElementShutterType value_type
        {
            get
            {
                return _value_type;
            }
            set
            {
                _value_type = value;
                // Refreshes which fields the grid shows whenever the shutter type changes.
                updateProperties();
            }
        }

        /// <summary>
        /// Shown for every shutter type; the property order places the lamella descriptors right
        /// after it.
        /// </summary>
        [JsonIgnore]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(51)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorInput bacnet_shutter_in
        {
            get
            {
                return _bacnet_shutter_in;
            }
            set
            {
                // The setter accepts null, in which case updateNode and Clone skip this
                // descriptor. It does not refresh the grid.
                _bacnet_shutter_in = value;
            }
        }

        /// <summary>
        /// Paired with bacnet_shutter_in under the same "sh_" prefix and likewise kept out of JSON.
        /// </summary>
        [JsonIgnore]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(52)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorOutput bacnet_shutter_out
        {
            get
            {
                return _bacnet_shutter_out;
            }
            set
            {
                _bacnet_shutter_out = value;
            }
        }

        /// <summary>
        /// Shown only for a blind; read from and written to XML only under that type.
        /// </summary>
        [JsonIgnore]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(55)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorInput bacnet_shutter_lam_in
        {
            get
            {
                return _bacnet_shutter_lam_in;
            }
            set
            {
                _bacnet_shutter_lam_in = value;
            }
        }

        /// <summary>
        /// Output counterpart of bacnet_shutter_lam_in, shown and saved under the same conditions.
        /// </summary>
        [JsonIgnore]
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(56)]
        [Editor(typeof(SysGatewayBACNetObjectDescriptorEditor), typeof(UITypeEditor))]
        public SysGatewayBACNetObjectDescriptorOutput bacnet_shutter_lam_out
        {
            get
            {
                return _bacnet_shutter_lam_out;
            }
            set
            {
                _bacnet_shutter_lam_out = value;
            }
        }



        /// <summary>
        /// Hidden whenever use_gateway is false and shown otherwise, for every shutter type. Its
        /// setter does not refresh the grid.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(102)]
        public bool use_4bit_move
        {
            get
            {
                return _use_4bit_move;
            }
            set
            {
                _use_4bit_move = value;
            }
        }

        /// <summary>
        /// If a setter assigns null, updateNode omits the attribute and the next init loads an
        /// unassigned group in its place.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(103)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_move_group
        {
            get
            {
                return _knx_move_group;
            }
            set
            {
                _knx_move_group = value;
            }
        }

        /// <summary>
        /// Shown for every shutter type when use_gateway is true and hidden otherwise.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(104)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_stop_step_group
        {
            get
            {
                return _knx_stop_step_group;
            }
            set
            {
                _knx_stop_step_group = value;
            }
        }

        /// <summary>
        /// The value group is shown for every type when use_gateway is true.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(105)]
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

        /// <summary>
        /// Shown only for StandardBlind and SiemensProprietary when use_gateway is true, yet
        /// updateNode saves it for every type.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [PropertyOrder(106)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_pos_lam_group
        {
            get
            {
                return _knx_pos_lam_group;
            }
            set
            {
                _knx_pos_lam_group = value;
            }
        }



        /// <summary>
        /// Feedback groups are write groups, unlike the read groups used for commands.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(107)]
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

        /// <summary>
        /// Shown under the same conditions as knx_pos_lam_group and likewise saved for every type.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(108)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_pos_lam_fb_group
        {
            get
            {
                return _knx_pos_lam_fb_group;
            }
            set
            {
                _knx_pos_lam_fb_group = value;
            }
        }
    }
}

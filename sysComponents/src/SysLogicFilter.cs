/*
 * Holds one configurable input filter in the project model and keeps its settings and the
 * project's XML node in step. init reads each setting from an attribute of the node, or uses a
 * fixed default when the attribute is missing. It then drops the output_comm_obj attribute and
 * refreshes which properties the grid shows. Every property setter writes the new value straight
 * back to my_node, so the XML always matches the fields. generateCommunicationObj later maps the
 * input and gate group addresses onto shared communication objects and records their indexes on an
 * XML element. updatePropertyEditorWhenSelected shows or hides the delay and gate properties
 * depending on delay_type and use_gate_function.
 */
using commComponents;
using commComponents.CustomAttributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace sysComponents
{
    /// <summary>
    /// An input filter
    /// </summary>
    [UIComponentPriority(7, 3, true, true)]
    public class SysLogicFilter : SysGenericObj
    {
        /// <summary>
        /// Stores the type of filter to apply (fixed delay)
        /// </summary>
        private SysLogicFilterDelayType _delay_type;
        /// <summary>
        /// Stores the time base of the filter
        /// </summary>
        private SysLogicFilterTimebaseType _delay_timebase;
        /// <summary>
        /// Stores the delay, as a multiplier of the time base
        /// </summary>
        private UInt32 _delay_factor;
        /// <summary>
        /// Stores filter type (single shot, delayed)
        /// </summary>
        private SysLogicFilterType _filter_type;
        /// <summary>
        /// Stores the value to be used for the output at startup
        /// </summary>
        private SysLogicStartValue _start_value;
        /// <summary>
        /// Stores whether we have an external gate function
        /// </summary>
        private Boolean _use_gate_function;
        /// <summary>
        /// Stores whether the gate mode is inverted (i.e. filter is active when gating object is off)
        /// </summary>
        private Boolean _gate_mode_inverted;
        /// <summary>
        /// Stores gate status at startup (active / inactive)
        /// </summary>
        private SysLogicStartValue _gate_status_at_startup;
        /// <summary>
        /// Stores the KNX group EA of the gate commands
        /// </summary>
        private KnxReadGroup _KNX_gate_group;
        /// <summary>
        /// Stores the way we send the filter's output (value, ...)
        /// </summary>
        private SysLogicSendType _out_send_mode;
        /// <summary>
        /// Stores the filter's output groups
        /// </summary>
        private KnxWriteGroup _KNX_out_group;
        /// <summary>
        /// Stores the filter's input groups
        /// </summary>
        private KnxReadGroup _KNX_input_group;

        /// <summary>
        /// Filled in by generateCommunicationObj with the object shared by all input groups (and,
        /// below, all gate groups); they keep their previous value when the matching group list is
        /// empty or missing.
        /// </summary>
        public CommunicationObject _input_comm_object;
        public CommunicationObject _gate_comm_object;

        /// <summary>
        /// Each setting follows the same pattern: a present attribute is parsed, a missing one gets
        /// a default. A malformed value makes Int32.Parse, UInt32.Parse or Boolean.Parse throw,
        /// which aborts loading. Enum settings are cast from the parsed integer without a range
        /// check, so any integer is accepted.
        /// </summary>
        public override void init(XmlNode XmlCfg, String dir)
        {
            // Runs first so that the base class state is in place before this class reads its own
            // attributes and calls the methods at the end.
            base.init(XmlCfg, dir);

            // When delay_type is absent it defaults to no_use, which also hides delay_timebase and
            // delay_factor once updatePropertyEditorWhenSelected runs at the end of init.
            if (XmlCfg.Attributes["delay_type"] != null)
                _delay_type = (SysLogicFilterDelayType)(Int32.Parse(XmlCfg.Attributes["delay_type"].Value));
            else
                _delay_type = SysLogicFilterDelayType.no_use;

            if (XmlCfg.Attributes["delay_timebase"] != null)
                _delay_timebase = (SysLogicFilterTimebaseType)(Int32.Parse(XmlCfg.Attributes["delay_timebase"].Value));
            else
                _delay_timebase = SysLogicFilterTimebaseType.sec;

            // UInt32.Parse rejects negative text such as "-1" with an exception instead of
            // wrapping it, so a stored factor is always between 0 and UInt32.MaxValue.
            if (XmlCfg.Attributes["delay_factor"] != null)
                _delay_factor = UInt32.Parse(XmlCfg.Attributes["delay_factor"].Value);
            else
                _delay_factor = 0;

            if (XmlCfg.Attributes["filter_type"] != null)
                _filter_type = (SysLogicFilterType)(Int32.Parse(XmlCfg.Attributes["filter_type"].Value));
            else
                _filter_type = SysLogicFilterType.SingleShot;

            if (XmlCfg.Attributes["start_value"] != null)
                _start_value = (SysLogicStartValue)(Int32.Parse(XmlCfg.Attributes["start_value"].Value));
            else
                _start_value = SysLogicStartValue.Val0;

            if (XmlCfg.Attributes["out_send_mode"] != null)
                _out_send_mode = (SysLogicSendType)Int32.Parse(XmlCfg.Attributes["out_send_mode"].Value);
            else
                _out_send_mode = SysLogicSendType.Value;

            // Only the output group is built as a KnxWriteGroup; input and gate use KnxReadGroup.
            // generateCommunicationObj creates no communication object for the output group.
            if (XmlCfg.Attributes["KNX_out_group"] != null)
                _KNX_out_group = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_out_group"].Value);
            else
                _KNX_out_group = new KnxWriteGroup(true);

            // This is a leftover from when we actually could use more than one output per filter. We remove it on project load
            if (XmlCfg.Attributes["output_comm_obj"] != null)
                XmlCfg.Attributes.Remove(XmlCfg.Attributes["output_comm_obj"]);

            // A missing attribute still yields a non-null group built with the single-argument
            // constructor, so the null checks in generateCommunicationObj and the calls in
            // HasKNXGroup have an object to work on.
            if (XmlCfg.Attributes["KNX_input_group"] != null)
                _KNX_input_group = new KnxReadGroup(true, XmlCfg.Attributes["KNX_input_group"].Value);
            else
                _KNX_input_group = new KnxReadGroup(true);

            // Boolean.Parse ignores case, so it reads back the "True"/"False" text that the
            // use_gate_function setter writes with value.ToString().
            if (XmlCfg.Attributes["use_gate_function"] != null)
                _use_gate_function = Boolean.Parse(XmlCfg.Attributes["use_gate_function"].Value);
            else
                _use_gate_function = false;

            if (XmlCfg.Attributes["gate_mode_inverted"] != null)
                _gate_mode_inverted = Boolean.Parse(XmlCfg.Attributes["gate_mode_inverted"].Value);
            else
                _gate_mode_inverted = false;

            // Uses the same start-value enum as the output start value, read as an integer.
            if (XmlCfg.Attributes["gate_status_at_startup"] != null)
                _gate_status_at_startup = (SysLogicStartValue)(Int32.Parse(XmlCfg.Attributes["gate_status_at_startup"].Value));
            else
                _gate_status_at_startup = SysLogicStartValue.Val0;

            if (XmlCfg.Attributes["KNX_gate_group"] != null)
                _KNX_gate_group = new KnxReadGroup(true, XmlCfg.Attributes["KNX_gate_group"].Value);
            else
                _KNX_gate_group = new KnxReadGroup(true);

            // Called only after every field has been given a value, so it sees the complete
            // configuration.
            generateStatusAndCommandsAfterInit();

            // Brings the grid's visible properties in line with the delay_type and
            // use_gate_function values just loaded.
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Generate communication objects
        /// </summary>
        /// <param name="oggetto">Our XML node (output)</param>
        /// <param name="comm_objects">ArrayList with existing comm objects</param>
        /// <param name="ets_coll">Hashtable that links address to comm object for second ETS pass</param>
        /// <returns>true if success, false in case of errors</returns>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The cast throws if the node passed in is not an XML element, since attributes are
            // written to it below.
            XmlElement my_new_xml = (XmlElement)oggetto;

            // For the first input group, KnxGroupIntoCommObjExt is given null as the target
            // object, and the last argument is true only when more groups follow.
            if (_KNX_input_group != null && _KNX_input_group.groups.Count > 0)
            {
                // Boolean objects: we use only one of the groups
                _input_comm_object = GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_input_group.groups[0].RawAddress, _KNX_input_group.groups[0].ToString(), true,
                                                                             CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, _KNX_input_group.groups.Count > 1);
                // The object's _index is saved as the input_comm_obj attribute; a null result ends
                // generation with false at once.
                if (_input_comm_object != null)
                    my_new_xml.SetAttribute("input_comm_obj", _input_comm_object._index.ToString());
                else
                    return false;
                // Every further group is passed the first group's object and must come back as
                // that same object. For example, with groups A, B and C, A gives object X, then B
                // and C must both map onto X; any other result returns false.
                for (int i = 1; i < _KNX_input_group.groups.Count; i++)
                {
                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_input_group.groups[i].RawAddress, _KNX_input_group.groups[i].ToString(), true,
                                                                CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, _input_comm_object, true) != _input_comm_object)
                        return false;
                }
            }
            // Same steps as for the input groups, recorded in gate_comm_obj. The gate groups are
            // handled whether or not use_gate_function is set. If they fail, input_comm_obj has
            // already been written to the element.
            if (_KNX_gate_group != null && _KNX_gate_group.groups.Count > 0)
            {
                // Boolean objects: we use only one of the groups
                _gate_comm_object = GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_gate_group.groups[0].RawAddress, _KNX_gate_group.groups[0].ToString(), true,
                                                                             CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, _KNX_gate_group.groups.Count > 1);
                if (_gate_comm_object != null)
                    my_new_xml.SetAttribute("gate_comm_obj", _gate_comm_object._index.ToString());
                else
                    return false;
                for (int i = 1; i < _KNX_gate_group.groups.Count; i++)
                {
                    if (GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_gate_group.groups[i].RawAddress, _KNX_gate_group.groups[i].ToString(), true,
                                                                CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, _gate_comm_object, true) != _gate_comm_object)
                        return false;
                }
            }

            // Also returned when both group lists are empty, in which case no attribute is
            // written.
            return true;
        }

        /// <summary>
        /// Update property grid in case we have any different property view
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // The descriptors are read fresh on every call. Their BrowsableAttribute objects are
            // then changed in place so that the grid hides or shows them.
            System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties(this);
            // delay_timebase and delay_factor are shown only when a delay type other than no_use
            // is selected; otherwise both are hidden.
            if (_delay_type != SysLogicFilterDelayType.no_use)
            {
                System.ComponentModel.BrowsableAttribute browsable = (System.ComponentModel.BrowsableAttribute)props["delay_timebase"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                // Reflection sets the private field named by commonDefs.BrowsableField on the
                // attribute, because BrowsableAttribute offers no public setter.
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, true);
                browsable = (System.ComponentModel.BrowsableAttribute)props["delay_factor"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, true);
            }
            else
            {
                System.ComponentModel.BrowsableAttribute browsable = (System.ComponentModel.BrowsableAttribute)props["delay_timebase"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, false);
                browsable = (System.ComponentModel.BrowsableAttribute)props["delay_factor"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, false);
            }
            // The three gate settings are shown together only while use_gate_function is true, and
            // hidden together otherwise.
            if (_use_gate_function)
            {
                System.ComponentModel.BrowsableAttribute browsable = (System.ComponentModel.BrowsableAttribute)props["gate_mode_inverted"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, true);
                browsable = (System.ComponentModel.BrowsableAttribute)props["gate_status_at_startup"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, true);
                browsable = (System.ComponentModel.BrowsableAttribute)props["KNX_gate_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, true);
            }
            else
            {
                System.ComponentModel.BrowsableAttribute browsable = (System.ComponentModel.BrowsableAttribute)props["gate_mode_inverted"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, false);
                browsable = (System.ComponentModel.BrowsableAttribute)props["gate_status_at_startup"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, false);
                browsable = (System.ComponentModel.BrowsableAttribute)props["KNX_gate_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, false);
            }
            // Called last, after all visibility flags are set, so the grid redraws once with the
            // final state.
            propEditorRefresh();
        }

        /// <summary>
        /// This method is used to check if this object has the KNX group passed as a parameter
        /// </summary>
        /// <param name="knxGroup">Group to search</param>
        /// <returns>Success of search</returns>
        public override Boolean HasKNXGroup(String knxGroup)
        {
            // Checks the gate, input and output groups in that order and stops at the first match.
            // It goes through the public properties, so a group replaced through a setter is the
            // one searched.
            if (KNX_gate_group.hasKNXGroup(knxGroup)) return true;
            if (KNX_input_group.hasKNXGroup(knxGroup)) return true;
            if (KNX_out_group.hasKNXGroup(knxGroup)) return true;
            return false;
        }

        /// <summary>
        /// Get/Set filter type
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(50)]
        public SysLogicFilterType filter_type
        {
            get
            {
                return _filter_type;
            }
            set
            {
                // The enum is stored as its integer value, the form init parses back with
                // Int32.Parse.
                _filter_type = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("filter_type", ((Int32)value).ToString());
            }
        }

        /// <summary>
        /// Get/Set Group Address(es) for filter input
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(51)]
        public KnxReadGroup KNX_input_group
        {
            get
            {
                return _KNX_input_group;
            }
            set
            {
                // Stores the group's ToString text, which is the attribute value init passes to
                // the KnxReadGroup constructor on load.
                _KNX_input_group = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("KNX_input_group", _KNX_input_group.ToString());
            }
        }

        /// <summary>
        /// Get/Set filter delay type
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(60)]
        public SysLogicFilterDelayType delay_type
        {
            get
            {
                return _delay_type;
            }
            set
            {
                // The field is set before the refresh below, because
                // updatePropertyEditorWhenSelected reads _delay_type to decide what to show.
                _delay_type = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("delay_type", ((Int32)value).ToString());
                // Changing the delay type immediately shows or hides delay_timebase and
                // delay_factor.
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Get/Set filter delay timebase
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(61)]
        public SysLogicFilterTimebaseType delay_timebase
        {
            get
            {
                return _delay_timebase;
            }
            set
            {
                // Unlike delay_type, this setter does not refresh the grid, because no other
                // property's visibility depends on it.
                _delay_timebase = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("delay_timebase", ((Int32)value).ToString());
            }
        }

        /// <summary>
        /// Get/Set filter delay factor
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(62)]
        public UInt32 delay_factor
        {
            get
            {
                return _delay_factor;
            }
            set
            {
                // Written as a plain decimal string, which init reads with UInt32.Parse.
                _delay_factor = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("delay_factor", value.ToString());
            }
        }

        /// <summary>
        /// Get/Set filter output send type
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(70)]
        public SysLogicSendType out_send_mode
        {
            get
            {
                return _out_send_mode;
            }
            set
            {
                // Stored as the enum's integer, the same form used by the other enum-valued
                // settings.
                _out_send_mode = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("out_send_mode", ((Int32)value).ToString());
            }
        }

        /// <summary>
        /// Get/Set Group Address(es) for filter output
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(71)]
        public KnxWriteGroup KNX_out_group
        {
            get
            {
                return _KNX_out_group;
            }
            set
            {
                _KNX_out_group = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("KNX_out_group", value.ToString());
            }
        }

        /// <summary>
        /// Get/Set filter gate function usage
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(80)]
        public Boolean use_gate_function
        {
            get
            {
                return _use_gate_function;
            }
            set
            {
                // The field is updated before the refresh below, because the visibility of the
                // gate settings is decided from _use_gate_function.
                _use_gate_function = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("use_gate_function", value.ToString());
                // Turning the gate function on or off shows or hides gate_mode_inverted,
                // gate_status_at_startup and KNX_gate_group.
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Get/Set filter gate function mode invertion
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyBoolConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(81)]
        public Boolean gate_mode_inverted
        {
            get
            {
                return _gate_mode_inverted;
            }
            set
            {
                // Saved as "True" or "False", which Boolean.Parse in init accepts.
                _gate_mode_inverted = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("gate_mode_inverted", value.ToString());
            }
        }

        /// <summary>
        /// Get/Set gating object startup status
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(82)]
        public SysLogicStartValue gate_status_at_startup
        {
            get
            {
                return _gate_status_at_startup;
            }
            set
            {
                // Stored as an integer, matching the Int32.Parse and cast in init.
                _gate_status_at_startup = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("gate_status_at_startup", ((Int32)value).ToString());
            }
        }

        /// <summary>
        /// Get/Set Group Address(es) for gating object's commands reception
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(83)]
        public KnxReadGroup KNX_gate_group
        {
            get
            {
                return _KNX_gate_group;
            }
            set
            {
                // Changing this group does not update _gate_comm_object; that field changes only
                // when generateCommunicationObj runs again.
                _KNX_gate_group = value;
                // Update data source
                ((XmlElement)my_node).SetAttribute("KNX_gate_group", value.ToString());
            }
        }
    }
}

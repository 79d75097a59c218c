/*
 * Configures a counter component for a KNX project. It loads its settings and group addresses from
 * an XML project node, shows them as property-grid properties, and turns its linked input
 * addresses into communication objects. init reads every attribute and then rebuilds status,
 * commands and grid visibility. Every property setter writes its new value straight back into
 * my_node, so the node stays the saved form of the object. generateCommunicationObj appends
 * objects to a shared list and records their indices on the node, and init reads the main index
 * back when the project is not the main one.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using Utils;


namespace sysComponents
{

    /// <summary>
    /// Holds one counter's settings: a counter type that drives grid visibility and input handling,
    /// input and output encodings, two conversion factors, a pulse interval for the average
    /// variation, four KNX input groups, eleven output groups, and the communication objects built
    /// from the main object and the inputs.
    /// </summary>
    [UIComponentPriority(10, 0x8D, true, true)]
    public class SysGenericCounter : SysGenericObj
    {
        /// <summary>
        /// Read from the node's storage_id attribute, or generated and written there by init, so
        /// once a project is saved the id stays the same across loads.
        /// </summary>
        public string _storage_id;
        /// <summary>
        /// Selects which grid properties are shown, whether the impulse-factor input gets a
        /// communication object, and, for incremental counters, how the value-input function type
        /// is chosen.
        /// </summary>
        private SysGenCounterType _counter_type;
        /// <summary>
        /// Encoding of the incoming value; generateCommunicationObj consults it only when the
        /// counter type is incremental.
        /// </summary>
        private SysGenCounterIKnxType _input_type;
        /// <summary>
        /// Encoding of the outgoing values, persisted as its integer value under output_type and
        /// shown for every counter type.
        /// </summary>
        private SysGenCounterOKnxType _output_type;
        /// <summary>
        /// Both factors are set to 1 by init before the attributes are parsed; the setters accept
        /// any double, including 0 and negatives.
        /// </summary>
        private double _impulse_conv_factor;
        private double _output_conv_factor;
        /// <summary>
        /// Field default of 10 pulses, which init also restores when the attribute is missing.
        /// </summary>
        private int _avg_variation_pulses_interval = 10;
        /// <summary>
        /// Input groups. Each is built by init with false as the first constructor argument, and
        /// the output groups below with true.
        /// </summary>
        private KnxReadGroup _KNX_value_input;
        private KnxReadGroup _KNX_reset;
        private KnxReadGroup _KNX_data_request;
        private KnxReadGroup _KNX_impulse_factor;
        /// <summary>
        /// Output groups. Only HasKNXGroup and the grid use them here; generateCommunicationObj
        /// makes no objects for them.
        /// </summary>
        private KnxWriteGroup _KNX_counter_value;
        private KnxWriteGroup _KNX_start_date;
        private KnxWriteGroup _KNX_daily_value;
        private KnxWriteGroup _KNX_weekly_value;
        private KnxWriteGroup _KNX_monthly_value;
        private KnxWriteGroup _KNX_yearly_value;
        private KnxWriteGroup _KNX_daily_prev_value;
        private KnxWriteGroup _KNX_weekly_prev_value;
        private KnxWriteGroup _KNX_monthly_prev_value;
        private KnxWriteGroup _KNX_yearly_prev_value;
        private KnxWriteGroup _KNX_avg_variation;
        /// <summary>
        /// Set by generateCommunicationObj, or rebuilt by init from the stored index alone when the
        /// project is not the main one; otherwise it stays null until generation runs.
        /// </summary>
        public CommunicationObject _main_comm_object;
        /// <summary>
        /// Each of these input objects is assigned only when the helper returns an object for the
        /// first address; otherwise it keeps its earlier value, which is null on a new instance.
        /// </summary>
        public CommunicationObject _value_input_commobj;
        public CommunicationObject _reset_commobj;
        public CommunicationObject _data_req_commobj;
        public CommunicationObject _impulse_factor_comm_obj;
        /// <summary>
        /// Defaults to on; init changes it only when an auto_refresh attribute exists.
        /// </summary>
        private bool _auto_refresh = true;
        /// <summary>
        /// Two minutes, which the setter stores as 1,200,000,000 ticks (120 seconds times
        /// 10,000,000 ticks per second).
        /// </summary>
        private TimeSpan _refresh_rate = new TimeSpan(0,2,0);

        /// <summary>
        /// Builds an empty counter. The group fields stay null until init runs, which is why
        /// HasKNXGroup checks each one for null.
        /// </summary>
        public SysGenericCounter()
        {
        }

        /// <summary>
        /// Reads every setting from the project XML node; missing attributes fall back to defaults.
        /// Malformed integer attributes make int.Parse throw, and enum casts are not range-checked,
        /// so an unknown number is kept as is.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // Base initialisation runs before any counter attribute is read.
            base.init(XmlCfg, dir);
            if (XmlCfg.Attributes["storage_id"] != null)
            {
                _storage_id = XmlCfg.Attributes["storage_id"].Value;
            }
            else
            {
                // A missing storage_id is generated and written back into the node, so the same id
                // is read on the next load instead of a new one being made each time.
                _storage_id = Utilities.GenerateId();
                ((XmlElement)XmlCfg).SetAttribute("storage_id", _storage_id);
            }
            if (XmlCfg.Attributes["auto_refresh"] != null)
            {
                // Only the exact text "1" enables auto refresh; any other value, including "true",
                // disables it.
                _auto_refresh = XmlCfg.Attributes["auto_refresh"].Value == "1";
            }
            // refresh_rate is stored as TimeSpan ticks, matching the refresh_rate setter. Without
            // the attribute, the two-minute field default stays in place.
            if (((XmlElement)XmlCfg).GetAttributeAsLong("refresh_rate", out long ticks, -1L))
            {
                _refresh_rate = new TimeSpan(ticks);
            }
            // The attribute holds the integer written by the counter_type setter; without it the
            // counter is treated as an impulse counter.
            if (XmlCfg.Attributes["counter_type"] != null)
            {
                _counter_type = (SysGenCounterType)int.Parse(XmlCfg.Attributes["counter_type"].Value);
            }
            else
            {
                _counter_type = SysGenCounterType.impulse;
            }
            // Group attributes hold the text that the matching setter got from the group's
            // ToString. When the attribute is absent a group is still constructed, so these fields
            // are not null after init.
            if (XmlCfg.Attributes["KNX_value_input"] != null)
            {
                _KNX_value_input = new KnxReadGroup(false, XmlCfg.Attributes["KNX_value_input"].Value);
            }
            else
            {
                _KNX_value_input = new KnxReadGroup(false);
            }
            // Input and output types are stored as integers by their setters; both default to
            // float_4byte when absent.
            if (XmlCfg.Attributes["input_type"] != null)
            {
                _input_type = (SysGenCounterIKnxType)int.Parse(XmlCfg.Attributes["input_type"].Value);
            }
            else
            {
                _input_type = SysGenCounterIKnxType.float_4byte;
            }
            if (XmlCfg.Attributes["output_type"] != null)
            {
                _output_type = (SysGenCounterOKnxType)int.Parse(XmlCfg.Attributes["output_type"].Value);
            }
            else
            {
                _output_type = SysGenCounterOKnxType.float_4byte;
            }
            // The factor is reset to 1 before parsing. If TryParse fails on the attribute text, it
            // sets the out value to 0, so a malformed value gives a factor of 0, not 1.
            _impulse_conv_factor = 1;
            if (XmlCfg.Attributes["impulse_conv_factor"] != null)
            {
                // TryParse here uses the current culture, the same one the setter's ToString uses.
                // A project saved under a culture with a different decimal separator may fail to
                // parse and yield 0.
                double.TryParse(XmlCfg.Attributes["impulse_conv_factor"].Value, out _impulse_conv_factor);
            }
            // The same rule as for the impulse factor applies: default 1, but 0 if the attribute
            // is present and unparsable.
            _output_conv_factor = 1;
            if (XmlCfg.Attributes["output_conv_factor"] != null)
            {
                double.TryParse(XmlCfg.Attributes["output_conv_factor"].Value, out _output_conv_factor);
            }
            // The reset and data-request inputs follow the same pattern: they are built from the
            // attribute text when it is present and constructed without it otherwise.
            if (XmlCfg.Attributes["KNX_reset"] != null)
            {
                _KNX_reset = new KnxReadGroup(false, XmlCfg.Attributes["KNX_reset"].Value);
            }
            else
            {
                _KNX_reset = new KnxReadGroup(false);
            }
            if (XmlCfg.Attributes["KNX_data_request"] != null)
            {
                _KNX_data_request = new KnxReadGroup(false, XmlCfg.Attributes["KNX_data_request"].Value);
            }
            else
            {
                _KNX_data_request = new KnxReadGroup(false);
            }
            // Output groups are constructed the same way as the inputs, but with true as the first
            // argument.
            if (XmlCfg.Attributes["KNX_counter_value"] != null)
            {
                _KNX_counter_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_counter_value"].Value);
            }
            else
            {
                _KNX_counter_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_start_date"] != null)
            {
                _KNX_start_date = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_start_date"].Value);
            }
            else
            {
                _KNX_start_date = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_daily_value"] != null)
            {
                _KNX_daily_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_daily_value"].Value);
            }
            else
            {
                _KNX_daily_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_weekly_value"] != null)
            {
                _KNX_weekly_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_weekly_value"].Value);
            }
            else
            {
                _KNX_weekly_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_monthly_value"] != null)
            {
                _KNX_monthly_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_monthly_value"].Value);
            }
            else
            {
                _KNX_monthly_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_yearly_value"] != null)
            {
                _KNX_yearly_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_yearly_value"].Value);
            }
            else
            {
                _KNX_yearly_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_daily_prev_value"] != null)
            {
                _KNX_daily_prev_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_daily_prev_value"].Value);
            }
            else
            {
                _KNX_daily_prev_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_weekly_prev_value"] != null)
            {
                _KNX_weekly_prev_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_weekly_prev_value"].Value);
            }
            else
            {
                _KNX_weekly_prev_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_monthly_prev_value"] != null)
            {
                _KNX_monthly_prev_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_monthly_prev_value"].Value);
            }
            else
            {
                _KNX_monthly_prev_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_yearly_prev_value"] != null)
            {
                _KNX_yearly_prev_value = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_yearly_prev_value"].Value);
            }
            else
            {
                _KNX_yearly_prev_value = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["KNX_avg_variation"] != null)
            {
                _KNX_avg_variation = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_avg_variation"].Value);
            }
            else
            {
                _KNX_avg_variation = new KnxWriteGroup(true);
            }
            if (XmlCfg.Attributes["avg_variation_pulses_interval"] != null)
            {
                // Parsed without validation: zero or a negative count is accepted as written.
                _avg_variation_pulses_interval = int.Parse(XmlCfg.Attributes["avg_variation_pulses_interval"].Value);
            }
            else
            {
                // Repeats the field initializer, so an object re-initialised from a node without
                // the attribute goes back to 10 pulses.
                _avg_variation_pulses_interval = 10;
            }
            // Loaded for every counter type, although only impulse_with_factor turns it into a
            // communication object.
            if (XmlCfg.Attributes["KNX_impulse_factor"] != null)
            {
                _KNX_impulse_factor = new KnxReadGroup(false, XmlCfg.Attributes["KNX_impulse_factor"].Value);
            }
            else
            {
                _KNX_impulse_factor = new KnxReadGroup(false);
            }
            // The main communication object is restored only for a project that is not the main
            // one. Only its index is carried over from the attribute written by
            // generateCommunicationObj; its type is left unset here.
            if (!is_main_project && ((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out int ind, -1))
            {
                _main_comm_object = new CommunicationObject();
                _main_comm_object._index = ind;
            }
            // Runs after every field above is loaded, so both calls see the final counter type and
            // auto_refresh values.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Checks every linked group, including ones hidden for the current counter type, so a
        /// hidden but still-set address still counts as used.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            // Checks stop at the first group that contains the address. Their order decides only
            // how many groups are inspected, not the result.
            if (_KNX_value_input != null && _KNX_value_input.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_reset != null && _KNX_reset.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_data_request != null && _KNX_data_request.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_start_date != null && _KNX_start_date.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_counter_value != null && _KNX_counter_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_daily_value != null && _KNX_daily_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_weekly_value != null && _KNX_weekly_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_monthly_value != null && _KNX_monthly_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_yearly_value != null && _KNX_yearly_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_daily_prev_value != null && _KNX_daily_prev_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_weekly_prev_value != null && _KNX_weekly_prev_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_monthly_prev_value != null && _KNX_monthly_prev_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_yearly_prev_value != null && _KNX_yearly_prev_value.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_avg_variation != null && _KNX_avg_variation.hasKNXGroup(knxGroup))
            {
                return true;
            }
            if (_KNX_impulse_factor != null && _KNX_impulse_factor.hasKNXGroup(knxGroup))
            {
                return true;
            }
            // Reached only when none of the fifteen groups contains the address, or when all of
            // them are null before init.
            return false;
        }

        /// <summary>
        /// Creates the communication objects for this counter and records their indices as
        /// attributes on the node. Input groups are created only when they hold at least one
        /// address.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The node must be an XmlElement, because the cast throws otherwise. All index
            // attributes below are written on it.
            XmlElement xmlElement = (XmlElement)oggetto;
            // The main object is always created first and added to the list. ArrayList.Add returns
            // the new position, which becomes its index; e.g. a list of 7 entries gives index 7.
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.INTERNAL_STATUS;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // The index is persisted so that init can rebuild _main_comm_object from
            // "main_comm_object" later.
            xmlElement.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            // Apart from the main object, only the four input groups can produce communication
            // objects here, and each one only when it holds at least one address.
            if (_KNX_value_input != null && _KNX_value_input.groups.Count > 0)
            {
                // The default applies to the impulse type, to impulse_with_factor (which has no
                // case), and to any incremental input type not listed below.
                CommunicationObject.ObjFunctionType o_funct = CommunicationObject.ObjFunctionType.ORDINARY_READWRITE;
                // The function type depends on the counter type and, for incremental counters, on
                // the input encoding. For example, an incremental counter with int_2byte input
                // gets DPT_I_V16, while any impulse counter gets ORDINARY_READWRITE.
                switch (_counter_type)
                {
                    case SysGenCounterType.impulse:
                        o_funct = CommunicationObject.ObjFunctionType.ORDINARY_READWRITE;
                        break;
                    case SysGenCounterType.incremental:
                        {
                            // Each input encoding maps to one function type; an encoding not
                            // listed keeps the ORDINARY_READWRITE default set above.
                            SysGenCounterIKnxType input_type = _input_type;
                            if (input_type == SysGenCounterIKnxType.float_4byte)
                            {
                                o_funct = CommunicationObject.ObjFunctionType.ORDINARY_STATUS;
                            }
                            else if (input_type == SysGenCounterIKnxType.int_4byte)
                            {
                                o_funct = CommunicationObject.ObjFunctionType.DPT_I_V32;
                            }
                            else if (input_type == SysGenCounterIKnxType.uint_4byte)
                            {
                                o_funct = CommunicationObject.ObjFunctionType.value4bytesigned;
                            }
                            else if (input_type == SysGenCounterIKnxType.int_1byte)
                            {
                                o_funct = CommunicationObject.ObjFunctionType.ORDINARY_VALUE;
                            }
                            else if (input_type == SysGenCounterIKnxType.uint_1byte)
                            {
                                o_funct = CommunicationObject.ObjFunctionType.value1byte;
                            }
                            else if (input_type == SysGenCounterIKnxType.int_2byte)
                            {
                                o_funct = CommunicationObject.ObjFunctionType.DPT_I_V16;
                            }
                            else if (input_type == SysGenCounterIKnxType.uint_2byte)
                            {
                                o_funct = CommunicationObject.ObjFunctionType.value2bytesigned;
                            }
                            else if (input_type == SysGenCounterIKnxType.float_2byte)
                            {
                                o_funct = CommunicationObject.ObjFunctionType.value2byte;
                            }
                            break;
                        }
                }
                // The first group address creates the value-input object. The last flag tells the
                // helper that more addresses will share it.
                _value_input_commobj = GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_value_input.groups[0].RawAddress, _KNX_value_input.groups[0].ToString(), true, o_funct, comm_objects, ets_coll, null, _KNX_value_input.groups.Count > 1);
                // When the helper returns null for the first address, no attribute is written and
                // no further addresses are tried.
                if (_value_input_commobj != null)
                {
                    // The index is recorded before the remaining addresses are linked, so it is
                    // stored even if the loop stops early.
                    xmlElement.SetAttribute("value_input_comm_obj", _value_input_commobj._index.ToString());
                    // Extra addresses are attached to the same object. The loop stops at the first
                    // call that returns a different object, so later addresses are then left
                    // unlinked.
                    for (int j = 1; j < _KNX_value_input.groups.Count; j++)
                    {
                        if (GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_value_input.groups[j].RawAddress, _KNX_value_input.groups[j].ToString(), true, o_funct, comm_objects, ets_coll, _value_input_commobj) != _value_input_commobj)
                        {
                            break;
                        }
                    }
                }
            }
            // One shared object serves every reset address: the first call creates it, passing
            // whether more addresses follow, and later calls pass it as the object to join.
            if (_KNX_reset != null && _KNX_reset.groups.Count > 0)
            {
                // The reset input uses the same read/write function type for every address,
                // whatever the counter type.
                CommunicationObject communicationObject = GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_reset.groups[0].RawAddress, _KNX_reset.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ORDINARY_READWRITE, comm_objects, ets_coll, null, _KNX_reset.groups.Count > 1);
                // Unlike the value input, the reset loop does not stop when the helper returns
                // another object; every address is tried.
                for (int k = 1; k < _KNX_reset.groups.Count; k++)
                {
                    GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_reset.groups[k].RawAddress, _KNX_reset.groups[k].ToString(), true, CommunicationObject.ObjFunctionType.ORDINARY_READWRITE, comm_objects, ets_coll, communicationObject);
                }
                // The attribute is written only when an object was obtained, so a stale
                // "reset_comm_obj" from an earlier run stays in the node otherwise.
                if (communicationObject != null)
                {
                    _reset_commobj = communicationObject;
                    xmlElement.SetAttribute("reset_comm_obj", _reset_commobj._index.ToString());
                }
            }
            // The data-request input is handled exactly like the reset input: one shared object, a
            // read/write function type, and the index stored only when an object was returned.
            if (_KNX_data_request != null && _KNX_data_request.groups.Count > 0)
            {
                CommunicationObject communicationObject2 = GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_data_request.groups[0].RawAddress, _KNX_data_request.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ORDINARY_READWRITE, comm_objects, ets_coll, null, _KNX_data_request.groups.Count > 1);
                for (int l = 1; l < _KNX_data_request.groups.Count; l++)
                {
                    GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_data_request.groups[l].RawAddress, _KNX_data_request.groups[l].ToString(), true, CommunicationObject.ObjFunctionType.ORDINARY_READWRITE, comm_objects, ets_coll, communicationObject2);
                }
                // If the first call returns null, the later calls received null as the object to
                // join, and no data_req_comm_obj attribute is written.
                if (communicationObject2 != null)
                {
                    _data_req_commobj = communicationObject2;
                    xmlElement.SetAttribute("data_req_comm_obj", _data_req_commobj._index.ToString());
                }
            }
            // The impulse-factor input is created only for impulse_with_factor, even if addresses
            // are set while another type is selected.
            if (_counter_type == SysGenCounterType.impulse_with_factor && _KNX_impulse_factor != null && _KNX_impulse_factor.groups.Count > 0)
            {
                // Uses the decimal function type, unlike the read/write type used for the reset
                // and data-request inputs.
                CommunicationObject communicationObject3 = GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_impulse_factor.groups[0].RawAddress, _KNX_impulse_factor.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ORDINARY_DECIMAL, comm_objects, ets_coll, null, _KNX_impulse_factor.groups.Count > 1);
                for (int m = 1; m < _KNX_impulse_factor.groups.Count; m++)
                {
                    GenericComponent.KnxGroupIntoCommObjExt(this, _KNX_impulse_factor.groups[m].RawAddress, _KNX_impulse_factor.groups[m].ToString(), true, CommunicationObject.ObjFunctionType.ORDINARY_DECIMAL, comm_objects, ets_coll, communicationObject3);
                }
                // On success the object and its index are kept for later use, and the index is
                // stored in the impulse_factor_comm_obj attribute.
                if (communicationObject3 != null)
                {
                    _impulse_factor_comm_obj = communicationObject3;
                    xmlElement.SetAttribute("impulse_factor_comm_obj", _impulse_factor_comm_obj._index.ToString());
                }
            }
        }

        /// <summary>
        /// Second pass hook; it does no work and always reports success.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            return true;
        }

        /// <summary>
        /// Shows only the grid properties that apply to the current counter type. output_type and
        /// the period outputs stay visible for every type.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            // The base properties are handled first, then the counter-specific ones below.
            base.updatePropertyEditorWhenSelected();
            // The input type and output factor only matter for incremental counters, which receive
            // a value rather than pulses.
            SetPropertyVisibility("input_type", _counter_type == SysGenCounterType.incremental);
            SetPropertyVisibility("output_conv_factor", _counter_type == SysGenCounterType.incremental);
            // The pulse settings apply to both pulse types; only impulse_with_factor also takes
            // the factor from the bus.
            SetPropertyVisibility("impulse_conv_factor", _counter_type == SysGenCounterType.impulse || _counter_type == SysGenCounterType.impulse_with_factor);
            SetPropertyVisibility("avg_variation_pulses_interval", _counter_type == SysGenCounterType.impulse || _counter_type == SysGenCounterType.impulse_with_factor);
            SetPropertyVisibility("KNX_counter_value", _counter_type == SysGenCounterType.impulse || _counter_type == SysGenCounterType.impulse_with_factor);
            SetPropertyVisibility("KNX_avg_variation", _counter_type == SysGenCounterType.impulse || _counter_type == SysGenCounterType.impulse_with_factor);
            SetPropertyVisibility("KNX_impulse_factor", _counter_type == SysGenCounterType.impulse_with_factor);
            // The rate is hidden while auto refresh is off, but its stored value is kept.
            SetPropertyVisibility("refresh_rate", _auto_refresh);
            // The grid is redrawn once, after all visibility flags are set.
            propEditorRefresh();
        }

        /// <summary>
        /// Turning this on or off shows or hides refresh_rate through
        /// updatePropertyEditorWhenSelected.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(16)]
        public bool auto_refresh
        {
            get
            {
                return _auto_refresh;
            }
            set
            {
                // The field is set before the attribute, and both before the grid refresh, so the
                // refresh reads the new value.
                _auto_refresh = value;
                ((XmlElement)my_node).SetAttribute("auto_refresh", value ? "1" : "0");
                // The grid is refreshed because refresh_rate's visibility depends on this value.
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Edited with a time-span editor and persisted as ticks, which init reads back as a long.
        /// For example, 30 seconds is stored as "300000000".
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(17)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan refresh_rate
        {
            get
            {
                return _refresh_rate;
            }
            set
            {
                // No grid refresh is needed here, because no property's visibility depends on the
                // rate.
                _refresh_rate = value;
                ((XmlElement)my_node).SetAttribute("refresh_rate", _refresh_rate.Ticks.ToString());
            }
        }

        /// <summary>
        /// Changing the type changes the visible properties at once and changes which objects the
        /// next generateCommunicationObj run creates.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(18)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenCounterType counter_type
        {
            get
            {
                return _counter_type;
            }
            set
            {
                _counter_type = value;
                ((XmlElement)my_node).SetAttribute("counter_type", ((int)value).ToString());
                // Changing the type changes which properties are visible, so the grid is rebuilt
                // at once.
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Value source of the counter. Its addresses share one communication object, whose
        /// function type is chosen from the counter and input types.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(19)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_value_input
        {
            get
            {
                return _KNX_value_input;
            }
            set
            {
                _KNX_value_input = value;
                ((XmlElement)my_node).SetAttribute("KNX_value_input", value.ToString());
            }
        }

        /// <summary>
        /// Shown only for the two pulse counter types.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(20)]
        public double impulse_conv_factor
        {
            get
            {
                return _impulse_conv_factor;
            }
            set
            {
                _impulse_conv_factor = value;
                ((XmlElement)my_node).SetAttribute("impulse_conv_factor", value.ToString());
            }
        }

        /// <summary>
        /// Shown and turned into a decimal communication object only for impulse_with_factor,
        /// although its addresses are saved and checked for every type.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(21)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_impulse_factor
        {
            get
            {
                return _KNX_impulse_factor;
            }
            set
            {
                _KNX_impulse_factor = value;
                ((XmlElement)my_node).SetAttribute("KNX_impulse_factor", value.ToString());
            }
        }

        /// <summary>
        /// Shown only for the pulse counter types. Any integer is stored, including 0 or a negative
        /// count, and init parses it back without checks.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(22)]
        public int avg_variation_pulses_interval
        {
            get
            {
                return _avg_variation_pulses_interval;
            }
            set
            {
                _avg_variation_pulses_interval = value;
                ((XmlElement)my_node).SetAttribute("avg_variation_pulses_interval", value.ToString());
            }
        }

        /// <summary>
        /// Shown only for incremental counters, the only type for which generateCommunicationObj
        /// consults it.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(30)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenCounterIKnxType input_type
        {
            get
            {
                return _input_type;
            }
            set
            {
                _input_type = value;
                ((XmlElement)my_node).SetAttribute("input_type", ((int)value).ToString());
            }
        }

        /// <summary>
        /// Shown only for the pulse counter types. It is an output group, so no communication
        /// object is made for it.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(31)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_counter_value
        {
            get
            {
                return _KNX_counter_value;
            }
            set
            {
                _KNX_counter_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_counter_value", value.ToString());
            }
        }

        /// <summary>
        /// Every address entered here joins one read/write communication object, recorded as
        /// reset_comm_obj.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(32)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_reset
        {
            get
            {
                return _KNX_reset;
            }
            set
            {
                _KNX_reset = value;
                ((XmlElement)my_node).SetAttribute("KNX_reset", value.ToString());
            }
        }

        /// <summary>
        /// Every address entered here joins one read/write communication object, recorded as
        /// data_req_comm_obj.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(33)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup KNX_data_request
        {
            get
            {
                return _KNX_data_request;
            }
            set
            {
                _KNX_data_request = value;
                ((XmlElement)my_node).SetAttribute("KNX_data_request", value.ToString());
            }
        }

        /// <summary>
        /// Output group shown for every counter type; it is persisted and checked by HasKNXGroup
        /// like the others.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(34)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_start_date
        {
            get
            {
                return _KNX_start_date;
            }
            set
            {
                _KNX_start_date = value;
                ((XmlElement)my_node).SetAttribute("KNX_start_date", value.ToString());
            }
        }

        /// <summary>
        /// Visible for every counter type. The enum's integer value is stored under output_type.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(35)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysGenCounterOKnxType output_type
        {
            get
            {
                return _output_type;
            }
            set
            {
                _output_type = value;
                ((XmlElement)my_node).SetAttribute("output_type", ((int)value).ToString());
            }
        }

        /// <summary>
        /// Shown only for incremental counters. Like impulse_conv_factor, it is written with the
        /// current culture's number format.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(36)]
        public double output_conv_factor
        {
            get
            {
                return _output_conv_factor;
            }
            set
            {
                _output_conv_factor = value;
                ((XmlElement)my_node).SetAttribute("output_conv_factor", value.ToString());
            }
        }

        /// <summary>
        /// The four current-period outputs (daily, weekly, monthly, yearly) are visible for every
        /// counter type and are persisted as their group text.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(40)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_daily_value
        {
            get
            {
                return _KNX_daily_value;
            }
            set
            {
                _KNX_daily_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_daily_value", value.ToString());
            }
        }

        /// <summary>
        /// Same storage pattern as the daily output, under KNX_weekly_value.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(41)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_weekly_value
        {
            get
            {
                return _KNX_weekly_value;
            }
            set
            {
                _KNX_weekly_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_weekly_value", value.ToString());
            }
        }

        /// <summary>
        /// Same storage pattern as the daily output, under KNX_monthly_value.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(42)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_monthly_value
        {
            get
            {
                return _KNX_monthly_value;
            }
            set
            {
                _KNX_monthly_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_monthly_value", value.ToString());
            }
        }

        /// <summary>
        /// Same storage pattern as the daily output, under KNX_yearly_value.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(43)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_yearly_value
        {
            get
            {
                return _KNX_yearly_value;
            }
            set
            {
                _KNX_yearly_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_yearly_value", value.ToString());
            }
        }

        /// <summary>
        /// The four previous-period outputs mirror the current-period ones; they are visible for
        /// every counter type and are stored under their own attribute names.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_daily_prev_value
        {
            get
            {
                return _KNX_daily_prev_value;
            }
            set
            {
                _KNX_daily_prev_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_daily_prev_value", value.ToString());
            }
        }

        /// <summary>
        /// Stored under KNX_weekly_prev_value and included in HasKNXGroup's checks.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_weekly_prev_value
        {
            get
            {
                return _KNX_weekly_prev_value;
            }
            set
            {
                _KNX_weekly_prev_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_weekly_prev_value", value.ToString());
            }
        }

        /// <summary>
        /// Stored under KNX_monthly_prev_value and included in HasKNXGroup's checks.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(52)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_monthly_prev_value
        {
            get
            {
                return _KNX_monthly_prev_value;
            }
            set
            {
                _KNX_monthly_prev_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_monthly_prev_value", value.ToString());
            }
        }

        /// <summary>
        /// Stored under KNX_yearly_prev_value and included in HasKNXGroup's checks.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(53)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_yearly_prev_value
        {
            get
            {
                return _KNX_yearly_prev_value;
            }
            set
            {
                _KNX_yearly_prev_value = value;
                ((XmlElement)my_node).SetAttribute("KNX_yearly_prev_value", value.ToString());
            }
        }

        /// <summary>
        /// Shown only for the pulse counter types, together with avg_variation_pulses_interval.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(60)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_avg_variation
        {
            get
            {
                return _KNX_avg_variation;
            }
            set
            {
                _KNX_avg_variation = value;
                ((XmlElement)my_node).SetAttribute("KNX_avg_variation", value.ToString());
            }
        }
    }

}

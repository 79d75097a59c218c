/*
 * A configurable logic component that takes its settings from the attributes of one XML node,
 * writes every property change back to that node, and turns its input, control and gate KNX groups
 * into communication objects. init fills each field from an attribute or a default, then refreshes
 * derived state and the property grid. generateCommunicationObj picks the input object's function
 * type from the value type, registers one object per group list, and records each object's index
 * on the XML element. It returns false at the first failure. The write groups a and b are loaded
 * and searched by HasKNXGroup, but they get no communication object in this code.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Collections;
using System.Drawing.Design;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    /// <summary>
    /// The component keeps two gate selections, two start values, a value type, a gate switch with
    /// an inversion flag, and five KNX group lists. Each item has a property that writes through to
    /// the XML node.
    /// </summary>
    [UIComponentPriority(7, 4, true, true)]
    public class SysLogicMultiplexer : SysGenericObj
    {
        /// <summary>
        /// Enum fields are stored in XML as their integer value. When the attribute is absent, init
        /// uses i_eA for gate_for_0 and i_eB for gate_for_1.
        /// </summary>
        private SysLogicMultiplexerGateType _gate_for_0;
        private SysLogicMultiplexerGateType _gate_for_1;
        private SysLogicStartValue _control_status_at_startup;
        /// <summary>
        /// init always replaces these group fields with new objects, whether or not the attribute
        /// exists. After init they are not null unless a property setter later assigns null.
        /// </summary>
        private KnxReadGroup _KNX_group_i;
        private KnxWriteGroup _KNX_group_a;
        private KnxWriteGroup _KNX_group_b;
        private KnxReadGroup _KNX_group_control;
        /// <summary>
        /// Selects the function type of the input communication object in generateCommunicationObj.
        /// Defaults to DPT1_U8 when the attribute is absent.
        /// </summary>
        private SysLogValueType _val_type;
        /// <summary>
        /// Besides being persisted, this flag decides whether the gate properties are browsable in
        /// the property editor.
        /// </summary>
        private bool _use_gate_function;
        private bool _gate_mode_inverted;
        private SysLogicStartValue _gate_status_at_startup;
        private KnxReadGroup _KNX_gate_group;

        /// <summary>
        /// These are set by generateCommunicationObj. When the matching group list is empty, the
        /// method leaves them untouched, so they keep any object from an earlier call.
        /// </summary>
        public CommunicationObject _i_comm_object;
        public CommunicationObject _control_comm_object;
        public CommunicationObject _gate_comm_object;

        #region Funzioni per l'XML e OPC

        /// <summary>
        /// Each setting follows the same pattern: parse the attribute if present, otherwise use a
        /// fixed default. A non-numeric enum attribute makes int.Parse throw a FormatException. A
        /// text other than True or False, in any letter case, makes bool.Parse throw.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            // The base class handles its own attributes first. Everything below only sets this
            // class's fields.
            base.init(XmlCfg, dir);

            if (XmlCfg.Attributes["gate_for_0"] != null)
            {
                // The parsed integer is cast without a range check. For example, "1" becomes the
                // enum member with value 1, and a number with no matching member is stored as it
                // is.
                _gate_for_0 = (SysLogicMultiplexerGateType)(int.Parse(XmlCfg.Attributes["gate_for_0"].Value));
            }
            else
            {
                _gate_for_0 = SysLogicMultiplexerGateType.i_eA;
            }

            if (XmlCfg.Attributes["gate_for_1"] != null)
            {
                _gate_for_1 = (SysLogicMultiplexerGateType)(int.Parse(XmlCfg.Attributes["gate_for_1"].Value));
            }
            else
            {
                _gate_for_1 = SysLogicMultiplexerGateType.i_eB; ;
            }

            if (XmlCfg.Attributes["control_status_at_startup"] != null)
            {
                _control_status_at_startup = (SysLogicStartValue)(int.Parse(XmlCfg.Attributes["control_status_at_startup"].Value));
            }
            else
            {
                _control_status_at_startup = SysLogicStartValue.Val1;
            }

            if (XmlCfg.Attributes["val_type"] != null)
            {
                _val_type = (SysLogValueType)(int.Parse(XmlCfg.Attributes["val_type"].Value));
            }
            else
            {
                _val_type = SysLogValueType.DPT1_U8;
            }
            

            if (XmlCfg.Attributes["KNX_group_i"] != null)
            {
                // The attribute text holds the group list as written by the KNX_group_i setter
                // through ToString. Without the attribute, the one-argument constructor is used
                // instead.
                _KNX_group_i = new KnxReadGroup(true, XmlCfg.Attributes["KNX_group_i"].Value);
            }
            else
            {
                _KNX_group_i = new KnxReadGroup(true);
            }

            if (XmlCfg.Attributes["KNX_group_a"] != null)
            {
                _KNX_group_a = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_group_a"].Value);
            }
            else
            {
                _KNX_group_a = new KnxWriteGroup(true);
            }

            if (XmlCfg.Attributes["KNX_group_b"] != null)
            {
                _KNX_group_b = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_group_b"].Value);
            }
            else
            {
                _KNX_group_b = new KnxWriteGroup(true);
            }

            if (XmlCfg.Attributes["KNX_group_control"] != null)
            {
                _KNX_group_control = new KnxReadGroup(true, XmlCfg.Attributes["KNX_group_control"].Value);
            }
            else
            {
                _KNX_group_control = new KnxReadGroup(true);
            }

            if (XmlCfg.Attributes["use_gate_function"] != null)
            {
                // The setters write values with bool.ToString, which gives "True" or "False".
                // bool.Parse reads that form back regardless of case.
                _use_gate_function = bool.Parse(XmlCfg.Attributes["use_gate_function"].Value);
            }
            else
            {
                _use_gate_function = false;
            }

            if (XmlCfg.Attributes["gate_mode_inverted"] != null)
            {
                _gate_mode_inverted = bool.Parse(XmlCfg.Attributes["gate_mode_inverted"].Value);
            }
            else
            {
                _gate_mode_inverted = false;
            }

            if (XmlCfg.Attributes["gate_status_at_startup"] != null)
            {
                _gate_status_at_startup = (SysLogicStartValue)(int.Parse(XmlCfg.Attributes["gate_status_at_startup"].Value));
            }
            else
            {
                _gate_status_at_startup = SysLogicStartValue.Val1;
            }

            if (XmlCfg.Attributes["KNX_gate_group"] != null)
            {
                _KNX_gate_group = new KnxReadGroup(true, XmlCfg.Attributes["KNX_gate_group"].Value);
            }
            else
            {
                _KNX_gate_group = new KnxReadGroup(true);
            }

            // These two calls must come after every field is assigned.
            // updatePropertyEditorWhenSelected reads _use_gate_function to decide which gate
            // properties to show.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        #endregion

        #region Generate Communication Objects

        /// <summary>
        /// The three sections run in order: input, control, gate. A section whose group is null or
        /// empty is skipped, and true is returned when no step fails. The oggetto node must be an
        /// XmlElement, or the cast below throws InvalidCastException. Index attributes written
        /// before a failure stay on the element.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlDocument xmlDoc = oggetto.OwnerDocument;
            XmlElement oggettoXML = (XmlElement)(oggetto);

            CommunicationObject _new_comm_object;

            #region ENTRY 0
            #region i
            if (_KNX_group_i != null)
            {
                CommunicationObject.ObjFunctionType _fun;

                // Maps the value type to the function type of the input object. For example, DPT17
                // gives Set_Cutoff_Angle and float_4byte gives Inizializzazione_valore_decimal.
                // Any type not listed falls to Abilita_comando, the same result as bit, DPTx and
                // DPTx_STEP.
                switch (_val_type)
                {
                    case SysLogValueType.raw:
                        _fun = CommunicationObject.ObjFunctionType.Percentuale_Valore_apertura;
                        break;

                    case SysLogValueType.bit:
                        _fun = CommunicationObject.ObjFunctionType.Abilita_comando; //1bit command
                        break;

                    case SysLogValueType.DPT1_STEP:
                        _fun = CommunicationObject.ObjFunctionType.Comando_dimmer;
                        break;

                    //inutilizzati
                    case SysLogValueType.DPTx:
                    case SysLogValueType.DPTx_STEP:
                        _fun = CommunicationObject.ObjFunctionType.Abilita_comando;
                        break;

                    case SysLogValueType.UInt_1byte:
                        _fun = CommunicationObject.ObjFunctionType.Percentuale_Valore_apertura;
                        break;
                    case SysLogValueType.DPT1_U8:
                        _fun = CommunicationObject.ObjFunctionType.value1byte;
                        break;
                    case SysLogValueType.DPT5_U8_SCENE:
                        _fun = CommunicationObject.ObjFunctionType.Linea_2_Valore_apertura_dimmer;
                        break;

                    case SysLogValueType.DPT5_I8:
                        _fun = CommunicationObject.ObjFunctionType.Percentuale_Valore_apertura_variazione;
                        break;
                    case SysLogValueType.DPT5_I8_STEP:
                        _fun = CommunicationObject.ObjFunctionType.Comando_dimmer_percentuale;
                        break;

                    case SysLogValueType.Int_1byte:
                        _fun = CommunicationObject.ObjFunctionType.Percentuale_Valore_spegnimento;
                        break;

                    case SysLogValueType.UInt_2byte:
                        _fun = CommunicationObject.ObjFunctionType.TONDope;
                        break;

                    case SysLogValueType.DPT6_1BYTE_BITMASK:
                        _fun = CommunicationObject.ObjFunctionType.Setta_scena_in_dimmer;
                        break;

                    case SysLogValueType.float_4byte:
                        _fun = CommunicationObject.ObjFunctionType.Inizializzazione_valore_decimal;
                        break;
                    case SysLogValueType.DPT17:
                        _fun = CommunicationObject.ObjFunctionType.Set_Cutoff_Angle;
                        break;

                    default:
                        _fun = CommunicationObject.ObjFunctionType.Abilita_comando;
                        break;
                }

                // The first address creates the object with a null parent argument. The last
                // argument is true only when more addresses follow, so a single address passes
                // false.
                if (_KNX_group_i.groups.Count > 0)
                {
                    _i_comm_object = GenericComponent.KnxGroupIntoCommObjExt(
                        this,
                        _KNX_group_i.groups[0].RawAddress,
                        _KNX_group_i.groups[0].ToString(),
                        true,
                        _fun,
                        comm_objects,
                        ets_coll,
                        null,
                        _KNX_group_i.groups.Count > 1
                        );

                    if (_i_comm_object != null)
                    {
                        // The index is stored as a decimal string under the attribute name
                        // i_comm_object.
                        oggettoXML.SetAttribute("i_comm_object", _i_comm_object._index.ToString());
                    }
                    else
                    {
                        return false;
                    }
                    // Each further address passes the first object as the fourth argument and is
                    // expected to return that same object. With three addresses, groups[1] and
                    // groups[2] must both return _i_comm_object, or the method stops with false.
                    for (int j = 1; j < _KNX_group_i.groups.Count; j++)
                    {
                        _new_comm_object = GenericComponent.KnxGroupIntoCommObjExt(
                            this,
                            _KNX_group_i.groups[j].RawAddress,
                            _KNX_group_i.groups[j].ToString(),
                            true,
                            _fun,
                            comm_objects,
                            ets_coll,
                            _i_comm_object,
                            true
                            );

                        if (_new_comm_object != _i_comm_object)
                        {
                            return false;
                        }
                    }

                }

            }
            #endregion
            
            #endregion

            #region Control

            // Unlike the input section, null and empty are tested in one condition here. The
            // function type is always Abilita_comando, whatever val_type holds.
            if (_KNX_group_control != null && _KNX_group_control.groups.Count > 0)
            {
                _control_comm_object = GenericComponent.KnxGroupIntoCommObjExt(
                    this,
                    _KNX_group_control.groups[0].RawAddress,
                    _KNX_group_control.groups[0].ToString(),
                    true,
                    CommunicationObject.ObjFunctionType.Abilita_comando,
                    comm_objects,
                    ets_coll,
                    null,
                    _KNX_group_control.groups.Count > 1
                    );

                if (_control_comm_object != null)
                {
                    oggettoXML.SetAttribute("control_comm_object", _control_comm_object._index.ToString());
                }
                else
                {
                    return false;
                }

                // Same chaining rule as the input group: every extra address must resolve to
                // _control_comm_object.
                for (int j = 1; j < _KNX_group_control.groups.Count; j++)
                {
                    _new_comm_object = GenericComponent.KnxGroupIntoCommObjExt(
                        this,
                        _KNX_group_control.groups[j].RawAddress,
                        _KNX_group_control.groups[j].ToString(),
                        true,
                        CommunicationObject.ObjFunctionType.Abilita_comando,
                        comm_objects,
                        ets_coll,
                        _control_comm_object,
                        true
                        );

                    if (_new_comm_object != _control_comm_object)
                    {
                        return false;
                    }
                }
            }
            #endregion

            #region Gate

            // This object is built whenever the gate group has addresses, even when
            // _use_gate_function is false.
            if (_KNX_gate_group != null && _KNX_gate_group.groups.Count > 0)
            {
                _gate_comm_object = GenericComponent.KnxGroupIntoCommObjExt(
                    this,
                    _KNX_gate_group.groups[0].RawAddress,
                    _KNX_gate_group.groups[0].ToString(),
                    true,
                    CommunicationObject.ObjFunctionType.Abilita_comando,
                    comm_objects,
                    ets_coll,
                    null,
                    _KNX_gate_group.groups.Count > 1
                    );

                if (_gate_comm_object != null)
                {
                    // The attribute name ends in comm_obj, unlike i_comm_object and
                    // control_comm_object. Code that reads the index back must use this exact
                    // spelling.
                    oggettoXML.SetAttribute("gate_comm_obj", _gate_comm_object._index.ToString());
                }
                else
                {
                    return false;
                }

                for (int j = 1; j < _KNX_gate_group.groups.Count; j++)
                {
                    _new_comm_object = GenericComponent.KnxGroupIntoCommObjExt(
                        this,
                        _KNX_gate_group.groups[j].RawAddress,
                        _KNX_gate_group.groups[j].ToString(),
                        true,
                        CommunicationObject.ObjFunctionType.Abilita_comando,
                        comm_objects,
                        ets_coll,
                        _gate_comm_object,
                        true
                        );

                    // Any address that resolves to a different object ends generation. Objects
                    // already created for the input and control groups are not undone here.
                    if (_new_comm_object != _gate_comm_object)
                    {
                        return false;
                    }
                }
            }
            #endregion

            return true;
        }

        #endregion

        /// <summary>
        /// This shows or hides gate_mode_inverted, gate_status_at_startup and KNX_gate_group. It
        /// gets the BrowsableAttribute instance that TypeDescriptor returns for each property, then
        /// uses reflection to set that instance's non-public field named by
        /// commonDefs.BrowsableField. It is called at the end of init and from the
        /// use_gate_function setter.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            //Browsable property
            PropertyDescriptorCollection _collection = TypeDescriptor.GetProperties(this);
            AttributeCollection _attrbutes;
            BrowsableAttribute _attribute;
            // True makes the three gate properties browsable and false hides them. The property
            // values themselves are not changed either way.
            if (_use_gate_function)
            {
                //visible
                _attrbutes = _collection["gate_mode_inverted"].Attributes;
                // The indexer by type finds the attribute because each of these properties is
                // declared with Browsable(true). The property names are looked up as strings, so
                // renaming a property without updating these lines leaves the lookup with no
                // match.
                _attribute = ((BrowsableAttribute)_attrbutes[typeof(BrowsableAttribute)]);
                _attribute.GetType().GetField(commonDefs.BrowsableField,
                        BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_attribute, true);

                //visible
                _attrbutes = _collection["gate_status_at_startup"].Attributes;
                _attribute = ((BrowsableAttribute)_attrbutes[typeof(BrowsableAttribute)]);
                _attribute.GetType().GetField(commonDefs.BrowsableField,
                        BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_attribute, true);

                //visible
                _attrbutes = _collection["KNX_gate_group"].Attributes;
                _attribute = ((BrowsableAttribute)_attrbutes[typeof(BrowsableAttribute)]);
                _attribute.GetType().GetField(commonDefs.BrowsableField,
                        BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_attribute, true);
            }
            else
            {
                //not browsable
                _attrbutes = _collection["gate_mode_inverted"].Attributes;
                _attribute = ((BrowsableAttribute)_attrbutes[typeof(BrowsableAttribute)]);
                _attribute.GetType().GetField(commonDefs.BrowsableField,
                        BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_attribute, false);

                //not visible
                _attrbutes = _collection["gate_status_at_startup"].Attributes;
                _attribute = ((BrowsableAttribute)_attrbutes[typeof(BrowsableAttribute)]);
                _attribute.GetType().GetField(commonDefs.BrowsableField,
                        BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_attribute, false);

                //not visible
                _attrbutes = _collection["KNX_gate_group"].Attributes;
                _attribute = ((BrowsableAttribute)_attrbutes[typeof(BrowsableAttribute)]);
                _attribute.GetType().GetField(commonDefs.BrowsableField,
                        BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_attribute, false);
            }

            // The editor is redrawn only after all three flags are set, so the grid picks up the
            // new visibility in one refresh.
            propEditorRefresh();

        }

        //Funzione notifica indirizzi di gruppo
        public override bool HasKNXGroup(string knxGroup)
        {
            // The five group lists are checked in turn, and the first match returns true. This
            // calls hasKNXGroup on each property value, so every group must be non-null, which
            // init guarantees until a setter assigns null.
            if (KNX_group_i.hasKNXGroup(knxGroup)) return true;
            if (KNX_gate_group.hasKNXGroup(knxGroup)) return true;
            if (KNX_group_a.hasKNXGroup(knxGroup)) return true;
            if (KNX_group_b.hasKNXGroup(knxGroup)) return true;
            if (KNX_group_control.hasKNXGroup(knxGroup)) return true;
            return false;
        }

        #region Property

        /// <summary>
        /// Each setter stores the value and writes it to my_node under the same attribute name init
        /// reads. This requires my_node to be an XmlElement.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(60)]
        public KnxReadGroup KNX_group_i
        {
            set
            {
                // ToString of the group list is what init later passes to the KnxReadGroup
                // constructor. Both sides must agree on that text format.
                _KNX_group_i = value;
                ((XmlElement)my_node).SetAttribute("KNX_group_i", _KNX_group_i.ToString());
            }
            get
            {
                return _KNX_group_i;
            }
        }

        /// <summary>
        /// Stored as the integer value of the enum, which is the form init parses back with
        /// int.Parse.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(61)]
        public SysLogValueType val_type
        {
            set
            {
                // Changing this does not rebuild _i_comm_object. The new function type only takes
                // effect on the next generateCommunicationObj call.
                _val_type = value;
                ((XmlElement)my_node).SetAttribute("val_type", ((int)value).ToString());
            }
            get
            {
                return _val_type;
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(62)]
        public KnxWriteGroup KNX_group_a
        {
            set
            {
                // Writes value.ToString() directly, which is the same text the field now holds.
                _KNX_group_a = value;
                ((XmlElement)my_node).SetAttribute("KNX_group_a", value.ToString());
            }
            get
            {
                return _KNX_group_a;
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(63)]
        public KnxWriteGroup KNX_group_b
        {
            set
            {
                _KNX_group_b = value;
                ((XmlElement)my_node).SetAttribute("KNX_group_b", value.ToString());
            }
            get
            {
                return _KNX_group_b;
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(64)]
        public KnxReadGroup KNX_group_control
        {
            set
            {
                _KNX_group_control = value;
                ((XmlElement)my_node).SetAttribute("KNX_group_control", _KNX_group_control.ToString());
            }
            get
            {
                return _KNX_group_control;
            }
        }

        /// <summary>
        /// The integer form written here is read back in init with no range check.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(65)]
        public SysLogicMultiplexerGateType gate_for_0
        {
            set
            {
                _gate_for_0 = value;
                ((XmlElement)my_node).SetAttribute("gate_for_0", ((int)value).ToString());
            }
            get
            {
                return _gate_for_0;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(66)]
        public SysLogicMultiplexerGateType gate_for_1
        {
            set
            {
                _gate_for_1 = value;
                ((XmlElement)my_node).SetAttribute("gate_for_1", ((int)value).ToString());
            }
            get
            {
                return _gate_for_1;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(67)]
        public SysLogicStartValue control_status_at_startup
        {
            // Persisted as an integer, mirroring the int.Parse and cast in init.
            set
            {
                _control_status_at_startup = value;
                ((XmlElement)my_node).SetAttribute("control_status_at_startup", ((int)value).ToString());
            }
            get
            {
                return _control_status_at_startup;
            }
        }


        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(70)]
        public bool use_gate_function
        {
            // Unlike the other setters, this one also refreshes browsability, so the gate
            // properties appear or vanish in the grid as soon as the flag changes.
            set
            {
                _use_gate_function = value;
                ((XmlElement)my_node).SetAttribute("use_gate_function", value.ToString());
                // Runs after the XML write, so the stored attribute and the visible properties
                // match when the editor redraws.
                updatePropertyEditorWhenSelected();
            }
            get
            {
                return _use_gate_function;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(71)]
        public bool gate_mode_inverted
        {
            set
            {
                _gate_mode_inverted = value;
                ((XmlElement)my_node).SetAttribute("gate_mode_inverted", value.ToString());
            }
            get
            {
                return _gate_mode_inverted;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(72)]
        public SysLogicStartValue gate_status_at_startup
        {
            set
            {
                // Persisted only. Nothing in this code reads this value beyond its getter.
                _gate_status_at_startup = value;
                ((XmlElement)my_node).SetAttribute("gate_status_at_startup", ((int)value).ToString());
            }
            get
            {
                return _gate_status_at_startup;
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(83)]
        public KnxReadGroup KNX_gate_group
        {
            // The gate group is saved even while the gate function is off and its property is
            // hidden. generateCommunicationObj still uses it.
            set
            {
                _KNX_gate_group = value;
                ((XmlElement)my_node).SetAttribute("KNX_gate_group", _KNX_gate_group.ToString());
            }
            get
            {
                return _KNX_gate_group;
            }
        }

        #endregion

    }
}

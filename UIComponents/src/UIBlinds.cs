/*
 * Configures a KNX blinds component from four group addresses (move, stop, value set, value
 * feedback) and an inversion flag. init reads them from attributes of the configuration node, and
 * each property setter writes changes back into my_node attributes, so the XML follows every edit
 * made in the property grid. generateCommunicationObj turns the group addresses into communication
 * objects and stores each object's index as an attribute on the output node, stopping with false
 * at the first failure. The first move address also drives SetLabelFromETS, which derives the
 * component name from the matching ETS tree node.
 */
using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using sysComponents;
using System.Windows.Forms;
using commComponents.GlobalizedPropertyGrid;

/// \file uiComponents.cs 
/// \brief Risorse utili per la gestione del sistema
///
/// Questo file e' parte della libreria utilizzata per la gestione delle pagine di configurazione


namespace UIComponents {
    /// \brief [UIi18] Componente di comando di tende e tapparelle via KNX
    /// 
    /// Eredita UIflashObj
    [UIComponentPriority(0, 40)]
    public class UIBlinds : UIflashObj {

        /// <param name="_move_group">Gruppo KNX client di tipo uint8</param>
        private KnxWriteGroup _move_group;

        /// <param name="_stop_group">Gruppo KNX client di tipo uint8</param>
        private KnxWriteGroup _stop_group;

        /// <param name="_value_set_group">Gruppo KNX client di tipo uint8</param>
        private KnxWriteGroup _value_set_group;

        /// <param name="_value_fb_group">Gruppo KNX client di tipo uint8</param>
        private KnxReadGroup _value_fb_group;

        /// <param name="_inverted">[ConfigParam] Da attivare se si vuol invertire il segno dei comandi di comando e valore</param>
        private bool _inverted;

        /// <summary>
        /// Metodo di inizializzazione
        /// </summary>
        /// <param name="XmlCfg"></param>
        public override void init(XmlNode XmlCfg, int page, int funct) {
            base.init(XmlCfg, page, funct);
            // Each ETS attribute is optional: when present its value is passed as the group
            // address text, otherwise the group is built with only the flag, so after init all
            // four group fields are non-null.
            if (XmlCfg.Attributes["ETS_move_group"] != null) _move_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_move_group"].Value);
            else _move_group = new KnxWriteGroup(true);
            if (XmlCfg.Attributes["ETS_stop_group"] != null) _stop_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_stop_group"].Value);
            else _stop_group = new KnxWriteGroup(true);
            if (XmlCfg.Attributes["ETS_value_set_group"] != null) _value_set_group = new KnxWriteGroup(true, XmlCfg.Attributes["ETS_value_set_group"].Value);
            else _value_set_group = new KnxWriteGroup(true);
            if (XmlCfg.Attributes["ETS_value_fb_group"] != null) _value_fb_group = new KnxReadGroup(true, XmlCfg.Attributes["ETS_value_fb_group"].Value);
            else _value_fb_group = new KnxReadGroup(true);

            // bool.Parse accepts only "true" or "false" in any case, otherwise it throws out of
            // init; the inverted setter writes value.ToString(), "True" or "False", which parses
            // back here.
            if (XmlCfg.Attributes["inverted"] != null) _inverted = bool.Parse(XmlCfg.Attributes["inverted"].Value.ToString());
            else _inverted = false;
        }

        /// <summary>
        /// Both overrides return true, so the base class may take the label from ETS and the text
        /// from the label for this component.
        /// </summary>
        public override bool SupportLabelFromEts() {
            return true;
        }
        public override bool SupportTextFromLabel() {
            return true;
        }

        public override void SetLabelFromETS() {
            try {
                if (this.move_group != null) {
                    if (commonDefs.ets_node != null) {
                        if (this.move_group.groups.Count > 0) {
                            // Nodes.Find with true searches the whole ETS tree recursively for
                            // nodes whose key equals the first move address; only the first match
                            // is used.
                            TreeNode[] tn = commonDefs.ets_node.Nodes.Find(this.move_group.groups[0].Address, true);
                            if (tn.Length > 0) {
                                // The label is the node text after its first space, e.g. "1/2/3
                                // Tenda soggiorno" gives IndexOf 5, loc 6 and the name "Tenda
                                // soggiorno"; with no space IndexOf is -1, loc becomes 0 and the
                                // whole text is taken; text ending in its first space leaves the
                                // name unchanged.
                                int loc = tn[0].Text.IndexOf(' ');
                                loc++;
                                if (tn[0].Text.Length > loc) {
                                    this._name = tn[0].Text.Substring(loc);
                                    // _name is set before the base call and before the property
                                    // editor refresh, so both see the new label.
                                    base.SetLabelFromETS();
                                    this.propEditorRefresh();
                                }
                            }
                        }
                    }
                }
            }
            catch {
                //non faccio nulla
            }
        }

        /// <summary>
        /// Requires a property named Scala on this object; if it is missing, descriptor is null and
        /// the following line throws.
        /// </summary>
        public override void updatePropertyEditorWhenSelected() {
            base.updatePropertyEditorWhenSelected();

            //rendo Scala visibile
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this)["Scala"];
            BrowsableAttribute attr = ((BrowsableAttribute)descriptor.Attributes[typeof(System.ComponentModel.BrowsableAttribute)]);
            // BrowsableAttribute has no public setter, so the private field named by
            // commonDefs.BrowsableField is found by reflection and forced to true.
            System.Reflection.FieldInfo isBrowsable = attr.GetType().GetField(commonDefs.BrowsableField,
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            isBrowsable.SetValue(attr, true);
            // Refreshes the property editor so the grid is rebuilt with Scala now shown.
            UpdatePropertyGridVisibleItems();

        }

        /// \brief Generatore dei parametri associati a comunication_objects
        ///
        /// \param oggetto Nodo di configurazione generale
        /// \param comm_objects Lista degli attuali communication_objects
        /// \param ets_coll Hashtable associazione indirizzo di gruppo -> nodo nella treeview ets
        /// \return true se ha avuto successo
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {
            // The cast throws if oggetto is not an element; attributes set here go onto the
            // caller's node and stay there even when the method later returns false.
            XmlElement app_node = (XmlElement)oggetto;
            XmlDocument app_doc = oggetto.OwnerDocument;

            CommunicationObject com_obj;
            // A null group, or one with no addresses, is skipped and writes no attribute; for
            // move, stop and value set only the first address is used.
            if (_move_group != null) {
                if(_move_group.groups.Count > 0) {
                    // internal_use selects the function type: T_HVAC_FANCOIL for internal use,
                    // value1byte otherwise; the stop group below follows the same rule.
                    if (_move_group.internal_use) com_obj = KnxGroupIntoCommObjExt(this, _move_group.groups[0].RawAddress, _move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.T_HVAC_FANCOIL, comm_objects, ets_coll, null, false);
                    else com_obj = KnxGroupIntoCommObjExt(this, _move_group.groups[0].RawAddress, _move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, null, false);

                    if (com_obj != null) app_node.SetAttribute("move_comm_obj", com_obj._index.ToString());
                    else return false;
                }
            }
            if (_stop_group != null) {
                if (_stop_group.groups.Count > 0) {
                    if (_stop_group.internal_use) com_obj = KnxGroupIntoCommObjExt(this, _stop_group.groups[0].RawAddress, _stop_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.T_HVAC_FANCOIL, comm_objects, ets_coll, null, false);
                    else com_obj = KnxGroupIntoCommObjExt(this, _stop_group.groups[0].RawAddress, _stop_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll, null, false);

                    if (com_obj != null) app_node.SetAttribute("stop_comm_obj", com_obj._index.ToString());
                    else return false;
                }
            }
            if (_value_set_group != null) {
                if (_value_set_group.groups.Count > 0) {
                    // The value set group maps to T_PERCENTAGE when internal and T_SCALING
                    // otherwise.
                    if (_value_set_group.internal_use) com_obj = KnxGroupIntoCommObjExt(this, _value_set_group.groups[0].RawAddress, _value_set_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.T_PERCENTAGE, comm_objects, ets_coll, null, false);
                    else com_obj = KnxGroupIntoCommObjExt(this, _value_set_group.groups[0].RawAddress, _value_set_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.T_SCALING, comm_objects, ets_coll, null, false);

                    if (com_obj != null) app_node.SetAttribute("value_comm_obj", com_obj._index.ToString());
                    else return false;
                }
            }
            if (_value_fb_group != null) {
                if (_value_fb_group.groups.Count > 0) {
                    // The last argument is true only when the feedback group has more than one
                    // address, so the first object is created knowing more addresses will join it.
                    com_obj = KnxGroupIntoCommObjExt(this, _value_fb_group.groups[0].RawAddress, _value_fb_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.T_SCALING_STATUS, comm_objects, ets_coll, null, _value_fb_group.groups.Count > 1);
                    if (com_obj != null) app_node.SetAttribute("value_fb_comm_obj", com_obj._index.ToString());
                    else return false;
                    // Each further feedback address is passed with com_obj as the existing object
                    // and must come back as that same object; e.g. with three addresses, j = 1 and
                    // j = 2 must both return com_obj, otherwise the method returns false.
                    for (int j = 1; j < _value_fb_group.groups.Count; j++) {
                        CommunicationObject new_co = KnxGroupIntoCommObjExt(this, _value_fb_group.groups[j].RawAddress, _value_fb_group.groups[j].ToString(), true, CommunicationObject.ObjFunctionType.T_SCALING_STATUS, comm_objects, ets_coll, com_obj, true);
                        if (new_co != com_obj) return false;
                    }

                }
            }

            return true;
        }

        private void UpdatePropertyGridVisibleItems() {
            this.propEditorRefresh();
        }

        public override bool HasKNXGroup(string knxGroup) {
            // Move and stop groups are dereferenced without a null check; value_set_group and
            // value_fb_group can be null after their setters and are checked first.
            if (this.move_group.hasKNXGroup(knxGroup)) return true;
                else if (this.stop_group.hasKNXGroup(knxGroup)) return true;
                    else if (this.value_set_group != null && this.value_set_group.hasKNXGroup(knxGroup)) return true;
                        else if (this.value_fb_group != null && this.value_fb_group.hasKNXGroup(knxGroup)) return true;
            // Groups are checked in the order move, stop, value set, feedback, and the first match
            // returns true.
            return false;
        }


        /// <summary>
        /// [ConfigParam] [UIi18] Gruppo di comando movimento via KNX
        /// </summary>
        [PropertyOrderAttribute(30)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup move_group {
            get { return this._move_group; }
            set {
                // A null value is ignored, so move_group keeps its previous group and attribute;
                // stop_group behaves the same way.
                if (value != null) {
                    this._move_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_move_group", value.ToString());
                    // Assigning a move group re-derives the label from ETS only while
                    // _label_already_set is false, so a label that has already been set is not
                    // overwritten.
                    if (!this._label_already_set) this.SetLabelFromETS();
                }
            }
        }

        /// <summary>
        /// [ConfigParam] [UIi18] Gruppo di comando stop via KNX
        /// </summary>
        [PropertyOrderAttribute(31)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup stop_group {
            get { return this._stop_group; }
            set {
                if (value != null) {
                    this._stop_group = value;
                    ((XmlElement)my_node).SetAttribute("ETS_stop_group", value.ToString());
                }
            }
        }

        /// <summary>
        /// [ConfigParam] [UIi18] Gruppo di comando valore via KNX
        /// </summary>
        [PropertyOrderAttribute(32)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup value_set_group {
            get { return this._value_set_group; }
            set {
                // Unlike move and stop, null is stored here and written as an empty attribute; the
                // value feedback setter below does the same.
                this._value_set_group = value;
                if (value != null) {
                    ((XmlElement)my_node).SetAttribute("ETS_value_set_group", value.ToString());
                } else {
                    ((XmlElement)my_node).SetAttribute("ETS_value_set_group", "");
                }
            }
        }

        /// <summary>
        /// [ConfigParam] [UIi18] Gruppo di feedback valore via KNX
        /// </summary>
        [PropertyOrderAttribute(33)]
        [Editor(typeof(KnxReadGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup value_fb_group {
            get { return this._value_fb_group; }
            set {
                this._value_fb_group = value;
                if (value != null) {
                    ((XmlElement)my_node).SetAttribute("ETS_value_fb_group", value.ToString());
                } else {
                    ((XmlElement)my_node).SetAttribute("ETS_value_fb_group", "");
                }
            }
        }


        /// <summary>
        /// [ConfigParam] Da attivare se si vuol invertire il segno dei comandi di comando e valore
        /// </summary>
        [Browsable(true)]
        [PropertyOrderAttribute(40)]
        public bool inverted {
            get { return _inverted; }
            set {
                // The field is updated before the attribute, and the attribute text is the form
                // init parses when the node is loaded again.
                this._inverted = value;
                ((XmlElement)my_node).SetAttribute("inverted", value.ToString());
            }
        }

    }
}

/*
 * Models a load-management component whose configuration lives in an XML node: power thresholds,
 * KNX group addresses, timing values and a list of loads. init reads each attribute, writes
 * defaults back for several missing ones, converts legacy actual-power attributes, and builds one
 * SysLoadModuleLoad per load element. Each property setter writes its change straight back to
 * my_node. generateCommunicationObj adds communication objects to a shared list, records their
 * indices as attributes and rewrites the loads child for the server. The two status objects are
 * cleared there, so generateCommunicationObjForStatus must create them again before
 * generateCommunicationObjPost records their indices.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing.Design;
using Utils;

namespace sysComponents
{
    [UIComponentPriority(10, 10, true, true)]
    public class SysLoadModule : SysGenericObj
    {

        /// <summary>
        /// Resource type of this component; the same resource class supplies the status and command
        /// labels used in generateStatusDescs and generateCommandDescs.
        /// </summary>
        public System.Type LocalResource = typeof(sysComponents.Resources.SysLoadModule);

        /// <summary>
        /// Threshold values set by init (defaults 3000 and 2700) and kept in step with the
        /// max_power and alert_power attributes by the property setters.
        /// </summary>
        private double _max_power;
        private double _alert_power;

        /// <summary>
        /// Picks the function type given to the actual-power communication objects in
        /// generateCommunicationObj; Float has no case there, so the default leaves f_control.
        /// </summary>
        private SysLogValueType _val_type = SysLogValueType.Float;

        /// <summary>
        /// Built in init from whole seconds; the setters write them back as TotalSeconds, so 5
        /// minutes is stored as "300".
        /// </summary>
        private TimeSpan _time_before_reconnection;
        private TimeSpan _time_before_disconnection;
        private TimeSpan _time_between_load_detach;

        /// <summary>
        /// Write group for the alert output, plus three read groups; after init none of them is
        /// null, because a missing attribute gives an empty group.
        /// </summary>
        private KnxWriteGroup _knx_group_alert;
        private KnxReadGroup _knx_actual_power;
        private KnxReadGroup _knx_alert_power;
        private KnxReadGroup _knx_max_power;

        /// <summary>
        /// Status communication objects, created on demand by generateCommunicationObjForStatus and
        /// set back to null at the start of each generateCommunicationObj run.
        /// </summary>
        private CommunicationObject _alert_power_comm_obj;
        private CommunicationObject _max_power_comm_obj;

        /// <summary>
        /// Replaced by a new object on every generateCommunicationObj run; outside the main project
        /// init restores only its index from the main_comm_object attribute.
        /// </summary>
        public CommunicationObject _main_comm_object;

        private List<SysLoadModuleLoad> _loads;

        /// <summary>
        /// The list starts empty so that loads is never null, even before init runs.
        /// </summary>
        public SysLoadModule() : base()
        {
            _loads = new List<SysLoadModuleLoad>();
        }

        /// <summary>
        /// Adds nothing to the base behaviour when the component is selected.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Reads the configuration in a fixed order and ends by generating statuses and commands,
        /// once every field and load is set.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // The default applies first; if the attribute exists, a comma is replaced with the
            // invariant decimal point ("3000,5" parses as 3000.5). Text that TryParse rejects sets
            // the field to 0. When the attribute is missing, the default is written back so the
            // node always carries it.
            _max_power = 3000.0;
            if (XmlCfg.Attributes["max_power"] != null)
            {
                double.TryParse(XmlCfg.Attributes["max_power"].Value.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), NumberStyles.Any, CultureInfo.InvariantCulture, out _max_power);
            }
            else
            {
                ((XmlElement)XmlCfg).SetAttribute("max_power", this._max_power.ToString());
            }

            // Same parsing and default write-back as max_power, with a default of 2700.
            _alert_power = 2700.0;
            if (XmlCfg.Attributes["alert_power"] != null)
            {
                double.TryParse(XmlCfg.Attributes["alert_power"].Value.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), NumberStyles.Any, CultureInfo.InvariantCulture, out _alert_power);
            }
            else
            {
                ((XmlElement)XmlCfg).SetAttribute("alert_power", this._alert_power.ToString());
            }

            // Legacy attributes are read and then removed from the node, even when
            // knx_actual_power is also present, so they are dropped on the next save.
            string knx_actual_power_2Byte = null;
            string knx_actual_power_4Byte = null;
            if (XmlCfg.Attributes["knx_actual_power_2Byte"] != null)
            {
                knx_actual_power_2Byte = XmlCfg.Attributes["knx_actual_power_2Byte"].Value;
                ((XmlElement)XmlCfg).RemoveAttribute("knx_actual_power_2Byte");
            }
            if (XmlCfg.Attributes["knx_actual_power_4Byte"] != null)
            {
                knx_actual_power_4Byte = XmlCfg.Attributes["knx_actual_power_4Byte"].Value;
                ((XmlElement)XmlCfg).RemoveAttribute("knx_actual_power_4Byte");
            }

            // Precedence: knx_actual_power, then the 2-byte legacy value, then the 4-byte one,
            // then an empty group.
            if (XmlCfg.Attributes["knx_actual_power"] != null)
            {
                this._knx_actual_power = new KnxReadGroup(true, XmlCfg.Attributes["knx_actual_power"].Value);
            }
            else
            {
                // Whichever source wins is written as knx_actual_power, so the next load finds the
                // attribute directly and skips the legacy path.
                if (knx_actual_power_2Byte != null)
                    this._knx_actual_power = new KnxReadGroup(true, knx_actual_power_2Byte);
                else if (knx_actual_power_4Byte != null)
                    this._knx_actual_power = new KnxReadGroup(true, knx_actual_power_4Byte);
                else 
                    this._knx_actual_power = new KnxReadGroup(true);
                ((XmlElement)XmlCfg).SetAttribute("knx_actual_power", this._knx_actual_power.ToString());

            }

            // Unlike the actual-power group, a missing alert or max power attribute gives an empty
            // group that is not written back.
            if (XmlCfg.Attributes["knx_alert_power"] != null)
            {
                this._knx_alert_power = new KnxReadGroup(true, XmlCfg.Attributes["knx_alert_power"].Value);
            }
            else
            {
                this._knx_alert_power = new KnxReadGroup(true);
            }

            if (XmlCfg.Attributes["knx_max_power"] != null)
            {
                this._knx_max_power = new KnxReadGroup(true, XmlCfg.Attributes["knx_max_power"].Value);
            }
            else
            {
                this._knx_max_power = new KnxReadGroup(true);
            }

            // Stored as the integer value of the enum; Int32.Parse throws on non-numeric text, and
            // a missing attribute keeps Float.
            if (XmlCfg.Attributes["val_type"] != null)
            {
                _val_type = (SysLogValueType)System.Int32.Parse(XmlCfg.Attributes["val_type"].Value);
            }

            // The alert output group follows the same rule: present attribute parsed, otherwise an
            // empty group that is not written back.
            if (XmlCfg.Attributes["knx_group_alert"] != null)
            {
                this._knx_group_alert = new KnxWriteGroup(true, XmlCfg.Attributes["knx_group_alert"].Value);
            }
            else
            {
                this._knx_group_alert = new KnxWriteGroup(true);
            }

            // Defaults are 30, 300 and 15 seconds and are written back when missing; text that is
            // not a whole number makes TryParse leave 0.
            int time_before_disconnection = 30;
            if (XmlCfg.Attributes["time_before_disconnection"] != null)
            {
                int.TryParse(XmlCfg.Attributes["time_before_disconnection"].Value, out time_before_disconnection);
            }
            else
            {
                ((XmlElement)XmlCfg).SetAttribute("time_before_disconnection", time_before_disconnection.ToString());
            }

            int time_before_reconnection = 300;
            if (XmlCfg.Attributes["time_before_reconnection"] != null)
            {
                int.TryParse(XmlCfg.Attributes["time_before_reconnection"].Value, out time_before_reconnection);
            }
            else
            {
                ((XmlElement)XmlCfg).SetAttribute("time_before_reconnection", time_before_reconnection.ToString());
            }

            int time_between_load_detach = 15;
            if (XmlCfg.Attributes["time_between_load_detach"] != null)
            {
                int.TryParse(XmlCfg.Attributes["time_between_load_detach"].Value, out time_between_load_detach);
            }
            else
            {
                ((XmlElement)XmlCfg).SetAttribute("time_between_load_detach", time_between_load_detach.ToString());
            }

            // Seconds become TimeSpans, for example 300 gives 00:05:00.
            this._time_before_disconnection = new TimeSpan(0, 0, time_before_disconnection);
            this._time_before_reconnection = new TimeSpan(0, 0, time_before_reconnection);
            this._time_between_load_detach = new TimeSpan(0, 0, time_between_load_detach);

            // Only children named "load" under the loads element are used; other child names are
            // skipped. Each one is appended to the list in document order.
            XmlNode loadNodeContainer = XmlCfg["loads"];
            if (loadNodeContainer != null)
            {
                foreach (XmlNode loadElem in loadNodeContainer.ChildNodes)
                {
                    if (loadElem.Name == "load")
                    {
                        SysLoadModuleLoad load_model = new SysLoadModuleLoad();
                        load_model.init(loadElem);
                        _loads.Add(load_model);
                    }
                }
            }

            // Outside the main project, the index alone is restored, and only when
            // GetAttributeAsInt reports success, so later code can refer to the object the main
            // project allocated.
            if (!this.is_main_project)
            {
                int main_comm_index = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_index, -1))
                {
                    this._main_comm_object = new CommunicationObject();
                    this._main_comm_object._index = main_comm_index;
                }
            }

            this.generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Creates each status object at most once per generation; a second call with the same name
        /// returns the same instance without adding again. The index is the position returned by
        /// ArrayList.Add: with 5 entries already present, the new object gets index 5. The names
        /// match the strings passed in generateStatusDescs; any other name returns null.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(string comm_obj_name, ArrayList comm_objects, Hashtable ets_coll)
        {

            switch (comm_obj_name)
            {
                case "_alert_power_comm_obj":
                    if (_alert_power_comm_obj == null)
                    {
                        _alert_power_comm_obj = new CommunicationObject();
                        _alert_power_comm_obj._type = CommunicationObject.ObjType.t_data4;
                        _alert_power_comm_obj._index = comm_objects.Add(_alert_power_comm_obj);
                    }
                    return _alert_power_comm_obj;
                case "_max_power_comm_obj":
                    if (_max_power_comm_obj == null)
                    {
                        _max_power_comm_obj = new CommunicationObject();
                        _max_power_comm_obj._type = CommunicationObject.ObjType.t_data4;
                        _max_power_comm_obj._index = comm_objects.Add(_max_power_comm_obj);
                    }
                    return _max_power_comm_obj;
            }
            return null;
        }

        /// <summary>
        /// Allocates the main object first, then objects for the power groups and the load feedback
        /// groups, and finally rebuilds the loads child of the node. It returns false as soon as a
        /// load's feedback group cannot be placed. In that case objects already added stay in
        /// comm_objects and the loads child is left unchanged.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement node_elem = (XmlElement)oggetto;
            XmlDocument owner_doc = oggetto.OwnerDocument;

            // Clearing these makes generateCommunicationObjForStatus add fresh objects to this
            // run's list instead of reusing indices from an earlier one.
            this._alert_power_comm_obj = null;
            this._max_power_comm_obj = null;

            // The main object always takes the next free index, and that index is saved as
            // main_comm_object, which init reads back.
            this._main_comm_object = new CommunicationObject();
            this._main_comm_object._type = CommunicationObject.ObjType.t_data4;
            this._main_comm_object._index = comm_objects.Add(this._main_comm_object);
            node_elem.SetAttribute("main_comm_object", this._main_comm_object._index.ToString());

            CommunicationObject obj = null;
            // This one value is also used below for the alert and max power groups. If the
            // actual-power group is empty, those groups get f_control.
            CommunicationObject.ObjFunctionType types = CommunicationObject.ObjFunctionType.f_control;
            if (this._knx_actual_power != null && this._knx_actual_power.groups.Count > 0)
            {
                // Float and any value without a case keep f_control.
                switch (_val_type)
                {
                    case SysLogValueType.INT:
                        types = CommunicationObject.ObjFunctionType.f_control_0;
                        break;
                    case SysLogValueType.LONG:
                        types = CommunicationObject.ObjFunctionType.f_control_1;
                        break;
                    case SysLogValueType.PERCENTAGE:
                        types = CommunicationObject.ObjFunctionType.f_hprotsp;
                        break;
                    case SysLogValueType.UNSIGNED:
                        types = CommunicationObject.ObjFunctionType.f_temp;
                        break;
                    case SysLogValueType.DEWPOINT:
                        types = CommunicationObject.ObjFunctionType.f_hardness;
                        break;
                    case SysLogValueType.CONCENTRATION:
                        types = CommunicationObject.ObjFunctionType.f_illuminance;
                        break;
                    case SysLogValueType.ENERGY:
                        types = CommunicationObject.ObjFunctionType.f_speedlinear;
                        break;
                    case SysLogValueType.ELECTRICCURRENT:
                        types = CommunicationObject.ObjFunctionType.f_heatloadm3;
                        break;
                    case SysLogValueType.VOLUME:
                        types = CommunicationObject.ObjFunctionType.f_volume;
                        break;
                    case SysLogValueType.String:
                        types = CommunicationObject.ObjFunctionType.f_hours;
                        break;
                }


                // The first group is passed with no existing object. The last argument is true
                // only when more groups follow. The returned object's index is saved as
                // power_comm_obj.
                obj = GenericComponent.KnxGroupIntoCommObjExt(this, 
                    this._knx_actual_power.groups[0].RawAddress, 
                    this._knx_actual_power.groups[0].ToString(), 
                    true, 
                    types, 
                    comm_objects, 
                    ets_coll, 
                    null, this._knx_actual_power.groups.Count > 1);
                if (obj != null)
                {
                    node_elem.SetAttribute("power_comm_obj", obj._index.ToString());
                }
                // Each further group is passed the first group's object as the object to join; the
                // return value is not checked here.
                for (int i = 1; i < this._knx_actual_power.groups.Count; i++)
                {
                    GenericComponent.KnxGroupIntoCommObjExt(this,
                        this._knx_actual_power.groups[i].RawAddress,
                        this._knx_actual_power.groups[i].ToString(),
                        true,
                        types,
                        comm_objects,
                        ets_coll,
                        obj, true);
                }
            }
            // Same first-group and extra-group pattern for the alert power group; obj is reused,
            // so it now refers to the alert object.
            if (this._knx_alert_power != null && this._knx_alert_power.groups.Count > 0)
            {
                obj = GenericComponent.KnxGroupIntoCommObjExt(this,
                    this._knx_alert_power.groups[0].RawAddress,
                    this._knx_alert_power.groups[0].ToString(),
                    true,
                    types,
                    comm_objects,
                    ets_coll,
                    null, this._knx_alert_power.groups.Count > 1);
                if (obj != null)
                {
                    node_elem.SetAttribute("knx_alert_power_comm_obj", obj._index.ToString());
                }
                for (int i = 1; i < this._knx_alert_power.groups.Count; i++)
                {
                    GenericComponent.KnxGroupIntoCommObjExt(this,
                        this._knx_alert_power.groups[i].RawAddress,
                        this._knx_alert_power.groups[i].ToString(),
                        true,
                        types,
                        comm_objects,
                        ets_coll,
                        obj, true);
                }
            }
            // Same pattern for the max power group, recorded as knx_max_power_comm_obj.
            if (this._knx_max_power != null && this._knx_max_power.groups.Count > 0)
            {
                obj = GenericComponent.KnxGroupIntoCommObjExt(this,
                    this._knx_max_power.groups[0].RawAddress,
                    this._knx_max_power.groups[0].ToString(),
                    true,
                    types,
                    comm_objects,
                    ets_coll,
                    null, this._knx_max_power.groups.Count > 1);
                if (obj != null)
                {
                    node_elem.SetAttribute("knx_max_power_comm_obj", obj._index.ToString());
                }
                for (int i = 1; i < this._knx_max_power.groups.Count; i++)
                {
                    GenericComponent.KnxGroupIntoCommObjExt(this,
                        this._knx_max_power.groups[i].RawAddress,
                        this._knx_max_power.groups[i].ToString(),
                        true,
                        types,
                        comm_objects,
                        ets_coll,
                        obj, true);
                }
            }

            // Loads with an empty feedback group get no status object; _status_comm_obj then keeps
            // whatever it held before.
            foreach (SysLoadModuleLoad load in _loads)
            {
                if (load.knx_fb_group != null && load.knx_fb_group.groups.Count > 0)
                {
                    CommunicationObject status_comm_obj = GenericComponent.KnxGroupIntoCommObjExt(this,
                        load.knx_fb_group.groups[0].RawAddress,
                        load.knx_fb_group.groups[0].ToString(),
                        true,
                        CommunicationObject.ObjFunctionType.f_lightstate,
                        comm_objects,
                        ets_coll,
                        null, load.knx_fb_group.groups.Count > 1);
                    // A null result stops the whole generation with false.
                    if (status_comm_obj != null)
                    {
                        load._status_comm_obj = status_comm_obj;
                    }
                    else
                    {
                        return false;
                    }
                    for (int i = 1; i < load.knx_fb_group.groups.Count; i++)
                    {
                        CommunicationObject o_load = GenericComponent.KnxGroupIntoCommObjExt(this,
                            load.knx_fb_group.groups[i].RawAddress,
                            load.knx_fb_group.groups[i].ToString(),
                            true,
                            CommunicationObject.ObjFunctionType.f_lightstate,
                            comm_objects,
                            ets_coll,
                            load._status_comm_obj, true);
                        // Every extra feedback group must resolve to the load's first object; any
                        // other result stops the generation with false.
                        if (o_load != load._status_comm_obj)
                        {
                            return false;
                        }
                    }                        
                }
            }

            //Server loads management
            XmlNode loads_node = oggetto["loads"];
            // The loads child is created if absent. RemoveAll then clears both its children and
            // its attributes before the load elements are written again.
            if (loads_node == null)
            {
                loads_node = owner_doc.CreateElement("loads");
                oggetto.AppendChild(loads_node);
            }
            loads_node.RemoveAll();

            // updateNodeForServer writes the same data as the editor plus each load's
            // status_comm_obj index.
            foreach (SysLoadModuleLoad load in _loads)
            {
                XmlElement load_node = owner_doc.CreateElement("load");
                load.updateNodeForServer(ref load_node);

                loads_node.AppendChild(load_node);
            }

            // Reached only when every load's feedback groups were placed.
            return true;
        }

        /// <summary>
        /// Must run after generateCommunicationObjForStatus has had its chance; an object left null
        /// writes nothing, so an attribute from an earlier run stays as it was.
        /// </summary>
        public bool generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement node_elem = (XmlElement)oggetto;

            if (this._alert_power_comm_obj != null)
            {
                node_elem.SetAttribute("alert_power_comm_obj", this._alert_power_comm_obj._index.ToString());
            }

            if (this._max_power_comm_obj != null)
            {
                node_elem.SetAttribute("max_power_comm_obj", this._max_power_comm_obj._index.ToString());
            }

            return true;
        }

        /// <summary>
        /// Existing descriptors for this html name and index are removed first, so calling this
        /// again replaces them rather than adding duplicates.
        /// </summary>
        public override void generateStatusDescs()
        {

            removeStatusDescs();
            string html_obj_name = getHtmlName();

            // The trailing name is the same string generateCommunicationObjForStatus switches on,
            // which ties this status to _alert_power_comm_obj.
            GenericStatusDesc status_elem = new GenericStatusDesc(
                "getAlertPower",
                "Load Module - " + name + "-Get the current alert power level",
                GenericStatusDesc.GenericStatusDescType.t_data,
                1, new string[] { sysComponents.Resources.SysLoadModule.alert_power_status },
                html_obj_name, this.index, this,
                1, "_alert_power_comm_obj");
            addStatusToSystem(status_elem);

            // Tied to _max_power_comm_obj the same way, with 2 in place of 1 before the name.
            status_elem = new GenericStatusDesc(
                "getMaxPower",
                "Load Module - " + name + "-Get the current maximum power level",
                GenericStatusDesc.GenericStatusDescType.t_data,
                1, new string[] { sysComponents.Resources.SysLoadModule.max_power_status },
                html_obj_name, this.index, this,
                2, "_max_power_comm_obj");
            addStatusToSystem(status_elem);

        }

        /// <summary>
        /// Removes old descriptors first, then registers two commands, each with one parameter. The
        /// second call passes one more trailing argument than the first.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();
            string html_obj_name = getHtmlName();

            GenericCommandDesc command_elem1 = new GenericCommandDesc(
                "setAlertPower",
                this.name + "-" + sysComponents.Resources.SysLoadModule.setAlertPower,
                1, new string[] { sysComponents.Resources.SysLoadModule.alert_power_from_cmd }, new String[] { "alert_power_from_cmd" },
                html_obj_name, this.index, this,
                701, 10, 0);

            command_elem1.addCommandToSystem();

            GenericCommandDesc command_elem2 = new GenericCommandDesc(
                "setMaxPower",
                this.name + "-" + sysComponents.Resources.SysLoadModule.setMaxPower,
                1, new string[] { sysComponents.Resources.SysLoadModule.max_power_from_cmd }, new String[] { "max_power_from_cmd" },
                html_obj_name, this.index, this,
                702, 10, 0, 1);

            command_elem2.addCommandToSystem();

        }

        /// <summary>
        /// Removal matches on html name and index, so both must still have the values used when the
        /// descriptors were added.
        /// </summary>
        public override void removeCommandDescs()
        {
            String html_obj_name = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_obj_name, this.index);
        }

        /// <summary>
        /// Same matching rule as for commands, applied to status descriptors.
        /// </summary>
        public override void removeStatusDescs()
        {
            String html_obj_name = getHtmlName();
            removeStatusFromSystemByObjectHtmlNameAndIndex(html_obj_name, this.index);
        }

        /// <summary>
        /// This component writes nothing extra to the element and always reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Returns true on the first match, checking the module's four groups and then each load's
        /// output and feedback groups. It reads the groups through the properties, which hold
        /// non-null groups after init unless a setter stored null.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (knx_actual_power.hasKNXGroup(knxGroup))
                return true;
            if (knx_group_alert.hasKNXGroup(knxGroup))
                return true;
            if (this._knx_alert_power.hasKNXGroup(knxGroup))
                return true;
            if (this._knx_max_power.hasKNXGroup(knxGroup))
                return true;
            foreach (SysLoadModuleLoad loadModuleLoad in this.loads)
            {
                if (loadModuleLoad.knx_group.hasKNXGroup(knxGroup))
                    return true;
                if (loadModuleLoad.knx_fb_group.hasKNXGroup(knxGroup))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The value is written with the invariant culture, which the comma-to-point parsing in
        /// init reads back.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(11)]
        public double max_power
        {
            get
            {
                return this._max_power;
            }
            set
            {
                this._max_power = value;
                ((XmlElement)this.my_node).SetAttribute("max_power", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Written with the invariant culture, like max_power.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(12)]
        public double alert_power
        {
            get
            {
                return this._alert_power;
            }
            set
            {
                this._alert_power = value;
                ((XmlElement)this.my_node).SetAttribute("alert_power", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Persisted as the enum's integer value, the form init parses with Int32.Parse.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysLogValueType val_type
        {
            get { return this._val_type; }
            set
            {
                this._val_type = value;
                ((XmlElement)this.my_node).SetAttribute("val_type", ((int)value).ToString());
            }
        }

        /// <summary>
        /// A null group writes an empty attribute rather than removing it.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(13)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_actual_power
        {
            get
            {
                return this._knx_actual_power;
            }
            set
            {
                this._knx_actual_power = value;
                if (value != null)
                    ((XmlElement)this.my_node).SetAttribute("knx_actual_power", value.ToString());
                else
                    ((XmlElement)this.my_node).SetAttribute("knx_actual_power", "");
            }
        }

        /// <summary>
        /// Same write-back rule as knx_actual_power, for the alert power group.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(14)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_alert_power
        {
            get
            {
                return this._knx_alert_power;
            }
            set
            {
                this._knx_alert_power = value;
                if (value != null)
                    ((XmlElement)this.my_node).SetAttribute("knx_alert_power", value.ToString());
                else
                    ((XmlElement)this.my_node).SetAttribute("knx_alert_power", "");
            }
        }

        /// <summary>
        /// Same write-back rule, for the max power group.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(15)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_max_power
        {
            get
            {
                return this._knx_max_power;
            }
            set
            {
                this._knx_max_power = value;
                if (value != null)
                    ((XmlElement)this.my_node).SetAttribute("knx_max_power", value.ToString());
                else
                    ((XmlElement)this.my_node).SetAttribute("knx_max_power", "");
            }
        }

        /// <summary>
        /// Same write-back rule, for the alert output group.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(16)]
        public KnxWriteGroup knx_group_alert
        {
            get
            {
                return this._knx_group_alert;
            }
            set
            {
                this._knx_group_alert = value;
                if (value != null)
                    ((XmlElement)this.my_node).SetAttribute("knx_group_alert", value.ToString());
                else
                    ((XmlElement)this.my_node).SetAttribute("knx_group_alert", "");
            }
        }

        /// <summary>
        /// Whole seconds written here read back exactly in init; a fractional value such as 90.5 is
        /// not accepted by init's int.TryParse.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(20)]
        public TimeSpan time_before_reconnection
        {
            get
            {
                return this._time_before_reconnection;
            }
            set
            {
                this._time_before_reconnection = value;
                ((XmlElement)this.my_node).SetAttribute("time_before_reconnection", value.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// Same seconds write-back as time_before_reconnection.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(21)]
        public TimeSpan time_before_disconnection
        {
            get
            {
                return this._time_before_disconnection;
            }
            set
            {
                this._time_before_disconnection = value;
                ((XmlElement)this.my_node).SetAttribute("time_before_disconnection", value.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// Same seconds write-back as time_before_reconnection.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        [PropertyOrder(22)]
        public TimeSpan time_between_load_detach
        {
            get
            {
                return this._time_between_load_detach;
            }
            set
            {
                this._time_between_load_detach = value;
                ((XmlElement)this.my_node).SetAttribute("time_between_load_detach", value.TotalSeconds.ToString());
            }
        }

        /// <summary>
        /// Replacing the list rebuilds the loads child of my_node from the new loads, using
        /// updateNode, which leaves out status_comm_obj. If my_node is null, only the list changes.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysLoadsCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(50)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysLoadModuleLoad> loads
        {
            get { return this._loads; }
            set 
            { 
                this._loads = value;

                if (my_node != null)
                {
                    XmlDocument owner_doc = my_node.OwnerDocument;

                    XmlNode loads_node = my_node["loads"];
                    if (loads_node == null)
                    {
                        loads_node = owner_doc.CreateElement("loads");
                        my_node.AppendChild(loads_node);
                    }
                    // RemoveAll drops every old load element and any attribute of the loads
                    // element before the new loads are written.
                    loads_node.RemoveAll();

                    foreach (SysLoadModuleLoad load in value)
                    {
                        XmlElement load_node = owner_doc.CreateElement("load");
                        load.updateNode(ref load_node);

                        loads_node.AppendChild(load_node);
                    }
                }
            }
        }

    }

    /// <summary>
    /// One switchable load: an output write group, a feedback read group, an inverted-logic flag, a
    /// label and an index. After generation it also holds the status object built from its feedback
    /// group.
    /// </summary>
    public class SysLoadModuleLoad : CollectibleObject
    {
        private int _index;
        public string _name;
        private KnxWriteGroup _knx_group;
        private KnxReadGroup _knx_fb_group;

        private bool _inverted_logic;

        public CommunicationObject _status_comm_obj;

        /// <summary>
        /// Name given to a new load, taken from the load's resource class.
        /// </summary>
        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysLoadModuleLoad.default_name;
        }

        /// <summary>
        /// Both groups start empty so a load created from the collection editor has non-null groups
        /// before init is called.
        /// </summary>
        public SysLoadModuleLoad() : base()
        {
            this._knx_group = new KnxWriteGroup(true);
            this._knx_fb_group = new KnxReadGroup(true);
        }

        /// <summary>
        /// Index is required: GetAttribute returns an empty string for a missing attribute, and
        /// int.Parse then throws. inverted_logic is true only for "1" or a case-insensitive "true";
        /// "yes" gives false.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement node_elem = (XmlElement)node;
            this._name = node_elem.GetAttribute("label");
            this._index = int.Parse(node_elem.GetAttribute("index"));
            this._inverted_logic = false;

            if (node.Attributes["inverted_logic"] != null)
            {
                string inv_log_str = node.Attributes["inverted_logic"].Value;
                _inverted_logic = (inv_log_str == "1" || inv_log_str.ToLower() == true.ToString().ToLower());
            }

            // Missing group attributes give empty groups, so knx_group and knx_fb_group are not
            // null after init.
            if (node.Attributes["knx_group"] != null)
            {
                this._knx_group = new KnxWriteGroup(true, node.Attributes["knx_group"].Value);
            }
            else
            {
                this._knx_group = new KnxWriteGroup(true);
            }
            if (node.Attributes["knx_fb_group"] != null)
            {
                this._knx_fb_group = new KnxReadGroup(true, node_elem.GetAttribute("knx_fb_group").ToString());
            }
            else
            {
                this._knx_fb_group = new KnxReadGroup(true);
            }
        }

        /// <summary>
        /// Writes label, index, the flag as "1" or "0", and both groups; a null group has its
        /// attribute skipped, not cleared.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", this._name);
            node.SetAttribute("index", this._index.ToString());
            node.SetAttribute("inverted_logic", (_inverted_logic ? "1" : "0"));

            if (this._knx_group != null)
            {
                node.SetAttribute("knx_group", this._knx_group.ToString());
            }
            if (this._knx_fb_group != null)
            {
                node.SetAttribute("knx_fb_group", this._knx_fb_group.ToString());
            }
        }

        /// <summary>
        /// Adds the index of the status object assigned in generateCommunicationObj; loads without
        /// one get no status_comm_obj attribute.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            updateNode(ref node);

            if (this._status_comm_obj != null)
            {
                node.SetAttribute("status_comm_obj", this._status_comm_obj._index.ToString());
            }
        }

        /// <summary>
        /// Hides the base Clone only to return the base copy typed as SysLoadModuleLoad.
        /// </summary>
        public new SysLoadModuleLoad Clone()
        {
            return (SysLoadModuleLoad)base.Clone();
        }

        /// <summary>
        /// Not shown in the property grid; updateNode writes it as the index attribute that init
        /// requires.
        /// </summary>
        [Browsable(false)]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        [Browsable(true)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        [Browsable(true)]
        [PropertyOrder(39)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool inverted_logic
        {
            get { return this._inverted_logic; }
            set { this._inverted_logic = value; }
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup knx_group
        {
            get { return this._knx_group; }
            set { this._knx_group = value; }
        }

        [Browsable(true)]
        [PropertyOrder(41)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_fb_group
        {
            get { return this._knx_fb_group; }
            set { this._knx_fb_group = value; }
        }
    }

    
}

/*
 * Holds a configuration object with three collections (lights, automations and heating entries),
 * loads them from and saves them to the project XML, maps their KNX group addresses onto
 * communication objects, and registers a fixed set of command descriptors. Each nested item class
 * parses its own element in init, writes it back in updateNode, and adds communication-object
 * indices in updateNodeForServer. Its updateProperties shows or hides its KNX group rows in the
 * property grid. The outer class keeps the items in dictionaries keyed by item index, and three
 * modal editors let users edit clones and hand back a new dictionary. generateCommunicationObj
 * must run before generateCommunicationObjPost, which writes the indices the former assigns.
 */
using commComponents;

using commComponents.GlobalizedPropertyGrid;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Resources;
using Utils;
using commComponents.CustomAttributes;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;

namespace sysComponents
{
    [UIComponentPriority(10, 10, 10, true, true)]
    public partial class SysGatewayDuoTecno : SysGenericObj
    {
        #region Strutture ausiliarie
        /// <summary>
        /// One light entry. Its private fields are filled from XML by init and written back by
        /// updateNode. Its public CommunicationObject fields are never read from XML: only the
        /// outer generateCommunicationObj assigns them, and only updateNodeForServer writes their
        /// indices out.
        /// </summary>
        public class SysGatewayDuoTecnoLight : CollectibleObject
        {
            // tag xml
            string _name;
            /// <summary>
            /// Key of this light in the outer _lights dictionary and in the dictionary EditValue
            /// rebuilds, so two lights with the same index cannot coexist there.
            /// </summary>
            int _index;
            /// <summary>
            /// _node_address and _unit_address stay 0 when init finds no attribute, but updateNode
            /// always writes them, so an element loaded without node or unit is saved back with
            /// node="0" and unit="0".
            /// </summary>
            int _node_address;
            int _unit_address;
            /// <summary>
            /// Saved to XML as its integer value, so on_off is 0 and dimmer is 1. Only dimmer makes
            /// updateProperties show the value and dimming rows and makes generateCommunicationObj
            /// build objects for those groups.
            /// </summary>
            public enum SysGatewayDuoTecnoLightType
            {
                on_off,
                dimmer
            }
            /// <summary>
            /// Defaults to on_off (0) when the XML has no usable light_type attribute.
            /// </summary>
            SysGatewayDuoTecnoLightType _light_type;
            /// <summary>
            /// When false, updateProperties hides all five group rows and generateCommunicationObj
            /// gives this light only its UI communication object, although the groups are still
            /// saved and searched.
            /// </summary>
            bool _use_gateway;
            /// <summary>
            /// Of the five groups, only the three KnxReadGroup ones (on/off, value, dimming) are
            /// turned into communication objects by generateCommunicationObj; the two KnxWriteGroup
            /// feedback groups are only saved, loaded and searched by HasKNXGroup.
            /// </summary>
            KnxReadGroup _knx_on_off_group;
            KnxWriteGroup _knx_on_off_fb_group;
            KnxReadGroup _knx_value_group;
            KnxWriteGroup _knx_value_fb_group;
            KnxReadGroup _knx_dimm_group;

            // tag not xml
            public bool used_in_ui;
            /// <summary>
            /// Set by generateCommunicationObj and read by updateNodeForServer for its _index.
            /// JsonIgnore keeps these references out of Json.NET output.
            /// </summary>
            [JsonIgnore] public CommunicationObject _ui_comm_obj;
            [JsonIgnore] public CommunicationObject _on_off_comm_obj;
            [JsonIgnore] public CommunicationObject _value_comm_obj;
            [JsonIgnore] public CommunicationObject _dimm_comm_obj;

            /// <summary>
            /// Localized default name taken from the light resources, so the text follows the
            /// current UI culture.
            /// </summary>
            public override string GetDefaultName()
            {
                return Resources.SysGatewayDuoTecnoLight.default_name;
            }

            /// <summary>
            /// Every group starts as a non-null empty default. A light created in the collection
            /// editor before any init can therefore be shown, saved and searched without null
            /// groups.
            /// </summary>
            public SysGatewayDuoTecnoLight()
            {
                _knx_on_off_group = new KnxReadGroup(true);
                _knx_on_off_fb_group = new KnxWriteGroup(true);
                _knx_value_group = new KnxReadGroup(true);
                _knx_value_fb_group = new KnxWriteGroup(true);
                _knx_dimm_group = new KnxReadGroup(true);
            }

            /// <summary>
            /// Parses one Light element. GetAttribute returns an empty string for a missing
            /// attribute, so node, unit and use_gateway keep their current values when absent. Each
            /// group is rebuilt either from its text or as a fresh default, so a second init never
            /// keeps groups from the first. Fields are set directly rather than through the
            /// setters, so grid visibility is not refreshed here.
            /// </summary>
            public void init(System.Xml.XmlNode node)
            {
                // The cast throws InvalidCastException for a non-element node. The outer init
                // passes only children named Light, which already excludes comment and whitespace
                // nodes.
                XmlElement elem = (XmlElement)node;
                _name = elem.GetAttribute("label");
                // index is required. A missing attribute yields an empty string, and Int32.Parse
                // then throws FormatException, which aborts the whole outer init. A value like
                // "abc" fails the same way.
                _index = Int32.Parse(elem.GetAttribute("index"));
                string tmp = elem.GetAttribute("node");
                if (!string.IsNullOrEmpty(tmp))
                {
                    // int.Parse throws on non-numeric text such as "n1". Only an empty or missing
                    // attribute is skipped.
                    _node_address = int.Parse(tmp);
                }
                tmp = elem.GetAttribute("unit");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _unit_address = int.Parse(elem.GetAttribute("unit"));
                }
                // Unlike the other numbers, light_type uses TryParse, so non-numeric text leaves
                // the field unchanged. A number outside the enum is cast as is: "5" stores value
                // 5, which is not dimmer, so updateProperties and generateCommunicationObj treat
                // it like on_off.
                XmlAttribute attr = elem.Attributes["light_type"];
                if (attr != null)
                {
                    int iTmp = 0;
                    if (int.TryParse(attr.Value, out iTmp))
                    {
                        _light_type = (SysGatewayDuoTecnoLightType)iTmp;
                    }
                }
                tmp = elem.GetAttribute("use_gateway");
                if (!string.IsNullOrEmpty(tmp))
                {
                    // Only "1" or bool.TrueString ("True") give true. Any other non-empty text,
                    // such as "0" or lowercase "true", gives false. updateNode writes "1" or "0",
                    // so its own output reads back correctly.
                    _use_gateway = (tmp == "1" || tmp == true.ToString() ? true : false);
                }
                // A present value goes to the parsing constructor. An empty or missing one
                // produces a fresh default, replacing whatever the constructor or an earlier init
                // left.
                tmp = elem.GetAttribute("knx_on_off_group");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _knx_on_off_group = new KnxReadGroup(true, tmp);
                }
                else
                {
                    _knx_on_off_group = new KnxReadGroup(true);
                }
                tmp = elem.GetAttribute("knx_on_off_fb_group");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _knx_on_off_fb_group = new KnxWriteGroup(true, tmp);
                }
                else
                {
                    _knx_on_off_fb_group = new KnxWriteGroup(true);
                }
                tmp = elem.GetAttribute("knx_value_group");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _knx_value_group = new KnxReadGroup(true, tmp);
                }
                else
                {
                    _knx_value_group = new KnxReadGroup(true);
                }
                tmp = elem.GetAttribute("knx_value_fb_group");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _knx_value_fb_group = new KnxWriteGroup(true, tmp);
                }
                else
                {
                    _knx_value_fb_group = new KnxWriteGroup(true);
                }
                tmp = elem.GetAttribute("knx_dimm_group");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _knx_dimm_group = new KnxReadGroup(true, tmp);
                }
                else
                {
                    _knx_dimm_group = new KnxReadGroup(true);
                }
            }

            /// <summary>
            /// Shows or hides the five group rows by writing, through reflection, the private field
            /// named by commonDefs.BrowsableField inside each property's BrowsableAttribute. Trace:
            /// gateway on with dimmer shows all five; gateway on with on_off shows only the two
            /// on/off rows; gateway off hides all five whatever the type. Renaming a property below
            /// makes pdc[...] return null and this method throw NullReferenceException.
            /// </summary>
            public void updateProperties()
            {
                // Property descriptors are looked up by the exact property names declared further
                // down, so those names and the strings here must change together.
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
                System.ComponentModel.BrowsableAttribute ba;
                if (_use_gateway)
                {
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_on_off_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                    // GetField returns null if BrowsableAttribute has no non-public instance field
                    // with that name, and SetValue would then throw. Each block below repeats this
                    // lookup for one property.
                    ba.GetType()
                        .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(ba, true);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_on_off_fb_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                    ba.GetType()
                        .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(ba, true);
                    // All three dimmer-only rows are set in both branches. Switching from dimmer
                    // to on_off therefore hides the rows a previous call showed.
                    if (_light_type == SysGatewayDuoTecnoLightType.dimmer)
                    {
                        ba =
                            (System.ComponentModel.BrowsableAttribute)
                                pdc["knx_value_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                        ba.GetType()
                            .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                            .SetValue(ba, true);
                        ba =
                            (System.ComponentModel.BrowsableAttribute)
                                pdc["knx_value_fb_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                        ba.GetType()
                            .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                            .SetValue(ba, true);
                        ba =
                            (System.ComponentModel.BrowsableAttribute)
                                pdc["knx_dimm_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                        ba.GetType()
                            .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                            .SetValue(ba, true);
                    }
                    else
                    {
                        // on_off (or any non-dimmer value) with the gateway on: the value, value
                        // feedback and dimming rows are hidden, while the on/off pair stays
                        // visible.
                        ba =
                            (System.ComponentModel.BrowsableAttribute)
                                pdc["knx_value_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                        ba.GetType()
                            .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                            .SetValue(ba, false);
                        ba =
                            (System.ComponentModel.BrowsableAttribute)
                                pdc["knx_value_fb_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                        ba.GetType()
                            .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                            .SetValue(ba, false);
                        ba =
                            (System.ComponentModel.BrowsableAttribute)
                                pdc["knx_dimm_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                        ba.GetType()
                            .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                            .SetValue(ba, false);
                    }
                }
                else
                {
                    // Gateway off hides every group row, including the on/off pair. The stored
                    // group values are kept and updateNode still writes them.
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_on_off_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                    ba.GetType()
                        .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_on_off_fb_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                    ba.GetType()
                        .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_value_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                    ba.GetType()
                        .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_value_fb_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                    ba.GetType()
                        .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_dimm_group"].Attributes[typeof (System.ComponentModel.BrowsableAttribute)];
                    ba.GetType()
                        .GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(ba, false);
                }
            }

            /// <summary>
            /// Writes the persisted state into an existing element, leaving any other attributes it
            /// already has alone. The attribute names match those init reads, so updateNode
            /// followed by init restores the same name, addresses, type, flag and groups.
            /// </summary>
            public void updateNode(ref System.Xml.XmlElement node)
            {
                node.SetAttribute("label", _name);
                node.SetAttribute("index", _index.ToString());
                node.SetAttribute("node", _node_address.ToString());
                node.SetAttribute("unit", _unit_address.ToString());
                // The enum is written as its number, so dimmer becomes "1", which init reads back
                // with TryParse.
                node.SetAttribute("light_type", ((int)_light_type).ToString());
                node.SetAttribute("use_gateway", (_use_gateway ? "1" : "0"));
                // Groups built by the constructor or init are never null, so these checks only
                // skip a group a property setter has set to null. Each group's ToString text is
                // what init later passes back to the group constructor.
                if (_knx_on_off_group != null)
                {
                    node.SetAttribute("knx_on_off_group", _knx_on_off_group.ToString());
                }
                if (_knx_on_off_fb_group != null)
                {
                    node.SetAttribute("knx_on_off_fb_group", _knx_on_off_fb_group.ToString());
                }
                if (_knx_value_group != null)
                {
                    node.SetAttribute("knx_value_group", _knx_value_group.ToString());
                }
                if (_knx_value_fb_group != null)
                {
                    node.SetAttribute("knx_value_fb_group", _knx_value_fb_group.ToString());
                }
                if (_knx_dimm_group != null)
                {
                    node.SetAttribute("knx_dimm_group", _knx_dimm_group.ToString());
                }
            }

            /// <summary>
            /// Server variant: the normal attributes plus the _index of each communication object
            /// that generateCommunicationObj assigned. Null objects are skipped, so an on_off light
            /// has no value_comm_obj or dimm_comm_obj attribute, and a light without the gateway
            /// has only ui_comm_obj.
            /// </summary>
            public void updateNodeForServer(ref System.Xml.XmlElement node)
            {
                updateNode(ref node);
                if (_ui_comm_obj != null)
                {
                    node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
                }
                if (_on_off_comm_obj != null)
                {
                    node.SetAttribute("on_off_comm_obj", _on_off_comm_obj._index.ToString());
                }
                if (_value_comm_obj != null)
                {
                    node.SetAttribute("value_comm_obj", _value_comm_obj._index.ToString());
                }
                if (_dimm_comm_obj != null)
                {
                    node.SetAttribute("dimm_comm_obj", _dimm_comm_obj._index.ToString());
                }
            }

            /// <summary>
            /// Hides the base Clone to return the typed item the collection editors need; the copy
            /// is whatever base.Clone produces.
            /// </summary>
            public new SysGatewayDuoTecnoLight Clone()
            {
                return (SysGatewayDuoTecnoLight)base.Clone();
            }

            [Browsable(true)]
            [PropertyOrder(10)]
            public string name
            {
                get
                {
                    return _name;
                }

                set
                {
                    _name = value;
                }
            }

            /// <summary>
            /// Hidden in both the property grid and the grid view. EditValue uses this value as the
            /// key when it rebuilds the dictionary, so it has to stay unique per light.
            /// </summary>
            [Browsable(false)]
            [IgnoreGridView]
            public int index
            {
                get
                {
                    return _index;
                }

                set
                {
                    _index = value;
                }
            }

            [Browsable(true)]
            [PropertyOrder(30)]
            public int node_address
            {
                get
                {
                    return _node_address;
                }

                set
                {
                    _node_address = value;
                }
            }

            [Browsable(true)]
            [PropertyOrder(31)]
            public int unit_address
            {
                get
                {
                    return _unit_address;
                }

                set
                {
                    _unit_address = value;
                }
            }

            /// <summary>
            /// Changing the type runs updateProperties at once, so the value and dimming rows
            /// appear or disappear without reselecting the object.
            /// </summary>
            [Browsable(true)]
            [TypeConverter(typeof(MyEnumExpandableConverter))]
            [PropertyOrder(35)]
            public SysGatewayDuoTecnoLightType light_type
            {
                get
                {
                    return _light_type;
                }

                set
                {
                    _light_type = value;
                    updateProperties();
                }
            }

            /// <summary>
            /// Setting the flag runs updateProperties, so all five group rows follow it
            /// immediately.
            /// </summary>
            [Browsable(true)]
            [TypeConverter(typeof(MyBoolConverter))]
            [PropertyOrder(80)]
            public bool use_gateway
            {
                get { return _use_gateway; }
                set
                {
                    _use_gateway = value;
                    updateProperties();
                }
            }

            /// <summary>
            /// Group setters only store the value: no visibility refresh and no XML write. The
            /// Lights section changes only when the outer lights setter or
            /// generateCommunicationObjPost rewrites it.
            /// </summary>
            [Browsable(true)]
            [ReadOnly(false)]
            [PropertyOrder(81)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxReadGroup knx_on_off_group
            {
                get { return _knx_on_off_group; }
                set { _knx_on_off_group = value; }
            }

            [Browsable(true)]
            [PropertyOrder(82)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxWriteGroup knx_on_off_fb_group
            {
                get { return _knx_on_off_fb_group; }
                set { _knx_on_off_fb_group = value; }
            }

            [Browsable(true)]
            [ReadOnly(false)]
            [PropertyOrder(83)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxReadGroup knx_value_group
            {
                get { return _knx_value_group; }
                set { _knx_value_group = value; }
            }

            [Browsable(true)]
            [PropertyOrder(84)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxWriteGroup knx_value_fb_group
            {
                get { return _knx_value_fb_group; }
                set { _knx_value_fb_group = value; }
            }

            [Browsable(true)]
            [ReadOnly(false)]
            [PropertyOrder(85)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxReadGroup knx_dimm_group
            {
                get { return _knx_dimm_group; }
                set { _knx_dimm_group = value; }
            }
        }

        /// <summary>
        /// Automation entry using the same load/save pattern as the light class. It has two KNX
        /// groups, both KnxReadGroup, and no type field, so row visibility depends only on
        /// use_gateway.
        /// </summary>
        public class SysGatewayDuoTecnoAutomation : CollectibleObject
        {
            string _name;
            int _index;
            int _node_address;
            int _unit_address;

            /// <summary>
            /// When false, generateCommunicationObj gives this automation only its UI object, and
            /// updateProperties hides both group rows.
            /// </summary>
            bool _use_gateway;
            KnxReadGroup _knx_move_group;
            KnxReadGroup _knx_stop_step_group;

            // tag non xml
            public bool used_in_ui;
            /// <summary>
            /// Filled by generateCommunicationObj. The move and stop/step objects stay null unless
            /// use_gateway is true and the matching group holds addresses.
            /// </summary>
            [JsonIgnore] public CommunicationObject _ui_comm_obj;
            [JsonIgnore] public CommunicationObject _move_comm_obj;
            [JsonIgnore] public CommunicationObject _stop_step_comm_obj;

            public override string GetDefaultName()
            {
                return Resources.SysGatewayDuoTecnoAutomation.default_name;
            }

            /// <summary>
            /// Both groups start as empty defaults, so an automation added in the editor can be
            /// saved before any init.
            /// </summary>
            public SysGatewayDuoTecnoAutomation()
            {
                _knx_move_group = new KnxReadGroup(true);
                _knx_stop_step_group = new KnxReadGroup(true);
            }

            /// <summary>
            /// Same rules as the light parser: index is required and Int32.Parse throws without it,
            /// node, unit and use_gateway are optional, and each group is rebuilt from its text or
            /// as an empty default.
            /// </summary>
            public void init(System.Xml.XmlNode node)
            {
                XmlElement elem = (XmlElement)node;
                _name = elem.GetAttribute("label");
                _index = Int32.Parse(elem.GetAttribute("index"));
                string tmp = elem.GetAttribute("node");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _node_address = int.Parse(tmp);
                }
                tmp = elem.GetAttribute("unit");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _unit_address = int.Parse(elem.GetAttribute("unit"));
                }
                tmp = elem.GetAttribute("use_gateway");
                if (!string.IsNullOrEmpty(tmp))
                {
                    // Accepts "1" or "True"; any other non-empty text sets false, and a missing
                    // attribute keeps the current value.
                    _use_gateway = (tmp == "1" || tmp == true.ToString() ? true : false);
                }
                tmp = elem.GetAttribute("knx_move_group");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _knx_move_group = new KnxReadGroup(true, tmp);
                }
                else
                {
                    _knx_move_group = new KnxReadGroup(true);
                }
                tmp = elem.GetAttribute("knx_stop_step_group");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _knx_stop_step_group = new KnxReadGroup(true, tmp);
                }
                else
                {
                    _knx_stop_step_group = new KnxReadGroup(true);
                }
            }

            /// <summary>
            /// Writes _use_gateway straight into both BrowsableAttribute fields, so the two group
            /// rows are visible exactly when the gateway is used. For example, false hides
            /// knx_move_group and knx_stop_step_group together.
            /// </summary>
            public void updateProperties()
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
                System.ComponentModel.BrowsableAttribute ba =
                    (System.ComponentModel.BrowsableAttribute)pdc["knx_move_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ba, _use_gateway);
                ba =
                        (System.ComponentModel.BrowsableAttribute)pdc["knx_stop_step_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ba, _use_gateway);
            }

            /// <summary>
            /// Uses the attribute names init reads, so saving and reloading keeps name, addresses,
            /// flag and both groups. Null groups are skipped.
            /// </summary>
            public void updateNode(ref System.Xml.XmlElement node)
            {
                node.SetAttribute("label", _name);
                node.SetAttribute("index", _index.ToString());
                node.SetAttribute("node", _node_address.ToString());
                node.SetAttribute("unit", _unit_address.ToString());
                node.SetAttribute("use_gateway", (_use_gateway ? "1" : "0"));
                if (_knx_move_group != null)
                {
                    node.SetAttribute("knx_move_group", _knx_move_group.ToString());
                }
                if (_knx_stop_step_group != null)
                {
                    node.SetAttribute("knx_stop_step_group", _knx_stop_step_group.ToString());
                }
            }

            /// <summary>
            /// Adds communication-object indices after the normal attributes. The move object's
            /// index goes under the attribute on_off_comm_obj and the stop/step object's under
            /// stop_step_comm_obj, so any reader of this element must look them up by those names.
            /// </summary>
            public void updateNodeForServer(ref System.Xml.XmlElement node)
            {
                updateNode(ref node);
                if (_ui_comm_obj != null)
                {
                    node.SetAttribute("ui_comm_obj", _ui_comm_obj._index.ToString());
                }
                if (_move_comm_obj != null)
                {
                    node.SetAttribute("on_off_comm_obj", _move_comm_obj._index.ToString());
                }
                if (_stop_step_comm_obj != null)
                {
                    node.SetAttribute("stop_step_comm_obj", _stop_step_comm_obj._index.ToString());
                }
            }

            /// <summary>
            /// Typed copy for the automation collection editor; the copy depth is whatever
            /// base.Clone gives.
            /// </summary>
            public new SysGatewayDuoTecnoAutomation Clone()
            {
                return (SysGatewayDuoTecnoAutomation)base.Clone();
            }

            [Browsable(true)]
            [PropertyOrder(10)]
            public string name
            {
                get
                {
                    return _name;
                }

                set
                {
                    _name = value;
                }
            }

            /// <summary>
            /// Key in the outer _automations dictionary. EditValue keys its rebuilt dictionary by
            /// this value, so two automations with the same index make Dictionary.Add throw.
            /// </summary>
            [Browsable(false)]
            public int index
            {
                get
                {
                    return _index;
                }

                set
                {
                    _index = value;
                }
            }

            [Browsable(true)]
            [PropertyOrder(30)]
            public int node_address
            {
                get
                {
                    return _node_address;
                }

                set
                {
                    _node_address = value;
                }
            }

            [Browsable(true)]
            [PropertyOrder(31)]
            public int unit_address
            {
                get
                {
                    return _unit_address;
                }

                set
                {
                    _unit_address = value;
                }
            }

            /// <summary>
            /// The setter runs updateProperties so both group rows follow the flag.
            /// </summary>
            [Browsable(true)]
            [TypeConverter(typeof(MyBoolConverter))]
            [PropertyOrder(80)]
            public bool use_gateway
            {
                get { return _use_gateway; }
                set
                {
                    _use_gateway = value;
                    updateProperties();
                }
            }

            /// <summary>
            /// When use_gateway is true and the group holds addresses, generateCommunicationObj
            /// maps it to a communication object of function type DoubleBrigthDimm.
            /// </summary>
            [Browsable(true)]
            [ReadOnly(false)]
            [PropertyOrder(81)]
            [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
            [TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_move_group
            {
                get { return _knx_move_group; }
                set { _knx_move_group = value; }
            }

            /// <summary>
            /// Mapped by generateCommunicationObj to an on_off function-type object under the same
            /// conditions as the move group.
            /// </summary>
            [Browsable(true)]
            [PropertyOrder(82)]
            [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
            [TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_stop_step_group
            {
                get { return _knx_stop_step_group; }
                set { _knx_stop_step_group = value; }
            }
        }

        /// <summary>
        /// Heating entry with seven KNX groups. Only the two KnxReadGroup groups, setpoint and
        /// modality, become communication objects when use_gateway is true. The five KnxWriteGroup
        /// groups are only saved, loaded and searched by HasKNXGroup. Every entry also gets six UI
        /// communication objects, whatever its flags.
        /// </summary>
        public class SysGatewayDuoTecnoHeating : CollectibleObject
        {
            string _name;
            int _index;
            int _node_address;
            int _unit_address;
            /// <summary>
            /// Saved and loaded like use_gateway, but it plays no part in updateProperties or
            /// generateCommunicationObj.
            /// </summary>
            bool _has_hvac_gateway_node;

            // tag not xml
            public bool used_in_ui;
            /// <summary>
            /// The six UI objects are created by generateCommunicationObj for every heating entry.
            /// The cool and heat on/off ones are switch1b1bit and the other four are Custom.
            /// </summary>
            [JsonIgnore] public CommunicationObject _ui_comm_obj_actual_temp;
            [JsonIgnore] public CommunicationObject _ui_comm_obj_set_temp;
            [JsonIgnore] public CommunicationObject _ui_comm_obj_mode_set;
            [JsonIgnore] public CommunicationObject _ui_comm_obj_mode_fb;
            [JsonIgnore] public CommunicationObject _ui_comm_obj_mode_heat_on_off;
            [JsonIgnore] public CommunicationObject _ui_comm_obj_mode_cool_on_off;

            // tag xml
            bool _use_gateway;
            KnxReadGroup _knx_setpoint_temp_group;
            KnxWriteGroup _knx_setpoint_temp_fb_group;
            KnxWriteGroup _knx_actual_temp_group;
            KnxReadGroup _knx_modality_group;
            KnxWriteGroup _knx_modality_fb_group;
            KnxWriteGroup _knx_out_for_cooling_group;
            KnxWriteGroup _knx_out_for_heating_group;

            // tag not xml
            [JsonIgnore] public CommunicationObject _knx_setpoint_comm_obj;
            /// <summary>
            /// _knx_setpoint_comm_obj and _knx_mode_comm_obj are set only when use_gateway is true
            /// and the matching group holds addresses. updateNodeForServer writes them only while
            /// the flag is still true.
            /// </summary>
            [JsonIgnore] public CommunicationObject _knx_mode_comm_obj;

            public override string GetDefaultName()
            {
                return Resources.SysGatewayDuoTecnoHeating.default_name;
            }

            /// <summary>
            /// All seven groups start as non-null empty defaults, which heating init keeps for any
            /// attribute the XML lacks.
            /// </summary>
            public SysGatewayDuoTecnoHeating()
            {
                _knx_setpoint_temp_group = new KnxReadGroup(true);
                _knx_setpoint_temp_fb_group = new KnxWriteGroup(true);
                _knx_actual_temp_group = new KnxWriteGroup(true);
                _knx_modality_group = new KnxReadGroup(true);
                _knx_modality_fb_group = new KnxWriteGroup(true);
                _knx_out_for_cooling_group = new KnxWriteGroup(true);
                _knx_out_for_heating_group = new KnxWriteGroup(true);
            }

            /// <summary>
            /// Parses one Heating element. Unlike the light and automation parsers, groups are
            /// looked up with Attributes[...], so a missing attribute leaves the current group
            /// untouched (the constructor default on a new object). A present but empty attribute
            /// is replaced by a fresh default. Index is required, as in the other parsers.
            /// </summary>
            public void init(System.Xml.XmlNode node)
            {
                XmlElement elem = (XmlElement)node;
                _name = elem.GetAttribute("label");
                _index = Int32.Parse(elem.GetAttribute("index"));
                string tmp = elem.GetAttribute("node");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _node_address = int.Parse(tmp);
                }
                tmp = elem.GetAttribute("unit");
                if (!string.IsNullOrEmpty(tmp))
                {
                    _unit_address = int.Parse(elem.GetAttribute("unit"));
                }
                // A missing or empty attribute keeps the current value, which is false on a new
                // object. "1" or "True" gives true, and any other text gives false.
                XmlAttribute attr = elem.Attributes["has_hvac_gateway_node"];
                if (attr != null)
                {
                    string tmp3 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp3))
                    {
                        _has_hvac_gateway_node = (tmp3 == "1" || tmp3 == true.ToString() ? true : false);
                    }
                }

                // Same parsing as has_hvac_gateway_node. Both flags are written back as "1" or "0"
                // by updateNode.
                attr = elem.Attributes["use_gateway"];
                if (attr != null)
                {
                    string tmp2 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp2))
                    {
                        _use_gateway = (tmp2 == "1" || tmp2 == true.ToString() ? true : false);
                    }
                }

                // Each group block below follows one shape: an absent attribute keeps the group,
                // an empty one resets it, and non-empty text goes to the group's parsing
                // constructor.
                attr = elem.Attributes["knx_setpoint_temp_group"];
                if (attr != null)
                {
                    string tmp3 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp3))
                    {
                        _knx_setpoint_temp_group = new KnxReadGroup(true, tmp3);
                    }
                    else
                    {
                        _knx_setpoint_temp_group = new KnxReadGroup(true);
                    }
                }
                attr = elem.Attributes["knx_setpoint_temp_fb_group"];
                if (attr != null)
                {
                    string tmp3 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp3))
                    {
                        _knx_setpoint_temp_fb_group = new KnxWriteGroup(true, tmp3);
                    }
                    else
                    {
                        _knx_setpoint_temp_fb_group = new KnxWriteGroup(true);
                    }
                }
                attr = elem.Attributes["knx_actual_temp_group"];
                if (attr != null)
                {
                    string tmp3 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp3))
                    {
                        _knx_actual_temp_group = new KnxWriteGroup(true, tmp3);
                    }
                    else
                    {
                        _knx_actual_temp_group = new KnxWriteGroup(true);
                    }
                }
                attr = elem.Attributes["knx_modality_group"];
                if (attr != null)
                {
                    string tmp3 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp3))
                    {
                        _knx_modality_group = new KnxReadGroup(true, tmp3);
                    }
                    else
                    {
                        _knx_modality_group = new KnxReadGroup(true);
                    }
                }
                attr = elem.Attributes["knx_out_for_cooling_group"];
                if (attr != null)
                {
                    string tmp3 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp3))
                    {
                        _knx_out_for_cooling_group = new KnxWriteGroup(true, tmp3);
                    }
                    else
                    {
                        _knx_out_for_cooling_group = new KnxWriteGroup(true);
                    }
                }
                attr = elem.Attributes["knx_modality_fb_group"];
                if (attr != null)
                {
                    string tmp3 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp3))
                    {
                        _knx_modality_fb_group = new KnxWriteGroup(true, tmp3);
                    }
                    else
                    {
                        _knx_modality_fb_group = new KnxWriteGroup(true);
                    }
                }

                attr = elem.Attributes["knx_out_for_heating_group"];
                if (attr != null)
                {
                    string tmp3 = attr.Value;
                    if (!string.IsNullOrEmpty(tmp3))
                    {
                        _knx_out_for_heating_group = new KnxWriteGroup(true, tmp3);
                    }
                    else
                    {
                        _knx_out_for_heating_group = new KnxWriteGroup(true);
                    }
                }
            }

            /// <summary>
            /// All seven group rows follow _use_gateway together. Setting use_gateway to true shows
            /// the setpoint, setpoint feedback, actual temperature, modality, modality feedback,
            /// heating output and cooling output rows, and false hides all of them.
            /// has_hvac_gateway_node has no effect here.
            /// </summary>
            public void updateProperties()
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
                System.ComponentModel.BrowsableAttribute ba;
                if (_use_gateway)
                {
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_setpoint_temp_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_setpoint_temp_fb_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_actual_temp_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_modality_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_modality_fb_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_out_for_heating_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_out_for_cooling_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, true);
                }
                else
                {
                    // Gateway off hides every group row; the stored groups are kept and still
                    // serialised.
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_setpoint_temp_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_setpoint_temp_fb_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_actual_temp_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_modality_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_modality_fb_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_out_for_heating_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                    ba =
                        (System.ComponentModel.BrowsableAttribute)
                            pdc["knx_out_for_cooling_group"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                    ba.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ba, false);
                }
            }

            /// <summary>
            /// Writes both flags as "1"/"0" and every non-null group. The attributes are written in
            /// a different order than init reads them, which does not matter because attributes are
            /// looked up by name.
            /// </summary>
            public void updateNode(ref System.Xml.XmlElement node)
            {
                node.SetAttribute("label", _name);
                node.SetAttribute("index", _index.ToString());
                node.SetAttribute("node", _node_address.ToString());
                node.SetAttribute("unit", _unit_address.ToString());
                node.SetAttribute("has_hvac_gateway_node", (_has_hvac_gateway_node ? "1" : "0"));
                node.SetAttribute("use_gateway", (_use_gateway ? "1" : "0"));
                if (_knx_actual_temp_group != null)
                {
                    node.SetAttribute("knx_actual_temp_group", _knx_actual_temp_group.ToString());
                }
                if (_knx_modality_group != null)
                {
                    node.SetAttribute("knx_modality_group", _knx_modality_group.ToString());
                }
                if (_knx_modality_fb_group != null)
                {
                    node.SetAttribute("knx_modality_fb_group", _knx_modality_fb_group.ToString());
                }
                if (_knx_setpoint_temp_group != null)
                {
                    node.SetAttribute("knx_setpoint_temp_group", _knx_setpoint_temp_group.ToString());
                }
                if (_knx_setpoint_temp_fb_group != null)
                {
                    node.SetAttribute("knx_setpoint_temp_fb_group", _knx_setpoint_temp_fb_group.ToString());
                }
                if (_knx_out_for_cooling_group != null)
                {
                    node.SetAttribute("knx_out_for_cooling_group", _knx_out_for_cooling_group.ToString());
                }
                if (_knx_out_for_heating_group != null)
                {
                    node.SetAttribute("knx_out_for_heating_group", _knx_out_for_heating_group.ToString());
                }
            }

            /// <summary>
            /// The six UI indices are written whenever those objects exist. The two KNX-side
            /// indices also require _use_gateway, so references left from an earlier generation are
            /// not written once the flag has been turned off.
            /// </summary>
            public void updateNodeForServer(ref System.Xml.XmlElement node)
            {
                updateNode(ref node);
                if (_ui_comm_obj_set_temp != null)
                {
                    node.SetAttribute("ui_comm_obj_set_temp", _ui_comm_obj_set_temp._index.ToString());
                }
                if (_ui_comm_obj_actual_temp != null)
                {
                    node.SetAttribute("ui_comm_obj_actual_temp", _ui_comm_obj_actual_temp._index.ToString());
                }
                if (_ui_comm_obj_mode_cool_on_off != null)
                {
                    node.SetAttribute("ui_comm_obj_mode_cool_on_off", _ui_comm_obj_mode_cool_on_off._index.ToString());
                }
                if (_ui_comm_obj_mode_heat_on_off != null)
                {
                    node.SetAttribute("ui_comm_obj_mode_heat_on_off", _ui_comm_obj_mode_heat_on_off._index.ToString());
                }
                if (_ui_comm_obj_mode_set != null)
                {
                    node.SetAttribute("ui_comm_obj_mode_set", _ui_comm_obj_mode_set._index.ToString());
                }
                if (_ui_comm_obj_mode_fb != null)
                {
                    node.SetAttribute("ui_comm_obj_mode_fb", _ui_comm_obj_mode_fb._index.ToString());
                }
                if (_use_gateway)
                {
                    if (_knx_setpoint_comm_obj != null)
                    {
                        node.SetAttribute("knx_setpoint_comm_obj", _knx_setpoint_comm_obj._index.ToString());
                    }
                    if (_knx_mode_comm_obj != null)
                    {
                        node.SetAttribute("knx_mode_comm_obj", _knx_mode_comm_obj._index.ToString());
                    }
                }
            }

            /// <summary>
            /// Typed copy used by the heating collection editor; the copy depth is whatever
            /// base.Clone gives.
            /// </summary>
            public new SysGatewayDuoTecnoHeating Clone()
            {
                return (SysGatewayDuoTecnoHeating)base.Clone();
            }

            [Browsable(true)]
            [PropertyOrder(10)]
            public string name
            {
                get
                {
                    return _name;
                }

                set
                {
                    _name = value;
                }
            }

            /// <summary>
            /// Key in the outer _heating dictionary; a duplicate makes EditValue's Dictionary.Add
            /// throw.
            /// </summary>
            [Browsable(false)]
            public int index
            {
                get
                {
                    return _index;
                }

                set
                {
                    _index = value;
                }
            }

            [Browsable(true)]
            [PropertyOrder(30)]
            public int node_address
            {
                get
                {
                    return _node_address;
                }

                set
                {
                    _node_address = value;
                }
            }

            [Browsable(true)]
            [PropertyOrder(31)]
            public int unit_address
            {
                get
                {
                    return _unit_address;
                }

                set
                {
                    _unit_address = value;
                }
            }

            /// <summary>
            /// Shares PropertyOrder 80 with use_gateway. Its setter does not run updateProperties,
            /// so toggling it changes no row visibility.
            /// </summary>
            [Browsable(true)]
            [TypeConverter(typeof(MyBoolConverter))]
            [PropertyOrder(80)]
            public bool has_hvac_gateway_node
            {
                get { return _has_hvac_gateway_node; }
                set { _has_hvac_gateway_node = value; }
            }

            /// <summary>
            /// The setter runs updateProperties so all seven group rows follow the flag at once.
            /// </summary>
            [Browsable(true)]
            [TypeConverter(typeof(MyBoolConverter))]
            [PropertyOrder(80)]
            public bool use_gateway
            {
                get { return _use_gateway; }
                set
                {
                    _use_gateway = value;
                    updateProperties();
                }
            }

            /// <summary>
            /// When use_gateway is true and addresses are present, generateCommunicationObj maps
            /// this group to a FloatValueDim communication object.
            /// </summary>
            [Browsable(true)]
            [ReadOnly(false)]
            [PropertyOrder(85)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxReadGroup knx_setpoint_temp_group
            {
                get { return _knx_setpoint_temp_group; }
                set { _knx_setpoint_temp_group = value; }
            }

            [Browsable(true)]
            [PropertyOrder(86)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxWriteGroup knx_setpoint_temp_fb_group
            {
                get { return _knx_setpoint_temp_fb_group; }
                set { _knx_setpoint_temp_fb_group = value; }
            }

            /// <summary>
            /// A KnxWriteGroup: saved, loaded and matched by HasKNXGroup, but
            /// generateCommunicationObj creates no object for it. The same holds for the other
            /// write groups below.
            /// </summary>
            [Browsable(true)]
            [PropertyOrder(87)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxWriteGroup knx_actual_temp_group
            {
                get { return _knx_actual_temp_group; }
                set { _knx_actual_temp_group = value; }
            }

            /// <summary>
            /// When use_gateway is true and addresses are present, this group is mapped to a
            /// ValueDim communication object.
            /// </summary>
            [Browsable(true)]
            [ReadOnly(false)]
            [PropertyOrder(88)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxReadGroup knx_modality_group
            {
                get { return _knx_modality_group; }
                set { _knx_modality_group = value; }
            }

            [Browsable(true)]
            [PropertyOrder(89)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxWriteGroup knx_modality_fb_group
            {
                get { return _knx_modality_fb_group; }
                set { _knx_modality_fb_group = value; }
            }

            [Browsable(true)]
            [PropertyOrder(100)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxWriteGroup knx_out_for_cooling_group
            {
                get { return _knx_out_for_cooling_group; }
                set { _knx_out_for_cooling_group = value; }
            }

            [Browsable(true)]
            [PropertyOrder(105)]
            [Editor(typeof (KnxGroupEditor), typeof (UITypeEditor))]
            [TypeConverter(typeof (KnxGroupAddressConverter))]
            public KnxWriteGroup knx_out_for_heating_group
            {
                get { return _knx_out_for_heating_group; }
                set { _knx_out_for_heating_group = value; }
            }
        }

        /// <summary>
        /// Modal editor for the lights dictionary. The grid calls EditValue with the current
        /// dictionary, and a different returned dictionary reaches the lights setter, which
        /// rewrites the Lights XML section.
        /// </summary>
        public class SysGatewayDuoTecnoLightsDataTypeCollectionEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;

            }
            /// <summary>
            /// Edits clones, so the original items stay untouched until OK. On OK a brand-new
            /// dictionary is built from the edited list and keyed by each item's index. On Cancel
            /// the incoming value is returned unchanged. One save/restore pair of the undo stack
            /// condition brackets the cloning, and a second pair brackets the dialog.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // context.Instance is cast to the owning gateway, so this editor throws
                // InvalidCastException if it is attached to a property of any other type.
                SysGatewayDuoTecno myObj = (SysGatewayDuoTecno)context.Instance;
                CollectionEditorPlus myEditor = new CollectionEditorPlus();
                myEditor.SetObjType(typeof(SysGatewayDuoTecnoLight));
                // The incoming value is expected to be the non-null dictionary the lights getter
                // returns; the cast and the foreach below depend on it.
                Dictionary<int, SysGatewayDuoTecnoLight> tmp = (Dictionary<int, SysGatewayDuoTecnoLight>)value;
                myEditor.getTextDel = getTextForObject;
                // The editor receives an explicit element cap of 1000 items.
                myEditor.max_elements = 1000; // non c'è limite

                // salvo lo stato per annullare successivamente - mia versione
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                // The editor works on a list of copies, so items removed or changed in the dialog
                // affect the original dictionary only through the returned replacement.
                myEditor.my_list = new List<SysGatewayDuoTecnoLight>();
                foreach (SysGatewayDuoTecnoLight l in tmp.Values)
                {
                    SysGatewayDuoTecnoLight l1 = l.Clone();
                    myEditor.my_list.Add(l1);
                }

                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                // salvo lo stato per annullare successivamente - Microsoft version
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();


                // Populate runs after my_list, getTextDel and the element cap are set, so the
                // editor is built from the complete state.
                myEditor.Populate();

                myEditor.Text = Resources.SysGatewayDuoTecno.editor_light;
                // Only an OK result replaces value. Any other dialog result falls through with the
                // original dictionary.
                if (myEditor.ShowDialog() == DialogResult.OK)
                {
                    tmp = new Dictionary<int, SysGatewayDuoTecnoLight>();
                    foreach (SysGatewayDuoTecnoLight l in myEditor.my_list)
                    {
                        System.Diagnostics.Debug.WriteLine("Add light: " + l.name + ", index: " + l.index);
                        // Dictionary.Add throws ArgumentException when two edited lights share an
                        // index, for example two items both at index 3. The exception then leaves
                        // EditValue before the closing restoreStackCondition runs.
                        tmp.Add(l.index, l);
                    }
                    value = tmp;
                }

                // ripristino lo stato vecchio che si azzera questo undo
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                // Returns either the original dictionary (cancelled) or the newly built one (OK).
                return value;
            }

            /// <summary>
            /// Label delegate for the editor list: the light's name, or the localized generic light
            /// label when the name is null or empty.
            /// </summary>
            public string getTextForObject(object obj)
            {
                SysGatewayDuoTecnoLight l = (SysGatewayDuoTecnoLight)obj;

                if ((l.name != null) && (l.name != string.Empty))
                    return l.name;

                return Resources.SysGatewayDuoTecno.name_light;
            }

        }

        /// <summary>
        /// Modal editor for the automations dictionary, following the same clone, edit and rebuild
        /// pattern as the lights editor.
        /// </summary>
        public class SysGatewayDuoTecnoAutomationDataTypeCollectionEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;

            }
            /// <summary>
            /// Clones every automation into the editor list between one save/restore pair, runs the
            /// dialog inside a second pair, and on OK returns a new dictionary keyed by index.
            /// Cancel returns the original value.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                SysGatewayDuoTecno myObj = (SysGatewayDuoTecno)context.Instance;
                CollectionEditorPlus myEditor = new CollectionEditorPlus();
                myEditor.SetObjType(typeof(SysGatewayDuoTecnoAutomation));
                Dictionary<int, SysGatewayDuoTecnoAutomation> tmp = (Dictionary<int, SysGatewayDuoTecnoAutomation>)value;
                myEditor.getTextDel = getTextForObject;
                myEditor.max_elements = 1000; // non c'è limite

                // salvo lo stato per annullare successivamente - mia versione
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                myEditor.my_list = new List<SysGatewayDuoTecnoAutomation>();
                foreach (SysGatewayDuoTecnoAutomation a in tmp.Values)
                {
                    SysGatewayDuoTecnoAutomation a1 = a.Clone();
                    myEditor.my_list.Add(a1);
                }

                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                // salvo lo stato per annullare successivamente - Microsoft version
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();


                myEditor.Populate();

                myEditor.Text = Resources.SysGatewayDuoTecno.editor_automation;
                if (myEditor.ShowDialog() == DialogResult.OK)
                {
                    tmp = new Dictionary<int, SysGatewayDuoTecnoAutomation>();
                    foreach (SysGatewayDuoTecnoAutomation a in myEditor.my_list)
                    {
                        System.Diagnostics.Debug.WriteLine("Add light: " + a.name + ", index: " + a.index);
                        // A duplicate automation index throws ArgumentException here, before the
                        // final restoreStackCondition.
                        tmp.Add(a.index, a);
                    }
                    value = tmp;
                }

                // ripristino lo stato vecchio che si azzera questo undo
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            /// <summary>
            /// Shows the automation's name, falling back to the localized automation label when the
            /// name is null or empty.
            /// </summary>
            public string getTextForObject(object obj)
            {
                SysGatewayDuoTecnoAutomation a = (SysGatewayDuoTecnoAutomation)obj;

                if ((a.name != null) && (a.name != string.Empty))
                    return a.name;

                return Resources.SysGatewayDuoTecno.name_automation;
            }

        }

        /// <summary>
        /// Modal editor for the heating dictionary, with the same clone, edit and rebuild flow as
        /// the other two editors.
        /// </summary>
        public class SysGatewayDuoTecnoHeatingDataTypeCollectionEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;

            }
            /// <summary>
            /// Works on clones inside two save/restore pairs. On OK it returns a new dictionary
            /// keyed by each heating entry's index; otherwise it returns the incoming value.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                SysGatewayDuoTecno myObj = (SysGatewayDuoTecno)context.Instance;
                CollectionEditorPlus myEditor = new CollectionEditorPlus();
                myEditor.SetObjType(typeof(SysGatewayDuoTecnoHeating));
                Dictionary<int, SysGatewayDuoTecnoHeating> tmp = (Dictionary<int, SysGatewayDuoTecnoHeating>)value;
                myEditor.getTextDel = getTextForObject;
                myEditor.max_elements = 1000; // non c'è limite

                // salvo lo stato per annullare successivamente - mia versione
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                myEditor.my_list = new List<SysGatewayDuoTecnoHeating>();
                foreach (SysGatewayDuoTecnoHeating h in tmp.Values)
                {
                    SysGatewayDuoTecnoHeating h1 = h.Clone();
                    myEditor.my_list.Add(h1);
                }

                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                // salvo lo stato per annullare successivamente - Microsoft version
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();


                myEditor.Populate();

                myEditor.Text = Resources.SysGatewayDuoTecno.editor_heating;
                if (myEditor.ShowDialog() == DialogResult.OK)
                {
                    tmp = new Dictionary<int, SysGatewayDuoTecnoHeating>();
                    foreach (SysGatewayDuoTecnoHeating h in myEditor.my_list)
                    {
                        System.Diagnostics.Debug.WriteLine("Add heating: " + h.name + ", index: " + h.index);
                        // Two heating entries with the same index make Dictionary.Add throw here.
                        tmp.Add(h.index, h);
                    }
                    value = tmp;
                }

                // ripristino lo stato vecchio che si azzera questo undo
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            /// <summary>
            /// Shows the heating entry's name, or the localized heating label when the name is null
            /// or empty.
            /// </summary>
            public string getTextForObject(object obj)
            {
                SysGatewayDuoTecnoHeating h = (SysGatewayDuoTecnoHeating)obj;

                if ((h.name != null) && (h.name != string.Empty))
                    return h.name;

                return Resources.SysGatewayDuoTecno.name_heating;
            }

        }

        #endregion

        /// <summary>
        /// Keyed by each light's index. The outer init uses indexer assignment, so a later element
        /// with an index already present replaces the earlier one instead of throwing.
        /// </summary>
        public Dictionary<int, SysGatewayDuoTecnoLight> _lights;

        public Dictionary<int, SysGatewayDuoTecnoAutomation> _automations;

        public Dictionary<int, SysGatewayDuoTecnoHeating> _heating;

        private List<GenericCommandDesc> _available_commands;

        /// <summary>
        /// Created with a fresh index by generateCommunicationObj. Outside the main project, init
        /// instead rebuilds it as a bare object carrying only the index read from the
        /// main_comm_object attribute.
        /// </summary>
        public CommunicationObject _main_comm_object;

        private string _ip_address; public Type LocalResource = typeof(Resources.SysGatewayDuoTecno);

        /// <summary>
        /// These defaults hold when the XML lacks the com_port_num or password attribute. init
        /// overwrites them only when the attribute exists.
        /// </summary>
        private int _com_port_num = 5001;
        private string _password = "DUOTECNO";

        /// <summary>
        /// Empty dictionaries let init, HasKNXGroup and both generation passes loop without null
        /// checks when the XML has no item sections.
        /// </summary>
        public SysGatewayDuoTecno()
        {
            _lights = new Dictionary<int, SysGatewayDuoTecnoLight>();
            _automations = new Dictionary<int, SysGatewayDuoTecnoAutomation>();
            _heating = new Dictionary<int, SysGatewayDuoTecnoHeating>();
        }


        /// <summary>
        /// Loads after base.init: first the three connection attributes, then the Lights,
        /// Automations and Heatings sections, then the main communication-object index outside the
        /// main project. generateStatusAndCommandsAfterInit and updatePropertyEditorWhenSelected
        /// run last, so they see the fully loaded dictionaries.
        /// </summary>
        public override void init(System.Xml.XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            if (XmlCfg.Attributes["ip_address"] != null)
            {
                _ip_address = XmlCfg.Attributes["ip_address"].Value;
            }
            if (XmlCfg.Attributes["com_port_num"] != null)
            {
                // Int32.Parse throws on a non-numeric port, aborting the load. The default applies
                // only when the attribute is absent.
                _com_port_num = Int32.Parse(XmlCfg.Attributes["com_port_num"].Value);
            }
            if (XmlCfg.Attributes["password"] != null)
            {
                _password = XmlCfg.Attributes["password"].Value;
            }
            
            // The string indexer returns the first child element with that name, or null. A
            // missing section therefore leaves the dictionary empty instead of failing.
            System.Xml.XmlNode lights = XmlCfg["Lights"];
            if (lights != null)
            {
                foreach (XmlNode light in lights.ChildNodes)
                {
                    // Only children named exactly Light are parsed. This skips whitespace,
                    // comments and other elements before the element cast inside the light's init.
                    if (light.Name == "Light")
                    {
                        SysGatewayDuoTecnoLight l = new SysGatewayDuoTecnoLight();
                        l.init(light);
                        // Two Light elements with index 2 leave only the second one in _lights.
                        _lights[l.index] = l;
                    }
                }
            }

            System.Xml.XmlNode automations = XmlCfg["Automations"];
            if (automations != null)
            {
                foreach (XmlNode auto in automations.ChildNodes)
                {
                    if (auto.Name == "Automation")
                    {
                        SysGatewayDuoTecnoAutomation l = new SysGatewayDuoTecnoAutomation();
                        l.init(auto);
                        // Same overwrite-on-duplicate rule for automations.
                        _automations[l.index] = l;
                    }
                }
            }

            System.Xml.XmlNode heatings = XmlCfg["Heatings"];
            if (heatings != null)
            {
                foreach (XmlNode heat in heatings.ChildNodes)
                {
                    if (heat.Name == "Heating")
                    {
                        SysGatewayDuoTecnoHeating l = new SysGatewayDuoTecnoHeating();
                        l.init(heat);
                        // Same overwrite-on-duplicate rule for heating entries.
                        _heating[l.index] = l;
                    }
                }
            }

            // Outside the main project no communication objects are generated here, so only the
            // main object's index is restored from the attribute generateCommunicationObj wrote.
            // When the call returns false, no object is created and the field keeps its previous
            // value.
            if (!is_main_project)
            {
                int comm_ind;
                bool p = ((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out comm_ind, -1);
                if (p)
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = comm_ind;
                }
            }

            // Runs only after all three collections are loaded, since it comes after every section
            // has been read.
            generateStatusAndCommandsAfterInit();

            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Appends communication objects for the gateway and its items to comm_objects, using each
        /// object's position (the return of ArrayList.Add) as its _index. Returns false as soon as
        /// any KNX group cannot be mapped; objects already appended stay in comm_objects. Example:
        /// with 10 entries present, the main object gets 10 and the first light's UI object 11, and
        /// any objects KnxGroupIntoCommObjExt appends for that light come after.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement ret = (XmlElement)oggetto;

            XmlDocument doc = oggetto.OwnerDocument;

            // main comm object
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.Custom;
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            // This attribute is what init reads back as main_comm_object when the project is not
            // the main one.
            ret.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            foreach (SysGatewayDuoTecnoLight l in lights.Values)
            {
                // Every light gets a Custom UI object, whether or not it uses the gateway.
                l._ui_comm_obj = new CommunicationObject();
                l._ui_comm_obj._type = CommunicationObject.ObjType.Custom;
                l._ui_comm_obj._index = comm_objects.Add(l._ui_comm_obj);

                // Clearing the KNX-side references first means a light whose gateway was turned
                // off, or whose groups were emptied, keeps no objects from an earlier run.
                l._on_off_comm_obj = null;
                l._value_comm_obj = null;
                l._dimm_comm_obj = null;

                if (l.use_gateway)
                {
                    // creo il resto dei communication object in base al tipo di luce
                    if (l.knx_on_off_group != null && l.knx_on_off_group.groups.Count > 0)
                    {
                        // The first address of the group is passed with null and a flag that is
                        // true when more addresses follow. A null result stops the whole
                        // generation with false.
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, l.knx_on_off_group.groups[0].RawAddress, l.knx_on_off_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, l.knx_on_off_group.groups.Count > 1);
                        if (tmp != null)
                        {
                            l._on_off_comm_obj = tmp;
                        }
                        else
                        {
                            return false;
                        }
                        // Each further address is passed the first object and true, and must
                        // return that same object. A group with addresses A and B succeeds only if
                        // the call for B returns the object made for A; otherwise the method
                        // returns false.
                        for (int i = 1; i < l.knx_on_off_group.groups.Count; i++)
                        {
                            CommunicationObject tmp2 = KnxGroupIntoCommObjExt(this, l.knx_on_off_group.groups[i].RawAddress, l.knx_on_off_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, tmp, true);
                            if (tmp2 != tmp)
                            {
                                return false;
                            }
                        }
                    }

                    // Value and dimming objects are built only for dimmers, matching the rows
                    // updateProperties shows, so on_off lights keep both references null.
                    if (l.light_type == SysGatewayDuoTecnoLight.SysGatewayDuoTecnoLightType.dimmer)
                    {
                        if (l.knx_value_group != null && l.knx_value_group.groups.Count > 0)
                        {
                            // The value group maps with function type ValueDim, using the same
                            // first-address-then-rest check as the on/off group.
                            CommunicationObject tmp = KnxGroupIntoCommObjExt(this, l.knx_value_group.groups[0].RawAddress, l.knx_value_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ValueDim, comm_objects, ets_coll, null, l.knx_value_group.groups.Count > 1);
                            if (tmp != null)
                            {
                                l._value_comm_obj = tmp;
                            }
                            else
                            {
                                return false;
                            }
                            for (int i = 1; i < l.knx_value_group.groups.Count; i++)
                            {
                                CommunicationObject tmp2 = KnxGroupIntoCommObjExt(this, l.knx_value_group.groups[i].RawAddress, l.knx_value_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ValueDim, comm_objects, ets_coll, tmp, true);
                                if (tmp2 != tmp)
                                {
                                    return false;
                                }
                            }
                        }
                        if (l.knx_dimm_group != null && l.knx_dimm_group.groups.Count > 0)
                        {
                            // The dimming group maps with function type DoubleBrigthDimm, using
                            // the same first-address-then-rest check.
                            CommunicationObject tmp = KnxGroupIntoCommObjExt(this, l.knx_dimm_group.groups[0].RawAddress, l.knx_dimm_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.DoubleBrigthDimm, comm_objects, ets_coll, null, l.knx_dimm_group.groups.Count > 1);
                            if (tmp != null)
                            {
                                l._dimm_comm_obj = tmp;
                            }
                            else
                            {
                                return false;
                            }
                            for (int i = 1; i < l.knx_dimm_group.groups.Count; i++)
                            {
                                CommunicationObject tmp2 = KnxGroupIntoCommObjExt(this, l.knx_dimm_group.groups[i].RawAddress, l.knx_dimm_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.DoubleBrigthDimm, comm_objects, ets_coll, tmp, true);
                                if (tmp2 != tmp)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // Automations follow the same pattern: one Custom UI object each, then for gateway
            // automations a DoubleBrigthDimm object from the move group and an on_off object from
            // the stop/step group.
            foreach (SysGatewayDuoTecnoAutomation a in _automations.Values)
            {
                a._ui_comm_obj = new CommunicationObject();
                a._ui_comm_obj._type = CommunicationObject.ObjType.Custom;
                a._ui_comm_obj._index = comm_objects.Add(a._ui_comm_obj);

                // Both references are reset before the flag check, so non-gateway automations end
                // with null move and stop/step objects.
                a._stop_step_comm_obj = null;
                a._move_comm_obj = null;

                if (a.use_gateway)
                {
                    if (a.knx_move_group != null && a.knx_move_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, a.knx_move_group.groups[0].RawAddress, a.knx_move_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.DoubleBrigthDimm, comm_objects, ets_coll, null, a.knx_move_group.groups.Count > 1);
                        if (tmp != null)
                        {
                            a._move_comm_obj = tmp;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < a.knx_move_group.groups.Count; i++)
                        {
                            CommunicationObject tmp2 = KnxGroupIntoCommObjExt(this, a.knx_move_group.groups[i].RawAddress, a.knx_move_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.DoubleBrigthDimm, comm_objects, ets_coll, tmp, true);
                            if (tmp2 != tmp)
                            {
                                return false;
                            }
                        }
                    }

                    if (a.knx_stop_step_group != null && a.knx_stop_step_group.groups.Count > 0)
                    {
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, a.knx_stop_step_group.groups[0].RawAddress, a.knx_stop_step_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, null, a.knx_stop_step_group.groups.Count > 1);
                        if (tmp != null)
                        {
                            a._stop_step_comm_obj = tmp;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < a.knx_stop_step_group.groups.Count; i++)
                        {
                            CommunicationObject tmp2 = KnxGroupIntoCommObjExt(this, a.knx_stop_step_group.groups[i].RawAddress, a.knx_stop_step_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll, tmp, true);
                            if (tmp2 != tmp)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // Six UI objects per heating entry, appended in a fixed order: set temperature, actual
            // temperature, mode set, mode feedback, cool on/off, heat on/off. Nothing else is
            // appended in between, so their indices are consecutive; starting at 20 they get 20 to
            // 25.
            foreach (SysGatewayDuoTecnoHeating h in _heating.Values)
            {
                h._ui_comm_obj_set_temp = new CommunicationObject();
                h._ui_comm_obj_set_temp._type = CommunicationObject.ObjType.Custom;
                h._ui_comm_obj_set_temp._index = comm_objects.Add(h._ui_comm_obj_set_temp);

                h._ui_comm_obj_actual_temp = new CommunicationObject();
                h._ui_comm_obj_actual_temp._type = CommunicationObject.ObjType.Custom;
                h._ui_comm_obj_actual_temp._index = comm_objects.Add(h._ui_comm_obj_actual_temp);

                {
                    h._ui_comm_obj_mode_set = new CommunicationObject();
                    h._ui_comm_obj_mode_set._type = CommunicationObject.ObjType.Custom;
                    h._ui_comm_obj_mode_set._index = comm_objects.Add(h._ui_comm_obj_mode_set);

                    h._ui_comm_obj_mode_fb = new CommunicationObject();
                    h._ui_comm_obj_mode_fb._type = CommunicationObject.ObjType.Custom;
                    h._ui_comm_obj_mode_fb._index = comm_objects.Add(h._ui_comm_obj_mode_fb);

                    h._ui_comm_obj_mode_cool_on_off = new CommunicationObject();
                    h._ui_comm_obj_mode_cool_on_off._type = CommunicationObject.ObjType.switch1b1bit;
                    h._ui_comm_obj_mode_cool_on_off._index = comm_objects.Add(h._ui_comm_obj_mode_cool_on_off);

                    h._ui_comm_obj_mode_heat_on_off = new CommunicationObject();
                    h._ui_comm_obj_mode_heat_on_off._type = CommunicationObject.ObjType.switch1b1bit;
                    h._ui_comm_obj_mode_heat_on_off._index = comm_objects.Add(h._ui_comm_obj_mode_heat_on_off);
                }

                // Reset before the gateway check, so an entry without the gateway or without
                // groups ends with null KNX-side objects.
                h._knx_mode_comm_obj = null;
                h._knx_setpoint_comm_obj = null;

                if (h.use_gateway)
                {
                    if (h.knx_modality_group != null && h.knx_modality_group.groups.Count > 0)
                    {
                        // The modality group maps with function type ValueDim, and every extra
                        // address must resolve to the same object.
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, h.knx_modality_group.groups[0].RawAddress, h.knx_modality_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.ValueDim, comm_objects, ets_coll, null, h.knx_modality_group.groups.Count > 1);
                        if (tmp != null)
                        {
                            h._knx_mode_comm_obj = tmp;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < h.knx_modality_group.groups.Count; i++)
                        {
                            CommunicationObject tmp2 = KnxGroupIntoCommObjExt(this, h.knx_modality_group.groups[i].RawAddress, h.knx_modality_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.ValueDim, comm_objects, ets_coll, tmp, true);
                            if (tmp2 != tmp)
                            {
                                return false;
                            }
                        }
                    }

                    if (h.knx_setpoint_temp_group != null && h.knx_setpoint_temp_group.groups.Count > 0)
                    {
                        // The setpoint group maps with function type FloatValueDim, using the same
                        // consistency check over its extra addresses.
                        CommunicationObject tmp = KnxGroupIntoCommObjExt(this, h.knx_setpoint_temp_group.groups[0].RawAddress, h.knx_setpoint_temp_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.FloatValueDim, comm_objects, ets_coll, null, h.knx_setpoint_temp_group.groups.Count > 1);
                        if (tmp != null)
                        {
                            h._knx_setpoint_comm_obj = tmp;
                        }
                        else
                        {
                            return false;
                        }
                        for (int i = 1; i < h.knx_setpoint_temp_group.groups.Count; i++)
                        {
                            CommunicationObject tmp2 = KnxGroupIntoCommObjExt(this, h.knx_setpoint_temp_group.groups[i].RawAddress, h.knx_setpoint_temp_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.FloatValueDim, comm_objects, ets_coll, tmp, true);
                            if (tmp2 != tmp)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached only when every group of every gateway item mapped to a single consistent
            // object.
            return true;
        }

        /// <summary>
        /// Reports whether any item references the group address. It checks automations, then
        /// heating, then lights, and stops at the first match. Read and write groups, including
        /// feedback ones, all count, and items with use_gateway false are searched too. Only when
        /// none match does the base class decide.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (automations != null)
            {
                foreach (SysGatewayDuoTecnoAutomation a in automations.Values)
                {
                    if ((a.knx_move_group != null) && (a.knx_move_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((a.knx_stop_step_group != null) && (a.knx_stop_step_group.hasKNXGroup(knxGroup)))
                        return true;
                }
            }

            if (heating != null)
            {
                foreach (SysGatewayDuoTecnoHeating h in heating.Values)
                {
                    if ((h.knx_actual_temp_group != null) && (h.knx_actual_temp_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((h.knx_modality_fb_group != null) && (h.knx_modality_fb_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((h.knx_modality_group != null) && (h.knx_modality_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((h.knx_out_for_cooling_group != null) && (h.knx_out_for_cooling_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((h.knx_out_for_heating_group != null) && (h.knx_out_for_heating_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((h.knx_setpoint_temp_fb_group != null) && (h.knx_setpoint_temp_fb_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((h.knx_setpoint_temp_group != null) && (h.knx_setpoint_temp_group.hasKNXGroup(knxGroup)))
                        return true;
                }
            }

            if (lights != null)
            {
                foreach (SysGatewayDuoTecnoLight l in lights.Values)
                {
                    if ((l.knx_dimm_group != null) && (l.knx_dimm_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((l.knx_on_off_fb_group != null) && (l.knx_on_off_fb_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((l.knx_on_off_group != null) && (l.knx_on_off_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((l.knx_value_fb_group != null) && (l.knx_value_fb_group.hasKNXGroup(knxGroup)))
                        return true;
                    if ((l.knx_value_group != null) && (l.knx_value_group.hasKNXGroup(knxGroup)))
                        return true;
                }
            }

            return base.HasKNXGroup(knxGroup);
        }

        /// <summary>
        /// Runs the base refresh first and then propEditorRefresh, so the grid is redrawn after the
        /// base work.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            propEditorRefresh();
        }

        /// <summary>
        /// Rebuilds this object's command list. Existing commands registered under the same html
        /// name and index are removed first, so repeated calls do not add duplicates. Nine
        /// descriptors follow. Each parameter count equals the length of its two arrays (localized
        /// labels, then stable keys), and every command starts with the node and unit parameters.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();

            // removeCommandDescs derives the same html name and uses the same index, so the two
            // must agree for removal to find these commands.
            string htmlName = getHtmlName();

            // The display name joins this object's name with a localized suffix, so renaming the
            // object changes command names only after this method runs again.
            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_light_ON_OFF,
                                    3,  new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit, Resources.SysGatewayDuoTecno.cmd_light_prop_on_off },
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit", "cmd_light_prop_on_off" },
                                    htmlName, index, this, 111, 10, 16, 1).addCommandToSystem();

            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_light_dimmer,
                                    3, new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit, Resources.SysGatewayDuoTecno.cmd_light_prop_dimmer },
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit", "cmd_light_prop_dimmer" },
                                    htmlName, index, this, 112, 10, 16, 2).addCommandToSystem();

            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_automation_up_down,
                                    3, new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit, Resources.SysGatewayDuoTecno.cmd_auto_prop_move},
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit", "cmd_auto_prop_move" },
                                    htmlName, index, this, 123, 10, 16, 13).addCommandToSystem();

            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_heat_set_modality,
                                    3, new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit, Resources.SysGatewayDuoTecno.cmd_heat_prop_mode },
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit", "cmd_heat_prop_mode" },
                                    htmlName, index, this, 125, 10, 16, 15).addCommandToSystem();

            // The only command with four parameters: node, unit, mode and set temperature,
            // matching the count of 4.
            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_heat_set_temperature,
                                    4, new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit, Resources.SysGatewayDuoTecno.cmd_heat_prop_mode, Resources.SysGatewayDuoTecno.cmd_heat_prop_set_temp },
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit", "cmd_heat_prop_mode", "cmd_heat_prop_set_temp" },
                                    htmlName, index, this, 126, 10, 16, 16).addCommandToSystem();
            
            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_heat_set_on_off,
                                    3, new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit, Resources.SysGatewayDuoTecno.cmd_heat_prop_on_off },
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit", "cmd_heat_prop_on_off" },
                                    htmlName, index, this, 127, 10, 16, 17).addCommandToSystem();

            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_heat_set_external_temp,
                                    3, new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit, Resources.SysGatewayDuoTecno.cmd_heat_prop_external_temp },
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit", "cmd_heat_external_temp" },
                                    htmlName, index, this, 128, 10, 16, 18).addCommandToSystem();

            // The only two-parameter command: node and unit, with no third value.
            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_virtual_send_pulse,
                                    2, new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit },
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit" },
                                    htmlName, index, this, 130, 10, 16, 20).addCommandToSystem();

            new GenericCommandDesc("DuoTecno", name + "-" + Resources.SysGatewayDuoTecno.cmd_virtual_send_long,
                                    3, new string[] { Resources.SysGatewayDuoTecno.cmd_light_prop_node, Resources.SysGatewayDuoTecno.cmd_ligth_prop_unit, Resources.SysGatewayDuoTecno.cmd_heat_prop_long_event },
                                        new string[] { "cmd_light_prop_node", "cmd_ligth_prop_unit", "cmd_heat_prop_long_event" },
                                    htmlName, index, this, 131, 10, 16, 21).addCommandToSystem();

        }

        /// <summary>
        /// Removes every command registered for this object's html name and index, the same key
        /// generateCommandDescs uses when adding.
        /// </summary>
        public override void removeCommandDescs()
        {
            string htmlName = getHtmlName();

            removeCommandsFromSystemByObjectHtmlNameAndIndex(htmlName, index);
        }

        /// <summary>
        /// Adds nothing to the element and always reports true.
        /// </summary>
        public override bool AdditionalInitToXmlElem (ref XmlElement elem)
        {
 	        return true;
        }

        /// <summary>
        /// Rewrites the three item sections with updateNodeForServer, so it must run after
        /// generateCommunicationObj has assigned the objects; run earlier, the index attributes
        /// would be missing or left from a previous run. Each section is found or created and then
        /// emptied. XmlNode.RemoveAll drops both its child nodes and its attributes, and the items
        /// are then appended in dictionary enumeration order.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement ret = (XmlElement)oggetto;

            XmlDocument doc = oggetto.OwnerDocument;
            XmlNode lights = oggetto["Lights"];
            if (lights == null)
            {
                lights = doc.CreateElement("Lights");
                oggetto.AppendChild(lights);
            }
            // Emptying first means items deleted since the last save disappear and each remaining
            // item is written exactly once.
            lights.RemoveAll();
            foreach (SysGatewayDuoTecnoLight l in _lights.Values)
            {
                XmlElement light = doc.CreateElement("Light");
                l.updateNodeForServer(ref light);
                lights.AppendChild(light);
            }

            XmlNode automations = oggetto["Automations"];
            if (automations == null)
            {
                automations = doc.CreateElement("Automations");
                oggetto.AppendChild(automations);
            }
            // Same clear-then-append step for automations, with the server attributes included.
            automations.RemoveAll();
            foreach (SysGatewayDuoTecnoAutomation a in _automations.Values)
            {
                XmlElement auto = doc.CreateElement("Automation");
                a.updateNodeForServer(ref auto);
                automations.AppendChild(auto);
            }

            XmlNode heatings = oggetto["Heatings"];
            if (heatings == null)
            {
                heatings = doc.CreateElement("Heatings");
                oggetto.AppendChild(heatings);
            }
            // Same clear-then-append step for heating entries; each entry writes its KNX-side
            // indices only while its use_gateway is true.
            heatings.RemoveAll();
            foreach (SysGatewayDuoTecnoHeating h in _heating.Values)
            {
                XmlElement heat = doc.CreateElement("Heating");
                h.updateNodeForServer(ref heat);
                heatings.AppendChild(heat);
            }
        }


        /// <summary>
        /// The connection setters write through to my_node immediately, keeping the XML in step
        /// with the field. They cast my_node to XmlElement, so it must already be set when the grid
        /// edits them.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(39)]
        public string ip_address
        {
            get
            {
                return _ip_address;
            }

            set
            {
                _ip_address = value;
                ((XmlElement)my_node).SetAttribute("ip_address", value);
            }
        }

        /// <summary>
        /// Saved as decimal text, so 5001 becomes "5001", which init parses back with Int32.Parse.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(40)]
        public int com_port_num
        {
            get
            {
                return _com_port_num;
            }

            set
            {
                _com_port_num = value;
                ((XmlElement)my_node).SetAttribute("com_port_num", value.ToString());
            }
        }

        /// <summary>
        /// Written to the password attribute exactly as entered, and init reads it back unchanged.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(41)]
        public string password
        {
            get
            {
                return _password;
            }

            set
            {
                _password = value;
                ((XmlElement)my_node).SetAttribute("password", value);
            }
        }

        /// <summary>
        /// The grid opens the lights collection editor for this property. Its setter, called with
        /// the dictionary EditValue returns, replaces the field and rewrites the Lights section
        /// with updateNode, so no communication-object indices appear there.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysGatewayDuoTecnoLightsDataTypeCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(60)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayDuoTecnoLight> lights
        {
            get
            {
                return _lights;
            }

            set
            {
                _lights = value;
                // When my_node is null only the field changes. The XML is updated later only by
                // another setter call or by generateCommunicationObjPost.
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode lights = my_node["Lights"];
                    if (lights == null)
                    {
                        lights = doc.CreateElement("Lights");
                        my_node.AppendChild(lights);
                    }
                    // Clearing first removes deleted items from the XML and avoids writing any
                    // item twice.
                    lights.RemoveAll();
                    foreach (SysGatewayDuoTecnoLight l in value.Values)
                    {
                        XmlElement light = doc.CreateElement("Light");
                        l.updateNode(ref light);
                        lights.AppendChild(light);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the automation collection editor. The setter replaces the dictionary and rebuilds
        /// the Automations section with updateNode.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysGatewayDuoTecnoAutomationDataTypeCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(62)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayDuoTecnoAutomation> automations
        {
            get
            {
                return _automations;
            }

            set
            {
                _automations = value;
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode automations = my_node["Automations"];
                    if (automations == null)
                    {
                        automations = doc.CreateElement("Automations");
                        my_node.AppendChild(automations);
                    }
                    // The old Automation children are removed before the current set is written.
                    automations.RemoveAll();
                    foreach (SysGatewayDuoTecnoAutomation l in value.Values)
                    {
                        XmlElement auto = doc.CreateElement("Automation");
                        l.updateNode(ref auto);
                        automations.AppendChild(auto);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the heating collection editor. The setter replaces the dictionary and rebuilds the
        /// Heatings section with updateNode, which writes no communication-object indices.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysGatewayDuoTecnoHeatingDataTypeCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(63)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayDuoTecnoHeating> heating
        {
            get
            {
                return _heating;
            }

            set
            {
                _heating = value;
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode heatings = my_node["Heatings"];
                    if (heatings == null)
                    {
                        heatings = doc.CreateElement("Heatings");
                        my_node.AppendChild(heatings);
                    }
                    // The old Heating children are removed first, so the section mirrors the new
                    // dictionary exactly.
                    heatings.RemoveAll();
                    foreach (SysGatewayDuoTecnoHeating l in value.Values)
                    {
                        XmlElement heat = doc.CreateElement("Heating");
                        l.updateNode(ref heat);
                        heatings.AppendChild(heat);
                    }
                }
            }
        }
    }
}

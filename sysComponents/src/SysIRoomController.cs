/*
 * Holds the configuration of a room controller component: a list of devices, each with network
 * settings, KNX read and feedback group addresses, and a list of events that link an input source
 * and an open or closed state to a command. Loading runs from the controller's init into each
 * device's init and then each event's init. Saving runs back through the updateNode methods into
 * the shared XML document. generateCommunicationObj must run before generateCommunicationObjPost,
 * because the second writes indexes that the first creates. Command descriptors are registered per
 * device, and a migration pair rewrites events that use command codes 1011 and 1013.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using Microsoft.Win32;

using commComponents;
using commComponents.CustomAttributes;

using Utils;

namespace sysComponents
{
    /// <summary>
    /// The controller's state lives in its devices list. init fills the list from the "iBezel"
    /// children of the "Devices" element of its configuration node, and the rest of the class walks
    /// that list to write XML, create communication objects, register commands and match KNX
    /// addresses.
    /// </summary>
    [UIComponentPriority(10, 15, 10, true, true)]
    public class SysIRoomController : SysGenericObj
    {
        /// <summary>
        /// Starts with an empty list so that init can append loaded devices to the backing field
        /// straight away.
        /// </summary>
        public SysIRoomController()
        {
            _devices = new List<SysIRoomDevice>();
        }

        /// <summary>
        /// Each value is stored as an integer in an event's "source" attribute and is cast back in
        /// SysIRoomEvent.init without checking, so existing numbers must not change. The values 9
        /// to 19 and 29 are unused. A stored number outside the list, such as 12, still loads, as
        /// an undefined enum value.
        /// </summary>
        public enum SysIRoomSourceType
        {
            /// <summary>
            /// The home button is 0, which is also the value a new event holds before init or the
            /// grid sets a source.
            /// </summary>
            homeButton = 0,
            button1 = 1,
            button2 = 2,
            button3 = 3,
            button4 = 4,
            button5 = 5,
            button6 = 6,
            button7 = 7,
            button8 = 8,

            /// <summary>
            /// Inputs start at 20, so input0 is stored as "20" and input8 as "28".
            /// </summary>
            input0 = 20,
            input1 = 21,
            input2 = 22,
            input3 = 23,
            input4 = 24,
            input5 = 25,
            input6 = 26,
            input7 = 27,
            input8 = 28,
            /// <summary>
            /// proximity and iPad_docking follow at 30 and 31, after the unused value 29.
            /// </summary>
            proximity = 30,
            iPad_docking = 31,
        }

        /// <summary>
        /// Stored as "0" or "1" in an event's "type" attribute and cast back without a range check.
        /// </summary>
        public enum SysIRoomEventType
        {
            /// <summary>
            /// open is 0, the value a new event holds before a type is set.
            /// </summary>
            open = 0,
            closed = 1
        }

        /// <summary>
        /// One device under the controller, stored as an "iBezel" element. Its private fields
        /// mirror that element's attributes. Its public CommunicationObject fields stay null until
        /// the controller's generateCommunicationObj fills them, except the main object, which
        /// readMainCommObjFromXml restores outside the main project.
        /// </summary>
        public class SysIRoomDevice : GlobalizedPropertyGrid.CollectibleObject
        {
            /// <summary>
            /// Owning controller. Assigning it through the parent property also replaces _my_node.
            /// </summary>
            private SysIRoomController _parent;
            /// <summary>
            /// The default name for a new device comes from the device resource table, not from any
            /// device setting.
            /// </summary>
            public override string GetDefaultName()
            {
                return Resources.SysIRoomDevice.default_name;
            }

            private string _label;
            private int _index;
            private string _IP_address;
            /// <summary>
            /// Public, so the controller and the migration code can walk the events directly. The
            /// events property exposes the same list.
            /// </summary>
            public List<SysIRoomEvent> _events;
            private Boolean _use_knx_gateway;
            /// <summary>
            /// Each read group below is paired with a public CommunicationObject.
            /// generateCommunicationObj sets that object from the group's addresses, and
            /// updateNodeForServer writes out its index.
            /// </summary>
            private KnxReadGroup _knx_group_dock;
            public CommunicationObject _knx_dock_comm_object;
            private KnxReadGroup _knx_group_relay;
            public CommunicationObject _knx_relay_comm_object;
            private KnxReadGroup _knx_group_home_butt_feed;
            public CommunicationObject _knx_home_comm_object;
            private KnxReadGroup _knx_group_LED1;
            public CommunicationObject _knx_led1_comm_object;
            private KnxReadGroup _knx_group_LED2;
            public CommunicationObject _knx_led2_comm_object;
            private KnxReadGroup _knx_group_LED3;
            public CommunicationObject _knx_led3_comm_object;
            private KnxReadGroup _knx_group_LED4;
            public CommunicationObject _knx_led4_comm_object;
            private KnxReadGroup _knx_group_LED5;
            public CommunicationObject _knx_led5_comm_object;
            private KnxReadGroup _knx_group_LED6;
            public CommunicationObject _knx_led6_comm_object;
            private KnxReadGroup _knx_group_LED7;
            public CommunicationObject _knx_led7_comm_object;
            private KnxReadGroup _knx_group_LED8;
            public CommunicationObject _knx_led8_comm_object;
            /// <summary>
            /// This port is used when the element has no "tcp_port" attribute or the attribute is
            /// empty. Otherwise init replaces it.
            /// </summary>
            private int _tcp_port = 13601;

            /// <summary>
            /// Feedback groups are saved, shown in the grid and checked by HasKNXGroup.
            /// generateCommunicationObj makes no communication objects for them, so they have no
            /// paired object fields.
            /// </summary>
            private KnxWriteGroup _knx_group_dock_fb;
            private KnxWriteGroup _knx_group_relay_fb;
            private KnxWriteGroup _knx_group_home_fb;
            private KnxWriteGroup _knx_group_LED1_fb;
            private KnxWriteGroup _knx_group_LED2_fb;
            private KnxWriteGroup _knx_group_LED3_fb;
            private KnxWriteGroup _knx_group_LED4_fb;
            private KnxWriteGroup _knx_group_LED5_fb;
            private KnxWriteGroup _knx_group_LED6_fb;
            private KnxWriteGroup _knx_group_LED7_fb;
            private KnxWriteGroup _knx_group_LED8_fb;

            /// <summary>
            /// The element this device writes itself into. It is replaced with a new, empty
            /// "iBezel" element each time parent is set.
            /// </summary>
            private XmlNode _my_node;
            public bool used_in_ui;
            /// <summary>
            /// The device's Event-type object, created by generateCommunicationObj.
            /// updateNodeForServer writes its index as main_comm_object.
            /// generateCommunicationObjPost finds it by reflection when an event's command belongs
            /// to this device.
            /// </summary>
            public CommunicationObject _main_comm_object;
            /// <summary>
            /// Creates all twenty-two group objects up front, so a device that is never loaded from
            /// XML still has a value in every group field for updateNode to write. HasKNXGroup's
            /// null checks only matter after a property setter stores null.
            /// </summary>
            public SysIRoomDevice()
            {
                _events = new List<SysIRoomEvent>();
                _knx_group_dock = new KnxReadGroup(true);
                _knx_group_relay = new KnxReadGroup(true);
                _knx_group_home_butt_feed = new KnxReadGroup(true);
                _knx_group_LED1 = new KnxReadGroup(true);
                _knx_group_LED2 = new KnxReadGroup(true);
                _knx_group_LED3 = new KnxReadGroup(true);
                _knx_group_LED4 = new KnxReadGroup(true);
                _knx_group_LED5 = new KnxReadGroup(true);
                _knx_group_LED6 = new KnxReadGroup(true);
                _knx_group_LED7 = new KnxReadGroup(true);
                _knx_group_LED8 = new KnxReadGroup(true);

                _knx_group_dock_fb = new KnxWriteGroup(true);
                _knx_group_relay_fb = new KnxWriteGroup(true);
                _knx_group_home_fb = new KnxWriteGroup(true);
                _knx_group_LED1_fb = new KnxWriteGroup(true);
                _knx_group_LED2_fb = new KnxWriteGroup(true);
                _knx_group_LED3_fb = new KnxWriteGroup(true);
                _knx_group_LED4_fb = new KnxWriteGroup(true);
                _knx_group_LED5_fb = new KnxWriteGroup(true);
                _knx_group_LED6_fb = new KnxWriteGroup(true);
                _knx_group_LED7_fb = new KnxWriteGroup(true);
                _knx_group_LED8_fb = new KnxWriteGroup(true);
            }

            /// <summary>
            /// Reads one "iBezel" element. XmlElement.GetAttribute returns an empty string for a
            /// missing attribute, so each value is tested with IsNullOrEmpty and left at its
            /// default when absent. Int32.Parse throws FormatException on a non-numeric index or
            /// port. Events are read last and appended to the existing list, so a second call would
            /// add the same events again.
            /// </summary>
            public void init(XmlNode node)
            {
                XmlElement elem = (XmlElement)node;

                // A missing label gives an empty string rather than null, and the editor list text
                // then falls back to a resource label.
                _label = elem.GetAttribute("label");
                string t = elem.GetAttribute("index");
                if (!string.IsNullOrEmpty(t))
                    _index = Int32.Parse(t);
                // The IP address is kept as raw text. It is not parsed or checked here.
                _IP_address = elem.GetAttribute("IP_address");
                t = elem.GetAttribute("tcp_port");
                if (!String.IsNullOrEmpty(t))
                    _tcp_port = Int32.Parse(t);

                // Only "1" or Boolean.TrueString ("True", with a capital T) turn the flag on. "0",
                // "true" in lower case and a missing attribute all give false; a missing attribute
                // gives false because GetAttribute returns an empty string, not null. updateNode
                // writes "1" or "0", which round-trips.
                _use_knx_gateway = false;
                string b = elem.GetAttribute("use_knx_gateway");
                if (b != null)
                    _use_knx_gateway = (b == "1" || b == Boolean.TrueString);

                // Each read group is rebuilt from its attribute text when there is one, and
                // otherwise replaced by an empty group, so values from an earlier init never
                // survive a reload. The KnxReadGroup constructor parses the address text.
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_dock")))
                    _knx_group_dock = new KnxReadGroup(true, elem.GetAttribute("knx_group_dock"),
                        (string)null, null);
                else
                    _knx_group_dock = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_relay")))
                    _knx_group_relay = new KnxReadGroup(true, elem.GetAttribute("knx_group_relay"),
                        (string)null, null);
                else
                    _knx_group_relay = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_home_butt_feed")))
                    _knx_group_home_butt_feed = new KnxReadGroup(true, elem.GetAttribute("knx_group_home_butt_feed"),
                        (string)null, null);
                else
                    _knx_group_home_butt_feed = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED1")))
                    _knx_group_LED1 = new KnxReadGroup(true, elem.GetAttribute("knx_group_LED1"),
                        (string)null, null);
                else
                    _knx_group_LED1 = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED2")))
                    _knx_group_LED2 = new KnxReadGroup(true, elem.GetAttribute("knx_group_LED2"),
                        (string)null, null);
                else
                    _knx_group_LED2 = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED3")))
                    _knx_group_LED3 = new KnxReadGroup(true, elem.GetAttribute("knx_group_LED3"),
                        (string)null, null);
                else
                    _knx_group_LED3 = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED4")))
                    _knx_group_LED4 = new KnxReadGroup(true, elem.GetAttribute("knx_group_LED4"),
                        (string)null, null);
                else
                    _knx_group_LED4 = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED5")))
                    _knx_group_LED5 = new KnxReadGroup(true, elem.GetAttribute("knx_group_LED5"),
                        (string)null, null);
                else
                    _knx_group_LED5 = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED6")))
                    _knx_group_LED6 = new KnxReadGroup(true, elem.GetAttribute("knx_group_LED6"),
                        (string)null, null);
                else
                    _knx_group_LED6 = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED7")))
                    _knx_group_LED7 = new KnxReadGroup(true, elem.GetAttribute("knx_group_LED7"),
                        (string)null, null);
                else
                    _knx_group_LED7 = new KnxReadGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED8")))
                    _knx_group_LED8 = new KnxReadGroup(true, elem.GetAttribute("knx_group_LED8"),
                        (string)null, null);
                else
                    _knx_group_LED8 = new KnxReadGroup(true);

                // Feedback groups follow the same rule with the KnxWriteGroup constructor. They
                // are read in a different order from the field list, which is harmless because
                // each attribute is independent.
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_dock_fb")))
                    _knx_group_dock_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_dock_fb"),
                        null);
                else
                    _knx_group_dock_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_relay_fb")))
                    _knx_group_relay_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_relay_fb"),
                        null);
                else
                    _knx_group_relay_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED1_fb")))
                    _knx_group_LED1_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_LED1_fb"),
                        null);
                else
                    _knx_group_LED1_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED2_fb")))
                    _knx_group_LED2_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_LED2_fb"),
                        null);
                else
                    _knx_group_LED2_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED3_fb")))
                    _knx_group_LED3_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_LED3_fb"),
                        null);
                else
                    _knx_group_LED3_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED4_fb")))
                    _knx_group_LED4_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_LED4_fb"),
                        null);
                else
                    _knx_group_LED4_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED5_fb")))
                    _knx_group_LED5_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_LED5_fb"),
                        null);
                else
                    _knx_group_LED5_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED6_fb")))
                    _knx_group_LED6_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_LED6_fb"),
                        null);
                else
                    _knx_group_LED6_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED7_fb")))
                    _knx_group_LED7_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_LED7_fb"),
                        null);
                else
                    _knx_group_LED7_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_LED8_fb")))
                    _knx_group_LED8_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_LED8_fb"),
                        null);
                else
                    _knx_group_LED8_fb = new KnxWriteGroup(true);
                if (!String.IsNullOrEmpty(elem.GetAttribute("knx_group_home_fb")))
                    _knx_group_home_fb = new KnxWriteGroup(true, elem.GetAttribute("knx_group_home_fb"),
                        null);
                else
                    _knx_group_home_fb = new KnxWriteGroup(true);

                // Only children named "Event" under "Events" become events; comments, whitespace
                // and other elements are skipped. Each event gets this device as its parent after
                // its own init.
                XmlNode eventi_node = node["Events"];
                if (eventi_node != null)
                    foreach (XmlNode event_node in eventi_node.ChildNodes)
                    {
                        if (event_node.Name == "Event")
                        {
                            SysIRoomEvent evt = new SysIRoomEvent();
                            evt.init(event_node);
                            evt.parent = this;
                            _events.Add(evt);
                        }
                    }
            }

            /// <summary>
            /// Used outside the main project. It restores only the index of the device's main
            /// communication object from the "main_comm_object" attribute that updateNodeForServer
            /// wrote earlier. When GetAttributeAsInt returns false, the field keeps its previous
            /// value, which is null for a newly built device.
            /// </summary>
            public void readMainCommObjFromXml(XmlNode node)
            {
                XmlElement elem = (XmlElement)node;
                int val = -1;

                if (elem.GetAttributeAsInt("main_comm_object", out val, -1))
                {
                    // The rebuilt object gets an index and nothing else. Its type is not set here,
                    // unlike the objects generateCommunicationObj creates.
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = val;
                }
            }

            /// <summary>
            /// Writes the editable settings into the given element. Attributes with the same names
            /// are overwritten; other attributes and child nodes such as "Events" are left alone.
            /// Events are written by the event editor and by generateCommunicationObjPost, not
            /// here. Each group is stored through ToString, and init feeds that text back into the
            /// group constructors.
            /// </summary>
            public void updateNode(ref XmlElement node)
            {
                node.SetAttribute("label", _label);
                node.SetAttribute("index", _index.ToString());
                node.SetAttribute("IP_address", _IP_address);
                node.SetAttribute("tcp_port", _tcp_port.ToString());

                // Written as "1" or "0", both of which init reads back correctly.
                node.SetAttribute("use_knx_gateway", _use_knx_gateway ? "1" : "0");

                // The null checks matter only when a property setter has stored null, because the
                // constructor and init always fill these fields.
                if (_knx_group_dock != null)
                    node.SetAttribute("knx_group_dock", _knx_group_dock.ToString());

                if (_knx_group_relay != null)
                    node.SetAttribute("knx_group_relay", _knx_group_relay.ToString());
                if (_knx_group_home_butt_feed != null)
                    node.SetAttribute("knx_group_home_butt_feed", _knx_group_home_butt_feed.ToString());
                if (_knx_group_LED1 != null)
                    node.SetAttribute("knx_group_LED1", _knx_group_LED1.ToString());
                if (_knx_group_LED2 != null)
                    node.SetAttribute("knx_group_LED2", _knx_group_LED2.ToString());
                if (_knx_group_LED3 != null)
                    node.SetAttribute("knx_group_LED3", _knx_group_LED3.ToString());
                if (_knx_group_LED4 != null)
                    node.SetAttribute("knx_group_LED4", _knx_group_LED4.ToString());
                if (_knx_group_LED5 != null)
                    node.SetAttribute("knx_group_LED5", _knx_group_LED5.ToString());
                if (_knx_group_LED6 != null)
                    node.SetAttribute("knx_group_LED6", _knx_group_LED6.ToString());
                if (_knx_group_LED7 != null)
                    node.SetAttribute("knx_group_LED7", _knx_group_LED7.ToString());
                if (_knx_group_LED8 != null)
                    node.SetAttribute("knx_group_LED8", _knx_group_LED8.ToString());


                // Feedback groups are written after all read groups; attribute order has no effect
                // on init.
                if (_knx_group_dock_fb != null)
                    node.SetAttribute("knx_group_dock_fb", _knx_group_dock_fb.ToString());
                if (_knx_group_relay_fb != null)
                    node.SetAttribute("knx_group_relay_fb", _knx_group_relay_fb.ToString());
                if (_knx_group_home_fb != null)
                    node.SetAttribute("knx_group_home_fb", _knx_group_home_fb.ToString());
                if (_knx_group_LED1_fb != null)
                    node.SetAttribute("knx_group_LED1_fb", _knx_group_LED1_fb.ToString());
                if (_knx_group_LED2_fb != null)
                    node.SetAttribute("knx_group_LED2_fb", _knx_group_LED2_fb.ToString());
                if (_knx_group_LED3_fb != null)
                    node.SetAttribute("knx_group_LED3_fb", _knx_group_LED3_fb.ToString());
                if (_knx_group_LED4_fb != null)
                    node.SetAttribute("knx_group_LED4_fb", _knx_group_LED4_fb.ToString());
                if (_knx_group_LED5_fb != null)
                    node.SetAttribute("knx_group_LED5_fb", _knx_group_LED5_fb.ToString());
                if (_knx_group_LED6_fb != null)
                    node.SetAttribute("knx_group_LED6_fb", _knx_group_LED6_fb.ToString());
                if (_knx_group_LED7_fb != null)
                    node.SetAttribute("knx_group_LED7_fb", _knx_group_LED7_fb.ToString());
                if (_knx_group_LED8_fb != null)
                    node.SetAttribute("knx_group_LED8_fb", _knx_group_LED8_fb.ToString());
            }

            /// <summary>
            /// Adds the indexes of the communication objects made by generateCommunicationObj to
            /// the editable attributes, so it must run after that method. An object that was never
            /// created is left out. For example, a device whose only configured group is dock, with
            /// one address, gets main_comm_object and knx_dock_comm_object, plus whatever those
            /// fields still held before.
            /// </summary>
            public void updateNodeForServer(ref XmlElement node)
            {
                // The editable attributes come first, so server output is a superset of what
                // updateNode writes.
                updateNode(ref node);

                // Only the index is written. The server side finds the object by its position in
                // the comm_objects list built earlier.
                if (_main_comm_object != null)
                    node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
                if (_knx_home_comm_object != null)
                    node.SetAttribute("knx_home_comm_object", _knx_home_comm_object._index.ToString());
                if (_knx_dock_comm_object != null)
                    node.SetAttribute("knx_dock_comm_object", _knx_dock_comm_object._index.ToString());
                if (_knx_relay_comm_object != null)
                    node.SetAttribute("knx_relay_comm_object", _knx_relay_comm_object._index.ToString());
                if (_knx_led1_comm_object != null)
                    node.SetAttribute("knx_led1_comm_object", _knx_led1_comm_object._index.ToString());
                if (_knx_led2_comm_object != null)
                    node.SetAttribute("knx_led2_comm_object", _knx_led2_comm_object._index.ToString());
                if (_knx_led3_comm_object != null)
                    node.SetAttribute("knx_led3_comm_object", _knx_led3_comm_object._index.ToString());
                if (_knx_led4_comm_object != null)
                    node.SetAttribute("knx_led4_comm_object", _knx_led4_comm_object._index.ToString());
                if (_knx_led5_comm_object != null)
                    node.SetAttribute("knx_led5_comm_object", _knx_led5_comm_object._index.ToString());
                if (_knx_led6_comm_object != null)
                    node.SetAttribute("knx_led6_comm_object", _knx_led6_comm_object._index.ToString());
                if (_knx_led7_comm_object != null)
                    node.SetAttribute("knx_led7_comm_object", _knx_led7_comm_object._index.ToString());
                if (_knx_led8_comm_object != null)
                    node.SetAttribute("knx_led8_comm_object", _knx_led8_comm_object._index.ToString());
            }

            #region Properties

            /// <summary>
            /// Shows or hides all twenty-two KNX group rows in the property grid. For each row it
            /// fetches the property's BrowsableAttribute and writes _use_knx_gateway into that
            /// attribute's private field, named by commonDefs.BrowsableField, through reflection.
            /// The string keys must match the property names exactly: an unknown name makes the
            /// collection indexer return null, and the next line throws.
            /// </summary>
            public void updateProperties()
            {
                System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties(this);
                System.ComponentModel.BrowsableAttribute att;

                // The use_knx_gateway row itself is not in this list, so the checkbox stays
                // visible while the group rows follow its value.
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_dock"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_relay"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_home_butt_feed"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED1"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED2"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED3"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED4"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED5"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED6"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED7"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED8"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);

                // The feedback rows get the same value, so turning the gateway off hides a read
                // group and its feedback group together.
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_relay_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_home_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_dock_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED1_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED2_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED3_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED4_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED5_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED6_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED7_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
                att = (System.ComponentModel.BrowsableAttribute)props["knx_group_LED8_fb"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                att.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(att, _use_knx_gateway);
            }

            /// <summary>
            /// Passes the post-load notification to each event. The event handler has an empty
            /// body.
            /// </summary>
            internal void updateAfterSystemLoadFinished()
            {
                foreach (SysIRoomEvent evt in _events)
                {
                    evt.updateAfterSystemLoadFinished();
                }
            }

            /// <summary>
            /// Used by the device collection editor so that edits go to copies. The copy gets the
            /// same parent, and through the parent setter a new empty node. It also receives the
            /// same events list instance, so event edits made on a copy show on the original too.
            /// </summary>
            public SysIRoomDevice Clone()
            {
                // base.Clone produces the copy. The parent and events properties are then assigned
                // explicitly.
                SysIRoomDevice dev = (SysIRoomDevice)base.Clone();
                dev.parent = this.parent;
                // This assigns the reference, not a copy of the list.
                dev.events = this.events;
                return dev;
            }

            /// <summary>
            /// JsonIgnore keeps the back-reference out of JSON output.
            /// </summary>
            [System.ComponentModel.Browsable(false),
            Newtonsoft.Json.JsonIgnore,
            IgnoreGridView]
            public SysIRoomController parent
            {
                get
                {
                    return _parent;
                }
                set
                {
                    // The setter needs the controller's my_node to be non-null, because it builds
                    // the device's element in that node's document. A null controller, or one
                    // without a node, throws NullReferenceException here.
                    _parent = value;
                    // The new element is not attached anywhere. The controller's devices setter
                    // attaches it under "Devices".
                    _my_node = parent.my_node.OwnerDocument.CreateElement("iBezel");
                }
            }

            /// <summary>
            /// Hidden from the grid. The devices setter and the event editor read it to place XML,
            /// so it has to belong to the controller's document.
            /// </summary>
            [System.ComponentModel.Browsable(false),
            IgnoreGridView]
            public XmlNode my_node
            {
                get
                {
                    return _my_node;
                }
                set
                {
                    _my_node = value;
                }
            }

            /// <summary>
            /// Used as object_index for every command this device registers and as the key
            /// removeCommandDescs uses to remove them. Two devices with the same index would
            /// therefore share one removal key.
            /// </summary>
            [System.ComponentModel.Browsable(false),
            IgnoreGridView]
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

            /// <summary>
            /// Backed by _label and stored as the "label" attribute. It also appears in every
            /// command label and as the list text in the editor.
            /// </summary>
            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(10),
            ]
            public string name
            {
                get
                {
                    return _label;
                }
                set
                {
                    _label = value;
                }
            }

            /// <summary>
            /// Stored as entered, with no format check.
            /// </summary>
            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(20),
            ]
            public string IP_address
            {
                get
                {
                    return _IP_address;
                }
                set
                {
                    _IP_address = value;
                }
            }

            /// <summary>
            /// There is no range check. Any int is stored and written back as its decimal text.
            /// </summary>
            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(30),
            ]
            public int tcp_port
            {
                get
                {
                    return _tcp_port;
                }
                set
                {
                    _tcp_port = value;
                }
            }

            /// <summary>
            /// Edited through SysIRoomEventCollectionEditor, which changes this list in place and
            /// then rewrites the "Events" children of my_node.
            /// </summary>
            [System.ComponentModel.Browsable(true),
            System.ComponentModel.Editor(typeof(SysIRoomEventCollectionEditor), typeof(UITypeEditor)),
            GlobalizedPropertyGrid.PropertyOrder(35),
            Newtonsoft.Json.JsonIgnore,
            EvokeCollectionEditor
            ]
            public List<SysIRoomEvent> events
            {
                get
                {
                    return _events;
                }
                set
                {
                    _events = value;
                }
            }

            /// <summary>
            /// Setting the flag refreshes the grid visibility of the group rows. init sets the
            /// field directly and does not trigger that refresh.
            /// </summary>
            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(40),
            ]
            public bool use_knx_gateway
            {
                get
                {
                    return _use_knx_gateway;
                }
                set
                {
                    _use_knx_gateway = value;
                    updateProperties();
                }
            }

            /// <summary>
            /// PropertyOrder puts each read group next to its feedback group: 42 dock, 43 dock_fb,
            /// 44 relay, 45 relay_fb, and so on up to 63 for LED8_fb.
            /// </summary>
            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(42),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_dock
            {
                get
                {
                    return _knx_group_dock;
                }
                set
                {
                    _knx_group_dock = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(43),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_dock_fb
            {
                get
                {
                    return _knx_group_dock_fb;
                }
                set
                {
                    _knx_group_dock_fb = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(44),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_relay
            {
                get
                {
                    return _knx_group_relay;
                }
                set
                {
                    _knx_group_relay = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(45),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_relay_fb
            {
                get
                {
                    return _knx_group_relay_fb;
                }
                set
                {
                    _knx_group_relay_fb = value;
                }
            }

            /// <summary>
            /// The read group paired with knx_group_home_fb. generateCommunicationObj stores its
            /// object in _knx_home_comm_object.
            /// </summary>
            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(46),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_home_butt_feed
            {
                get
                {
                    return _knx_group_home_butt_feed;
                }
                set
                {
                    _knx_group_home_butt_feed = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(47),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_home_fb
            {
                get
                {
                    return _knx_group_home_fb;
                }
                set
                {
                    _knx_group_home_fb = value;
                }
            }

            /// <summary>
            /// LED read groups 1 to 8 map to _knx_led1_comm_object through _knx_led8_comm_object in
            /// the same way, with feedback groups on the odd order numbers.
            /// </summary>
            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(48),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_LED1
            {
                get
                {
                    return _knx_group_LED1;
                }
                set
                {
                    _knx_group_LED1 = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(49),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_LED1_fb
            {
                get
                {
                    return _knx_group_LED1_fb;
                }
                set
                {
                    _knx_group_LED1_fb = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(50),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_LED2
            {
                get
                {
                    return _knx_group_LED2;
                }
                set
                {
                    _knx_group_LED2 = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(51),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_LED2_fb
            {
                get
                {
                    return _knx_group_LED2_fb;
                }
                set
                {
                    _knx_group_LED2_fb = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(52),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_LED3
            {
                get
                {
                    return _knx_group_LED3;
                }
                set
                {
                    _knx_group_LED3 = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(53),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_LED3_fb
            {
                get
                {
                    return _knx_group_LED3_fb;
                }
                set
                {
                    _knx_group_LED3_fb = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(54),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_LED4
            {
                get
                {
                    return _knx_group_LED4;
                }
                set
                {
                    _knx_group_LED4 = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(55),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_LED4_fb
            {
                get
                {
                    return _knx_group_LED4_fb;
                }
                set
                {
                    _knx_group_LED4_fb = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(56),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_LED5
            {
                get
                {
                    return _knx_group_LED5;
                }
                set
                {
                    _knx_group_LED5 = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(57),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_LED5_fb
            {
                get
                {
                    return _knx_group_LED5_fb;
                }
                set
                {
                    _knx_group_LED5_fb = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(58),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_LED6
            {
                get
                {
                    return _knx_group_LED6;
                }
                set
                {
                    _knx_group_LED6 = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(59),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_LED6_fb
            {
                get
                {
                    return _knx_group_LED6_fb;
                }
                set
                {
                    _knx_group_LED6_fb = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(60),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_LED7
            {
                get
                {
                    return _knx_group_LED7;
                }
                set
                {
                    _knx_group_LED7 = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(61),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_LED7_fb
            {
                get
                {
                    return _knx_group_LED7_fb;
                }
                set
                {
                    _knx_group_LED7_fb = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(62),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxReadGroup knx_group_LED8
            {
                get
                {
                    return _knx_group_LED8;
                }
                set
                {
                    _knx_group_LED8 = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(63),
            System.ComponentModel.Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(KnxGroupAddressConverter))]
            public KnxWriteGroup knx_group_LED8_fb
            {
                get
                {
                    return _knx_group_LED8_fb;
                }
                set
                {
                    _knx_group_LED8_fb = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// One event of a device: it pairs a source and an eventType with a command reference and a
        /// parameter string. The command is never held as an object. It is looked up from
        /// _command_id and _command_code each time the command property is read.
        /// </summary>
        public class SysIRoomEvent : GlobalizedPropertyGrid.CollectibleObject
        {
            /// <summary>
            /// The default name comes from the event resource table.
            /// </summary>
            public override string GetDefaultName()
            {
                return Resources.SysIRoomEvent.default_name;
            }

            private string _name;
            private int _index;
            private SysIRoomDevice _parent;

            /// <summary>
            /// _command_id and _command_code together identify the command. init sets "" and -1
            /// when the attributes are absent.
            /// </summary>
            private string _command_id;
            public int _command_code;
            public string _cmd_params;
            /// <summary>
            /// Set only by generateCommunicationObjPost, from the public _main_comm_object field of
            /// the command's parent.
            /// </summary>
            public CommunicationObject _command_comm_obj;

            private SysIRoomSourceType _source;
            private SysIRoomEventType _eventType;

            /// <summary>
            /// The element the event was loaded from. MigrateOldCommands writes back into it. init
            /// is the only method here that sets it.
            /// </summary>
            public XmlElement XmlElement;

            public SysIRoomEvent()
            {
            }

            /// <summary>
            /// The command setter copies the id and code of the resolved command. When the source's
            /// command no longer resolves, the setter ignores the null, and the copy keeps whatever
            /// base.Clone gave it.
            /// </summary>
            public SysIRoomEvent Clone()
            {
                SysIRoomEvent evt = (SysIRoomEvent)base.Clone();
                evt.parent = this.parent;

                evt.command = this.command;

                return evt;
            }

            /// <summary>
            /// Reads one "Event" element and keeps a reference to it in XmlElement. Missing
            /// attributes leave the index at 0, the source and type at their zero values, the id
            /// and parameters empty and the code at -1. Int32.Parse throws FormatException on any
            /// non-numeric index, source, type or command_code.
            /// </summary>
            public void init(XmlNode node)
            {
                XmlElement = (XmlElement)node;

                _name = XmlElement.GetAttribute("label");
                string t = XmlElement.GetAttribute("index");
                if (!String.IsNullOrEmpty(t))
                    _index = Int32.Parse(t);

                XmlAttribute atr;
                atr = XmlElement.Attributes["source"];
                if (atr != null)
                {
                    // Cast without a definition check, so "20" gives input0 while an unlisted
                    // number such as "12" is kept as a raw enum value.
                    _source = (SysIRoomSourceType)Int32.Parse(atr.Value);
                }
                atr = XmlElement.Attributes["type"];
                if (atr != null)
                {
                    _eventType = (SysIRoomEventType)Int32.Parse(atr.Value);
                }

                atr = XmlElement.Attributes["command_id"];
                if (atr != null)
                {
                    _command_id = atr.Value;
                }
                else
                    _command_id = "";

                // The attribute is looked up twice, which yields the same value as atr.
                atr = XmlElement.Attributes["command_code"];
                if (atr != null)
                {
                    _command_code = Int32.Parse(XmlElement.Attributes["command_code"].Value);
                }
                else
                    _command_code = -1;

                atr = XmlElement.Attributes["command_parameters"];
                if (atr != null)
                {
                    _cmd_params = XmlElement.Attributes["command_parameters"].Value;
                }
                else
                    _cmd_params = "";
            }

            /// <summary>
            /// Writes the label, the index and the numeric source and type. The command attributes
            /// are written only when command still resolves through getCommandFromSystem. If it
            /// does not, a new element gets no command attributes and an existing element keeps its
            /// old ones.
            /// </summary>
            public void updateNode(ref XmlElement node)
            {
                node.SetAttribute("label", _name);
                node.SetAttribute("index", _index.ToString());

                // Enums are written as their integer values, matching the casts in init.
                node.SetAttribute("source", ((int)_source).ToString());
                node.SetAttribute("type", ((int)_eventType).ToString());

                if (command != null)
                {
                    node.SetAttribute("command_id", _command_id);
                    node.SetAttribute("command_code", _command_code.ToString());
                    node.SetAttribute("command_parameters", _cmd_params);
                }
            }

            /// <summary>
            /// Same as updateNode, plus command_comm_obj. That attribute is written only when the
            /// command resolves and generateCommunicationObjPost has already set _command_comm_obj.
            /// </summary>
            public void updateNodeForServer(ref XmlElement node)
            {
                node.SetAttribute("label", _name);
                node.SetAttribute("index", _index.ToString());

                node.SetAttribute("source", ((int)_source).ToString());
                node.SetAttribute("type", ((int)_eventType).ToString());

                if (command != null)
                {
                    node.SetAttribute("command_id", _command_id);
                    node.SetAttribute("command_code", _command_code.ToString());
                    node.SetAttribute("command_parameters", _cmd_params);

                    if (_command_comm_obj != null)
                    {
                        node.SetAttribute("command_comm_obj", _command_comm_obj._index.ToString());
                    }
                }
            }

            #region Properties

            [System.ComponentModel.Browsable(false),
            IgnoreGridView
            ]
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

            /// <summary>
            /// JsonIgnore keeps the back-reference to the device out of JSON output.
            /// </summary>
            [System.ComponentModel.Browsable(false),
            Newtonsoft.Json.JsonIgnore,
             IgnoreGridView]
            public SysIRoomDevice parent
            {
                get
                {
                    return _parent;
                }
                set
                {
                    _parent = value;
                }
            }

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(10),
            ]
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

            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(20),
            System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
            public SysIRoomSourceType source
            {
                get
                {
                    return _source;
                }
                set
                {
                    _source = value;
                }
            }


            [System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(21),
            System.ComponentModel.TypeConverter(typeof(MyEnumExpandableConverter))]
            public SysIRoomEventType eventType
            {
                get
                {
                    return _eventType;
                }
                set
                {
                    _eventType = value;
                }
            }

            /// <summary>
            /// The command function.
            /// </summary>
            [System.ComponentModel.Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor)),
            System.ComponentModel.TypeConverter(typeof(GenericCommandDescConverter)),
            System.ComponentModel.Browsable(true),
            GlobalizedPropertyGrid.PropertyOrder(90),
            Newtonsoft.Json.JsonIgnore
            ]
            public GenericCommandDesc command
            {
                // Resolves on every read, so the result follows the system's current command list.
                // It is null when no registered command matches the id and code.
                get
                {
                    return GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
                }
                set
                {
                    // A null value is ignored, so choosing no command in the grid leaves the old
                    // reference in place. _cmd_params is not touched even when a different command
                    // is chosen.
                    if (value != null)
                    {
                        _command_id = value.id;
                        _command_code = value.command_code;
                    }
                }
            }

            /// <summary>
            /// Hidden from the grid. The parameters are one string, which the migration code splits
            /// on "|".
            /// </summary>
            [System.ComponentModel.Browsable(false),
            GlobalizedPropertyGrid.PropertyOrder(92),
            IgnoreGridView]
            public string cmd_params
            {
                get
                {
                    return _cmd_params;
                }
                set
                {
                    _cmd_params = value;
                }
            }


            /// <summary>
            /// Empty body. The device calls it for each event during the post-load pass.
            /// </summary>
            internal void updateAfterSystemLoadFinished()
            {
            }
            #endregion

        }


        /// <summary>
        /// Backing list for the devices property. generateCommunicationObj, generateCommandDescs
        /// and removeCommandDescs read this field directly.
        /// </summary>
        public List<SysIRoomDevice> _devices;
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.Editor(typeof(SysIRoomControllerDeviceCollectionEditor), typeof(UITypeEditor)),
        GlobalizedPropertyGrid.PropertyOrder(60),
        EvokeCollectionEditor]
        public List<SysIRoomDevice> devices
        {
            get
            {
                return _devices;
            }
            set
            {
                // Assigning a new list, as the device editor's result does, also rebuilds the
                // "Devices" child of the controller's node. The rebuild is skipped when the
                // controller has no node yet.
                _devices = value;

                if (my_node != null)
                {
                    XmlDocument node = my_node.OwnerDocument;

                    // Finds or creates "Devices", clears all its children, then appends each
                    // device's own element after refreshing it with updateNode. For example, two
                    // devices leave "Devices" with exactly two "iBezel" children.
                    XmlNode devices_node = my_node["Devices"];
                    if (devices_node == null)
                    {
                        devices_node = node.CreateElement("Devices");
                        my_node.AppendChild(devices_node);
                    }

                    devices_node.RemoveAll();

                    foreach (SysIRoomDevice l in value)
                    {
                        // The element is appended as it is, so it has to belong to the
                        // controller's document, which the device's parent setter arranges.
                        // Children already in that element, such as an "Events" node written by
                        // the event editor, go with it.
                        XmlElement elem = (XmlElement)l.my_node;
                        l.updateNode(ref elem);
                        devices_node.AppendChild(elem);
                    }
                }
            }
        }

        /// <summary>
        /// The controller's own object. generateCommunicationObj creates it; outside the main
        /// project, init restores it from the main_comm_object attribute with only its index.
        /// </summary>
        public CommunicationObject _main_comm_object;

        #region Editors


        /// <summary>
        /// Public field holding the controller's resource type.
        /// </summary>
        public Type LocalResource = typeof(Resources.SysIRoomController);

        public class SysIRoomControllerDeviceCollectionEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Edits copies, not the live devices: each original is cloned into editor.my_list, and
            /// the copies are returned only when the dialog ends with OK. On any other result the
            /// original value goes back unchanged. Because the copies share their events lists,
            /// event edits made inside this dialog remain either way. max_elements is set to 10.
            /// </summary>
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The editor is opened from the controller's devices row, so the grid's instance
                // is the controller.
                SysIRoomController opt = (SysIRoomController)context.Instance;

                CollectionEditorPlus editor = new CollectionEditorPlus();
                editor.SetObjType(typeof(SysIRoomDevice));
                editor.SetObjParent(opt);
                List<SysIRoomDevice> devices = (List<SysIRoomDevice>)value;
                editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                editor.max_elements = 10;

                editor.my_list = devices;
                editor.Text = Resources.SysIRoomController.editor_device;

                // The cloning runs between its own save and restore of the undo manager state,
                // separate from the later pair that brackets Populate and the dialog.
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();
                editor.my_list = new List<SysIRoomDevice>();
                foreach (SysIRoomDevice d in devices)
                {
                    // Each Clone call goes through the parent setter, so every copy gets a new
                    // empty element in the controller's document.
                    SysIRoomDevice n = d.Clone();
                    editor.my_list.Add(n);
                }

                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                editor.Populate();

                editor.Text = Resources.SysIRoomDevice.editor_title;
                // Only OK replaces value. The property grid then passes the returned list to the
                // devices setter, which rebuilds the XML.
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    value = editor.my_list;
                }

                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            /// <summary>
            /// Get a nice text to be shown in the label of the object -template design option.
            /// </summary>
            /// <param name="obj">A generic SysIRoomController.SysIRoomDevice object.</param>
            /// <returns>A text representation of the object.</returns>
            public string getTextForObject(object obj)
            {
                SysIRoomDevice dev = (SysIRoomDevice)obj;

                // A null or empty name falls back to a generic resource label, so an unnamed
                // device still shows text in the list.
                if ((dev.name != null) && (dev.name != string.Empty))
                {
                    return dev.name;
                }
                else
                {
                    return Resources.SysIRoomController.name_device;
                }
            }
        }

        #region SysIRoomEvent

        public class SysIRoomEventCollectionEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Unlike the device editor, this one edits the events list in place and ignores the
            /// dialog result. Afterwards it rebuilds the "Events" child of the device's my_node
            /// from the list: it finds or creates the node, clears it, and adds one new "Event"
            /// element per event through updateNode. The device's my_node must be non-null, which
            /// setting its parent ensures.
            /// </summary>
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The editor is opened from a device's events row, so the grid's instance is that
                // device.
                SysIRoomDevice opt = (SysIRoomDevice)context.Instance;

                CollectionEditorPlus editor = new CollectionEditorPlus();
                editor.SetObjType(typeof(SysIRoomEvent));
                editor.SetObjParent(opt);
                List<SysIRoomEvent> events = (List<SysIRoomEvent>)value;

                editor.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

                editor.max_elements = 10;

                editor.my_list = events;
                editor.SetItemsInList(events);
                editor.Text = Resources.SysIRoomDevice.editor_event;
                editor.ShowDialog();

                // New elements are created in the device node's own document, so they can be
                // appended to it.
                XmlDocument node = opt.my_node.OwnerDocument;

                XmlNode events_node = opt.my_node["Events"];
                if (events_node == null)
                {
                    events_node = node.CreateElement("Events");
                    opt.my_node.AppendChild(events_node);
                }

                // Clearing first means deleted or reordered events leave no stale elements behind.
                events_node.RemoveAll();

                foreach (SysIRoomEvent s in events)
                {
                    XmlElement elem = node.CreateElement("Event");
                    s.updateNode(ref elem);
                    events_node.AppendChild(elem);
                }

                // Returns the same list reference that came in.
                return value;
            }


            public string getTextForObject(object obj)
            {
                SysIRoomEvent evt = (SysIRoomEvent)obj;

                // A null or empty name falls back to the generic event label from the resources.
                if ((evt.name != null) && (evt.name != string.Empty))
                {
                    return evt.name;
                }
                else
                {
                    return Resources.SysIRoomDevice.name_event;
                }
            }
        }

        #endregion
        #endregion


        /// <summary>
        /// Adds nothing to the base class behaviour.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Loads the controller. base.init runs first, before any device is given its parent,
        /// because the parent setter needs the controller's my_node. Only "Devices" children named
        /// "iBezel" become devices, appended to the existing list. Outside the main project, the
        /// stored main_comm_object indexes of the controller and its devices are read back instead
        /// of being generated. Status and command generation and the grid refresh run last, once
        /// all devices exist.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            XmlNode devices_node = XmlCfg["Devices"];
            if (devices_node != null)
                foreach (XmlNode elem in devices_node.ChildNodes)
                {
                    if (elem.Name == "iBezel")
                    {
                        SysIRoomDevice wind = new SysIRoomDevice();
                        // The device reads its attributes before parent is set. Setting parent
                        // afterwards swaps its node for a new empty "iBezel" element in the same
                        // document.
                        wind.init(elem);

                        if (!is_main_project)
                        {
                            wind.readMainCommObjFromXml(elem);
                        }
                        wind.parent = this;
                        _devices.Add(wind);
                    }
                }

            // Same rule as for the devices: when GetAttributeAsInt returns false,
            // _main_comm_object keeps its previous value.
            if (!is_main_project)
            {
                int val = -1;

                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out val, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = val;
                }
            }

            // Runs after every device is in the list, so anything it generates per device sees the
            // full set.
            generateStatusAndCommandsAfterInit();
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Reports whether any device uses the given group address in any of its eleven read groups
        /// or eleven feedback groups, and returns at the first match. With no match, or a null
        /// list, the base class decides. The matching rule itself is in each group type's
        /// hasKNXGroup.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (devices != null)
            {
                foreach (SysIRoomDevice device in devices)
                {
                    if (device.knx_group_dock != null && device.knx_group_dock.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_dock_fb != null && device.knx_group_dock_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_home_butt_feed != null && device.knx_group_home_butt_feed.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_home_fb != null && device.knx_group_home_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED1 != null && device.knx_group_LED1.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED1_fb != null && device.knx_group_LED1_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED2 != null && device.knx_group_LED2.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED2_fb != null && device.knx_group_LED2_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED3 != null && device.knx_group_LED3.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED3_fb != null && device.knx_group_LED3_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED4 != null && device.knx_group_LED4.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED4_fb != null && device.knx_group_LED4_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED5 != null && device.knx_group_LED5.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED5_fb != null && device.knx_group_LED5_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED6 != null && device.knx_group_LED6.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED6_fb != null && device.knx_group_LED6_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED7 != null && device.knx_group_LED7.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED7_fb != null && device.knx_group_LED7_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED8 != null && device.knx_group_LED8.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_LED8_fb != null && device.knx_group_LED8_fb.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_relay != null && device.knx_group_relay.hasKNXGroup(knxGroup))
                        return true;
                    if (device.knx_group_relay_fb != null && device.knx_group_relay_fb.hasKNXGroup(knxGroup))
                        return true;
                }

            }
            // Reached only when no device group matched, so address checks done by the base class
            // still apply.
            return base.HasKNXGroup(knxGroup);
        }

        /// <summary>
        /// Valid only when the stored licences include IROOM_CONTROLLER; getRequiredLicense names
        /// the same type.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.IROOM_CONTROLLER);
        }

        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.IROOM_CONTROLLER;
        }

        /// <summary>
        /// Registers this controller's communication objects in comm_objects. Each object's _index
        /// is the position returned by ArrayList.Add. It adds one Event object for the controller,
        /// written back as the main_comm_object attribute, then for each device an Event object
        /// plus one object per non-empty read group; feedback groups get none. It returns false at
        /// the first group that cannot be mapped, and objects already added stay in comm_objects.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement myNode = (XmlElement)oggetto;
            XmlDocument doc_cfg = oggetto.OwnerDocument;

            /// Comm obj di riferimento
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.Event;
            // ArrayList.Add returns the new element's position, so with five objects already in
            // the list the controller's object gets index 5.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            myNode.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            #region iBezel
            foreach (SysIRoomDevice win in this._devices)
            {
                // Each device's main object is added before its group objects. Any objects that
                // the group mapping adds come after it.
                win._main_comm_object = new CommunicationObject();
                win._main_comm_object._type = CommunicationObject.ObjType.Event;
                win._main_comm_object._index = comm_objects.Add(win._main_comm_object);

                if (win.knx_group_dock != null && win.knx_group_dock.groups.Count > 0)
                {
                    CommunicationObject iCO = null;

                    // The first address creates or finds the object. The last argument tells
                    // KnxGroupIntoCommObjExt whether more addresses follow. A null result stops
                    // the whole generation with false.
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_dock.groups[0].RawAddress, win.knx_group_dock.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_dock.groups.Count > 1);
                    if (iCO != null)
                        win._knx_dock_comm_object = iCO;
                    else
                        return false;

                    // Each further address is passed with iCO, and the call must return that same
                    // object, or generation stops with false. For example, a dock group of three
                    // addresses makes one call with null and two calls with iCO, and both later
                    // calls must return iCO.
                    for (int i = 1; i < win.knx_group_dock.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_dock.groups[i].RawAddress, win.knx_group_dock.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                // The relay and home groups repeat the dock pattern, each storing its object in
                // its own field. All read groups use ObjFunctionType.Button.
                if (win.knx_group_relay != null && win.knx_group_relay.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_relay.groups[0].RawAddress, win.knx_group_relay.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_relay.groups.Count > 1);
                    if (iCO != null)
                        win._knx_relay_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_relay.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_relay.groups[i].RawAddress, win.knx_group_relay.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                if (win.knx_group_home_butt_feed != null && win.knx_group_home_butt_feed.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_home_butt_feed.groups[0].RawAddress, win.knx_group_home_butt_feed.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_home_butt_feed.groups.Count > 1);
                    if (iCO != null)
                        win._knx_home_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_home_butt_feed.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_home_butt_feed.groups[i].RawAddress, win.knx_group_home_butt_feed.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }


                // LED groups 1 to 8 follow the same pattern, in order, into _knx_led1_comm_object
                // through _knx_led8_comm_object.
                if (win.knx_group_LED1 != null && win.knx_group_LED1.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_LED1.groups[0].RawAddress, win.knx_group_LED1.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_LED1.groups.Count > 1);
                    if (iCO != null)
                        win._knx_led1_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_LED1.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_LED1.groups[i].RawAddress, win.knx_group_LED1.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                if (win.knx_group_LED2 != null && win.knx_group_LED2.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_LED2.groups[0].RawAddress, win.knx_group_LED2.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_LED2.groups.Count > 1);
                    if (iCO != null)
                        win._knx_led2_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_LED2.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_LED2.groups[i].RawAddress, win.knx_group_LED2.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                if (win.knx_group_LED3 != null && win.knx_group_LED3.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_LED3.groups[0].RawAddress, win.knx_group_LED3.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_LED3.groups.Count > 1);
                    if (iCO != null)
                        win._knx_led3_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_LED3.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_LED3.groups[i].RawAddress, win.knx_group_LED3.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                if (win.knx_group_LED4 != null && win.knx_group_LED4.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_LED4.groups[0].RawAddress, win.knx_group_LED4.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_LED4.groups.Count > 1);
                    if (iCO != null)
                        win._knx_led4_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_LED4.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_LED4.groups[i].RawAddress, win.knx_group_LED4.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                if (win.knx_group_LED5 != null && win.knx_group_LED5.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_LED5.groups[0].RawAddress, win.knx_group_LED5.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_LED5.groups.Count > 1);
                    if (iCO != null)
                        win._knx_led5_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_LED5.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_LED5.groups[i].RawAddress, win.knx_group_LED5.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                if (win.knx_group_LED6 != null && win.knx_group_LED6.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_LED6.groups[0].RawAddress, win.knx_group_LED6.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_LED6.groups.Count > 1);
                    if (iCO != null)
                        win._knx_led6_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_LED6.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_LED6.groups[i].RawAddress, win.knx_group_LED6.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                if (win.knx_group_LED7 != null && win.knx_group_LED7.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_LED7.groups[0].RawAddress, win.knx_group_LED7.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_LED7.groups.Count > 1);
                    if (iCO != null)
                        win._knx_led7_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_LED7.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_LED7.groups[i].RawAddress, win.knx_group_LED7.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }

                if (win.knx_group_LED8 != null && win.knx_group_LED8.groups.Count > 0)
                {
                    CommunicationObject iCO = null;
                    iCO = KnxGroupIntoCommObjExt(this, win.knx_group_LED8.groups[0].RawAddress, win.knx_group_LED8.groups[0].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, null, win.knx_group_LED8.groups.Count > 1);
                    if (iCO != null)
                        win._knx_led8_comm_object = iCO;
                    else
                        return false;

                    for (int i = 1; i < win.knx_group_LED8.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, win.knx_group_LED8.groups[i].RawAddress, win.knx_group_LED8.groups[i].ToString(), true,
                            CommunicationObject.ObjFunctionType.Button,
                            comm_objects, ets_coll, iCO, true) != iCO)
                        {
                            return false;
                        }
                    }
                }
            }
            #endregion

            // Reached only when every non-empty read group of every device was mapped.
            return true;
        }

        /// <summary>
        /// Second pass, after generateCommunicationObj. It rebuilds "Devices" from scratch with one
        /// server-form "iBezel" element per device, then adds each event whose command can be
        /// linked to a communication object. For this link it reads, by reflection, a public field
        /// named "_main_comm_object" on the command's parent; for the commands this class
        /// registers, that parent is the device. Events whose command no longer resolves, whose
        /// parent has no such field, or whose object is still null are left out of the server XML
        /// without any error.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement myNode = (XmlElement)oggetto;
            XmlDocument doc_cfg = oggetto.OwnerDocument;

            XmlNode iBezel_node = oggetto["Devices"];
            if (iBezel_node == null)
            {
                iBezel_node = doc_cfg.CreateElement("Devices");
                oggetto.AppendChild(iBezel_node);
            }

            // Clearing the node means the server XML holds only the devices as they are now.
            iBezel_node.RemoveAll();

            #region iBezel
            foreach (SysIRoomDevice win in devices)
            {
                XmlElement win_node = doc_cfg.CreateElement("iBezel");
                win.updateNodeForServer(ref win_node);
                iBezel_node.AppendChild(win_node);

                // A newly created element has no children, so this lookup returns null and a new
                // "Events" node is added.
                XmlNode events_node = win_node["Events"];
                if (events_node == null)
                {
                    events_node = doc_cfg.CreateElement("Events");
                    win_node.AppendChild(events_node);
                }

                events_node.RemoveAll();

                foreach (SysIRoomEvent evt in win.events)
                {
                    GenericCommandDesc cmd_desc = evt.command;
                    if (cmd_desc != null && cmd_desc != null)
                    {
                        // Type.GetField with only a name finds only public fields, so a parent
                        // that keeps its object in a non-public field or in a property is not
                        // matched.
                        System.Reflection.FieldInfo fi = cmd_desc.parent.GetType().GetField("_main_comm_object");
                        if (fi != null)
                        {
                            CommunicationObject co = ((CommunicationObject)fi.GetValue(cmd_desc.parent));
                            if (co != null)
                            {
                                // Sets the object on the event before writing, because
                                // updateNodeForServer reads _command_comm_obj to emit
                                // command_comm_obj.
                                evt._command_comm_obj = co;

                                XmlElement evt_node = doc_cfg.CreateElement("Event");
                                evt.updateNodeForServer(ref evt_node);
                                events_node.AppendChild(evt_node);
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Empty body.
        /// </summary>
        internal void updateCommandsAndStatus()
        {
        }


        #region Generate Command Descrs

        /// <summary>
        /// Removes this controller's registered commands first, so repeated calls do not add them
        /// twice. It then registers twelve commands per device, cmd_id 1110 to 1121 with order 0 to
        /// 11: a beep, the home LED level, LED levels 1 to 8, the relay and the dock. Each command
        /// carries the controller's HTML name and the device index, the same pair
        /// removeCommandDescs uses.
        /// </summary>
        public override void generateCommandDescs()
        {
            removeCommandDescs();

            string htmlName = getHtmlName();

            foreach (SysIRoomDevice win in _devices)
            {
                // Labels join the controller name, the device name and a resource text with
                // hyphens. For a controller named "A" and a device named "B", the beep label is
                // "A-B-" followed by the beep resource text.
                GenericCommandDesc make_Beep = new GenericCommandDesc(
                    /* id */ "make_a_beep",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.cmd_beep,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.cmd_beep_time },
                    /* params_ids */ new string[] { "cmd_beep_time" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1110,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 0
                    );
                // All twelve commands go in the same devices category at level 0.
                make_Beep.SetCategory(0, Resources.SysIRoomController.devices);
                make_Beep.addCommandToSystem();


                // The home LED and LED 1 to 8 commands share the "led_level" parameter id; only
                // the id, label, cmd_id and order differ.
                GenericCommandDesc set_home_led_level = new GenericCommandDesc(
                    /* id */ "set_home_led_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led_Home + ": " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1111,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 1
                    );
                set_home_led_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_home_led_level.addCommandToSystem();


                GenericCommandDesc set_led1_level = new GenericCommandDesc(
                    /* id */ "set_led1_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led + " 1: " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1112,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 2
                    );
                set_led1_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_led1_level.addCommandToSystem();


                GenericCommandDesc set_led2_level = new GenericCommandDesc(
                    /* id */ "set_led2_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led + " 2: " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1113,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 3
                    );
                set_led2_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_led2_level.addCommandToSystem();

                GenericCommandDesc set_led3_level = new GenericCommandDesc(
                    /* id */ "set_led3_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led + " 3: " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1114,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 4
                    );
                set_led3_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_led3_level.addCommandToSystem();

                GenericCommandDesc set_led4_level = new GenericCommandDesc(
                    /* id */ "set_led4_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led + " 4: " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1115,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 5
                    );
                set_led4_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_led4_level.addCommandToSystem();

                GenericCommandDesc set_led5_level = new GenericCommandDesc(
                    /* id */ "set_led5_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led + " 5: " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1116,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 6
                    );
                set_led5_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_led5_level.addCommandToSystem();

                GenericCommandDesc set_led6_level = new GenericCommandDesc(
                    /* id */ "set_led6_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led + " 6: " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1117,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 7
                    );
                set_led6_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_led6_level.addCommandToSystem();

                GenericCommandDesc set_led7_level = new GenericCommandDesc(
                    /* id */ "set_led7_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led + " 7: " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1118,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 8
                    );
                set_led7_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_led7_level.addCommandToSystem();

                GenericCommandDesc set_led8_level = new GenericCommandDesc(
                    /* id */ "set_led8_level",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.Led + " 8: " + Resources.SysIRoomController.led_level_desc,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.led_level },
                    /* params_ids */ new string[] { "led_level" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                    /* cmd_id */ 1119,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 9
                    );
                set_led8_level.SetCategory(0, Resources.SysIRoomController.devices);
                set_led8_level.addCommandToSystem();

                // The relay and dock commands each take one parameter with its own id,
                // "relay_state_text" and "dock_position".
                GenericCommandDesc set_relay = new GenericCommandDesc(
                    /* id */ "set_relay",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.set_relay_state,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.relay_state_text },
                    /* params_ids */ new string[] { "relay_state_text" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                     /* cmd_id */1120,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 10
                    );
                set_relay.SetCategory(0, Resources.SysIRoomController.devices);
                set_relay.addCommandToSystem();

                GenericCommandDesc set_dock = new GenericCommandDesc(
                    /* id */ "command_dock",
                    /* label */ this.name + "-" + win.name + "-" + Resources.SysIRoomController.set_dock,
                    /* params_count */ 1,
                    /* params_tags */ new string[] { Resources.SysIRoomController.dock_position },
                    /* params_ids */ new string[] { "dock_position" },
                    /* html_id */ htmlName,
                    /* object_index */ win.index,
                    /* parent */ win,
                     /* cmd_id */1121,
                    /* major_v */ 10,
                    /* minor_v */ 15,
                    /* order */ 11
                    );
                set_dock.SetCategory(0, Resources.SysIRoomController.devices);
                set_dock.addCommandToSystem();
            }
        }

        /// <summary>
        /// Removes the generated command descs.
        /// </summary>
        public override void removeCommandDescs()
        {
            // Removal is keyed by HTML name and device index, and covers only devices now in
            // _devices. Commands of a device no longer in the list, or whose index changed since
            // it registered, are not found by this loop.
            string htmlName = getHtmlName();

            foreach (SysIRoomDevice win in this._devices)
            {
                removeCommandsFromSystemByObjectHtmlNameAndIndex(htmlName, win.index);
            }
        }
        #endregion

        #region Additional server init stuff
        /// <summary>
        /// Adds nothing to the server element and always reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Passes the post-load call to every device, which passes it on to its events.
        /// </summary>
        public override void updateAfterSystemLoadFinished()
        {
            foreach (SysIRoomDevice dev in this.devices)
            {
                dev.updateAfterSystemLoadFinished();
            }
        }

        #region Migration

        /// <summary>
        /// Collects the parameters of events that use command code 1011 or 1013, keyed by
        /// "code|params", with the first two "|"-separated parts parsed as integers. For example,
        /// code 1011 with parameters "10|20|x" gives the key "1011|10|20|x" and the value (10, 20).
        /// Empty parameters, or fewer than two parts, are skipped. When keys repeat, the first
        /// entry is kept. MigrateOldCommands builds the same keys to look up replacements.
        /// </summary>
        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            var old_parameters = new Dictionary<string, Tuple<int, int>>();
            if (devices != null)
            {
                foreach (SysIRoomDevice iRoom in devices)
                {
                    foreach (SysIRoomEvent iRoomEvent in iRoom.events)
                    {
                        if (iRoomEvent._command_code == 1011 ||
                            iRoomEvent._command_code == 1013)
                        {
                            if (!String.IsNullOrEmpty(iRoomEvent._cmd_params))
                            {
                                // StringSplitOptions.None keeps empty parts, so "|5" splits into
                                // "" and "5" and passes the length check.
                                string[] command_params = iRoomEvent._cmd_params.Split(new string[] { "|" }, StringSplitOptions.None);
                                if (command_params.Length >= 2)
                                {
                                    int startValue = -1;
                                    int endValue = -1;

                                    // TryParse sets the value to 0 when it fails, so a non-numeric
                                    // first part gives 0 and is kept. Only a first part that is
                                    // exactly "-1" is dropped by the check below.
                                    Int32.TryParse(command_params[0], out startValue);
                                    Int32.TryParse(command_params[1], out endValue);

                                    if (startValue != -1)
                                    {
                                        var tuple = Tuple.Create<int, int>(startValue, endValue);

                                        // The key holds the full parameter string, not just the
                                        // two parsed numbers, so "10|20" and "10|20|x" are
                                        // separate entries.
                                        var concat_params = iRoomEvent._command_code.ToString() + "|" + iRoomEvent._cmd_params;
                                        if (!old_parameters.ContainsKey(concat_params))
                                        {
                                            old_parameters.Add(concat_params, tuple);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return old_parameters;
        }

        /// <summary>
        /// Looks up each 1011 or 1013 event by the same "code|params" key. On a match it switches
        /// the event to 1016 or 1017, rebuilds its parameters as Item1|Item2 and rewrites the
        /// element it was loaded from. The command id is left as it was. For example, the key
        /// "1013|5|9" mapped to ("a", "b") turns the event into code 1017 with parameters "a|b".
        /// </summary>
        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
        {
            if (devices != null)
            {
                foreach (SysIRoomDevice iRoom in devices)
                {
                    foreach (SysIRoomEvent iRoomEvent in iRoom.events)
                    {
                        if (iRoomEvent._command_code == 1011)
                        {
                            var concat_params = iRoomEvent._command_code.ToString() + "|" + iRoomEvent._cmd_params;

                            // Events with no entry in the dictionary keep their old code and
                            // parameters.
                            if (new_parameters.ContainsKey(concat_params))
                            {
                                var tuple_new_parameters = new_parameters[concat_params];

                                iRoomEvent._command_code = 1016;
                                iRoomEvent._cmd_params = tuple_new_parameters.Item1 + "|" + tuple_new_parameters.Item2;
                                // updateNode writes the command attributes only if the id together
                                // with the new code resolves through getCommandFromSystem.
                                // Otherwise the element keeps its old command_code and parameters
                                // while the fields hold the new ones.
                                iRoomEvent.updateNode(ref iRoomEvent.XmlElement);
                            }
                        }
                        else if (iRoomEvent._command_code == 1013)
                        {
                            var concat_params = iRoomEvent._command_code.ToString() + "|" + iRoomEvent._cmd_params;

                            if (new_parameters.ContainsKey(concat_params))
                            {
                                var tuple_new_parameters = new_parameters[concat_params];

                                iRoomEvent._command_code = 1017;
                                iRoomEvent._cmd_params = tuple_new_parameters.Item1 + "|" + tuple_new_parameters.Item2;
                                iRoomEvent.updateNode(ref iRoomEvent.XmlElement);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}

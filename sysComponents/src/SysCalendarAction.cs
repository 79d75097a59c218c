/*
 * Holds one action triggered by a religious calendar event: the event, a delay, a start command
 * given by id and code with parameters, and optional KNX group addresses for the event time and
 * date. init reads these from an XML element. updateNode writes them back under the same attribute
 * names, and updateNodeForServer does the same and also adds the index of the start communication
 * object. Setting parent links the action to a SysSunTimes. Its calendar type decides which event
 * range is valid, and an event outside that range is replaced by a default. Changing
 * send_time_on_bus calls updateProperties, which shows or hides the two KNX group properties in
 * the grid.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Resources;
using System.Reflection;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;

using CalendarActionResources = sysComponents.Resources.SysCalendarAction;

namespace sysComponents
{
    /// <summary>
    /// The expandable converter lets the grid show this object's own properties as children.
    /// </summary>
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class SysCalendarAction : CollectibleObject
    {
        /// <summary>
        /// Back-reference to the owning sun-times object; kept out of JSON, like the parent
        /// property.
        /// </summary>
        [JsonIgnore]
        public SysSunTimes _parent;

        string _name;
        // for this event we must generate an action
        SysRelCalendarEvents _event;
        // delay to wait after the event, before applying actions
        int _action_delay;

        /// <summary>
        /// The start command is kept as an id and code pair and resolved on demand by
        /// start_command.
        /// </summary>
        public string _start_command_id;
        public int _start_command_code;
        public string _start_command_parameters;
        /// <summary>
        /// Only read by updateNodeForServer, which writes its _index.
        /// </summary>
        public CommunicationObject _start_comm_obj;

        // to send the event time KNX group address
        bool _send_time_on_bus;
        /// <summary>
        /// Both groups are created in the constructor and again in init, so they are non-null
        /// unless a setter assigns null.
        /// </summary>
        KnxWriteGroup _event_time_KNX_group;
        KnxWriteGroup _event_date_KNX_group;

        /// <summary>
        /// The element last passed to init.
        /// </summary>
        public XmlElement XmlElement;

        public override string GetDefaultName()
        {
            return CalendarActionResources.default_name;
        }

        public SysCalendarAction()
        {
            // _event keeps the enum's zero value and _start_command_id stays null until init runs.
            _name = CalendarActionResources.default_name;
            _event_time_KNX_group = new KnxWriteGroup(true);
            _event_date_KNX_group = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Malformed numeric attributes make int.Parse throw a FormatException. A missing label
        /// gives an empty name, because GetAttribute returns "" for absent attributes.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement = (XmlElement)node;

            // get info from xml elements
            _name = XmlElement.GetAttribute(@"label");
            XmlAttribute childXmlAttribute = XmlElement.Attributes["event"];
            if (childXmlAttribute != null)
            {
                // The cast does not check that the number is a defined member of the enum.
                _event = (SysRelCalendarEvents)int.Parse(childXmlAttribute.Value);
            }
            else
                if (_parent != null)
                _event = _parent.cal_type == SysRelCalendarType.Catholic ? SysRelCalendarEvents.HolyMother : SysRelCalendarEvents.Imsak;

            childXmlAttribute = XmlElement.Attributes["action_delay"];
            if (childXmlAttribute != null)
            {
                _action_delay = int.Parse(childXmlAttribute.Value);
            }

            // start command
            childXmlAttribute = XmlElement.Attributes["start_command_id"];
            if (childXmlAttribute != null)
            {
                _start_command_id = childXmlAttribute.Value;
            }
            else
                _start_command_id = @"";

            childXmlAttribute = XmlElement.Attributes["start_command_code"];
            if (childXmlAttribute != null)
            {
                _start_command_code = int.Parse(childXmlAttribute.Value);
            }
            else
                _start_command_code = -1;

            childXmlAttribute = XmlElement.Attributes["start_command_parameters"];
            if (childXmlAttribute != null)
            {
                _start_command_parameters = childXmlAttribute.Value;
            }
            else
                _start_command_parameters = @"";

            // time on bus
            childXmlAttribute = XmlElement.Attributes["send_time_on_bus"];
            if (childXmlAttribute != null)
                _send_time_on_bus = (childXmlAttribute.Value == @"1" || childXmlAttribute.Value == @"True");
            else
                _send_time_on_bus = false;
			
            childXmlAttribute = XmlElement.Attributes["event_time_KNX_group"];
            if (childXmlAttribute != null)
                _event_time_KNX_group = new KnxWriteGroup(true, childXmlAttribute.Value);
            else
                _event_time_KNX_group = new KnxWriteGroup(true);

            childXmlAttribute = XmlElement.Attributes["event_date_KNX_group"];
            if (childXmlAttribute != null)
                _event_date_KNX_group = new KnxWriteGroup(true, childXmlAttribute.Value);
            else
                _event_date_KNX_group = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Uses the same attribute names init reads, so a node written here can be loaded again.
        /// The start command attributes are written only when start_command resolves in the system;
        /// otherwise they are left out.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute(@"label", _name);
            node.SetAttribute(@"event", ((int)_event).ToString());
            node.SetAttribute(@"action_delay", _action_delay.ToString());
            if (start_command != null)
            {
                node.SetAttribute(@"start_command_id", _start_command_id);
                node.SetAttribute(@"start_command_code", _start_command_code.ToString());
                node.SetAttribute(@"start_command_parameters", _start_command_parameters);
            }
            node.SetAttribute(@"send_time_on_bus", _send_time_on_bus ? @"1" : @"0");
            node.SetAttribute(@"event_time_KNX_group", _event_time_KNX_group == null ? @"" : _event_time_KNX_group.ToString());
            node.SetAttribute(@"event_date_KNX_group", _event_date_KNX_group == null ? @"" : _event_date_KNX_group.ToString());
        }
        /// <summary>
        /// Same output as updateNode, plus the start communication object index when one is set.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute(@"label", _name);
            node.SetAttribute(@"event", ((int)_event).ToString());
            node.SetAttribute(@"action_delay", _action_delay.ToString());
            if (start_command != null)
            {
                node.SetAttribute(@"start_command_id", _start_command_id);
                node.SetAttribute(@"start_command_code", _start_command_code.ToString());
                node.SetAttribute(@"start_command_parameters", _start_command_parameters);
                if (_start_comm_obj != null)
                {
                    node.SetAttribute(@"start_comm_obj", _start_comm_obj._index.ToString());
                }
            }
            node.SetAttribute(@"send_time_on_bus", _send_time_on_bus ? @"1" : @"0");
            node.SetAttribute(@"event_time_KNX_group", _event_time_KNX_group == null ? @"" : _event_time_KNX_group.ToString());
            node.SetAttribute(@"event_date_KNX_group", _event_date_KNX_group == null ? @"" : _event_date_KNX_group.ToString());
        }

        public void updateAfterSystemLoadFinished()
        {

        }

        /// <summary>
        /// BrowsableAttribute has no setter, so its non-public "browsable" field is written through
        /// reflection. The two KNX group rows then become visible only while send_time_on_bus is
        /// true.
        /// </summary>
        public void updateProperties()
        {
            PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(this);

            // time on bus
            BrowsableAttribute attribute = (BrowsableAttribute)propertyDescriptorCollection[@"event_time_KNX_group"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(@"browsable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, _send_time_on_bus);
            attribute = (BrowsableAttribute)propertyDescriptorCollection[@"event_date_KNX_group"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(@"browsable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, _send_time_on_bus);
        }

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        public SysSunTimes parent
        {
            get { return _parent; }
            // Setting the parent moves an event outside the parent's range to a default. Event
            // value 100 under a Catholic parent becomes HolyMother, and value 5 under a Muslim
            // parent becomes Imsak. Other calendar types leave it unchanged.
            set 
            { 
                _parent = value;
                if (_parent != null)
                {
                    if ((int)_event >= 100 && _parent.cal_type == SysRelCalendarType.Catholic)
                        _event = SysRelCalendarEvents.HolyMother;
                    else if ((int)_event < 100 && _parent.cal_type == SysRelCalendarType.Muslim)
                        _event = SysRelCalendarEvents.Imsak;
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        [Browsable(true)]
        [TypeConverter(typeof(CalendarEnumExpandableConverter))]
        [PropertyOrder(50)]
        public SysRelCalendarEvents sunevent
        {
            get { return _event; }
            set { _event = value; }
        }

        [Browsable(true)]
        [PropertyOrder(51)]
        public int action_delay
        {
            get { return _action_delay; }
            set { _action_delay = value; }
        }

        [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true)]
        [PropertyOrder(60)]
        [JsonIgnore]
        public GenericCommandDesc start_command
        {
            get 
            {
                // Resolved from the system on every read, using the stored id and code.
                return GenericCommandDesc.getCommandFromSystem( _start_command_id, _start_command_code );
            }
            set
            {
                // A null value is ignored, so the command cannot be cleared here, and the
                // parameters are never touched.
                if (value != null)
                {
                    _start_command_id = value.id;
                    _start_command_code = value.command_code;
                }
            }
        }

        [Browsable(false)]
        [PropertyOrder(101)]
        [IgnoreGridView]
        public string start_parameters
        {
            get { return _start_command_parameters; }
            set { _start_command_parameters = value; }
        }
        
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(200)]
        public bool send_time_on_bus
        {
            get { return _send_time_on_bus; }
            set
            {
                _send_time_on_bus = value;
                // Re-evaluates the visibility of the KNX group rows right after the flag changes.
                updateProperties();
            }
        }

        [Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(201)]
        public KnxWriteGroup event_time_KNX_group
        {
            get { return _event_time_KNX_group; }
            set { _event_time_KNX_group = value; }
        }

        [Browsable(false)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(202)]
        public KnxWriteGroup event_date_KNX_group
        {
            get { return _event_date_KNX_group; }
            set { _event_date_KNX_group = value; }
        }

        public new SysCalendarAction Clone()
        {
            SysCalendarAction res = (SysCalendarAction)base.Clone();
            // Assigned through the property so the copy also gets the calendar range check.
            res.parent = parent;
            // Copies the resolved command's id and code; if it does not resolve, the copy keeps
            // whatever base.Clone gave it.
            res.start_command = start_command;
            return res;
        }
    }
}

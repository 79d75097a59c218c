namespace sysComponents
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Xml;
    using commComponents;
    using commComponents.CustomAttributes;
    using commComponents.GlobalizedPropertyGrid;
    using Utils;

    /// <summary>
    /// Link of the gateway to the hotel's property management system over FIAS (TCP): the gateway
    /// connects to TCP_IP:TCP_Port and runs each room's command lists on pre-check-in, check-in,
    /// check-out and room dirty/clean. PreCheckinTime is the lead time of the pre-check-in for rooms
    /// that do not set their own.
    /// </summary>
    [UIComponentPriority(10, 360, 10, true, true)]
    public class SysGatewayFIAS : SysGenericObj
    {
        private string _tcp_ip = "";
        private int _tcp_port;
        private TimeSpan _pre_checkin_time;
        private Dictionary<int, SysGatewayFIASRoom> _rooms = new Dictionary<int, SysGatewayFIASRoom>();
        public CommunicationObject _main_comm_object;

        public Type LocalResource = typeof(sysComponents.Resources.SysGatewayFIAS);

        public override void init(XmlNode XmlCfg, string dir)
        {
            // Base init runs first so that my_node, index and is_main_project are set before the
            // attributes below are read.
            base.init(XmlCfg, dir);
            XmlElement el = (XmlElement)XmlCfg;
            _tcp_ip = el.GetAttribute("tcp_ip");
            el.GetAttributeAsInt("tcp_port", out _tcp_port, 0);
            el.GetAttributeAsTimeSpan("pre_checkin_time", ref _pre_checkin_time);
            // Replaced rather than cleared, so a repeated init never keeps rooms from an earlier
            // configuration.
            _rooms = new Dictionary<int, SysGatewayFIASRoom>();
            XmlNode rooms = XmlCfg["Rooms"];
            if (rooms != null)
            {
                foreach (XmlNode child in rooms.ChildNodes)
                {
                    // Only "Room" elements count; any other children of "Rooms" are ignored.
                    if (child.Name != "Room") continue;
                    SysGatewayFIASRoom room = new SysGatewayFIASRoom();
                    // The parent is set before the room's own init runs.
                    room.parent = this;
                    room.init(child, dir);
                    // Keyed by the room's index, so two rooms with the same index leave only the
                    // last one read.
                    _rooms[room.index] = room;
                }
            }
            // Only the index is restored here; -1 is the default when the attribute is absent, and
            // without the attribute no object is created.
            if (!is_main_project)
            {
                int value;
                if (el.GetAttributeAsInt("main_comm_object", out value, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = value;
                }
            }
            // Runs after the rooms are loaded, because the status descriptions are built per room.
            generateStatusAndCommandsAfterInit();
        }

        void writeRooms()
        {
            // Without a backing node there is nothing to write to.
            if (my_node == null) return;
            XmlNode rooms = my_node["Rooms"];
            if (rooms == null)
            {
                rooms = my_node.OwnerDocument.CreateElement("Rooms");
                my_node.AppendChild(rooms);
            }
            // Every room is rewritten, so rooms removed from the dictionary also disappear from
            // the XML.
            rooms.RemoveAll();
            foreach (SysGatewayFIASRoom room in _rooms.Values)
            {
                XmlElement el = my_node.OwnerDocument.CreateElement("Room");
                room.updateNode(ref el);
                rooms.AppendChild(el);
            }
        }

        public override bool HasKNXGroup(string knxGroup)
        {
            return base.HasKNXGroup(knxGroup);
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.COMANDO;
            // ArrayList.Add returns the position, so the index is the object's slot in
            // comm_objects. It is taken before the rooms add theirs.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            ((XmlElement)oggetto).SetAttribute("main_comm_object", _main_comm_object._index.ToString());
            foreach (SysGatewayFIASRoom room in _rooms.Values)
                room.generateCommunicationObj(oggetto, comm_objects, ets_coll);
            return true;
        }

        /// <summary>Writes the rooms for the gateway, each with its check-in feedback object and its actions.</summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlNode rooms = oggetto["Rooms"];
            if (rooms == null)
            {
                rooms = oggetto.OwnerDocument.CreateElement("Rooms");
                oggetto.AppendChild(rooms);
            }
            rooms.RemoveAll();
            foreach (SysGatewayFIASRoom room in _rooms.Values)
            {
                XmlElement el = oggetto.OwnerDocument.CreateElement("Room");
                room.updateNode(ref el);
                // Added only when the room has a feedback object, after updateNode has filled in
                // the rest of the element.
                if (room._checkin_fb_comm_obj != null)
                    el.SetAttribute("checkin_fb_comm_obj", room._checkin_fb_comm_obj._index.ToString());
                room.generateCommunicationObjPost(el, comm_objects, ets_coll);
                rooms.AppendChild(el);
            }
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>Each room reports whether it is checked in, read from its feedback object.</summary>
        public override void generateStatusDescs()
        {
            // Clears the old entries first, so calling this again does not register duplicates.
            removeStatusDescs();
            string html = getHtmlName() + "@" + index.ToString();
            foreach (SysGatewayFIASRoom room in _rooms.Values)
            {
                GenericStatusDesc sd = new GenericStatusDesc("getCheckinStatus", room.name + "-" + Resources.SysGatewayFIAS.Get_checkin_status,
                    GenericStatusDesc.GenericStatusDescType.Value, 0, null, html, room.index, room, 0, "checkin_fb_comm_obj", 10, 360, 0, this, this.name);
                addStatusToSystem(sd);
            }
        }

        public override void removeStatusDescs()
        {
            string html = getHtmlName() + "@" + index.ToString();
            foreach (SysGatewayFIASRoom room in _rooms.Values)
                removeStatusFromSystemByObjectHtmlNameAndIndex(html, room.index);
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            propEditorRefresh();
        }

        [Browsable(true)]
        [PropertyOrder(30)]
        public string TCP_IP
        {
            get { return _tcp_ip; }
            // Requires my_node to be set, as do the other setters.
            set { _tcp_ip = value; ((XmlElement)my_node).SetAttribute("tcp_ip", value); }
        }

        [Browsable(true)]
        [PropertyOrder(31)]
        public int TCP_Port
        {
            get { return _tcp_port; }
            set { _tcp_port = value; ((XmlElement)my_node).SetAttribute("tcp_port", value.ToString()); }
        }

        /// <summary>Stored as ticks, as the rooms store their own.</summary>
        [Browsable(true)]
        [PropertyOrder(32)]
        [TypeConverter(typeof(MyClockConverter))]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan PreCheckinTime
        {
            get { return _pre_checkin_time; }
            // For example, 15 minutes is stored as 9000000000.
            set { _pre_checkin_time = value; ((XmlElement)my_node).SetAttribute("pre_checkin_time", value.Ticks.ToString()); }
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        [Editor(typeof(SysGatewayFIASCollectionEditor), typeof(UITypeEditor))]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysGatewayFIASRoom> Rooms
        {
            get { return _rooms; }
            set
            {
                // Must run before the assignment, because removal walks the current rooms.
                removeStatusDescs();
                _rooms = value;
                // The new rooms are adopted before they are written and their status entries are
                // rebuilt.
                foreach (SysGatewayFIASRoom room in value.Values) room.parent = this;
                writeRooms();
                generateStatusDescs();
            }
        }
    }
}

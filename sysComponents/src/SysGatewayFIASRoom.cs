/*
 * Models one room as a set of ordered action lists, one each for pre-checkin, checkin, checkout,
 * room dirty and room clean, plus naming and timing settings. init loads the attributes and the
 * lists from XML, and updateNode writes them back, rebuilding each list's container element.
 * Generation has two steps. generateCommunicationObj adds the room's checkin feedback object and
 * lets each action create its enable-group objects. generateCommunicationObjPost then writes the
 * server XML with those objects' indexes, so it has to run second. OverrideGeneralTiming decides
 * whether PreCheckinTime is visible in the property grid.
 */
namespace sysComponents
{
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml;
    using Utils;
    using sysComponents.Resources;
    using commComponents;
    using commComponents.CustomAttributes;
    using UndoMethods;
    using commComponents.GlobalizedPropertyGrid;
    using System.Drawing.Design;
    using System.Windows.Forms;
    #region GATEWAY UI
    [UIComponentPriority(10, 360)]
    public class SysGatewayFIASRoom : CollectibleObject
    {
        public String _name;

        /// <summary>
        /// Read from and written to the "index" attribute; it is not shown in the grid.
        /// </summary>
        private int _index;

        [JsonIgnore]
        public SysGatewayFIAS _parent;

        private Boolean _overrideGeneralTiming;
        /// <summary>
        /// Written to XML as a tick count and read back by init; it starts at TimeSpan.Zero.
        /// </summary>
        private TimeSpan _preCheckinTime = TimeSpan.Zero;

        /// <summary>
        /// Created by generateCommunicationObj; generateCommunicationObjForStatus also finds it
        /// under the name "checkin_fb_comm_obj".
        /// </summary>
        [JsonIgnore]
        public CommunicationObject _checkin_fb_comm_obj;

        /// <summary>
        /// All five lists are created empty by the constructor and are never null after it; init
        /// appends to them without clearing them.
        /// </summary>
        private List<SysFIASAction> _pre_checkin_commands;
        private List<SysFIASAction> _checkin_commands;
        private List<SysFIASAction> _checkout_commands;
        private List<SysFIASAction> _roomdirty_commands;
        private List<SysFIASAction> _roomclean_commands;

        public override string GetDefaultName()
        {
            return Resources.SysGatewayFIASRoom.default_name;
        }

        #region PROPERTIES

        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView]
        [PropertyOrder(1000)]
        public SysGatewayFIAS parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
            }
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true)]
        [PropertyOrder(1)]
        public String name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(true)]
        [PropertyOrder(2)]
        public String RoomNumber { get; set; } = String.Empty;

        [Browsable(true)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(MyBoolConverter))]
        public Boolean OverrideGeneralTiming
        {
            get { return _overrideGeneralTiming; }
            // The setter refreshes PreCheckinTime's visibility straight away, so ticking the
            // option shows the time field in the grid.
            set
            {
                this._overrideGeneralTiming = value;
                updatePropertyEditorWhenSelected();
            }
        }

        /// <summary>
        /// Starts hidden; updatePropertyEditorWhenSelected switches its Browsable flag at runtime
        /// to match OverrideGeneralTiming.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(MyClockConverter))]
        [Editor(typeof(MyTimeSpanEditor), typeof(UITypeEditor))]
        public TimeSpan PreCheckinTime
        {
            get { return _preCheckinTime; }
            set { _preCheckinTime = value; }
        }

        /// <summary>
        /// Each list is edited through SysGatewayFIASActionsCollectionEditor, which returns a fresh
        /// list of cloned actions that this setter then stores.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(5)]
        [Editor(typeof(SysGatewayFIASActionsCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor]
        [JsonIgnore]
        [IgnoreSetUndo]
        public List<SysFIASAction> pre_checkin_commands
        {
            get { return _pre_checkin_commands; }
            set { this._pre_checkin_commands = value; }
        }

        [Browsable(true)]
        [PropertyOrder(6)]
        [Editor(typeof(SysGatewayFIASActionsCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor]
        [JsonIgnore]
        [IgnoreSetUndo]
        public List<SysFIASAction> checkin_commands
        {
            get { return _checkin_commands; }
            set { this._checkin_commands = value; }
        }

        [Browsable(true)]
        [PropertyOrder(7)]
        [Editor(typeof(SysGatewayFIASActionsCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor]
        [JsonIgnore]
        [IgnoreSetUndo]
        public List<SysFIASAction> checkout_commands
        {
            get { return _checkout_commands; }
            set { this._checkout_commands = value; }
        }

        [Browsable(true)]
        [PropertyOrder(8)]
        [Editor(typeof(SysGatewayFIASActionsCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor]
        [JsonIgnore]
        [IgnoreSetUndo]
        public List<SysFIASAction> roomdirty_commands
        {
            get { return _roomdirty_commands; }
            set { this._roomdirty_commands = value; }
        }

        [Browsable(true)]
        [PropertyOrder(9)]
        [Editor(typeof(SysGatewayFIASActionsCollectionEditor), typeof(UITypeEditor))]
        [EvokeCollectionEditor]
        [JsonIgnore]
        [IgnoreSetUndo]
        public List<SysFIASAction> roomclean_commands
        {
            get { return _roomclean_commands; }
            set { this._roomclean_commands = value; }
        }



        #endregion

        public SysGatewayFIASRoom()
        {
            _pre_checkin_commands = new List<SysFIASAction>();
            _checkin_commands = new List<SysFIASAction>();
            _checkout_commands = new List<SysFIASAction>();
            _roomclean_commands = new List<SysFIASAction>();
            _roomdirty_commands = new List<SysFIASAction>();
        }

        /// <summary>
        /// Child elements with other names inside each container are skipped. Because the lists are
        /// only appended to, calling init twice on the same room doubles every list.
        /// </summary>
        public void init(XmlNode xmlNode, String dir)
        {
            XmlElement xmlElement = (XmlElement)xmlNode;

            RoomNumber = xmlElement.GetAttributeAsString("room_number");
            name = xmlElement.GetAttributeAsString("label");
            xmlElement.GetAttributeAsInt("index", out _index);
            // The field is set directly, so the setter's grid refresh does not run here; the call
            // at the end of init makes up for it.
            _overrideGeneralTiming = xmlElement.GetAttributeAsBoolean("override_general_timing");
            xmlElement.GetAttributeAsTimeSpan("pre_checkin_time", ref _preCheckinTime);

            //PRECHECKIN
            XmlNode n_pre_checkins = xmlNode["pre_checkin_commands"];
            if (n_pre_checkins != null)
                foreach (XmlNode n_pre_checkin in n_pre_checkins.ChildNodes)
                {
                    if (n_pre_checkin.Name == "pre_checkin_command")
                    {
                        SysFIASAction action = new SysFIASAction();
                        // The parent is set before init so the action is already linked to this
                        // room while it loads.
                        action.parent = this;
                        action.init(n_pre_checkin);
                        _pre_checkin_commands.Add(action);
                    }
                }

            //CHECKIN
            XmlNode n_checkins = xmlNode["checkin_commands"];
            if (n_checkins != null)
                foreach (XmlNode n_checkin in n_checkins.ChildNodes)
                {
                    if (n_checkin.Name == "checkin_command")
                    {
                        SysFIASAction action = new SysFIASAction();
                        action.parent = this;
                        action.init(n_checkin);

                        _checkin_commands.Add(action);
                    }
                }

            //CHECKOUT
            XmlNode n_checkouts = xmlNode["checkout_commands"];
            if (n_checkouts != null)
                foreach (XmlNode n_checkout in n_checkouts.ChildNodes)
                {
                    if (n_checkout.Name == "checkout_command")
                    {
                        SysFIASAction action = new SysFIASAction();
                        action.parent = this;
                        action.init(n_checkout);

                        _checkout_commands.Add(action);
                    }
                }

            //ROOMDIRTY
            XmlNode n_roomdirty = xmlNode["roomdirty_commands"];
            if (n_roomdirty != null)
                foreach (XmlNode n_roomdirt in n_roomdirty.ChildNodes)
                {
                    if (n_roomdirt.Name == "roomdirty_command")
                    {
                        SysFIASAction action = new SysFIASAction();
                        action.parent = this;
                        action.init(n_roomdirt);

                        _roomdirty_commands.Add(action);
                    }
                }

            //ROOMCLEAN
            XmlNode n_roomclean = xmlNode["roomclean_commands"];
            if (n_roomclean != null)
                foreach (XmlNode n_roomcle in n_roomclean.ChildNodes)
                {
                    if (n_roomcle.Name == "roomclean_command")
                    {
                        SysFIASAction action = new SysFIASAction();
                        action.parent = this;
                        action.init(n_roomcle);

                        _roomclean_commands.Add(action);
                    }
                }

            // Makes PreCheckinTime's grid visibility match the loaded override flag.
            updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Writes the room attributes, then rebuilds each of the five containers, creating it if
        /// needed. An empty list still leaves an empty container element.
        /// </summary>
        public void updateNode(ref XmlElement xmlElement)
        {
            xmlElement.SetAttribute("index", this._index.ToString());
            xmlElement.SetAttribute("label", this._name);
            xmlElement.SetAttribute("room_number", this.RoomNumber);
            xmlElement.SetAttribute("override_general_timing", _overrideGeneralTiming ? "1" : "0");
            // The time is stored as raw ticks: 15 minutes is 900 seconds times 10,000,000, giving
            // "9000000000".
            xmlElement.SetAttribute("pre_checkin_time", (_preCheckinTime.Ticks).ToString());

            XmlNode n;

            //COLLECTION PRE_CHECKIN
            n = xmlElement["pre_checkin_commands"];
            if (n == null)
            {
                n = xmlElement.OwnerDocument.CreateElement("pre_checkin_commands");
                xmlElement.AppendChild(n);
            }
            // XmlNode.RemoveAll drops both the container's children and its attributes, so stale
            // actions from an earlier save do not remain.
            n.RemoveAll();
            foreach (SysFIASAction fias in this._pre_checkin_commands)
            {
                XmlElement subnode = xmlElement.OwnerDocument.CreateElement("pre_checkin_command");
                fias.updateNode(ref subnode);
                n.AppendChild(subnode);
            }

            //COLLECTION CHECKIN
            n = xmlElement["checkin_commands"];
            if (n == null)
            {
                n = xmlElement.OwnerDocument.CreateElement("checkin_commands");
                xmlElement.AppendChild(n);
            }
            n.RemoveAll();
            foreach (SysFIASAction fias in this._checkin_commands)
            {
                XmlElement subnode = xmlElement.OwnerDocument.CreateElement("checkin_command");
                fias.updateNode(ref subnode);
                n.AppendChild(subnode);
            }
            //COLLECTION CHECKOUT
            n = xmlElement["checkout_commands"];
            if (n == null)
            {
                n = xmlElement.OwnerDocument.CreateElement("checkout_commands");
                xmlElement.AppendChild(n);
            }
            n.RemoveAll();
            foreach (SysFIASAction fias in this._checkout_commands)
            {
                XmlElement subnode = xmlElement.OwnerDocument.CreateElement("checkout_command");
                fias.updateNode(ref subnode);
                n.AppendChild(subnode);
            }
            //COLLECTION ROOMDIRTY
            n = xmlElement["roomdirty_commands"];
            if (n == null)
            {
                n = xmlElement.OwnerDocument.CreateElement("roomdirty_commands");
                xmlElement.AppendChild(n);
            }
            n.RemoveAll();
            foreach (SysFIASAction fias in this._roomdirty_commands)
            {
                XmlElement subnode = xmlElement.OwnerDocument.CreateElement("roomdirty_command");
                fias.updateNode(ref subnode);
                n.AppendChild(subnode);
            }
            //COLLECTION ROOMCLEAN
            n = xmlElement["roomclean_commands"];
            if (n == null)
            {
                n = xmlElement.OwnerDocument.CreateElement("roomclean_commands");
                xmlElement.AppendChild(n);
            }
            n.RemoveAll();
            foreach (SysFIASAction fias in this._roomclean_commands)
            {
                XmlElement subnode = xmlElement.OwnerDocument.CreateElement("roomclean_command");
                fias.updateNode(ref subnode);
                n.AppendChild(subnode);
            }
        }

        /// <summary>
        /// Sets the private "browsable" field of the BrowsableAttribute that the type descriptor
        /// returns for PreCheckinTime. This shows or hides that property in the grid according to
        /// _overrideGeneralTiming. The field's name comes from commonDefs, which knows the runtime's.
        /// </summary>
        public void updatePropertyEditorWhenSelected()
        {
            BrowsableAttribute attE = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["PreCheckinTime"].Attributes[typeof(BrowsableAttribute)];
            attE.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attE, _overrideGeneralTiming);
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>The cloned object</returns>
        public new SysGatewayFIASRoom Clone()
        {
            // After the base copy, each list is rebuilt from action clones, so changing the
            // clone's actions leaves this room's actions as they are. The cloned actions keep the
            // parent copied from this room's actions.
            SysGatewayFIASRoom cloned_object = (SysGatewayFIASRoom)base.Clone();

            cloned_object._parent = this._parent;
            cloned_object.name = this.name;
            // Assigning through the property also runs updatePropertyEditorWhenSelected for the
            // clone.
            cloned_object.OverrideGeneralTiming = this.OverrideGeneralTiming;
            cloned_object.PreCheckinTime = this.PreCheckinTime;

            cloned_object.pre_checkin_commands = new List<SysFIASAction>();
            foreach (SysFIASAction action in this.pre_checkin_commands)
            {
                SysFIASAction new_action = action.Clone();
                cloned_object.pre_checkin_commands.Add(new_action);
            }

            cloned_object.checkin_commands = new List<SysFIASAction>();
            foreach (SysFIASAction action in this.checkin_commands)
            {
                SysFIASAction new_action = action.Clone();
                cloned_object.checkin_commands.Add(new_action);
            }
            cloned_object.checkout_commands = new List<SysFIASAction>();
            foreach (SysFIASAction action in this.checkout_commands)
            {
                SysFIASAction new_action = action.Clone();
                cloned_object.checkout_commands.Add(new_action);
            }
            cloned_object.roomclean_commands = new List<SysFIASAction>();
            foreach (SysFIASAction action in this.roomclean_commands)
            {
                SysFIASAction new_action = action.Clone();
                cloned_object.roomclean_commands.Add(new_action);
            }
            cloned_object.roomdirty_commands = new List<SysFIASAction>();
            foreach (SysFIASAction action in this.roomdirty_commands)
            {
                SysFIASAction new_action = action.Clone();
                cloned_object.roomdirty_commands.Add(new_action);
            }

            return cloned_object;
        }
        #region GENERATE COMM OBJECT

        /// <summary>
        /// Must run before generateCommunicationObjPost, and _parent must be set, since each action
        /// passes it on. The feedback object is added first, then the actions' objects, in the
        /// order pre-checkin, checkin, checkout, room clean, room dirty.
        /// </summary>
        public void generateCommunicationObj(
            XmlNode oggetto,
            ArrayList comm_objects,
            Hashtable ets_coll)
        {
            this._checkin_fb_comm_obj = new CommunicationObject();
            this._checkin_fb_comm_obj._type = CommunicationObject.ObjType.DATA_1BYTE;
            // ArrayList.Add returns the position of the new entry, so the object's index is its
            // slot in comm_objects; with 5 entries already present it becomes 5.
            this._checkin_fb_comm_obj._index = comm_objects.Add(this._checkin_fb_comm_obj);

            //PRE_CHECKIN
            foreach (SysFIASAction command in this._pre_checkin_commands)
            {
                command.generateCommunicationObj(_parent, comm_objects, ets_coll);
            }
            //CHECKIN
            foreach (SysFIASAction command in this._checkin_commands)
            {
                command.generateCommunicationObj(_parent, comm_objects, ets_coll);
            }
            //CHECKOUT
            foreach (SysFIASAction command in this._checkout_commands)
            {
                command.generateCommunicationObj(_parent, comm_objects, ets_coll);
            }
            //ROOMCLEAN
            foreach (SysFIASAction command in this._roomclean_commands)
            {
                command.generateCommunicationObj(_parent, comm_objects, ets_coll);
            }
            //ROOMDIRTY
            foreach (SysFIASAction command in this._roomdirty_commands)
            {
                command.generateCommunicationObj(_parent, comm_objects, ets_coll);
            }
        }
        /// <summary>
        /// For each non-empty list, finds or creates the container, clears it, and writes one
        /// element per action through updateNodeForServer. An empty list creates no container and
        /// leaves any existing one as it is.
        /// </summary>
        public void generateCommunicationObjPost(
            XmlNode oggetto,
            ArrayList comm_objects,
            Hashtable ets_coll)
        {
            XmlDocument xmlDocument = oggetto.OwnerDocument;

            if (this._pre_checkin_commands.Count > 0)
            {
                XmlNode xmlPre_checkin = oggetto["pre_checkin_commands"];
                if (xmlPre_checkin == null)
                {
                    xmlPre_checkin = xmlDocument.CreateElement("pre_checkin_commands");
                    oggetto.AppendChild(xmlPre_checkin);
                }
                xmlPre_checkin.RemoveAll();

                foreach (SysFIASAction action in this._pre_checkin_commands)
                {
                    XmlElement xmlAction = xmlDocument.CreateElement("pre_checkin_command");
                    // updateNodeForServer reads each action's enable-group object, which only
                    // exists after generateCommunicationObj.
                    action.updateNodeForServer(ref xmlAction);
                    xmlPre_checkin.AppendChild(xmlAction);
                }
            }
            //CHECKIN
            if (this._checkin_commands.Count > 0)
            {
                XmlNode xmlCheckin = oggetto["checkin_commands"];
                if (xmlCheckin == null)
                {
                    xmlCheckin = xmlDocument.CreateElement("checkin_commands");
                    oggetto.AppendChild(xmlCheckin);
                }
                xmlCheckin.RemoveAll();

                foreach (SysFIASAction action in this._checkin_commands)
                {
                    XmlElement xmlAction = xmlDocument.CreateElement("checkin_command");
                    action.updateNodeForServer(ref xmlAction);
                    xmlCheckin.AppendChild(xmlAction);
                }
            }
            //CHECKOUT
            if (this._checkout_commands.Count > 0)
            {
                XmlNode xmlCheckout = oggetto["checkout_commands"];
                if (xmlCheckout == null)
                {
                    xmlCheckout = xmlDocument.CreateElement("checkout_commands");
                    oggetto.AppendChild(xmlCheckout);
                }
                xmlCheckout.RemoveAll();
                foreach (SysFIASAction action in this._checkout_commands)
                {
                    XmlElement xmlAction = xmlDocument.CreateElement("checkout_command");
                    action.updateNodeForServer(ref xmlAction);
                    xmlCheckout.AppendChild(xmlAction);
                }
            }

            //ROOM_DIRTY
            if (this._roomdirty_commands.Count > 0)
            {
                XmlNode xmlDirty = oggetto["roomdirty_commands"];
                if (xmlDirty == null)
                {
                    xmlDirty = xmlDocument.CreateElement("roomdirty_commands");
                    oggetto.AppendChild(xmlDirty);
                }
                xmlDirty.RemoveAll();

                foreach (SysFIASAction action in this._roomdirty_commands)
                {
                    XmlElement xmlAction = xmlDocument.CreateElement("roomdirty_command");
                    action.updateNodeForServer(ref xmlAction);
                    xmlDirty.AppendChild(xmlAction);
                }
            }
            //ROOM-CLEAN
            if (this._roomclean_commands.Count > 0)
            {
                XmlNode xmlClean = oggetto["roomclean_commands"];
                if (xmlClean == null)
                {
                    xmlClean = xmlDocument.CreateElement("roomclean_commands");
                    oggetto.AppendChild(xmlClean);
                }
                xmlClean.RemoveAll();

                foreach (SysFIASAction action in this._roomclean_commands)
                {
                    XmlElement xmlAction = xmlDocument.CreateElement("roomclean_command");
                    action.updateNodeForServer(ref xmlAction);
                    xmlClean.AppendChild(xmlAction);
                }
            }
        }
        #endregion

        #region STORICO MESSAGGI

        /// <summary>
        /// Returns the room's CommunicationObject field named "_" followed by comm_obj_name, or
        /// null. For "checkin_fb_comm_obj" it returns _checkin_fb_comm_obj once
        /// generateCommunicationObj has created it.
        /// </summary>
        public CommunicationObject generateCommunicationObjForStatus(
            string comm_obj_name,
            ArrayList comm_objects,
            Hashtable ets_coll)
        {

            System.Reflection.FieldInfo fi;
            // IgnoreCase lets this first lookup match the name in any letter case, so
            // "CHECKIN_FB_COMM_OBJ" finds the same field.
            fi = typeof(SysGatewayFIASRoom).GetField("_" + comm_obj_name, System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.IgnoreCase
                | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.Instance);
            if (fi != null)
            {
                if (fi.FieldType == typeof(CommunicationObject))
                {
                    // A field of the right type that is still null does not return here; the
                    // search goes on to the scan below.
                    CommunicationObject retval = (CommunicationObject)fi.GetValue(this);

                    if (retval != null)
                    {
                        return retval;
                    }
                }
            }

            System.Reflection.FieldInfo[] fis;
            fis = typeof(SysGatewayFIASRoom).GetFields(System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.IgnoreCase
                | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.Instance);
            foreach (System.Reflection.FieldInfo fii in fis)
            {
                // This scan compares names with exact case and accepts only fields of type
                // CommunicationObject.
                if (fii.FieldType != typeof(CommunicationObject) || fii.Name != "_" + comm_obj_name)
                {
                    continue;
                }
                CommunicationObject retval = (CommunicationObject)fii.GetValue(this);
                if (retval != null)
                {
                    return retval;
                }
            }
            // Null is returned when no field matches or the matching field has not been filled
            // yet.
            return null;
        }

        #endregion
    }
    #endregion GATEWAY UI
}

/*
 * Stores a list of central scene events for a Z-Wave command instance and round-trips it through
 * XML. init rebuilds the list from event child elements, each parsed by
 * SysZwaveCentralSceneEvent.init. updateNode replaces the events element with one written from the
 * current list, using the same attribute names. Each event ties a scene key action to a system
 * command, found through GenericCommandDesc by id and code. CopyProperties builds a fresh event
 * list whose events point back to the copy, and a separate editor class backs the events property
 * in the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Newtonsoft.Json;
using System.Drawing.Design;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using Utils;
using System.ComponentModel;

namespace sysComponents
{
    //*****************************************************************************
    // Z Wave Command Central Scene Instance
    //*****************************************************************************
    public class SysZWaveCommandInstanceCentralScene : SysZWaveController.SysZWaveCommandInstance
    {        

        /// <summary>
        /// Cleared by generateCommunicationObj. Its _index is written as evt_comm_obj for the
        /// server only when it is non-null.
        /// </summary>
        public CommunicationObject _event_comm_obj;

        /// <summary>
        /// Each event's parent should point at this instance. init and CopyProperties set it, but
        /// the events setter does not.
        /// </summary>
        private List<SysZwaveCentralSceneEvent> _events;
        
        public SysZWaveCommandInstanceCentralScene(byte _cmdId, byte _endPointID) : base(_cmdId, _endPointID)
        {
            _events = new List<SysZwaveCentralSceneEvent>();
        }

        public override void init(System.Xml.XmlNode node)
        {
            base.init(node);

            // Cleared first, so a second init replaces the list instead of appending to it. A node
            // without an events element leaves the list empty.
            _events.Clear();
            XmlNode events_node = node["events"];
            if (events_node != null)
            {
                foreach(XmlNode child in events_node.ChildNodes)
                {
                    // Children with other names, such as comments or text nodes, are skipped.
                    if (child.Name == "event")
                    {
                        SysZwaveCentralSceneEvent evt = new SysZwaveCentralSceneEvent();
                        // parent is set before the event parses its own attributes.
                        evt.parent = this;
                        evt.init(child);
                        _events.Add(evt);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the base attributes and the events of this command.
        /// </summary>
        public override void updateNode(ref System.Xml.XmlElement node)
        {
            base.updateNode(ref node);
            // The old events element is removed first, so repeated saves do not pile up duplicate
            // lists.
            XmlNode old_events = node["events"];
            if (old_events != null)
            {
                node.RemoveChild(old_events);
            }
            XmlElement events_node = node.OwnerDocument.CreateElement("events");
            foreach (SysZwaveCentralSceneEvent evt in _events)
            {
                XmlElement evt_node = node.OwnerDocument.CreateElement("event");
                // Null strings are left out, so the event's init leaves those fields null on
                // reload.
                if (evt.name != null) evt_node.SetAttribute("name", evt.name);
                evt_node.SetAttribute("index", evt.index.ToString());
                // Saved as the enum's integer, e.g. keyPressed2times as 3, which is the form the
                // event's init parses back.
                evt_node.SetAttribute("event_type", ((int)evt.event_type).ToString());
                if (evt._command_id != null) evt_node.SetAttribute("command_id", evt._command_id);
                evt_node.SetAttribute("command_code", evt._command_code.ToString());
                if (evt._command_parameters != null) evt_node.SetAttribute("command_pars", evt._command_parameters);
                events_node.AppendChild(evt_node);
            }
            node.AppendChild(events_node);
        }

        public override void updateNodeForServer(ref System.Xml.XmlElement node)
        {
            // The plain attributes and events are written first, then base server data, then the
            // event object index if one was assigned.
            updateNode(ref node);
            base.updateNodeForServer(ref node);
            if (_event_comm_obj != null)
            {
                node.SetAttribute("evt_comm_obj", _event_comm_obj._index.ToString());
            }
        }

        public override bool generateCommunicationObj(ArrayList comm_objects, Hashtable ets_coll)
        {
            // Nothing is mapped to KNX here. The object is cleared and true is returned whatever
            // the base call returns.
            _event_comm_obj = null;            
            base.generateCommunicationObj(comm_objects, ets_coll);
            return true;
        }

        public override object Clone()
        {
            SysZWaveCommandInstanceCentralScene sys_cmd = new SysZWaveCommandInstanceCentralScene(this._CommandInstanceId, this._EndPointId);
            // CopyProperties copies the name and the events.
            this.CopyProperties(sys_cmd);
            return sys_cmd;
        }

        public void updateProperties()
        {                        
        }

        #region PROPERTIES
        /// <summary>
        /// Values run from 0 to 6 in declaration order, and these numbers are what the XML stores.
        /// </summary>
        public enum SysZwaveCentralSceneEventType { keyPressed1time = 0, keyReleased, keyHeldDown, keyPressed2times, keyPressed3times, keyPressed4times, keyPressed5times }
        
        public class SysZwaveCentralSceneEvent : GlobalizedObject
        {
            private string _name;
            private int _index;

            private SysZwaveCentralSceneEventType _event_type;
            private byte _scene_number;

            /// <summary>
            /// Identify the system command run for this event. The owner's updateNode writes them
            /// as command_id, command_code and command_pars.
            /// </summary>
            public string _command_id;
            public int _command_code;
            public string _command_parameters;            

            [JsonIgnore]
            public SysZWaveCommandInstanceCentralScene parent;

            /// <summary>
            /// Neither the owner's updateNode nor its CopyProperties carries this object over.
            /// </summary>
            public CommunicationObject _command_comm_obj;

            /// <summary>
            /// Every attribute is optional; a missing one leaves its field as it was.
            /// </summary>
            public void init(XmlNode node)
            {
                XmlAttribute att;
                att = node.Attributes["name"];
                if (att != null)
                {
                    _name = att.Value.ToString();
                }
                att = node.Attributes["index"];
                if (att != null)
                {
                    string att_val = att.Value;
                    if (!string.IsNullOrEmpty(att_val))
                    {
                        // If parsing fails, TryParse sets _index to 0 rather than keeping the old
                        // value.
                        Int32.TryParse(att_val, out _index);
                    }
                }
                att = node.Attributes["event_type"];
                if (att != null)
                {
                    string att_val = att.Value;
                    int val;
                    // Parsing goes through a local, so bad text keeps the old type. Any integer
                    // that parses is cast with no range check, so "9" would store an undefined
                    // enum value.
                    if (!string.IsNullOrEmpty(att_val) && int.TryParse(att_val, out val))
                    {
                        _event_type = (SysZwaveCentralSceneEventType)val;                        
                    }
                }
                att = node.Attributes["command_id"];
                if (att != null)
                {
                    _command_id = att.Value.ToString();
                }
                att = node.Attributes["command_code"];
                if (att != null)
                {
                    string att_val = att.Value;
                    if (!string.IsNullOrEmpty(att_val))
                    {
                        // As with index, text that fails to parse sets the code to 0.
                        Int32.TryParse(att_val, out _command_code);
                    }
                }
                att = node.Attributes["command_pars"];
                if (att != null)
                {
                    _command_parameters = att.Value.ToString();
                }
            }

            #region PROPERTIES
            [GlobalizedPropertyGrid.PropertyOrderAttribute(10)]            
            [Browsable(true)]
            public string name
            {
                get { return this._name; }
                set { this._name = value; }
            }
            [Browsable(false)]
            public int index
            {
                get { return _index; }
                set { _index = value; }
            }
            [GlobalizedPropertyGrid.PropertyOrderAttribute(21)]
            [TypeConverter(typeof(MyEnumExpandableConverter))]
            [Browsable(true)]  
            public SysZwaveCentralSceneEventType event_type
            {
                get { return _event_type; }
                set { _event_type = value; }
            }            
            [GlobalizedPropertyGrid.PropertyOrderAttribute(31)]
            [Editor(typeof(GenericCommandDesc.GenericCommandEditor), typeof(UITypeEditor))]
            [TypeConverter(typeof(GenericCommandDescConverter))]
            [Browsable(false)]
            [JsonIgnore]            
            public GenericCommandDesc event_command
            {
                get
                {
                    // Rebuilt from the stored id and code on every read; nothing is cached.
                    return GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
                }
                set
                {
                    if (value != null)
                    {
                        _command_id = value.id;
                        _command_code = value.command_code;
                    }
                    else
                    {
                        // Clearing resets only the id. The old command code stays and is still
                        // saved.
                        _command_id = null;
                    }
                }
            }

            #endregion PROPERTIES

        }

        [GlobalizedPropertyGrid.PropertyOrderAttribute(50)]        
        [Editor(typeof(SysZWaveEventsCollectionEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.IgnoreSetUndoAttribute]
        [EvokeCollectionEditor]
        public List<SysZwaveCentralSceneEvent> events
        {
            get { return _events; }
            set { _events = value; }
        }

        #endregion PROPERTIES
        public override void CopyProperties(object to_copy_to)
        {
            SysZWaveCommandInstanceCentralScene to_copy_sys_cmd = ((SysZWaveCommandInstanceCentralScene)to_copy_to);
            to_copy_sys_cmd._Name = this._Name;            
            // A new list of new event objects is built, so edits to the copy's events do not reach
            // the original. Each copied event's parent is the new instance.
            to_copy_sys_cmd._events = new List<SysZwaveCentralSceneEvent>();
            foreach (SysZwaveCentralSceneEvent evt in _events)
            {
                SysZwaveCentralSceneEvent copy = new SysZwaveCentralSceneEvent();
                copy.parent = to_copy_sys_cmd;
                copy.name = evt.name;
                copy.index = evt.index;
                copy.event_type = evt.event_type;
                copy._command_id = evt._command_id;
                copy._command_code = evt._command_code;
                copy._command_parameters = evt._command_parameters;
                to_copy_sys_cmd._events.Add(copy);
            }
        }
    }

    public class SysZWaveEventsCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style makes the property grid offer a button that opens an editor.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {            
            // The value is returned unchanged, so this editor itself makes no change to the list.
            return value;
        }

        public string getTextForObject(object obj)
        {
            // The cast throws for any object that is not a SysZWaveController.SysZWaveNode. A null
            // passes the cast but fails on item.name.
            SysZWaveController.SysZWaveNode item = (SysZWaveController.SysZWaveNode)obj;
            // A null or empty name falls back to the default node name from the resources.
            if (item.name != null && item.name != string.Empty)
            {
                return item.name;
            }
            else
            {
                return sysComponents.Resources.SysZWaveNode.name_node;
            }
        }
    }

}

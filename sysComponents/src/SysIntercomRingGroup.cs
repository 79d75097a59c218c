/*
 * Models a ring group of a SysPBX: an index, a ring number, member accounts and an optional ring
 * command with parameter text. init reads these from an XML element, and updateNode writes them
 * back. updateNodeForServer does the same and also writes the index of _ring_comm_obj. Members are
 * stored as account indexes and resolved against parent.users on each read. Until parent is set,
 * users is empty and the saved Users element has no children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using Newtonsoft.Json;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using static commComponents.GenericCommandDesc;

namespace sysComponents
{
    public class SysIntercomRingGroup : CollectibleObject
    {
        /// <summary>
        /// Base of ring numbers, since the index setter makes ring_number MIN_RING_GROUP + index;
        /// for example, index 3 gives 9004.
        /// </summary>
        public const int MIN_RING_GROUP = 9001;

        int _index;
        String _name;
        int _ring_number;
        /// <summary>
        /// Holds account indexes rather than references, so members survive cloning and reloading
        /// and are looked up again through users.
        /// </summary>
        List<int> _user_indexes;
        SysPBX _parent;

        //Collapsed properties
        public String _ring_command_id;
        public Int32 _ring_command_code;
        public String _ring_command_parameters;
        /// <summary>
        /// Written out only by updateNodeForServer; nothing in this class sets it.
        /// </summary>
        public CommunicationObject _ring_comm_obj;

        public XmlElement XmlElement;

        public override string GetDefaultName()
        {
            return Resources.SysIntercomRingGroup.default_name;
        }

        public SysIntercomRingGroup()
        {
            _name = Resources.SysPBX.GroupName;
            _user_indexes = new List<int>();
        }

        /// <summary>
        /// Missing attributes fall back to defaults. Int32.Parse throws on a non-numeric index,
        /// ring_number or ring_command_code, while a member index that fails to parse is skipped.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement = (XmlElement)node;

            if (node.Attributes["index"] != null)
            {
                _index = Int32.Parse(node.Attributes["index"].Value);
            }
            else
            {
                _index = 0;
            }

            if (node.Attributes["name"] != null)
            {
                _name = node.Attributes["name"].Value;
            }
            else
            {
                _name = "";
            }

            if (node.Attributes["ring_number"] != null)
            {
                // The stored ring number is read as written rather than recomputed from index,
                // because the index setter is not used here.
                _ring_number = Int32.Parse(node.Attributes["ring_number"].Value);
            }
            else
            {
                _ring_number = MIN_RING_GROUP;
            }

            if (node.Attributes["ring_command_id"] != null)
            {
                _ring_command_id = node.Attributes["ring_command_id"].Value;
            }
            else
            {
                _ring_command_id = "";
            }

            if (node.Attributes["ring_command_code"] != null)
            {
                _ring_command_code = Int32.Parse(node.Attributes["ring_command_code"].Value);
            }
            else
            {
                // An empty id with code -1 is the same "no command" state that the ring_command
                // setter writes for null.
                _ring_command_code = -1;
            }

            if (node.Attributes["ring_command_parameters"] != null)
            {
                _ring_command_parameters = node.Attributes["ring_command_parameters"].Value;
            }
            else
            {
                _ring_command_parameters = "";
            }

            _user_indexes = new List<int>();

            if (node.ChildNodes.Count > 0)
            {
                // Only the children of the first child node are read. For example, <Users><User
                // index="2"/><User index="x"/></Users> yields [2].
                foreach (XmlElement el in node.ChildNodes[0].ChildNodes)
                {
                    int index = -1;

                    if (el.Attributes["index"] != null)
                    {
                        if (Int32.TryParse(el.Attributes["index"].Value, out index))
                        {
                            _user_indexes.Add(index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ring command attributes are written only when ring_command resolves to a command, so an
        /// unresolved command is dropped and reloads as "" and -1. Each call appends a new Users
        /// child.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("name", _name);
            node.SetAttribute("ring_number", _ring_number.ToString());
            if (ring_command != null)
            {
                node.SetAttribute("ring_command_id", _ring_command_id);
                node.SetAttribute("ring_command_code", _ring_command_code.ToString());
                node.SetAttribute("ring_command_parameters", _ring_command_parameters);
            }

            XmlDocument doc = node.OwnerDocument;

            XmlElement usersElement = doc.CreateElement("Users");
            // Member indexes with no matching account in parent.users are left out here, so saving
            // prunes members whose account no longer exists.
            foreach (SysIntercomAccount account in users)
            {
                XmlElement el = doc.CreateElement("User");
                el.SetAttribute("index", account.index.ToString());
                usersElement.AppendChild(el);
            }
            node.AppendChild(usersElement);
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("name", _name);
            node.SetAttribute("ring_number", _ring_number.ToString());
            if (ring_command != null)
            {
                node.SetAttribute("ring_command_id", _ring_command_id);
                node.SetAttribute("ring_command_code", _ring_command_code.ToString());
                node.SetAttribute("ring_command_parameters", _ring_command_parameters);
                if (_ring_comm_obj != null) node.SetAttribute("ring_comm_obj", _ring_comm_obj._index.ToString());
            }

            XmlDocument doc = node.OwnerDocument;

            XmlElement usersElement = doc.CreateElement("Users");
            foreach (SysIntercomAccount account in users)
            {
                XmlElement el = doc.CreateElement("User");
                el.SetAttribute("index", account.index.ToString());
                usersElement.AppendChild(el);
            }
            node.AppendChild(usersElement);
        }

        public SysIntercomRingGroup Clone()
        {
            // The member index list is copied into a new list, so changing members on the clone
            // leaves this group unchanged. The command is copied through the property, so a
            // command that fails to resolve becomes "" and -1 on the clone.
            SysIntercomRingGroup res = (SysIntercomRingGroup)base.Clone();

            res.parent = this.parent;
            res.ring_number = this.ring_number;
            res.ring_command = this.ring_command;
            res.ring_parameters = this.ring_parameters;
            res._user_indexes = new List<int>(this._user_indexes);

            return res;
        }

        [Browsable(true), PropertyOrder(0)]
        public String name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Read-only in the grid; the index setter keeps it in step.
        /// </summary>
        [Browsable(true), PropertyOrder(1), ReadOnly(true)]
        public Int32 ring_number
        {
            get { return _ring_number; }
            set { _ring_number = value; }
        }

        [Browsable(true), PropertyOrder(3), Editor(typeof(CheckedListBoxUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), IgnoreSetUndo, JsonIgnore]
        public List<SysIntercomAccount> users
        {
            // Builds a new list on every read, in _user_indexes order, adding the first account
            // that matches each index. A duplicated index gives a duplicated entry.
            get 
            {
                List<SysIntercomAccount> res = new List<SysIntercomAccount>();

                if (_parent == null || _parent.users == null) return res;

                foreach (int index in _user_indexes)
                {
                    foreach (SysIntercomAccount account in _parent.users)
                    {
                        if (account.index == index)
                        {
                            res.Add(account);
                            break;
                        }
                    }
                }

                return res;
            }
            set 
            {
                // Replacing the list rebuilds the indexes from scratch; null leaves the group with
                // no members.
                _user_indexes = new List<int>();
                if (value != null)
                {
                    foreach (SysIntercomAccount account in value)
                    {
                        _user_indexes.Add(account.index);
                    }
                }
            }
        }

        [Browsable(false), PropertyOrder(100), IgnoreGridView]
        public int index
        {
            get { return _index; }
            set 
            { 
                _index = value;
                // Assigning the index also overwrites any stored ring number, so index 0 gives
                // 9001.
                _ring_number = MIN_RING_GROUP + value;
            }
        }

        [Browsable(false), PropertyOrder(102), JsonIgnore, IgnoreGridView]
        public SysPBX parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Editor(typeof(GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor)), TypeConverter(typeof(GenericCommandDescConverter))]
        [Browsable(true), PropertyOrder(30), JsonIgnore]
        public GenericCommandDesc ring_command
        {
            get
            {
                // Resolved from the stored id and code on every read rather than cached.
                return GenericCommandDesc.getCommandFromSystem(_ring_command_id, _ring_command_code);
            }
            set
            {
                if (value != null)
                {
                    _ring_command_id = value.id;
                    _ring_command_code = value.command_code;
                }
                else
                {
                    _ring_command_id = "";
                    _ring_command_code = -1;
                }
            }
        }

        [Browsable(false), PropertyOrder(31), IgnoreGridView]
        public String ring_parameters
        {
            get { return _ring_command_parameters; }
            set { _ring_command_parameters = value; }
        }
    }
}

/*
 * Builds a group from a received byte frame and links the member nodes that the parent already
 * holds. It also reads and writes the group's id and name as XML attributes, and builds activation
 * and stop request frames for the group. Nodes is filled only by the frame constructor, so the
 * parent's Nodes must already be loaded when the group frame is parsed. Both request methods read
 * Parent, which only the frame constructor sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using CyvoDex.Constants;
using CyvoDex.Frames;

namespace CyvoDex
{
    public class SytemexGroup
    {
        public byte GroupID;

        public UInt16 Order;

        public byte Placement;

        public string Name;

        public Velocity Velocity;

        public NodeVariation NodeVariation;

        public GroupType GroupType;

        public byte NbrOfObjects;

        public bool[] ActuatorBitArray;

        public UInt16 Revision;

        public UInt16 TargetPosition;

        public SysCyvoDex Parent { get; set; }

        public Dictionary<byte, SytemexNode> Nodes;

        /// <summary>
        /// Frame layout as read here: byte 4 is the id; bytes 5-6 are the order, big-endian; byte 7
        /// is the placement; bytes 8-71 hold a 64-byte zero-padded UTF-8 name; bytes 72-75 hold
        /// three enums and a count; bytes 76-100 are the actuator bitmap; bytes 102-103 are the
        /// revision, big-endian. The frame must be at least 104 bytes long.
        /// </summary>
        public SytemexGroup(SysCyvoDex Parent, byte[] dataArrived)
        {
            Nodes = new Dictionary<byte, SytemexNode>();
            GroupID = dataArrived[4];
            // The high byte comes first, so bytes 0x01 and 0x2C give 256 + 44 = 300.
            Order = (UInt16)((dataArrived[5] << 8) + dataArrived[6]);
            Placement = dataArrived[7];
            Name = Encoding.UTF8.GetString(dataArrived, 8, 64).TrimEnd('\0'); ;
            Velocity = (Velocity)dataArrived[72];
            NodeVariation = (NodeVariation)dataArrived[73];
            GroupType = (GroupType)dataArrived[74];
            NbrOfObjects = dataArrived[75];
            ActuatorBitArray = new bool[200];
            // BitArray takes the least significant bit of each byte first, so bit i comes from
            // byte 76 + i/8. For example, bit 1 of byte 77 sets element 9.
            BitArray ba = new BitArray(SubArray(dataArrived, 76, 25));
            ba.CopyTo(ActuatorBitArray, 0);
            for(int i = 0; i< ActuatorBitArray.Length; i++)
            {
                if (ActuatorBitArray[i])
                {
                    // Bitmap entries with no matching parent node are skipped. Each match is
                    // stored under the node's own NodeId, and Add throws if two matched nodes
                    // share that id.
                    if (Parent.Nodes != null && Parent.Nodes.ContainsKey((byte)i))
                    {
                        SytemexNode TempNode = Parent.Nodes[(byte)i];
                        Nodes.Add(TempNode.NodeId, TempNode);
                    }
                }
            }
            Revision = (UInt16)((dataArrived[102] << 8) + dataArrived[103]);
            // Parent is assigned only after the loop, which reads the constructor argument
            // instead.
            this.Parent = Parent;
        }

        /// <summary>
        /// Leaves Nodes and Parent null; init is expected to fill in the fields.
        /// </summary>
        public SytemexGroup()
        {
        }

        /// <summary>
        /// GroupId is required, and byte.Parse throws if it is missing or above 255. Name is
        /// optional.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement e = (XmlElement)node;
            GroupID = byte.Parse(e.GetAttribute("GroupId"));
            if (e.Attributes["Name"] != null)
            {
                this.Name = e.Attributes["Name"].Value;
            }
        }

        /// <summary>
        /// Writes back exactly the two attributes that init reads.
        /// </summary>
        public void CreateXmlNodeForSytemexGroup(ref XmlElement node)
        {
            node.SetAttribute("GroupId", this.GroupID.ToString());
            node.SetAttribute("Name", this.Name);
        }

        public override string ToString()
        {
            string NodeText = GroupID.ToString() + "-" + Name;
           
            if (Nodes != null && Nodes.Count > 0)
            {
                NodeText += "(";
                foreach (KeyValuePair<byte, SytemexNode> KVP in Nodes)
                {
                    NodeText += KVP.Value.name + ",";
                }
                // Drops the trailing comma, giving for example "3-Hall(Left,Right)".
                NodeText = NodeText.Remove(NodeText.Length - 1);
                NodeText += ")";
            }
            return NodeText;
        }

        /// <summary>
        /// Array.Copy throws if startindex plus lenght runs past the end of Ain.
        /// </summary>
        static public byte[] SubArray(byte[] Ain, int startindex, int lenght)
        {
            byte[] ret = new byte[lenght];
            Array.Copy(Ain, startindex, ret, 0, lenght);
            return ret;
        }

        /// <summary>
        /// Sends TargetPosition, so the caller must set it before calling.
        /// </summary>
        public byte[] GetGroupActivationRequest()
        {
            GroupActivationRequest request = new GroupActivationRequest
            {
                Position = TargetPosition,
                GroupID = GroupID,
                SessionID = Parent.GetSessionID()
            };
            return request.GetRequets();
        }

        public byte[] GetStopCommandRequest()
        {
            // Stopping reuses the activation frame with a fixed position value.
            GroupActivationRequest request = new GroupActivationRequest
            {
                Position = 0XD200,
                GroupID = GroupID,
                SessionID = Parent.GetSessionID()
            };
            return request.GetRequets();
        }
    }
}

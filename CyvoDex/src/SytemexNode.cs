/*
 * Describes one node that is created either from a received frame through the base class, or empty
 * and then filled from XML attributes. It adds an index, free-text additional info and a node
 * parameter on top of the base fields. CreateXmlNodeForSytemexNode writes every attribute that
 * init reads, so a saved node can be read back.
 */
using System;
using System.Xml;
using CyvoDex.Constants;

namespace CyvoDex
{
    public class SytemexNode : SytemexNodeBase
    {
        private int _index;
        
        public string AdditionalInfo;

        private NodeParameter _nodeParameter;

        /// <summary>
        /// The base class parses the frame. AdditionalInfo defaults to "Position" only on this
        /// path.
        /// </summary>
        public SytemexNode(SysCyvoDex parent, byte[] ArrivedDataDirty)
            : base(parent, ArrivedDataDirty)
        {
            AdditionalInfo = "Position";
        }

        public SytemexNode()
        {
        }

        public int Index
        {
            get => _index;
            set => _index = value;
        }

        public NodeParameter nodeParameter
        {
            get => _nodeParameter;
            set => _nodeParameter = value;
        }

        #region Overrides
        /// <summary>
        /// Index is required, and int.Parse throws if it is absent. NodeParameter and NodeType are
        /// parsed as decimal numbers and throw on bad text. A non-numeric or out-of-range NodeId is
        /// silently ignored, leaving the previous value.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement e = (XmlElement)node;
            Index = int.Parse(e.GetAttribute("index"));
            if (e.Attributes["NodeParameter"] != null)
            {
                string val = e.Attributes["NodeParameter"].Value;
                nodeParameter = (NodeParameter)System.Convert.ToInt16(val);
            }
            if (node.Attributes["NodeId"] != null)
            {
                byte byte_val;
                if (byte.TryParse(node.Attributes["NodeId"].Value, out byte_val))
                {
                    NodeId = byte_val;

                }
            }
            if (node.Attributes["NodeType"] != null)
            {
                node_type = (NodeTypeWithSubtype)ushort.Parse(node.Attributes["NodeType"].Value);
            }
            if (node.Attributes["AdditionalInfo"] != null)
            {
                
                AdditionalInfo = node.Attributes["AdditionalInfo"].Value;
            }
            if (node.Attributes["Name"] != null)
            {
                name = node.Attributes["Name"].Value;
            }
        }


        public void CreateXmlNodeForSytemexNode(ref XmlElement node)
        {
            node.SetAttribute("index", Index.ToString());
            node.SetAttribute("Name", name);
            node.SetAttribute("NodeId", NodeId.ToString());
            node.SetAttribute("AdditionalInfo", AdditionalInfo);
            // Enums are written as decimal UInt16 text, which matches how init parses them.
            node.SetAttribute("NodeParameter", ((UInt16)nodeParameter).ToString());
            node.SetAttribute("NodeType", ((UInt16)node_type).ToString());
        }

        public override string ToString()
        {
            // For example "5-Kitchen-Position".
            return NodeId.ToString() + "-" + name + "-" + AdditionalInfo;
        }

        /// <summary>
        /// AdditionalInfo and node_type are not carried over, so the copy keeps whatever the
        /// parameterless constructor leaves in them.
        /// </summary>
        public SytemexNode Clone()
        {
            return new SytemexNode
            {
                name = name,
                Index = Index,
                NodeId = NodeId,
                FunctionalParameterValueArray = FunctionalParameterValueArray,
                nodeParameter = nodeParameter
            };
        }
        #endregion
    }
}

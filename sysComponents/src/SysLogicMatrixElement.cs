using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;

namespace sysComponents
{
    /// <summary>
    /// One output entry of a logic matrix: a label and control value written to a KNX group
    /// address. Saved as attributes on one XML element.
    /// </summary>
    public class SysLogicMatrixElement : CollectibleObject
    {
        private string _name;
        private KnxWriteGroup _KNX_group;
        private int _ctrl_value;

        public override string GetDefaultName()
        {
            return Resources.SysLogicMatrixElement.default_name;
        }

        public SysLogicMatrixElement()
        {
            _name = Resources.SysLogicMatrixElement.default_name;
            _KNX_group = new KnxWriteGroup(true);
        }

        public new SysLogicMatrixElement Clone()
        {
            return (SysLogicMatrixElement)base.Clone();
        }

        public void init(XmlNode node)
        {
            XmlElement customNode = (XmlElement)node;

            _name = customNode.GetAttribute("label");
            // A missing or non-numeric control_value attribute makes int.Parse throw, so an
            // element node must always carry it.
            _ctrl_value = int.Parse(customNode.GetAttribute("control_value"));

            // Without a KNX_group attribute the group is reset to an empty write group rather than
            // left from an earlier load.
            if (customNode.Attributes["KNX_group"] != null)
            {
                _KNX_group = new KnxWriteGroup(true, customNode.Attributes["KNX_group"].Value, null);
            }
            else
            {
                _KNX_group = new KnxWriteGroup(true);
            }
        }

        public void updateNode(ref XmlElement node_element)
        {
            node_element.SetAttribute("label", _name);
            node_element.SetAttribute("control_value", _ctrl_value.ToString());
            // The group is only null if it was set to null through the property; the attribute is
            // then left off and a later load yields an empty group.
            if (_KNX_group != null)
            {
                node_element.SetAttribute("KNX_group", _KNX_group.ToString());
            }
        }

        /// <summary>
        /// The server gets exactly the same attributes as the project file.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node_element)
        {
            updateNode(ref node_element);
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

        [Browsable(true)]
        [PropertyOrder(11)]
        public int control_value
        {
            get
            {
                return _ctrl_value;
            }
            set
            {
                _ctrl_value = value;
            }
        }

        [Browsable(true),
        Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter)),
        PropertyOrder(13)]
        public KnxWriteGroup KNX_group
        {
            get
            {
                return _KNX_group;
            }
            set
            {
                _KNX_group = value;
            }
        }
    }
}

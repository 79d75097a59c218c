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
    /// One input of a logic matrix: a label, control value, start state and KNX read group, plus an
    /// optional communication object sent only to the server.
    /// </summary>
    public class SysLogicMatrixInput : CollectibleObject
    {
        private SysLogicStartValue _start_value;
        private string _name;
        private KnxReadGroup _KNX_group;
        private int _ctrl_value;
        public CommunicationObject _input_comm_obj;

        public override string GetDefaultName()
        {
            return Resources.SysLogicMatrixInput.default_name;
        }

        public SysLogicMatrixInput()
        {
            _name = Resources.SysLogicMatrixInput.default_name;
            _KNX_group = new KnxReadGroup(true);
        }

        public new SysLogicMatrixInput Clone()
        {
            return (SysLogicMatrixInput)base.Clone();
        }

        public void init(XmlNode node)
        {
            XmlElement customNode = (XmlElement)node;

            _name = customNode.GetAttribute("label");
            // An empty control_value is allowed here and leaves the current value, zero on a new
            // object.
            if(customNode.GetAttribute("control_value").Length > 0)
            {
                _ctrl_value = int.Parse(customNode.GetAttribute("control_value"));
            }
            
            // GetAttribute returns an empty string for a missing attribute, so a node without
            // KNX_group still builds a read group.
            _KNX_group = new KnxReadGroup(true, customNode.GetAttribute("KNX_group").ToString(), null, null);
            // start_value must be present and numeric or int.Parse throws; the number is cast to
            // the enum without a range check.
            _start_value = (SysLogicStartValue)int.Parse(customNode.GetAttribute("start_value"));
        }

        public void updateNode(ref XmlElement node_element)
        {
            node_element.SetAttribute("label", _name);
            node_element.SetAttribute("control_value", _ctrl_value.ToString());
            if (_KNX_group != null)
            {
                node_element.SetAttribute("KNX_group", _KNX_group.ToString());
            }
            // Stored as the enum's integer so init can parse it back.
            node_element.SetAttribute("start_value", ((int)_start_value).ToString());
        }

        /// <summary>
        /// Unlike the project save, an empty group address is left off and the communication
        /// object's index is added.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node_element)
        {
            node_element.SetAttribute("label", _name);
            node_element.SetAttribute("control_value", _ctrl_value.ToString());
            node_element.SetAttribute("start_value", ((int)_start_value).ToString());

            // An empty group string would give the server a blank address, so the attribute is
            // omitted instead.
            if (_KNX_group != null && !string.IsNullOrEmpty(_KNX_group.ToString()))
            {
                node_element.SetAttribute("KNX_group", _KNX_group.ToString());
            }
            // The index is only written when a communication object has been assigned; init never
            // reads it back.
            if(_input_comm_obj != null)
            {
                node_element.SetAttribute("input_comm_obj", _input_comm_obj._index.ToString());
            }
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
        TypeConverter(typeof(MyEnumExpandableConverter)),
        PropertyOrder(12)]
        public SysLogicStartValue start_value
        {
            get
            {
                return _start_value;
            }
            set
            {
                _start_value = value;
            }
        }

        [Browsable(true),
        Editor(typeof(KnxGroupEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(KnxGroupAddressConverter)),
        PropertyOrder(13)]
        public KnxReadGroup KNX_group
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

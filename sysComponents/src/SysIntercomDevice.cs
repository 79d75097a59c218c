using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using Newtonsoft.Json;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using static commComponents.GenericCommandDesc;
#if GIAC_WEBSERVER
using utils;
#endif

namespace sysComponents
{
    public class SysIntercomDevice : CollectibleObject
    {
        public const int MIN_RING_DEVICE = 901;

        int _index;
        String _name;
        SysIntercomDeviceType _type;
        String _username_web;
        String _password_web;
        String _username_reg;
        String _password_reg;
        String _ip_address;
        int _port;
        bool _has_video;
        List<SysIntercomButton> _buttons;
        SysPBX _parent;

        //Collapsed properties
        public String _ring_command_id;
        public Int32 _ring_command_code;
        public String _ring_command_parameters;
        public CommunicationObject _ring_comm_obj;

        public XmlElement XmlElement;

        public override String GetDefaultName()
        {
            return Resources.SysIntercomDevice.default_name;
        }

        public SysIntercomDevice()
        {
            _name = Resources.SysPBX.DeviceName;
            _buttons = new List<SysIntercomButton>();
            type = SysIntercomDeviceType.Generic;
            _has_video = false;
        }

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

            if (node.Attributes["type"] != null)
            {
                _type = (SysIntercomDeviceType)Int32.Parse(node.Attributes["type"].Value);
            }
            else
            {
                _type = SysIntercomDeviceType.TCSnative;
            }

            if (node.Attributes["username_web"] != null)
            {
                _username_web = node.Attributes["username_web"].Value;
            }
            else
            {
                _username_web = "";
            }

            if (node.Attributes["password_web"] != null)
            {
                _password_web = node.Attributes["password_web"].Value;
            }
            else
            {
                _password_web = "";
            }

            if (node.Attributes["username_reg"] != null)
            {
                _username_reg = node.Attributes["username_reg"].Value;
            }
            else
            {
                _username_reg = "";
            }

            if (node.Attributes["password_reg"] != null)
            {
                _password_reg = node.Attributes["password_reg"].Value;
            }
            else
            {
                _password_reg = "";
            }

            if (node.Attributes["ip_address"] != null)
            {
                _ip_address = node.Attributes["ip_address"].Value;
            }
            else
            {
                _ip_address = "";
            }

            if (node.Attributes["port"] != null)
            {
                _port = Int32.Parse(node.Attributes["port"].Value);
            }
            else
            {
                _port = 80;
            }

            if (node.Attributes["has_video"] != null)
            {
                bool temp;

                if (Boolean.TryParse(node.Attributes["has_video"].Value, out temp))
                {
                    _has_video = temp;
                }
                else
                    _has_video = (node.Attributes["has_video"].Value == "1");
            }
            else
            {
                _has_video = false;
            }

            _buttons = new List<SysIntercomButton>();
            if (node.HasChildNodes)
            {
                foreach (XmlElement el in node.ChildNodes[0].ChildNodes)
                {
                    SysIntercomButton button = new SysIntercomButton();
                    button.parent = this;
                    button.init(el);
                    _buttons.Add(button);
                }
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
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("name", _name);
            node.SetAttribute("type", ((int)_type).ToString());
            node.SetAttribute("username_web", _username_web);
            node.SetAttribute("password_web", _password_web);
            node.SetAttribute("username_reg", _username_reg);
            node.SetAttribute("password_reg", _password_reg);
            node.SetAttribute("ip_address", _ip_address);
            if (_port == 0) _port = 80;
            node.SetAttribute("port", _port.ToString());
            node.SetAttribute("has_video", (_has_video ? "1" : "0"));
            if (ring_command != null)
            {
                node.SetAttribute("ring_command_id", _ring_command_id);
                node.SetAttribute("ring_command_code", _ring_command_code.ToString());
                node.SetAttribute("ring_command_parameters", _ring_command_parameters);
            }

            XmlDocument doc = node.OwnerDocument;

            XmlElement buttonsEl = doc.CreateElement("Buttons");
            foreach (SysIntercomButton button in _buttons)
            {
                XmlElement el = doc.CreateElement("Button");
                button.parent = this;
                button.updateNode(ref el);
                buttonsEl.AppendChild(el);
            }
            node.AppendChild(buttonsEl);
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("name", _name);
            node.SetAttribute("type", ((int)_type).ToString());
            node.SetAttribute("username_web", _username_web);
            node.SetAttribute("password_web", _password_web);
            node.SetAttribute("username_reg", _username_reg);
            node.SetAttribute("password_reg", _password_reg);
            node.SetAttribute("ip_address", _ip_address);
            if (_port == 0) _port = 80;
            node.SetAttribute("port", _port.ToString());
            node.SetAttribute("has_video", (_has_video ? "1" : "0"));
            if (ring_command != null)
            {
                node.SetAttribute("ring_command_id", _ring_command_id);
                node.SetAttribute("ring_command_code", _ring_command_code.ToString());
                node.SetAttribute("ring_command_parameters", _ring_command_parameters);
                if (_ring_comm_obj != null) node.SetAttribute("ring_comm_obj", _ring_comm_obj._index.ToString());
            }

            XmlDocument doc = node.OwnerDocument;

            XmlElement buttonsEl = doc.CreateElement("Buttons");
            foreach (SysIntercomButton button in _buttons)
            {
                XmlElement el = doc.CreateElement("Button");
                button.parent = this;
                button.updateNode(ref el);
                buttonsEl.AppendChild(el);
            }
            node.AppendChild(buttonsEl);
        }

        public void updateProperties()
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
            bool value_b = (_type != SysIntercomDeviceType.Generic) && (_type != SysIntercomDeviceType.TCSgateway);

            BrowsableAttribute attribute;

            attribute = (BrowsableAttribute)(pdc["username_web"].Attributes[typeof(BrowsableAttribute)]);
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, value_b);

            attribute = (BrowsableAttribute)(pdc["password_web"].Attributes[typeof(BrowsableAttribute)]);
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, value_b);

            attribute = (BrowsableAttribute)(pdc["ip_address"].Attributes[typeof(BrowsableAttribute)]);
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, value_b);

            attribute = (BrowsableAttribute)(pdc["port"].Attributes[typeof(BrowsableAttribute)]);
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, value_b);

            attribute = (BrowsableAttribute)(pdc["buttons"].Attributes[typeof(BrowsableAttribute)]);
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, value_b);
        }

        public SysIntercomDevice Clone()
        {
            SysIntercomDevice res = (SysIntercomDevice)base.Clone();

            res.buttons = this.buttons;
            res.parent = this.parent;
            res.ring_command = this.ring_command;
            res.has_video = this.has_video;

            return res;
        }

        [Browsable(true), PropertyOrder(0)]
        public String name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false), PropertyOrder(1), IgnoreGridView]
        public int index
        {
            get { return _index; }
            set
            {
                _index = value;
                _username_reg = (MIN_RING_DEVICE + _index).ToString();
                _password_reg = _username_reg;
            }
        }

        [Browsable(true), TypeConverter(typeof(MyEnumExpandableConverter)), PropertyOrder(3)]
        public SysIntercomDeviceType type
        {
            get { return _type; }
            set 
            { 
                _type = value;

                switch (_type)
                {
                    case SysIntercomDeviceType.TCSnative:
                        username_web = "admin";
                        password_web = "1234";
                        ip_address = "192.168.1.250";
                        port = 80;
                        break;
                    case SysIntercomDeviceType.DueN:
                        username_web = "admin";
                        password_web = "2n";
                        ip_address = "";
                        port = 80;
                        break;
                    default:
                        username_web = "";
                        password_web = "";
                        ip_address = "";
                        port = 80;
                        break;
                }

                updateProperties();
            }
        }

        [Browsable(true), PropertyOrder(4)]
        public String username_web
        {
            get { return _username_web; }
            set { _username_web = value; }
        }

        [Browsable(true), PropertyOrder(5)]
        public String password_web
        {
            get { return _password_web; }
            set { _password_web = value; }
        }

        [Browsable(true), PropertyOrder(6)]
        public String username_reg
        {
            get { return _username_reg; }
        }

        [Browsable(true), PropertyOrder(7)]
        public String ip_address
        {
            get { return _ip_address; }
            set { _ip_address = value; }
        }

        [Browsable(true), PropertyOrder(8)]
        public Int32 port
        {
            get { return _port; }
            set { _port = value; }
        }

        [Browsable(true), PropertyOrder(9)]
        public bool has_video
        {
            get { return _has_video; }
            set { _has_video = value; }
        }

        [Browsable(true), PropertyOrder(10), Editor(typeof(SysIntercomButtonEditor), typeof(System.Drawing.Design.UITypeEditor)), EvokeCollectionEditor, JsonIgnore]
        public List<SysIntercomButton> buttons
        {
            get { return _buttons; }
            set { _buttons = value; }
        }

        [Browsable(false), PropertyOrder(11), IgnoreGridView, JsonIgnore]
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

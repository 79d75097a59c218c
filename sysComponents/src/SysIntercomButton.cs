using System;
using System.ComponentModel;
using System.Xml;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Design;
using System.Drawing.Imaging;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using UndoMethods;


#if GIAC_WEBSERVER
using utils;
#endif

namespace sysComponents
{
    public class SysIntercomButton : CollectibleObject
    {
        int _index;
        String _name;
        int _number;
        bool _use_single_user;
        SysIntercomDevice _parent;

        public override string GetDefaultName()
        {
            return Resources.SysIntercomButton.default_name;
        }

        //Collapsed properties
        int _ring_user_index = -1;
        int _ring_group_index = -1;

        public SysIntercomButton()
        {
            _name = Resources.SysPBX.ButtonName;
        }

        public void init(XmlNode node)
        {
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

            if (node.Attributes["number"] != null)
            {
                _number = Int32.Parse(node.Attributes["number"].Value);
            }
            else
            {
                _number = 0;
            }

            if (node.Attributes["use_single_user"] != null)
            {
                _use_single_user = (node.Attributes["use_single_user"].Value == "1");
            }
            else
            {
                _use_single_user = false;
            }

            if (node.Attributes["ring_user"] != null)
            {
                if (!Int32.TryParse(node.Attributes["ring_user"].Value, out _ring_user_index))
                {
                    _ring_user_index = -1;
                }
            }
            else
            {
                _ring_user_index = -1;
            }

            if (node.Attributes["ring_group"] != null)
            {
                if (!Int32.TryParse(node.Attributes["ring_group"].Value, out _ring_group_index))
                {
                    _ring_group_index = -1;
                }
            }
            else
            {
                _ring_group_index = -1;
            }
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("number", _number.ToString());
            node.SetAttribute("name", _name);
            node.SetAttribute("use_single_user", (_use_single_user ? "1" : "0"));
            SysIntercomAccount _ring_user = ring_user;
            if (_ring_user != null)
            {
                node.SetAttribute("ring_user", _ring_user.index.ToString());
            }
            SysIntercomRingGroup _ring_group = ring_group;
            if (_ring_group != null)
            {
                node.SetAttribute("ring_group", _ring_group.index.ToString());
            }
        }

        public void updateProperties()
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

            BrowsableAttribute attribute;

            if (_use_single_user)
            {
                attribute = (BrowsableAttribute)(pdc["ring_user"].Attributes[typeof(BrowsableAttribute)]);
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, true);

                attribute = (BrowsableAttribute)(pdc["ring_group"].Attributes[typeof(BrowsableAttribute)]);
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, false);
            }
            else
            {
                attribute = (BrowsableAttribute)(pdc["ring_user"].Attributes[typeof(BrowsableAttribute)]);
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, false);

                attribute = (BrowsableAttribute)(pdc["ring_group"].Attributes[typeof(BrowsableAttribute)]);
                attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attribute, true);
            }
        }

        public SysIntercomButton Clone()
        {
            SysIntercomButton res = (SysIntercomButton)base.Clone();

            res.parent = this.parent;
            res._ring_user_index = this._ring_user_index;
            res._ring_group_index = this._ring_group_index;

            return res;
        }
        
        [Browsable(true), PropertyOrder(0)]
        public String name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false), IgnoreGridView, PropertyOrder(1)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true), PropertyOrder(2)]
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }

        [Browsable(true), TypeConverter(typeof(MyBoolConverter)), PropertyOrder(3)]
        public bool use_single_user
        {
            get { return _use_single_user; }
            set
            {
                _use_single_user = value;
                updateProperties();
            }
        }

        [Browsable(false), PropertyOrder(4), TypeConverter(typeof(SysIntercomAccountConverter))]
        public SysIntercomAccount ring_user
        {
            get
            {
                if (_ring_user_index != -1 && _parent != null && _parent.parent != null && _parent.parent.users != null)
                {
                    foreach (SysIntercomAccount account in _parent.parent.users)
                    {
                        if (account.index == _ring_user_index) return account;
                    }
                }

                return null;
            }
	        set
            {
                if (value != null)
                {
                    _ring_user_index = value.index;
                }
                else
                {
                    _ring_user_index = -1;
                }
            }
        }

        [Browsable(true), PropertyOrder(5), TypeConverter(typeof(SysIntercomGroupConverter))]
        public SysIntercomRingGroup ring_group
        {
            get
            {
                if (_ring_group_index != -1 && _parent != null && _parent.parent != null && _parent.parent.groups != null)
                {
                    foreach (SysIntercomRingGroup group in _parent.parent.groups)
                    {
                        if (group.index == _ring_group_index) return group;
                    }
                }

                return null;
            }
	        set
            {
                if (value != null)
                {
                    _ring_group_index = value.index;
                }
                else
                {
                    _ring_group_index = -1;
                }
            }
        }

        [Browsable(false), PropertyOrder(6), IgnoreGridView]
        public SysIntercomDevice parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
    }
}

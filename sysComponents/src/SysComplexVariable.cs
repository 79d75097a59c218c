/*
 * Property-grid model of a named variable: a start value, a KNX read group, a value type and a
 * start-computation flag. init loads these from XML attributes and updateNode writes the same
 * attributes back, with enums stored as their integer values. updateNodeForServer additionally
 * writes the main communication object's index, which readMainCommObjFromXml reads back separately
 * from init.
 */
using System;

namespace sysComponents
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Xml;

    using commComponents;
    using commComponents.GlobalizedPropertyGrid;
    using MibeRa.Calculator.Parser;
    using Utils;

    public class SysComplexVariable : GlobalizedObject
    {
        private string _name;
        private KnxReadGroup _KNX_group;
        private SysLogicStartValue _start_value;
        private SysLogValueType _val_type;
        public CommunicationObject _main_comm_obj;
        private Token _token = null;
        
        /// <summary>
        /// Defaults to true; init also falls back to true when the attribute is absent.
        /// </summary>
        private bool _start_computation = true;

        public SysComplexVariable() : base()
        {
            // A new variable gets the localized default name and an empty KNX group; start value
            // and value type stay at their enum defaults.
            _name = Resources.SysComplexVariable.VariableName;
            _KNX_group = new KnxReadGroup();
        }

        public void init(XmlNode node)
        {
            // The node must be an XmlElement, since my_el is used without a null check.
            XmlElement my_el = node as XmlElement;
            _name = my_el.GetAttribute("var_label");
            if(my_el.Attributes["start_computation"] != null)
                _start_computation = my_el.Attributes["start_computation"].Value == "1";
            else
                _start_computation = true;
            // var_start_value is required. A missing attribute reads as an empty string, and
            // int.Parse throws on it.
            _start_value = (SysLogicStartValue)int.Parse(my_el.GetAttribute("var_start_value"));
            if(!String.IsNullOrEmpty(my_el.GetAttribute("var_KNX_group")))
            {
                // Non-empty group text builds the read group from that string; an empty or missing
                // attribute produces an empty group built with true.
                _KNX_group = new KnxReadGroup(true, my_el.GetAttribute("var_KNX_group"), null,null);                
            }
            else
            {
                _KNX_group = new KnxReadGroup(true);
            }

            // val_type is overwritten only when the attribute exists; otherwise the current value
            // is kept.
            if(my_el.Attributes["val_type"] != null)
                _val_type = (SysLogValueType)int.Parse(my_el.GetAttribute("val_type"));
        }

        public void readMainCommObjFromXml(XmlNode node)
        {
            XmlElement my_el = node as XmlElement;
            int index = -1;
            // When an index is obtained, a fresh CommunicationObject carrying only that index is
            // created. Otherwise _main_comm_obj keeps whatever it held before.
            if(my_el.GetAttributeAsInt("main_comm_obj",out index,-1))
            {
                this._main_comm_obj = new CommunicationObject();
                this._main_comm_obj._index = index;
            }
        }

        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("var_label",_name);
            node.SetAttribute("var_start_value",((int)_start_value).ToString());
            // A null group is written as an empty string, which init reads back as an empty group.
            node.SetAttribute("var_KNX_group",_KNX_group==null?"":_KNX_group.ToString());
            node.SetAttribute("val_type",((int)_val_type).ToString());
            node.SetAttribute("start_computation",_start_computation?"1":"0");
        }

        public void updateNodeForServer(ref XmlElement node)
        {
            // The regular attributes are written first. main_comm_obj is added only when a
            // communication object is set, and updateNode alone never writes it.
            updateNode(ref node);

            if(this._main_comm_obj != null)
                node.SetAttribute("main_comm_obj",this._main_comm_obj._index.ToString());
        }

        public new SysComplexVariable Clone()
        {
            // Hides the base Clone and only casts its result, so the copy depth is whatever the
            // base class provides.
            return (SysComplexVariable)base.Clone();
        }

        #region Proprietà

        [Browsable(true)]
        [PropertyOrderAttribute(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }     

        [Browsable(true)]
        [TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
        [PropertyOrderAttribute(12)]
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

        [Browsable(true)]
        [PropertyOrderAttribute(13)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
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

        [Browsable(true)]
        [TypeConverterAttribute(typeof(MyEnumExpandableConverter))]
        [PropertyOrderAttribute(14)]
        public SysLogValueType val_type
        {
            get
            {
                return _val_type;
            }
            set
            {
                _val_type = value;
            }
        }
        
        [Browsable(true)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        [PropertyOrderAttribute(70)]
        public bool start_computation
        {
            get
            {
                return _start_computation;
            }
            set
            {
                _start_computation = value;
            }
        }

        #endregion
    }
}

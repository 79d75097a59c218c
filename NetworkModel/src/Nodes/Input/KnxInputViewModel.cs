/*
 * Edits a KNX input node that owns a KNXinput core node with one output. It also holds a
 * KnxReadGroup naming the group address, plus an optional communication object whose index is
 * copied into the core node. The group is read from and written to the KNX_input attribute of the
 * node's XML element and is shown as the node caption. Changing val_type can change the runtime
 * type of the core node's output connector. The setter then swaps the output view model to the
 * matching logic, analog or generic type and moves its connections across.
 */
using LogicCalculator;
using LogicCalculator.Nodes.Input;
using NetworkModel.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;
using System.Windows;
using System.Windows.Forms;
using NetworkModel.Connectors;
using NetworkModel.Connectors.Logic;

namespace NetworkModel.Nodes.Input
{
    public class KnxInputViewModel : InputViewModel
    {
        /// <summary>
        /// Keeps the owning form; the parameterless base constructor still runs first and sets zero
        /// inputs.
        /// </summary>
        public KnxInputViewModel(ref System.Windows.Forms.Form owner)
        {
            MainWindowInstance = owner;
        }

        private CommunicationObject _knx_group_comm_obj;

        public System.Windows.Forms.Form MainWindowInstance;

        /// <summary>
        /// Starts as an empty group, so the getter has a value before initWithXml or the setter
        /// assigns one.
        /// </summary>
        private KnxReadGroup _knx_group = new KnxReadGroup();

        public override bool generateDefaultObject()
        {           
            // Set before the core node is created, so the counts below give it exactly one output.
            this._default_output_number = 1;
            this.refCoreNode = new KNXinput();
            if (this.refCoreNode != null)
            {
                this.refCoreNode.num_of_inputs = _default_input_number;
                this.refCoreNode.num_of_outputs = _default_output_number;
            }
            return (this.refCoreNode != null);
        }

        protected override Type[] predefinedOutputTypes()
        {
            if (this.refCoreNode != null)
            {
                // The view model type follows the runtime type of the core node's first output
                // connector. Any other connector type, or no core node yet, falls back to
                // GenericOutputViewModel, and exactly one type is returned.
                var out_conn_type = this.refCoreNode.outputConnectors[0].GetType();
                if (out_conn_type == typeof(LogicOutputConnector))
                    return new Type[] { typeof(LogicOutputViewModel) };
                if (out_conn_type == typeof(AnalogOutputConnector))
                    return new Type[] { typeof(AnalogOutputViewModel) };
                    
            }
            return new Type[] {
                typeof(GenericOutputViewModel)
            };
        }
       
       public override bool initWithXml(XmlNode xmlNode)
        {
            if (base.initWithXml(xmlNode))
            {
                // A missing KNX_input attribute yields an empty group, and an empty group string
                // leaves the caption from the base load unchanged.
                if (xmlNode.Attributes["KNX_input"] != null) {                     
                    this._knx_group = new KnxReadGroup(false, xmlNode.Attributes["KNX_input"].Value, null, null);                    
                }
                else
                {                    
                    this._knx_group = new KnxReadGroup(false);                    
                }
                if (this._knx_group.ToString() != "")
                {
                    this.NodeType = this._knx_group.ToString();
                }
                return true;
            }
            return false;
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(30)]
        public SysLogicStartValue value_at_startup
        {
            get
            {
                return (SysLogicStartValue)(this.refCoreNode as KNXinput).value_at_startup;
            }
            set
            {                
                // The two enums are converted by their underlying numeric value, so the conversion
                // relies on SysLogicStartValue and LogicStartValue having matching values.
                LogicStartValue new_val = (LogicStartValue)value;
                if ((this.refCoreNode as KNXinput).value_at_startup != new_val)
                {
                    this.node_edited.Invoke();
                }
                (this.refCoreNode as KNXinput).value_at_startup = new_val;
            }
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(40)]
        public SysLogValueType val_type
        {
            get
            {
                return (SysLogValueType)(this.refCoreNode as KNXinput).val_type;
            }
            set
            {
                LogicKNXValueType new_val = (LogicKNXValueType)value;
                LogicKNXValueType old_val = (this.refCoreNode as KNXinput).val_type;
                // The connector type is captured before val_type is written and compared after it,
                // because the write can leave the core node's first output connector of another
                // type.
                var out_conn_type_init = this.refCoreNode.outputConnectors[0].GetType();
                if (old_val != new_val)
                {
                    this.node_edited();
                }
                (this.refCoreNode as KNXinput).val_type = new_val;
                var out_conn_type_post = this.refCoreNode.outputConnectors[0].GetType();

                    if (out_conn_type_post != out_conn_type_init)
                    {
                        // Only when the connector type changed: builds a view model of the
                        // matching type, named like the old one, bound to the new core connector
                        // and taking over the old tree node.
                        OutputViewModel old = (OutputViewModel)(this.OutputConnectors[0]);

                        OutputViewModel new_out = null;
                        if (out_conn_type_post == typeof(LogicOutputConnector))
                        {
                            new_out = Activator.CreateInstance(typeof(LogicOutputViewModel), old.Name) as OutputViewModel;
                        }
                        else if (out_conn_type_post == typeof(AnalogOutputConnector))
                        {
                            new_out = Activator.CreateInstance(typeof(AnalogOutputViewModel), old.Name) as OutputViewModel;                            
                        }
                        else if (out_conn_type_post == typeof(GenericOutputConnector))
                        {
                            new_out = Activator.CreateInstance(typeof(GenericOutputViewModel), old.Name) as OutputViewModel;
                        }                        
                        new_out.refCoreConnector = (this.refCoreNode as KNXinput).outputConnectors[0];
                        new_out.refTreeNode = old.refTreeNode;
                        // The tree node's Tag and the core connector's viewModelRef both point at
                        // new_out, so lookups from either side reach the new view model.
                        new_out.refTreeNode.Tag = new_out;
                        new_out.refCoreConnector.viewModelRef = new_out;
                        this.OutputConnectors.Add(new_out);
                        // The i--, i++ pair leaves i at 0. Each pass therefore takes the first
                        // remaining connection, re-sources it to new_out and removes it from old,
                        // until old has none.
                        for (int i = 0; i < old.AttachedConnections.Count; i--, i++)
                        {
                            ConnectionViewModel c = old.AttachedConnections[i];
                            c.SourceConnector = new_out;
                            new_out.AttachedConnections.Add(c);
                            old.AttachedConnections.Remove(c);
                        }
                        // With this node's single output, removing old after the add leaves
                        // new_out at index 0, where the next val_type change reads it.
                        this.OutputConnectors.Remove(old);                       
                    }
                
                
            }
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [PropertyOrder(50)]
        [Editor(typeof(KnxReadGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxReadGroup knx_group
        {
            get
            {
                return _knx_group;
            }
            set
            {                
                _knx_group = value;               
                // A null group is stored but leaves NodeType and the XML attribute untouched.
                // Otherwise the caption and the KNX_input attribute both take the group string,
                // the same attribute initWithXml reads on load.
                if (_knx_group != null)
                {
                    if (String.IsNullOrEmpty(_knx_group.ToString()))
                        NodeType = string.Empty;
                    else
                        NodeType = _knx_group.ToString();
                    ((XmlElement)this.refXmlNode).SetAttribute("KNX_input", _knx_group.ToString());
                }
            }
        }

        public CommunicationObject knx_group_comm_obj
        {
            get
            {
                return _knx_group_comm_obj;
            }
            set
            {
               _knx_group_comm_obj = value;
                // The core node gets the communication object's _index, or -1 when none is set.
                if (_knx_group_comm_obj != null)
                {
                    (this.refCoreNode as GenericInputNode).comm_obj_id = _knx_group_comm_obj._index;
                } else
                    (this.refCoreNode as GenericInputNode).comm_obj_id = -1;
            }
        }          
        

    }
}

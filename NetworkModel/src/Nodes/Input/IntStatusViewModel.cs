/*
 * Wraps an InternalStatus core node whose chosen system status is stored as an id string plus a
 * type id, with "" and -1 meaning none. The status_from_sys property resolves that pair into a
 * GenericStatusDesc through commonDefs.GetStatusDescFromExternal on every read. Its setter writes
 * the pair back, flags the node as edited on a change and uses the status text as the node
 * caption. initWithXml runs the base load and then re-resolves the stored pair to set the caption.
 */
using LogicCalculator;
using LogicCalculator.Nodes.Input;
using NetworkModel.Resources;
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Drawing.Design;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;
using System.Windows;
using System.Windows.Forms;

namespace NetworkModel.Nodes.Input
{
    public class IntStatusViewModel : InputViewModel
    {
        public override bool generateDefaultObject()
        {
            this.refCoreNode = new InternalStatus();
            this.refCoreNode.num_of_inputs = _default_input_number;
            this.refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }

        public override bool initWithXml(XmlNode xmlNode)
        {
            if (base.initWithXml(xmlNode))
            {
                // A status counts as defined only when the id is not blank and the type id is
                // above the -1 sentinel; both conditions must hold.
                bool _defined_status_id = !string.IsNullOrWhiteSpace((this.refCoreNode as InternalStatus).status_from_sys_id);
                bool _defined_status_type = (this.refCoreNode as InternalStatus).status_from_sys_type_id > -1;                                                                          
                if (_defined_status_id & _defined_status_type)
                {
                    var status_id = (this.refCoreNode as InternalStatus).status_from_sys_id;
                    var type_id = (this.refCoreNode as InternalStatus).status_from_sys_type_id;
                    var desc = commonDefs.GetStatusDescFromExternal(Tuple.Create(status_id, type_id));
                    if (desc is not null)
                    {
                        // Assigns through the setter so the stored pair and NodeType are refreshed
                        // from the resolved description.
                        this.status_from_sys = desc;
                    }
                }
                if (this.status_from_sys is not null)
                {
                    this.NodeType = this.status_from_sys.ToString();
                }             
                return true;
            }
            return false;
        }

        [IsCustomProperty(true)]
        [Browsable(true)]
        [Editor(typeof(GenericStatusDesc.GenericStatusEditor), typeof(UITypeEditor))]
        [PropertyOrder(20)]
        public GenericStatusDesc status_from_sys
        {
            get
            {
                var id = (this.refCoreNode as InternalStatus).status_from_sys_id;
                var type = (this.refCoreNode as InternalStatus).status_from_sys_type_id;
                return commonDefs.GetStatusDescFromExternal(Tuple.Create(id, type));
            }
            set
            {
                if (value is not null)
                {
                    // node_edited fires before the store and only when the id or the type id
                    // differs, so reassigning the same status does not mark the node edited.
                    if ((this.refCoreNode as InternalStatus).status_from_sys_id != value.id || (this.refCoreNode as InternalStatus).status_from_sys_type_id != value.status_type_id)
                    {
                        this.node_edited();
                    }
                    (this.refCoreNode as InternalStatus).status_from_sys_id = value.id;
                    (this.refCoreNode as InternalStatus).status_from_sys_type_id = value.status_type_id;
                    this.NodeType = value.ToString();

                    return;
                }
                else
                {
                    // Clearing marks the node edited only when both parts held a value. The pair
                    // is then reset to the "" and -1 sentinels that initWithXml treats as
                    // undefined, and the caption falls back to the generic internal-status label.
                    if ((this.refCoreNode as InternalStatus).status_from_sys_id != "" && (this.refCoreNode as InternalStatus).status_from_sys_type_id != -1)
                    {
                        this.node_edited();
                    }
                    //null assigned
                    (this.refCoreNode as InternalStatus).status_from_sys_id = "";
                    (this.refCoreNode as InternalStatus).status_from_sys_type_id = -1;
                    this.NodeType = NetworkModel.Resources.NodesInfo.Input_InternalStatus;
                }


            }
        }
    }
}

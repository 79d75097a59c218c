/*
 * Presents an output node that writes to a KNX group address; the group address and value type are
 * stored on the core node and shown as grid properties. The group also becomes the node's
 * NodeType. Changing the value type can swap the core node's single input connector. When that
 * happens, a matching input view model is built and the attached connections are moved to it and
 * relinked in the core library. The input view-model type also follows the core connector type
 * when inputs are generated.
 */
using LogicCalculator;
using LogicCalculator.Nodes.Output;
using LogicModuleUtils;
using NetworkModel.Connectors;
using NetworkModel.Connectors.Logic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using commComponents;
using commComponents.GlobalizedPropertyGrid;

namespace NetworkModel.Nodes.Output
{
    class KnxOutputViewModel : OutputViewModel
    {
        public Form MainWindowInstance;

        public KnxOutputViewModel(ref Form owner)
        {
            MainWindowInstance = owner;
        }
        #region override Functions
        public override bool generateDefaultObject()
        {
            // Set before the core node is created, so the node gets no outputs.
            _default_output_number = 0;
            refCoreNode = new KNXoutput();
            if (refCoreNode != null)
            {
                refCoreNode.num_of_inputs = _default_input_number;
                refCoreNode.num_of_outputs = _default_output_number;
            }
            return refCoreNode != null;
        }
        protected override Type[] predefinedInputTypes()
        {
            if (refCoreNode != null)
            {
                // Only the first core input is examined; every branch returns exactly one type.
                Type valueType = refCoreNode.inputConnectors[0].GetType();

                // logic connection
                if (valueType == typeof(LogicInputConnector))
                {
                    return new Type[1] { typeof(LogicInputViewModel) };
                }
                // analog connection
                else if (valueType == typeof(AnalogInputConnector))
                {
                    return new Type[1] { typeof(AnalogInputViewModel) };
                }
                // generic connection
                else if (valueType == typeof(InputConnector))
                {
                    return new Type[1] { typeof(InputViewModel) };
                }
                // unknown connection
                else
                {
                    return new Type[1] { typeof(InputViewModel) };
                }

            }

            // Before the core node exists there is nothing to inspect, so a plain input is used.
            return new Type[1] { typeof(InputViewModel) };
        }

        public override bool initWithXml(XmlNode xmlNode)
        {
            if (base.initWithXml(xmlNode))
            {
                // A stored group address becomes the NodeType of a loaded node; without one,
                // NodeType is left as the base load set it.
                if (!String.IsNullOrEmpty(((KNXoutput)refCoreNode).KNX_group))
                {
                    NodeType = ((KNXoutput)refCoreNode).KNX_group;
                }
                return true;
            }
            return false;
        }

        #endregion
        
        #region properties
        [IsCustomPropertyAttribute(true)]
        [Editor(typeof(KnxWriteGroupEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [PropertyOrder(25)]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        public KnxWriteGroup KNX_Group
        {
            get
            {
                String grp = ((KNXoutput)refCoreNode).KNX_group;
                // An empty stored address yields an unset KnxWriteGroup instead of one built from
                // an empty string.
                return !String.IsNullOrEmpty(grp) ? new KnxWriteGroup(true, grp, null) : new KnxWriteGroup(true);
            }
            set
            {
                // The group is stored as the value's string form. node_edited is raised only when
                // that string differs from the stored one, and NodeType follows the new value,
                // emptied when none is set.
                String val = value.ToString();
                if(((KNXoutput)refCoreNode).KNX_group!=val)
                    node_edited();
                ((KNXoutput)refCoreNode).KNX_group = val;
                if(String.IsNullOrEmpty(val))
                    NodeType = String.Empty;
                else
                    NodeType = val;
                
            }
        }

        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(30)]
        public SysLogValueType val_type
        {
            get { return (SysLogValueType)((KNXoutput)refCoreNode).val_type; }
            set
            {
                // get input connector related info before and after changing the value type
                LogicKNXValueType val = (LogicKNXValueType)value;
                // The first core input's type is read before and after writing val_type, since
                // that write may replace the connector; the value is written even when unchanged.
                LogicKNXValueType current = ((KNXoutput)refCoreNode).val_type;
                KNXoutput coreRef = (KNXoutput)refCoreNode;
                Type previousType = coreRef.inputConnectors[0].GetType();
                if (current != val)
                    node_edited();
                coreRef.val_type = val;
                Type nextType = coreRef.inputConnectors[0].GetType();

                // the input connector needs to be changed:
                if (nextType != previousType)
                {
                    InputViewModel currentInput = (InputViewModel)InputConnectors[0];
                    InputViewModel nextInput = null;
                    // generic InputConnector
                    if (nextType == typeof(InputConnector) || nextType.IsSubclassOf(typeof(InputConnector)))
                    {
                        // The generic test above runs first and also accepts subclasses of
                        // InputConnector, so the logic and analog branches apply only to types it
                        // rejects. Each branch passes the old input's Name to the new view model.
                        nextInput = Activator.CreateInstance(typeof(InputViewModel), currentInput.Name) as InputViewModel;
                    }
                    // logic InputConnector
                    else if (nextType == typeof(LogicInputConnector))
                    {
                        nextInput = Activator.CreateInstance(typeof(LogicWithTriggerInputViewModel), currentInput.Name) as InputViewModel;
                    }
                    // analog input connector
                    else if (nextType == typeof(AnalogInputConnector))
                    {
                        nextInput = Activator.CreateInstance(typeof(AnalogWithTriggerInputViewModel), currentInput.Name) as InputViewModel;
                    }
                    // remove connections from the old input
                    for (int i = 0; i < currentInput.AttachedConnections.Count; i--, i++)
                    {
                        // The i--, i++ step leaves i at 0, so each pass takes the first remaining
                        // connection, and the loop ends once removals empty the list.
                        ConnectionViewModel connection = currentInput.AttachedConnections[i];
                        // The core link is removed before the connection's destination is
                        // redirected to the new input.
                        m_network.removeLinkInCoreLibrary(connection.SourceConnector, currentInput);
                        connection.DestConnector = nextInput;
                        currentInput.AttachedConnections.Remove(connection);
                    }
                    // update refCoreNode with new connector
                    nextInput.ParentNode = this;
                    // The new input takes over the old one's core connector and tree node, and
                    // both point back to the new view model.
                    nextInput.refCoreConnector = refCoreNode.inputConnectors[0];
                    nextInput.refTreeNode = currentInput.refTreeNode;
                    nextInput.refTreeNode.Tag = nextInput;
                    nextInput.refCoreConnector.viewModelRef = nextInput;
                    // The new input is added before the old one is removed from the collection.
                    InputConnectors.Add(nextInput);
                    InputConnectors.Remove(currentInput);
                    foreach (ConnectionViewModel connection in nextInput.AttachedConnections)  // create a logic node connection in core
                    {
                        // Connections in the new input's list are linked again in the core
                        // library.
                        m_network.createLinkInCoreLibrary(connection.SourceConnector, nextInput);
                    }
                }
            }
        }
        #endregion
    }
}

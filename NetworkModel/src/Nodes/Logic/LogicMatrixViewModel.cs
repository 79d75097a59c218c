/*
 * Edits a matrix node with input_number data inputs, two selector inputs after them and
 * output_number outputs, storing its settings in a LogicMatrixNode. Connector labels and types are
 * built from input_number, output_number and data_type. When data_type moves into or out of bit,
 * updateConnectorTypes swaps every data input and every output for a connector of the matching
 * kind. It moves each connector's connections, core connector reference and tree node across, so
 * the canvas, the core library and the tree stay linked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using LogicModuleUtils;
using LogicCalculator;
using commComponents.GlobalizedPropertyGrid;
using commComponents;
using LogicCalculator.Nodes.Logic;

namespace NetworkModel.Nodes.Logic
{
    class LogicMatrixViewModel : LogicViewModel
    {
        public LogicMatrixViewModel() : base()
        { }

        public override bool generateDefaultObject()
        {
            // Only the core node is created; the counts are not copied into it here, unlike in
            // LogicViewModel.generateDefaultObject.
            refCoreNode = new LogicMatrixNode(); 
            return true;
        }

        #region overriden methods*
        public override bool initWithXml(XmlNode xmlNode)
        {
            // Returns the base result unchanged; no extra XML fields are read for this node.
            if (base.initWithXml(xmlNode))
                return true;

            return false;
        }


        #endregion overriden methods

        #region Pre Defined Values


        protected override string[] predefinedInputLabels()
        {
            // Two extra slots follow the data inputs. With input_number 3, the labels are input 1
            // to input 3, then the selector input label at index 3 and the selector output label
            // at index 4.
            string[] labels = new string[input_number + 2];
            int i = 0;
            for (i = 0; i < input_number; i++)
                labels[i] = Resources.LogicMatrixViewModel.input_label + " " + (i + 1).ToString();
            // After the loop, i equals input_number, so the selector labels land directly after
            // the data inputs.
            labels[i] = Resources.LogicMatrixViewModel.selector_input_label;
            i++;
            labels[i] = Resources.LogicMatrixViewModel.selector_output_label;

            return labels;
        }

        protected override string[] predefinedOutputLabels()
        {
            // One label per output, numbered from 1.
            string[] labels = new string[output_number];

            for (int i = 0; i < output_number; i++)
                labels[i] = Resources.LogicMatrixViewModel.output_label + " " + (i + 1).ToString();

            return labels;
        }

        protected override Type[] predefinedInputTypes()
        {
            // bit data uses logic connectors and every other value type uses analog ones, both in
            // their with-trigger form.
            Type type = (data_type == SysLogValueType.bit) ? typeof(Connectors.Logic.LogicWithTriggerInputViewModel) : typeof(Connectors.AnalogWithTriggerInputViewModel);

            Type[] inputTypes = new Type[input_number + 2];
            int i = 0;
            for (i = 0; i < input_number; i++)
            {
                inputTypes[i] = type;
            }
            // Both trailing slots are selector connectors, matching the two selector labels in
            // predefinedInputLabels.
            inputTypes[i++] = typeof(Connectors.SelectorViewModel);
            inputTypes[i] = typeof(Connectors.SelectorViewModel);
            return inputTypes;
        }

        protected override Type[] predefinedOutputTypes()
        {

            // Outputs follow the same bit versus non-bit choice as the data inputs.
            Type type = (data_type == SysLogValueType.bit) ? typeof(Connectors.Logic.LogicOutputViewModel) : typeof(Connectors.AnalogOutputViewModel);
            Type[] outputTypes = new Type[output_number];

            for (int i = 0; i < output_number; i++)
                outputTypes[i] = type;

            return outputTypes;
        }
        #endregion Pre Defined Values

        /// <summary>
        /// show the output_number in the properties window
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            //Number of outputs
            var attrib_input_number = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(
                BrowsableAttribute)];

            // Unlike LogicViewModel, which hides output_number, this node shows it so the output
            // count can be edited.
            attrib_input_number.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(attrib_input_number, true);

            property_grid_refresh();

        }

        #region Update Connectors

        /// <summary>
        /// Rebuilds the connector view models after data_type crosses the bit boundary, keeping
        /// each connector's name, index, connections, core connector and tree node. Inputs have
        /// their core links removed before the swap and recreated afterwards. Output loops end only
        /// when setting SourceConnector takes the connection off the old output's list, so index 0
        /// always holds the next one.
        /// </summary>
        protected void updateConnectorTypes()
        {
            // Only the first input_number inputs are swapped, so the two selector connectors keep
            // their type. Each branch builds the replacement kind for the new data_type and
            // otherwise runs the same steps.
            if (this.data_type != SysLogValueType.bit)
            {
                //Replace Input Connectors
                for (int i = 0; i < input_number; i++)
                {
                    //Before
                    Connectors.InputViewModel _input = this.InputConnectors[i] as Connectors.InputViewModel;

                    //After
                    Connectors.InputViewModel _updated_input = new Connectors.AnalogWithTriggerInputViewModel(_input.Name);

                    //Update the connections to the newly creating
                    for (int connIndex = 0; connIndex < _input.AttachedConnections.Count; connIndex--, connIndex++)
                    {
                        // The increment clause decrements and then increments, so connIndex stays
                        // 0 and each pass takes the first remaining connection until the list is
                        // empty.
                        ConnectionViewModel conn = _input.AttachedConnections[connIndex];
                        // The core link is removed against the old input before the connection is
                        // redirected, because afterwards the connection no longer names the old
                        // input.
                        this.m_network.removeLinkInCoreLibrary(conn.SourceConnector, _input);
                        conn.DestConnector = _updated_input;
                        _input.AttachedConnections.Remove(conn);
                    }

                    //Update New Object References
                    _updated_input.ParentNode = this;
                    // The core connector is fetched again by index from the core parent node, so
                    // the new view model points at whatever input the core node now holds at that
                    // position.
                    _updated_input.refCoreConnector = _input.refCoreConnector.parentNode.getInputAtIndex(_input.refCoreConnector.index);
                    // Back-reference, so the core connector reports to the new view model rather
                    // than to the replaced one.
                    _updated_input.refCoreConnector.viewModelRef = _updated_input;
                    _updated_input.refTreeNode = _input.refTreeNode;
                    // The tree node is reused and its Tag retargeted, so selecting it in the tree
                    // finds the new connector.
                    _updated_input.refTreeNode.Tag = _updated_input;


                    foreach (ConnectionViewModel conn in _updated_input.AttachedConnections)
                    {
                        // Recreates in the core library each link now ending at the new input,
                        // pairing with the removals above.
                        m_network.createLinkInCoreLibrary(conn.SourceConnector, _updated_input);
                    }

                    // Replaces the entry in place, which keeps the connector's index and therefore
                    // its label.
                    this.InputConnectors[i] = _updated_input;


                }

                #region Output

                // The core node has already copied each output's links to its new core output, so
                // only the connections and the core and tree references are moved.
                for (int j = 0; j < this.OutputConnectors.Count; j++)
                {
                    //Before
                    Connectors.OutputViewModel _output = this.OutputConnectors[j] as Connectors.OutputViewModel;

                    //After
                    Connectors.OutputViewModel _updated_output = new Connectors.AnalogOutputViewModel(_output.Name);

                    //Move the connections to the new output
                    while (_output.AttachedConnections.Count > 0)
                        _output.AttachedConnections[0].SourceConnector = _updated_output;

                    //Update New Object References
                    _updated_output.ParentNode = this;
                    // As with inputs, the core output is looked up again by index so the view
                    // model matches the core node's current output at that position.
                    _updated_output.refCoreConnector = _output.refCoreConnector.parentNode.getOutputAtIndex(_output.refCoreConnector.index);
                    _updated_output.refCoreConnector.viewModelRef = _updated_output;
                    _updated_output.refTreeNode = _output.refTreeNode;
                    _updated_output.refTreeNode.Tag = _updated_output;

                    this.OutputConnectors[j] = _updated_output;

                }

                #endregion Output

            }
            else
            {

                //Replace Input Connectors
                for (int i = 0; i < input_number; i++)
                {
                    //Before
                    Connectors.InputViewModel _input = this.InputConnectors[i] as Connectors.InputViewModel;

                    //After
                    Connectors.InputViewModel _updated_input = new Connectors.Logic.LogicWithTriggerInputViewModel(_input.Name);

                    //Update the connections to the newly creating
                    for (int connIndex = 0; connIndex < _input.AttachedConnections.Count; connIndex--, connIndex++)
                    {
                        // Same steps as the non-bit branch, with logic-with-trigger inputs in
                        // place of analog ones.
                        ConnectionViewModel conn = _input.AttachedConnections[connIndex];
                        this.m_network.removeLinkInCoreLibrary(conn.SourceConnector, _input);
                        conn.DestConnector = _updated_input;
                        _input.AttachedConnections.Remove(conn);
                    }

                    //Update New Object References
                    _updated_input.ParentNode = this;
                    _updated_input.refCoreConnector = _input.refCoreConnector.parentNode.getInputAtIndex(_input.refCoreConnector.index);
                    _updated_input.refCoreConnector.viewModelRef = _updated_input;
                    _updated_input.refTreeNode = _input.refTreeNode;
                    _updated_input.refTreeNode.Tag = _updated_input;


                    foreach (ConnectionViewModel conn in _updated_input.AttachedConnections)
                    {
                        m_network.createLinkInCoreLibrary(conn.SourceConnector, _updated_input);
                    }

                    this.InputConnectors[i] = _updated_input;


                }




                #region Output

                // Outputs become plain logic outputs; the rest mirrors the analog branch.
                for (int i = 0; i < this.OutputConnectors.Count; i++)
                {
                    //Before
                    Connectors.OutputViewModel _output = this.OutputConnectors[i] as Connectors.OutputViewModel;

                    //After
                    Connectors.OutputViewModel _updated_output = new Connectors.Logic.LogicOutputViewModel(_output.Name);

                    //Move the connections to the new output
                    while (_output.AttachedConnections.Count > 0)
                        _output.AttachedConnections[0].SourceConnector = _updated_output;

                    //Update New Object References
                    _updated_output.ParentNode = this;
                    _updated_output.refCoreConnector = _output.refCoreConnector.parentNode.getOutputAtIndex(_output.refCoreConnector.index);
                    _updated_output.refCoreConnector.viewModelRef = _updated_output;
                    _updated_output.refTreeNode = _output.refTreeNode;
                    _updated_output.refTreeNode.Tag = _updated_output;

                    this.OutputConnectors[i] = _updated_output;

                }
                #endregion Output
            }
        }
        #endregion Update Connectors



        #region Properties Getter and Setter

        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(61)]
        public SysLogValueType data_type
        {
            // The core enum is cast to the editor enum by numeric value.
            get { return (SysLogValueType)((LogicMatrixNode)refCoreNode).data_type; }
            set
            {
                // The editor value is cast to the core value-type enum by number, so the two enums
                // are matched by value, not by name.
                LogicKNXValueType new_value = (LogicKNXValueType)value;

                LogicMatrixNode node = ((LogicMatrixNode)refCoreNode);
                // The old value is kept so the check below can tell whether the bit boundary was
                // crossed.
                LogicKNXValueType old_value = node.data_type;
                if (old_value != new_value)
                    node_edited();

                // Written before updateConnectorTypes runs, so the swap reads the new data_type
                // when choosing connector kinds.
                node.data_type = new_value;


                // Workaround for Connector refresh
                if (new_value == LogicKNXValueType.bit || old_value == LogicKNXValueType.bit)
                {
                    // Connectors are swapped only when bit is entered or left. A change between
                    // two non-bit types keeps the analog connectors, while bit to any other type
                    // swaps them all.
                    if (old_value != new_value)
                    {
                        updateConnectorTypes();
                    }
                }
            }
        }




        #endregion  Properties
    }
}

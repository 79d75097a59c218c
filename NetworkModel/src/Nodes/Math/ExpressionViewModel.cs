/*
 * Wraps an expression core node whose inputs follow an edited formula rather than a fixed count.
 * The formula is held in a Token edited through the property grid. Setting it serializes the token
 * and its RPN queue into an XML element, hands that to the core node, regenerates the input
 * connectors and marks the node edited. When loading from XML, the token is rebuilt from the
 * function text the core node holds, keeping the view model and core node in step. The input
 * count, output count and AwaitAllInputs are hidden in the grid.
 */
using System;
using System.ComponentModel;
using NetworkModel.Connectors;
using LogicCalculator.Nodes.Math;
using MibeRa.Calculator.Parser;
using commComponents.GlobalizedPropertyGrid;
using System.Windows;
using System.Xml;
using LogicModuleUtils;

namespace NetworkModel.Nodes.Math
{
    class ExpressionViewModel : MathViewModel
    {

        #region constructors
        /// <summary>
        /// Starts with no inputs; generateInputs creates them after a token has been set.
        /// </summary>
        public ExpressionViewModel() { _default_input_number = 0; }
        #endregion

        #region override Methods

        public override bool generateDefaultObject()
        {
            // Only the output count is set here; the input count is left to the token.
            refCoreNode = new ExpressionNode();
            if (refCoreNode != null)
            {
                refCoreNode.num_of_outputs = _default_output_number;
                return true;
            }
            return false;
        }

        protected override Type[] predefinedInputTypes()
        {
            Type[] inputTypes = new Type[input_number];
            for (int i = 0; i < input_number; i++)
            {
                // Each input generated for the formula uses the expression-specific input
                // connector.
                inputTypes[i] = typeof(Connectors.Math.ExpressionInputViewModel);
            }
            return inputTypes;
        }

        protected override Type[] predefinedOutputTypes()
        {
            // A single analog output, whatever output_number holds.
            return new Type[1] { typeof(AnalogOutputViewModel) };
        }

        public override bool initWithXml(XmlNode xmlNode)
        {
            if (!base.initWithXml(xmlNode))
                return false;

            // fill in the token
            String functionText = ((ExpressionNode)refCoreNode).getFunctionFromToken();
            // The token is rebuilt from the function text the core node loaded. An empty or
            // missing text gives an empty formula, so token is not null after a successful load.
            if (!String.IsNullOrEmpty(functionText))
            {
                _token = new Token(functionText);
            }
            else
            {
                _token = new Token("");
            }
            return true;

        }
        #endregion

        #region override Properties

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // The attribute's private browsable field is changed by reflection; the grid only
            // reflects it at property_grid_refresh.
            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            // output_number and AwaitAllInputs are hidden the same way, so neither can be changed
            // from the grid.
            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);
            attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["AwaitAllInputs"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attr, false);

            property_grid_refresh();
        }

        /// <summary>
        /// Backing field for token; initWithXml fills it from the core node's stored function.
        /// </summary>
        private Token _token;
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [PropertyOrder(20)]
        [Editor(typeof(ExpressionTokenEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Token token
        {
            get
            {
                return _token;
            }
            // Serializes the new token, passes the XML to the core node, then regenerates the
            // inputs and raises node_edited. A null token yields no XML, so only the error box is
            // shown; the core node is left as it was while _token already holds the new value.
            set
            {
                _token = value;

                XmlElement _elem = tokenToXml();
                if (_elem != null)
                {
                    ((ExpressionNode)refCoreNode).setTokenFromXml(ref _elem);
                    // update inputs
                    this.generateInputs();
                    node_edited();
                }
                else
                {
                    MessageBox.Show("Error serializing token");
                }
            }
        }

        /// <summary>
        /// Builds a detached Expression element with two parts: a function attribute holding the
        /// formula text, and an RPN child holding one FunctionItem per queue entry in queue order.
        /// Returns null when no token is set.
        /// </summary>
        private XmlElement tokenToXml()
        {
            if (_token != null)
            {
                XmlDocument document = new System.Xml.XmlDocument();
                XmlElement elem = document.CreateElement("Expression");
                document.AppendChild(elem);
                // insert function tokens
                elem.SetAttribute("function", _token.RuleSyntax);
                // RPN version
                XmlNode rpnNode = elem["RPN"];
                if (rpnNode == null)
                {
                    rpnNode = document.CreateElement("RPN");
                    elem.AppendChild(rpnNode);
                }
                rpnNode.RemoveAll();

                // A null entry still adds an empty FunctionItem, so positions in the RPN list line
                // up with the queue.
                foreach (TokenItem item in _token.RPNQueue)
                {
                    XmlElement itemElem = document.CreateElement("FunctionItem");
                    if (item != null)
                    {
                        itemElem.SetAttribute("name", item.TokenName);
                        itemElem.SetAttribute("type", item.TokenType.ToString());
                        itemElem.SetAttribute("datatype", item.TokenDataType.ToString());
                        itemElem.SetAttribute("in_op_function", item.InOperandFunction.ToString());
                        itemElem.SetAttribute("will_be_assigned", item.WillBeAssigned.ToString());
                        // The if attribute records whether the item can short-circuit; only such
                        // items get the three nested lists below.
                        itemElem.SetAttribute("if",item.CanShortCircuit.ToString());
                        if (item.CanShortCircuit)
                        {
                            // The condition, true-branch and false-branch sequences are each
                            // written as FunctionItem lists; these nested items carry no if
                            // attribute.
                            XmlElement cond = document.CreateElement("RPNCondition");

                            foreach (TokenItem tok in item.ShortCircuit.RPNCondition)
                            {
                                XmlElement itemCondElem = document.CreateElement("FunctionItem");
                                itemCondElem.SetAttribute("name", tok.TokenName);
                                itemCondElem.SetAttribute("type", tok.TokenType.ToString());
                                itemCondElem.SetAttribute("datatype", tok.TokenDataType.ToString());
                                itemCondElem.SetAttribute("in_op_function", tok.InOperandFunction.ToString());
                                itemCondElem.SetAttribute("will_be_assigned", tok.WillBeAssigned.ToString());
                                cond.AppendChild(itemCondElem);
                            }
                            
                            XmlElement trueExp = document.CreateElement("RPNTrue");
                            foreach (TokenItem tok in item.ShortCircuit.RPNTrue)
                            {
                                XmlElement itemTrueElem = document.CreateElement("FunctionItem");
                                itemTrueElem.SetAttribute("name", tok.TokenName);
                                itemTrueElem.SetAttribute("type", tok.TokenType.ToString());
                                itemTrueElem.SetAttribute("datatype", tok.TokenDataType.ToString());
                                itemTrueElem.SetAttribute("in_op_function", tok.InOperandFunction.ToString());
                                itemTrueElem.SetAttribute("will_be_assigned", tok.WillBeAssigned.ToString());
                                trueExp.AppendChild(itemTrueElem);
                            }
                            

                            XmlElement falseExp = document.CreateElement("RPNFalse");
                            foreach (TokenItem tok in item.ShortCircuit.RPNFalse)
                            {
                                XmlElement itemFalseElem = document.CreateElement("FunctionItem");
                                itemFalseElem.SetAttribute("name", tok.TokenName);
                                itemFalseElem.SetAttribute("type", tok.TokenType.ToString());
                                itemFalseElem.SetAttribute("datatype", tok.TokenDataType.ToString());
                                itemFalseElem.SetAttribute("will_be_assigned", tok.WillBeAssigned.ToString());
                                itemFalseElem.SetAttribute("in_op_function", tok.InOperandFunction.ToString());
                                falseExp.AppendChild(itemFalseElem);
                            }
                            

                            itemElem.AppendChild(cond);
                            itemElem.AppendChild(trueExp);
                            itemElem.AppendChild(falseExp);
                        }
                    }
                    rpnNode.AppendChild(itemElem);
                }
                // Returns the element itself, not the document that owns it.
                return elem;
            }
            return null;
        }

        #endregion
    }
}

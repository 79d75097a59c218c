/*
 * Keeps one expression of a complex math object: a label, a send mode, a KNX output group, a value
 * type and a parsed Token whose RPN queue holds the expression items. init rebuilds that Token
 * from an XML element. It registers each variable operand with a SysComplexVariable read from the
 * same element, and attaches condition, true and false sub-lists to items flagged as
 * short-circuit. updateNode and updateNodeForServer write the same state back, replacing the RPN
 * child with one FunctionItem per queued item. The public properties expose the fields to a
 * property grid; parent and token are left out of JSON.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using Newtonsoft.Json;
using MibeRa.Calculator.Parser;
using commComponents;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    /// <summary>
    /// Derives from CollectibleObject, whose Clone is reused by Clone below; the parent link is
    /// only assigned through its property, never inside this class.
    /// </summary>
    public class SysComplexExpression : CollectibleObject    //oggetto che conterra' una espressione
    {
        /// <summary>
        /// Back reference to the owning SysComplexMath; read and written only through the parent
        /// property, which is hidden from the grid and from JSON.
        /// </summary>
        private SysComplexMath _parent;
        /// <summary>
        /// init sets this from the label attribute, and XmlElement.GetAttribute gives an empty
        /// string rather than null when that attribute is missing.
        /// </summary>
        private string _name;                  //campo con lo user friendly
        /// <summary>
        /// Stored in XML as the enum's integer value; init falls back to SEND_ALWAYS when the
        /// attribute is missing, while a new instance starts at the enum's zero value.
        /// </summary>
        private SysLogicSendType _out_send_mode;
        /// <summary>
        /// Created in the constructor and again in init, so it is null only if the property setter
        /// clears it; the writers then omit the KNX_out_group attribute.
        /// </summary>
        private KnxWriteGroup _KNX_out_group;
        /// <summary>
        /// Parsed expression holding the RPN queue, the full token item list and the variable
        /// table; null until init finds both a function attribute and an RPN child, or until the
        /// property is set.
        /// </summary>
        private MibeRa.Calculator.Parser.Token _token;
        /// <summary>
        /// Raw function text read in init and passed to the Token constructor; the writers save
        /// _token.RuleSyntax instead, so this field is not written back.
        /// </summary>
        private string _function;
        /// <summary>
        /// Integer-backed enum read from the val_type attribute; when that attribute is missing
        /// init leaves the current value untouched.
        /// </summary>
        private SysLogValueType _val_type;

        /// <summary>
        /// Default name offered to the base class, taken from this class's localized resources.
        /// </summary>
        public override string GetDefaultName()
        {
            return Resources.SysComplexExpression.default_name;
        }

        /// <summary>
        /// Starts with the localized expression name and a default output group; the token stays
        /// null, so updateNode writes no function or RPN until one is assigned.
        /// </summary>
        public SysComplexExpression()
        {
            _name = Resources.SysComplexExpression.ExpressionName;
            _KNX_out_group = new KnxWriteGroup(true);
        }

        /// <summary>
        /// Display text is the label; the base text is used only when _name is null, so an empty
        /// label read by init shows as empty.
        /// </summary>
        public override string ToString()
        {
            if (_name != null)
                return _name;
            return base.ToString();
        }

        /// <summary>
        /// Expects node to be an XmlElement, since the cast throws otherwise. Missing attributes
        /// give defaults, except val_type, function and the token, which keep the values from any
        /// earlier call.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement el_object = (XmlElement)node;

            _name = el_object.GetAttribute("label");


            // A missing attribute means SEND_ALWAYS; a present but non-numeric value makes
            // int.Parse throw, and any integer is cast even if it matches no named member.
            if (el_object.Attributes["out_send_mode"] != null)
                _out_send_mode = (SysLogicSendType)int.Parse(el_object.Attributes["out_send_mode"].Value);
            else
                _out_send_mode = SysLogicSendType.SEND_ALWAYS;

            // The attribute holds the text KnxWriteGroup.ToString produced in updateNode; without
            // it the same default group as in the constructor is built.
            if (el_object.Attributes["KNX_out_group"] != null)
                _KNX_out_group = new KnxWriteGroup(true, el_object.Attributes["KNX_out_group"].Value, null);
            else
                _KNX_out_group = new KnxWriteGroup(true);

            // Checks that the attribute exists before parsing, because GetAttribute would give an
            // empty string and Int32.Parse would throw on it.
            if (el_object.Attributes["val_type"] != null)
                _val_type = (SysLogValueType)Int32.Parse(el_object.GetAttribute("val_type"));

            // The token is rebuilt only when both the function attribute and an RPN child exist;
            // with the function alone, _function changes but _token keeps its earlier value.
            if (el_object.Attributes["function"] != null)
            {
                _function = el_object.Attributes["function"].Value;

                // The indexer returns the first child element named RPN, or null when there is
                // none.
                XmlNode nodeRPN = node["RPN"];

                if (nodeRPN != null)
                {
                    // The Token is built from the stored syntax, then its RPN queue is replaced
                    // with an empty one that the loop below fills from the saved items.
                    _token = new Token(_function, false);
                    _token.RPNQueue = new MibeRa.Calculator.Support.ExQueue<TokenItem>();

                    // Only children named FunctionItem are read, and other child nodes are
                    // skipped; document order becomes queue order.
                    foreach (XmlNode item in nodeRPN.ChildNodes)
                    {
                        if (item.Name == "FunctionItem")
                        {
                            // name, type, datatype and in_op_function must be present, since
                            // .Value on a missing attribute throws; Enum.Parse also throws on a
                            // name the enum lacks. type and datatype hold enum member names, as
                            // updateNode writes them with ToString.
                            string name = item.Attributes["name"].Value.ToString();
                            TokenType tt = (TokenType)Enum.Parse(typeof(TokenType), item.Attributes["type"].Value.ToString());
                            TokenDataType tdt = (TokenDataType)Enum.Parse(typeof(TokenDataType), item.Attributes["datatype"].Value.ToString());
                            bool inOpFunc = false;
                            // bool.TryParse yields false for text it cannot read, so a bad
                            // in_op_function value becomes false instead of failing.
                            bool.TryParse(item.Attributes["in_op_function"].Value, out inOpFunc);
                            bool hasIif = false;
                            // if and will_be_assigned are optional and default to false; if marks
                            // an item whose short-circuit sub-lists are stored as its children.
                            if (item.Attributes["if"] != null)
                                bool.TryParse(item.Attributes["if"].Value, out hasIif);
                            TokenItem ti = new TokenItem(name, tt, tdt, inOpFunc);
                            bool will_be_assigned = false;
                            if (item.Attributes["will_be_assigned"] != null)
                                bool.TryParse(item.Attributes["will_be_assigned"].Value, out will_be_assigned);
                            ti.WillBeAssigned = will_be_assigned;
                            // Variable operands are registered by name in the token's variable
                            // table. The Variable returned by Add is kept instead of the new one.
                            // A SysComplexVariable is built from this same FunctionItem element
                            // only while that Variable has no object, so an object already
                            // attached is never replaced.
                            if (ti.TokenDataType == TokenDataType.Token_DataType_Variable)
                            {
                                Variable v = new Variable(ti.TokenName);
                                v= _token.Variables.Add(v);
                                if (v.VariableObject == null)
                                {
                                    SysComplexVariable obj_si = new SysComplexVariable();
                                    obj_si.init(item);

                                    v.VariableObject = obj_si;
                                }
                            }
                            // For a short-circuit item, the RPNCondition, RPNTrue and RPNFalse
                            // children of this element fill the three lists of an IIFShortCircuit;
                            // any of them may be missing, and its list then stays as the
                            // constructor left it.
                            if (hasIif)
                            {
                                IIFShortCircuit sc = new IIFShortCircuit(ti);
                                XmlNode nodeCondition = item["RPNCondition"];
                                if (nodeCondition != null)
                                {
                                    // Condition items are parsed like top-level ones, except that
                                    // no if attribute is read, so a branch item never gets a
                                    // short-circuit of its own.
                                    foreach (XmlNode cond in nodeCondition.ChildNodes)
                                    {
                                        if (cond.Name == "FunctionItem")
                                        {
                                            string cond_name = cond.Attributes["name"].Value.ToString();
                                            TokenType cond_tt = (TokenType)Enum.Parse(typeof(TokenType), cond.Attributes["type"].Value.ToString());
                                            TokenDataType cond_tdt = (TokenDataType)Enum.Parse(typeof(TokenDataType), cond.Attributes["datatype"].Value.ToString());
                                            bool cond_inOpFunc = false;
                                            bool.TryParse(cond.Attributes["in_op_function"].Value, out cond_inOpFunc);
                                            TokenItem cond_ti = new TokenItem(cond_name, cond_tt, cond_tdt, cond_inOpFunc);
                                            bool cond_will_be_assigned = false;
                                            if (cond.Attributes["will_be_assigned"] != null)
                                                bool.TryParse(cond.Attributes["will_be_assigned"].Value, out cond_will_be_assigned);
                                            cond_ti.WillBeAssigned = cond_will_be_assigned;
                                            if (cond_ti.TokenDataType == TokenDataType.Token_DataType_Variable)
                                            {
                                                Variable v = new Variable(cond_ti.TokenName);
                                                v = _token.Variables.Add(v);
                                                if (v.VariableObject == null)
                                                {
                                                    SysComplexVariable obj_si = new SysComplexVariable();
                                                    obj_si.init(cond);

                                                    v.VariableObject = obj_si;
                                                }
                                            }
                                            // Each branch item goes into its list and into
                                            // TokenItems ahead of the parent item, which is added
                                            // after this block; branch items never enter RPNQueue.
                                            sc.RPNCondition.Add(cond_ti);
                                            _token.TokenItems.Add(cond_ti);
                                        }
                                    }
                                }
                                // Same parsing for the items evaluated when the condition holds;
                                // they go to RPNTrue and TokenItems.
                                XmlNode nodeTrue = item["RPNTrue"];
                                if (nodeTrue != null)
                                {
                                    foreach (XmlNode cond in nodeTrue.ChildNodes)
                                    {
                                        if (cond.Name == "FunctionItem")
                                        {
                                            string cond_name = cond.Attributes["name"].Value.ToString();
                                            TokenType cond_tt = (TokenType)Enum.Parse(typeof(TokenType), cond.Attributes["type"].Value.ToString());
                                            TokenDataType cond_tdt = (TokenDataType)Enum.Parse(typeof(TokenDataType), cond.Attributes["datatype"].Value.ToString());
                                            bool cond_inOpFunc = false;
                                            bool.TryParse(cond.Attributes["in_op_function"].Value, out cond_inOpFunc);
                                            TokenItem cond_ti = new TokenItem(cond_name, cond_tt, cond_tdt, cond_inOpFunc);
                                            bool cond_will_be_assigned = false;
                                            if (cond.Attributes["will_be_assigned"] != null)
                                                bool.TryParse(cond.Attributes["will_be_assigned"].Value, out cond_will_be_assigned);
                                            cond_ti.WillBeAssigned = cond_will_be_assigned;
                                            if (cond_ti.TokenDataType == TokenDataType.Token_DataType_Variable)
                                            {
                                                Variable v = new Variable(cond_ti.TokenName);
                                                v = _token.Variables.Add(v);
                                                if (v.VariableObject == null)
                                                {
                                                    SysComplexVariable obj_si = new SysComplexVariable();
                                                    obj_si.init(cond);

                                                    v.VariableObject = obj_si;
                                                }
                                            }
                                            sc.RPNTrue.Add(cond_ti);
                                            _token.TokenItems.Add(cond_ti);
                                        }
                                    }
                                }
                                // Same parsing for the branch used when the condition fails; they
                                // go to RPNFalse and TokenItems.
                                XmlNode nodeFalse = item["RPNFalse"];
                                if (nodeFalse != null)
                                {
                                    foreach (XmlNode cond in nodeFalse.ChildNodes)
                                    {
                                        if (cond.Name == "FunctionItem")
                                        {
                                            string cond_name = cond.Attributes["name"].Value.ToString();
                                            TokenType cond_tt = (TokenType)Enum.Parse(typeof(TokenType), cond.Attributes["type"].Value.ToString());
                                            TokenDataType cond_tdt = (TokenDataType)Enum.Parse(typeof(TokenDataType), cond.Attributes["datatype"].Value.ToString());
                                            bool cond_inOpFunc = false;
                                            bool.TryParse(cond.Attributes["in_op_function"].Value, out cond_inOpFunc);
                                            TokenItem cond_ti = new TokenItem(cond_name, cond_tt, cond_tdt, cond_inOpFunc);
                                            bool cond_will_be_assigned = false;
                                            if (cond.Attributes["will_be_assigned"] != null)
                                                bool.TryParse(cond.Attributes["will_be_assigned"].Value, out cond_will_be_assigned);
                                            cond_ti.WillBeAssigned = cond_will_be_assigned;
                                            if (cond_ti.TokenDataType == TokenDataType.Token_DataType_Variable)
                                            {
                                                Variable v = new Variable(cond_ti.TokenName);
                                                v = _token.Variables.Add(v);
                                                if (v.VariableObject == null)
                                                {
                                                    SysComplexVariable obj_si = new SysComplexVariable();
                                                    obj_si.init(cond);

                                                    v.VariableObject = obj_si;
                                                }
                                            }
                                            sc.RPNFalse.Add(cond_ti);
                                            _token.TokenItems.Add(cond_ti);
                                        }
                                    }
                                }
                                // The short-circuit is attached once all three lists are filled;
                                // updateNode reads them back through ShortCircuit when the item
                                // reports CanShortCircuit.
                                ti.ShortCircuit = sc;
                            }
                            // Every top-level item enters both TokenItems and RPNQueue in document
                            // order, while a branch item appears in TokenItems only.
                            _token.TokenItems.Add(ti);
                            _token.RPNQueue.Add(ti);
                        }
                    }
                }
            }
        }

        public void updateProperties()
        {
            updatePropertyEditorWhenSelected();
        }

        public void updatePropertyEditorWhenSelected()
        {
        }

        /// <summary>
        /// Returns the description from the SysComplexMath resources, not this class's own; any
        /// exception while reading it gives an empty string.
        /// </summary>
        public string getDescription()
        {
            try
            {
                return Resources.SysComplexMath.object_description;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Writes state into node in place; the ref parameter is never reassigned. function and RPN
        /// are written only when a token exists, so with no token an RPN child from an earlier save
        /// stays in the element.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);

            node.SetAttribute("out_send_mode", ((int)_out_send_mode).ToString());

            if (_KNX_out_group != null)
                node.SetAttribute("KNX_out_group", _KNX_out_group.ToString());

            node.SetAttribute("val_type", ((int)_val_type).ToString());

            if (_token != null)
            {
                // function is written from RuleSyntax, which init later hands back to the Token
                // constructor.
                node.SetAttribute("function", _token.RuleSyntax);

                XmlDocument doc = node.OwnerDocument;

                // An existing RPN child is reused and then emptied; RemoveAll drops its children
                // and attributes, so items from an earlier save do not pile up.
                XmlNode rpnNode = node["RPN"];

                if (rpnNode == null)
                {
                    rpnNode = doc.CreateElement("RPN");
                    node.AppendChild(rpnNode);
                }
                rpnNode.RemoveAll();

                // Only RPNQueue is written, one FunctionItem per entry in queue order; branch
                // items reach the file only inside their parent. A null entry still yields an
                // empty FunctionItem, so the element count matches the queue.
                foreach (TokenItem m_token in _token.RPNQueue)
                {
                    XmlElement nodeFunc = doc.CreateElement("FunctionItem");
                    if (m_token != null)
                    {
                        nodeFunc.SetAttribute("name", m_token.TokenName);
                        nodeFunc.SetAttribute("type", m_token.TokenType.ToString());
                        nodeFunc.SetAttribute("datatype", m_token.TokenDataType.ToString());
                        nodeFunc.SetAttribute("in_op_function", m_token.InOperandFunction.ToString());
                        nodeFunc.SetAttribute("will_be_assigned", m_token.WillBeAssigned.ToString());
                        // if is written for top-level items only, from CanShortCircuit; init reads
                        // it to decide whether to look for the branch children.
                        nodeFunc.SetAttribute("if", m_token.CanShortCircuit.ToString());
                        // For a variable, the table entry with the exact same name adds its own
                        // attributes to this FunctionItem through SysComplexVariable, which is why
                        // init builds that object from the same element.
                        if (m_token.TokenDataType == TokenDataType.Token_DataType_Variable)
                        {
                            Variable variable = _token.Variables.FirstOrDefault((Variable v) =>
                            {
                                return v.VariableName == m_token.TokenName;
                            });
                            if (variable.VariableObject != null)
                                ((SysComplexVariable)variable.VariableObject).updateNode(ref nodeFunc);

                        }
                        // The three branch elements are always created and appended, in condition,
                        // true, false order, even when a list is empty; init finds them by name.
                        if (m_token.CanShortCircuit)
                        {
                            XmlElement nodeCondition = doc.CreateElement("RPNCondition");
                            // Branch items get the same attributes as top-level ones except if,
                            // matching init, which never reads if inside a branch.
                            foreach (TokenItem cond_m_token in m_token.ShortCircuit.RPNCondition)
                            {
                                XmlElement nodeCondFunc = doc.CreateElement("FunctionItem");
                                nodeCondFunc.SetAttribute("name", cond_m_token.TokenName);
                                nodeCondFunc.SetAttribute("type", cond_m_token.TokenType.ToString());
                                nodeCondFunc.SetAttribute("datatype", cond_m_token.TokenDataType.ToString());
                                nodeCondFunc.SetAttribute("in_op_function", cond_m_token.InOperandFunction.ToString());
                                nodeCondFunc.SetAttribute("will_be_assigned", cond_m_token.WillBeAssigned.ToString());
                                if (cond_m_token.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable variable = _token.Variables.FirstOrDefault((Variable v) =>
                                    {
                                        return v.VariableName == cond_m_token.TokenName;
                                    });
                                    if (variable.VariableObject != null)
                                        ((SysComplexVariable)variable.VariableObject).updateNode(ref nodeCondFunc);

                                }
                                nodeCondition.AppendChild(nodeCondFunc);
                            }
                            XmlElement nodeTrue = doc.CreateElement("RPNTrue");
                            foreach (TokenItem true_m_token in m_token.ShortCircuit.RPNTrue)
                            {
                                XmlElement nodeTrueFunc = doc.CreateElement("FunctionItem");
                                nodeTrueFunc.SetAttribute("name", true_m_token.TokenName);
                                nodeTrueFunc.SetAttribute("type", true_m_token.TokenType.ToString());
                                nodeTrueFunc.SetAttribute("datatype", true_m_token.TokenDataType.ToString());
                                nodeTrueFunc.SetAttribute("in_op_function", true_m_token.InOperandFunction.ToString());
                                nodeTrueFunc.SetAttribute("will_be_assigned", true_m_token.WillBeAssigned.ToString());
                                if (true_m_token.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable variable = _token.Variables.FirstOrDefault((Variable v) =>
                                    {
                                        return v.VariableName == true_m_token.TokenName;
                                    });
                                    if (variable.VariableObject != null)
                                        ((SysComplexVariable)variable.VariableObject).updateNode(ref nodeTrueFunc);

                                }
                                nodeTrue.AppendChild(nodeTrueFunc);
                            }
                            XmlElement nodeFalse = doc.CreateElement("RPNFalse");
                            foreach (TokenItem false_m_token in m_token.ShortCircuit.RPNFalse)
                            {
                                XmlElement nodeFalseFunc = doc.CreateElement("FunctionItem");
                                nodeFalseFunc.SetAttribute("name", false_m_token.TokenName);
                                nodeFalseFunc.SetAttribute("type", false_m_token.TokenType.ToString());
                                nodeFalseFunc.SetAttribute("datatype", false_m_token.TokenDataType.ToString());
                                nodeFalseFunc.SetAttribute("in_op_function", false_m_token.InOperandFunction.ToString());
                                nodeFalseFunc.SetAttribute("will_be_assigned", false_m_token.WillBeAssigned.ToString());
                                if (false_m_token.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable variable = _token.Variables.FirstOrDefault((Variable v) =>
                                    {
                                        return v.VariableName == false_m_token.TokenName;
                                    });
                                    if (variable.VariableObject != null)
                                        ((SysComplexVariable)variable.VariableObject).updateNode(ref nodeFalseFunc);

                                }
                                nodeFalse.AppendChild(nodeFalseFunc);

                            }
                            nodeFunc.AppendChild(nodeCondition);
                            nodeFunc.AppendChild(nodeTrue);
                            nodeFunc.AppendChild(nodeFalse);
                        }
                    }
                    rpnNode.AppendChild(nodeFunc);
                }
            }
        }
        /// <summary>
        /// Produces the same layout as updateNode, but writes variables through
        /// SysComplexVariable.updateNodeForServer and skips any name with no entry in the variable
        /// table.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node)
        {
            node.SetAttribute("label", _name);

            node.SetAttribute("out_send_mode", ((int)_out_send_mode).ToString());

            if (_KNX_out_group != null)
                node.SetAttribute("KNX_out_group", _KNX_out_group.ToString());

            node.SetAttribute("val_type", ((int)_val_type).ToString());

            if (_token != null)
            {
                node.SetAttribute("function", _token.RuleSyntax);

                XmlDocument doc = node.OwnerDocument;

                XmlNode rpnNode = node["RPN"];

                if (rpnNode == null)
                {
                    rpnNode = doc.CreateElement("RPN");
                    node.AppendChild(rpnNode);
                }
                rpnNode.RemoveAll();

                foreach (TokenItem m_token in _token.RPNQueue)
                {
                    XmlElement nodeFunc = doc.CreateElement("FunctionItem");
                    if (m_token != null)
                    {
                        nodeFunc.SetAttribute("name", m_token.TokenName);
                        nodeFunc.SetAttribute("type", m_token.TokenType.ToString());
                        nodeFunc.SetAttribute("datatype", m_token.TokenDataType.ToString());
                        nodeFunc.SetAttribute("in_op_function", m_token.InOperandFunction.ToString());
                        nodeFunc.SetAttribute("will_be_assigned", m_token.WillBeAssigned.ToString());
                        nodeFunc.SetAttribute("if", m_token.CanShortCircuit.ToString());
                        if (m_token.TokenDataType == TokenDataType.Token_DataType_Variable)
                        {
                            Variable variable = _token.Variables.FirstOrDefault((Variable v) =>
                            {
                                return v.VariableName == m_token.TokenName;
                            });
                            // The null-conditional check means a name absent from the variable
                            // table writes no variable attributes and the save goes on.
                            if (variable?.VariableObject != null)
                                ((SysComplexVariable)variable.VariableObject).updateNodeForServer(ref nodeFunc);
                        }
                        if (m_token.CanShortCircuit)
                        {
                            XmlElement nodeCondition = doc.CreateElement("RPNCondition");
                            foreach (TokenItem cond_m_token in m_token.ShortCircuit.RPNCondition)
                            {
                                XmlElement nodeCondFunc = doc.CreateElement("FunctionItem");
                                nodeCondFunc.SetAttribute("name", cond_m_token.TokenName);
                                nodeCondFunc.SetAttribute("type", cond_m_token.TokenType.ToString());
                                nodeCondFunc.SetAttribute("datatype", cond_m_token.TokenDataType.ToString());
                                nodeCondFunc.SetAttribute("in_op_function", cond_m_token.InOperandFunction.ToString());
                                nodeCondFunc.SetAttribute("will_be_assigned", cond_m_token.WillBeAssigned.ToString());
                                if (cond_m_token.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable variable = _token.Variables.FirstOrDefault((Variable v) =>
                                    {
                                        return v.VariableName == cond_m_token.TokenName;
                                    });
                                    if (variable?.VariableObject != null)
                                        ((SysComplexVariable)variable.VariableObject).updateNodeForServer(ref nodeCondFunc);
                                }
                                nodeCondition.AppendChild(nodeCondFunc);
                            }
                            XmlElement nodeTrue = doc.CreateElement("RPNTrue");
                            foreach (TokenItem true_m_token in m_token.ShortCircuit.RPNTrue)
                            {
                                XmlElement nodeTrueFunc = doc.CreateElement("FunctionItem");
                                nodeTrueFunc.SetAttribute("name", true_m_token.TokenName);
                                nodeTrueFunc.SetAttribute("type", true_m_token.TokenType.ToString());
                                nodeTrueFunc.SetAttribute("datatype", true_m_token.TokenDataType.ToString());
                                nodeTrueFunc.SetAttribute("in_op_function", true_m_token.InOperandFunction.ToString());
                                nodeTrueFunc.SetAttribute("will_be_assigned", true_m_token.WillBeAssigned.ToString());
                                if (true_m_token.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable variable = _token.Variables.FirstOrDefault((Variable v) =>
                                    {
                                        return v.VariableName == true_m_token.TokenName;
                                    });
                                    if (variable?.VariableObject != null)
                                        ((SysComplexVariable)variable.VariableObject).updateNodeForServer(ref nodeTrueFunc);
                                }
                                nodeTrue.AppendChild(nodeTrueFunc);
                            }
                            XmlElement nodeFalse = doc.CreateElement("RPNFalse");
                            foreach (TokenItem false_m_token in m_token.ShortCircuit.RPNFalse)
                            {
                                XmlElement nodeFalseFunc = doc.CreateElement("FunctionItem");
                                nodeFalseFunc.SetAttribute("name", false_m_token.TokenName);
                                nodeFalseFunc.SetAttribute("type", false_m_token.TokenType.ToString());
                                nodeFalseFunc.SetAttribute("datatype", false_m_token.TokenDataType.ToString());
                                // The attribute order here differs from the other lists; init
                                // reads attributes by name, so the order has no effect.
                                nodeFalseFunc.SetAttribute("will_be_assigned", false_m_token.WillBeAssigned.ToString());
                                nodeFalseFunc.SetAttribute("in_op_function", false_m_token.InOperandFunction.ToString());
                                if (false_m_token.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable variable = _token.Variables.FirstOrDefault((Variable v) =>
                                    {
                                        return v.VariableName == false_m_token.TokenName;
                                    });
                                    if (variable?.VariableObject != null)
                                        ((SysComplexVariable)variable.VariableObject).updateNodeForServer(ref nodeFalseFunc);
                                }
                                nodeFalse.AppendChild(nodeFalseFunc);

                            }
                            nodeFunc.AppendChild(nodeCondition);
                            nodeFunc.AppendChild(nodeTrue);
                            nodeFunc.AppendChild(nodeFalse);
                        }
                    }
                    rpnNode.AppendChild(nodeFunc);
                }
            }
        }

        /// <summary>
        /// MemberwiseClone copies field values only, so the copy shares the same Token, KNX group
        /// and parent objects with this instance, and a change made to the token through either one
        /// is seen by both.
        /// </summary>
        public SysComplexExpression ShallowCopy()
        {
            return (SysComplexExpression)this.MemberwiseClone();
        }

        /// <summary>
        /// Starts from base.Clone, then replaces the copy's token with token.Clone(); with a null
        /// token the copy keeps whatever base.Clone set.
        /// </summary>
        public SysComplexExpression Clone()
        {
            SysComplexExpression res = (SysComplexExpression)base.Clone();
            if (token != null)
                res.token = token.Clone();
            return res;
        }

        #region Proprieta' pubbliche

        /// <summary>
        /// PropertyOrder fixes the grid order: name 10, token 20, out_send_mode 61, KNX_out_group
        /// 63, val_type 64.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Hidden from the property grid, the grid view and JSON; it points up to the owner and is
        /// assigned by callers.
        /// </summary>
        [Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        [IgnoreGridView]
        public SysComplexMath parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Edited in the grid through MyMathTokenEditor but excluded from JSON, so it persists only
        /// in the XML function and RPN form; setting null makes the writers skip both.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(20)]
        [Editor(typeof(MyMathTokenEditor), typeof(UITypeEditor))]
        [JsonIgnore]
        public Token token
        {
            get { return _token; }
            set { _token = value; }
        }

        /// <summary>
        /// Shown as an expandable enum through MyEnumExpandableConverter and saved as its integer
        /// value.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(61)]
        public SysLogicSendType out_send_mode
        {
            get { return _out_send_mode; }
            set { _out_send_mode = value; }
        }

        /// <summary>
        /// Editor and converter let the grid show and edit the group as text; a null value makes
        /// the writers omit KNX_out_group, and the next init then builds the default group.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(63)]
        public KnxWriteGroup KNX_out_group
        {
            get { return _KNX_out_group; }
            set { _KNX_out_group = value; }
        }

        /// <summary>
        /// Uses the same converter as out_send_mode; saved as an integer and read back with
        /// Int32.Parse.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(64)]
        public SysLogValueType val_type
        {
            get { return _val_type; }
            set { _val_type = value; }
        }

        #endregion
    }
}

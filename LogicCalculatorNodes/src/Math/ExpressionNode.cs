/*
 * Evaluates a user-defined formula stored as a reverse-Polish token list and writes its textual
 * result to a single analog output. InitWithXml builds the connectors and then passes the
 * Expression element to setTokenFromXml. That method rebuilds the token, binds each formula
 * variable to an input connector through a shared DataExchanger, and drops the connectors the
 * formula does not name. At run time conn_dataChanged copies each incoming string into the
 * connector's exchanger, so the Evaluator sees current values through the Variables that share
 * those exchangers. saveXmlNode and getXmlForToken turn the token back into the same FunctionItem
 * layout the loader reads.
 */
using System;
using System.Collections.Generic;


using System.Xml;
using System.Threading;

using MibeRa.Calculator.Parser;
using MibeRa.Calculator.Support;


namespace LogicCalculator.Nodes.Math
{
    public class ExpressionNode: GenericMathNode
    {
        /// <summary>
        /// Parsed formula given to the Evaluator; it stays null until setTokenFromXml produces one,
        /// and a later load that produces none keeps the previous token.
        /// </summary>
        Token token;
        /// <summary>
        /// Raw text of the Expression element's function attribute, written back unchanged when the
        /// node is saved.
        /// </summary>
        string function;
        /// <summary>
        /// Because this is overridden, the inherited GenericMathNode.InitWithXml also creates
        /// ExpressionInputConnector instances through Activator.
        /// </summary>
        internal override Type typeOfInputs()
        {
            return typeof(ExpressionInputConnector);
        }
        /// <summary>
        /// conn_dataChanged casts output 0 to this type before writing the result.
        /// </summary>
        internal override Type typeOfOutputs()
        {
            return typeof(AnalogOutputConnector);
        }
        public override void InitWithXml(XmlNode XmlCfg)
        {
            // The base call already builds connectors from the same Inputs and Outputs elements
            // using the overridden types. The loops below create replacements stored under the
            // same index keys, overwriting them.
            base.InitWithXml(XmlCfg);

            // The Inputs element is optional; without it only what the base call created remains.
            XmlNode inputsElem = XmlCfg["Inputs"];

            if (inputsElem != null)
            {

                foreach (XmlNode inpElem in inputsElem)
                {
                    ExpressionInputConnector tmp = (ExpressionInputConnector)Activator.CreateInstance(typeOfInputs());
                    tmp.parentNode = this;
                    // setTokenFromXml nulls every exchanger and hands fresh ones only to the
                    // inputs the formula uses, so these exchangers persist only when no Expression
                    // element follows.
                    tmp.dataExchanger = new DataExchanger();
                    tmp.InitWithXml(inpElem);
                    // Keyed by the index read from XML, so two elements with the same index leave
                    // only the later one.
                    _inputConnectors[tmp.index] = tmp;
                }
            }

            XmlNode outputsElem = XmlCfg["Outputs"];
            if (outputsElem != null)
            {
                foreach (XmlNode outpElem in outputsElem)
                {
                    AnalogOutputConnector tmp = (AnalogOutputConnector)Activator.CreateInstance(typeOfOutputs());
                    // Outputs get no exchanger; results are written directly through their data
                    // property.
                    tmp.parentNode = this;
                    tmp.InitWithXml(outpElem);
                    _outputConnectors[tmp.index] = tmp;
                }
            }

            // Loaded last because setTokenFromXml matches formula variables against the labels of
            // the input connectors created above.
            XmlElement exprElem = XmlCfg["Expression"];
            if(exprElem != null)
            {
                setTokenFromXml(ref exprElem);
            }
            
        }
        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);

            // XmlCfg["Expression"] returns only the first matching child, so the loop repeats
            // until none is left; repeated saves therefore end with a single Expression element.
            XmlElement exprElem = XmlCfg["Expression"];
            while (exprElem != null)
            {
                XmlCfg.RemoveChild(exprElem);
                exprElem = XmlCfg["Expression"];
            }
            exprElem = createXmlFromToken(XmlCfg);

            // createXmlFromToken returns null when no token is loaded, which leaves the saved node
            // without an Expression element.
            if (exprElem != null)
            {
                XmlCfg.AppendChild(exprElem);
            }
        }

        /// <summary>
        /// Exchangers double as a usage mark here. Every connector starts with none, each connector
        /// a variable binds gets a new one, and connectors still without one are deleted at the
        /// end. If the function attribute or the RPN child is missing, no variable binds, so all
        /// input connectors are removed while the previous token is kept.
        /// </summary>
        public void setTokenFromXml(ref XmlElement elem)
        {
            Token t = null;
            // Maps label to connector; Dictionary.Add throws ArgumentException if two inputs share
            // a label.
            Dictionary<string, ExpressionInputConnector> _currentInputs = new Dictionary<string, ExpressionInputConnector>();

            foreach (ExpressionInputConnector conn in _inputConnectors.Values)
            {
                conn.dataExchanger = null;
                _currentInputs.Add(conn.label, conn);
            }

            if (elem.Attributes["function"] != null)
            {
                function = elem.Attributes["function"].Value;
                XmlNode RPNElem = elem["RPN"];
                if (RPNElem != null)
                {
                    t = new Token();
                    t.RPNQueue = new ExQueue<TokenItem>();

                
                    // Next index handed to a reused connector, so reused connectors are renumbered
                    // in order of first use in the top-level list. For example, inputs labelled b
                    // and a with formula a b + end with a at index 0 and b at index 1.
                    int current_input = 0;
                   
                   
                    foreach (XmlNode it in RPNElem.ChildNodes)
                    {
                        // Children other than FunctionItem elements are ignored.
                        if (it.Name != "FunctionItem")
                        {
                            continue;
                        }
                        // The name, type, datatype and in_op_function attributes are required. A
                        // missing one makes .Value throw NullReferenceException, and Enum.Parse
                        // throws ArgumentException on an unknown enum name. A value that
                        // bool.TryParse rejects just leaves the flag false.
                        string name_string = it.Attributes["name"].Value;
                        TokenType type_string = (TokenType)Enum.Parse(typeof(TokenType), it.Attributes["type"].Value);
                        TokenDataType data_type_string = (TokenDataType)Enum.Parse(typeof(TokenDataType), it.Attributes["datatype"].Value);
                        bool inOpFunction = false;
                        bool.TryParse(it.Attributes["in_op_function"].Value, out inOpFunction);
                        bool IIF = false;
                        // The if and will_be_assigned attributes are optional and default to
                        // false.
                        if(it.Attributes["if"] != null)
                            bool.TryParse(it.Attributes["if"].Value, out IIF);
                        bool assigned = false;
                        if (it.Attributes["will_be_assigned"] != null)
                            bool.TryParse(it.Attributes["will_be_assigned"].Value, out assigned);

                        TokenItem t_item = new TokenItem(name_string, type_string, data_type_string, inOpFunction);
                        t_item.WillBeAssigned = assigned;
                        if (t_item.TokenDataType == TokenDataType.Token_DataType_Variable)
                        {

                            Variable temp_var = new Variable(t_item.TokenName);
                            // The Variable returned by Add is the one kept. A connector is bound
                            // only while that Variable has no DataExchanger, so a name Add
                            // resolves to an already bound Variable reuses the existing binding.
                            temp_var = t.Variables.Add(temp_var);
                           
                            if(temp_var.DataExchanger == null)
                            {
                                ExpressionInputConnector temp_input;
                                if (_currentInputs.ContainsKey(temp_var.VariableName))
                                {
                                    temp_input = _currentInputs[temp_var.VariableName];
                                    temp_input.index = current_input;
                                    current_input++;
                                }
                                else
                                {
                                    // A variable with no matching label gets a new connector from
                                    // createAdditionalInput, labelled with the variable name.
                                    temp_input = (ExpressionInputConnector)(this.createAdditionalInput());
                                    temp_input.label = temp_var.VariableName;
                                }

                                temp_input.dataExchanger = new DataExchanger();
                                temp_input.parentNode = this;

                                // The Variable and the connector share one DataExchanger object.
                                // conn_dataChanged writes into it, and the Evaluator reads through
                                // the Variable.
                                temp_var.DataExchanger = temp_input.dataExchanger;

                            }
                            // Every variable item points at the shared Variable, whether or not
                            // this occurrence bound a connector.
                            t_item.variable_obj = temp_var;
                        }
                        else if(t_item.TokenDataType == TokenDataType.Token_DataType_Double)
                        {
                            // Replaces the current culture's decimal separator with '.', e.g.
                            // '2,5' becomes '2.5' under a culture whose separator is a comma;
                            // under a '.' culture nothing changes.
                            t_item.TokenName = t_item.TokenName.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                        }

                        // An item flagged with if carries three sub-lists read from RPNCondition,
                        // RPNTrue and RPNFalse. Items in them bind variables the same way as
                        // top-level items, except that a reused connector keeps its index.
                        if (IIF == true)
                        {
                            IIFShortCircuit shortCircuit = new IIFShortCircuit(t_item);


                            // A missing branch element leaves that list empty.
                            XmlNode condElem = it["RPNCondition"];
                            if (condElem != null)
                            {
                                foreach (XmlNode condIt in condElem.ChildNodes)
                                {
                                    if (condIt.Name != "FunctionItem")
                                    {
                                        continue;
                                    }
                                    string name_string_i = condIt.Attributes["name"].Value;
                                    TokenType type_string_i = (TokenType)Enum.Parse(typeof(TokenType), condIt.Attributes["type"].Value);
                                    TokenDataType data_type_string_i = (TokenDataType)Enum.Parse(typeof(TokenDataType), condIt.Attributes["datatype"].Value);
                                    bool inOpFunction_i = false;
                                    bool.TryParse(condIt.Attributes["in_op_function"].Value, out inOpFunction_i);
                                    bool assigned_i = false;
                                    if (condIt.Attributes["will_be_assigned"] != null)
                                        bool.TryParse(condIt.Attributes["will_be_assigned"].Value, out assigned_i);

                                    TokenItem t_item_i = new TokenItem(name_string_i, type_string_i, data_type_string_i, inOpFunction_i);

                                    t_item_i.WillBeAssigned = assigned_i;

                                    if (t_item_i.TokenDataType == TokenDataType.Token_DataType_Variable)
                                    {
                                        Variable temp_var = new Variable(t_item_i.TokenName);
                                        temp_var = t.Variables.Add(temp_var);

                                        if (temp_var.DataExchanger == null)
                                        {
                                            ExpressionInputConnector temp_input;
                                            if (_currentInputs.ContainsKey(temp_var.VariableName))
                                            {
                                                temp_input = _currentInputs[temp_var.VariableName];
                                            }
                                            else
                                            {
                                                temp_input = (ExpressionInputConnector)(this.createAdditionalInput());
                                                temp_input.label = temp_var.VariableName;
                                            }

                                            temp_input.dataExchanger = new DataExchanger();
                                            temp_input.parentNode = this;

                                            temp_var.DataExchanger = temp_input.dataExchanger;
                                        }

                                        t_item_i.variable_obj = temp_var;
                                        // Branch variable items point their parent at the token's
                                        // TokenItems list, as top-level items do.
                                        t_item_i.parent = t.TokenItems;
                                    }
                                    else if (t_item_i.TokenDataType == TokenDataType.Token_DataType_Double)
                                    {
                                        // In branch lists the replacement runs from '.' to the
                                        // culture's separator, e.g. '2.5' becomes '2,5' under a
                                        // comma culture.
                                        t_item_i.TokenName = t_item_i.TokenName.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                                    }

                                    shortCircuit.RPNCondition.Add(t_item_i);
                                    // Each branch item goes into its own short-circuit list and
                                    // also into the token's flat TokenItems list.
                                    t.TokenItems.Add(t_item_i);
                                }
                            }


                            // A missing RPNTrue element leaves the true branch empty.
                            XmlNode trueElem = it["RPNTrue"];
                            if (trueElem != null)
                            {
                                foreach (XmlNode trueIt in trueElem.ChildNodes)
                                {
                                    if (trueIt.Name != "FunctionItem")
                                    {
                                        continue;
                                    }
                                    string name_string_i = trueIt.Attributes["name"].Value;
                                    TokenType type_string_i = (TokenType)Enum.Parse(typeof(TokenType), trueIt.Attributes["type"].Value);
                                    TokenDataType data_type_string_i = (TokenDataType)Enum.Parse(typeof(TokenDataType), trueIt.Attributes["datatype"].Value);
                                    bool inOpFunction_i = false;
                                    bool.TryParse(trueIt.Attributes["in_op_function"].Value, out inOpFunction_i);
                                    bool assigned_i = false;
                                    if (trueIt.Attributes["will_be_assigned"] != null)
                                        bool.TryParse(trueIt.Attributes["will_be_assigned"].Value, out assigned_i);

                                    TokenItem t_item_i = new TokenItem(name_string_i, type_string_i, data_type_string_i, inOpFunction_i);

                                    t_item_i.WillBeAssigned = assigned_i;

                                    if (t_item_i.TokenDataType == TokenDataType.Token_DataType_Variable)
                                    {
                                        Variable temp_var = new Variable(t_item_i.TokenName);
                                        temp_var = t.Variables.Add(temp_var);

                                        if (temp_var.DataExchanger == null)
                                        {
                                            ExpressionInputConnector temp_input;
                                            if (_currentInputs.ContainsKey(temp_var.VariableName))
                                            {
                                                temp_input = _currentInputs[temp_var.VariableName];
                                            }
                                            else
                                            {
                                                temp_input = (ExpressionInputConnector)(this.createAdditionalInput());
                                                temp_input.label = temp_var.VariableName;
                                            }

                                            temp_input.dataExchanger = new DataExchanger();
                                            temp_input.parentNode = this;

                                            temp_var.DataExchanger = temp_input.dataExchanger;
                                        }

                                        t_item_i.variable_obj = temp_var;
                                        t_item_i.parent = t.TokenItems;
                                    }
                                    else if (t_item_i.TokenDataType == TokenDataType.Token_DataType_Double)
                                    {
                                        t_item_i.TokenName = t_item_i.TokenName.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                                    }

                                    shortCircuit.RPNTrue.Add(t_item_i);
                                    t.TokenItems.Add(t_item_i);
                                }
                            }


                            // A missing RPNFalse element leaves the false branch empty.
                            XmlNode falseElem = it["RPNFalse"];
                            if (falseElem != null)
                            {
                                foreach (XmlNode falseIt in falseElem.ChildNodes)
                                {
                                    if (falseIt.Name != "FunctionItem")
                                    {
                                        continue;
                                    }
                                    string name_string_i = falseIt.Attributes["name"].Value;
                                    TokenType type_string_i = (TokenType)Enum.Parse(typeof(TokenType), falseIt.Attributes["type"].Value);
                                    TokenDataType data_type_string_i = (TokenDataType)Enum.Parse(typeof(TokenDataType), falseIt.Attributes["datatype"].Value);
                                    bool inOpFunction_i = false;
                                    bool.TryParse(falseIt.Attributes["in_op_function"].Value, out inOpFunction_i);
                                    bool assigned_i = false;
                                    if (falseIt.Attributes["will_be_assigned"] != null)
                                        bool.TryParse(falseIt.Attributes["will_be_assigned"].Value, out assigned_i);

                                    TokenItem t_item_i = new TokenItem(name_string_i, type_string_i, data_type_string_i, inOpFunction_i);

                                    t_item_i.WillBeAssigned = assigned_i;

                                    if (t_item_i.TokenDataType == TokenDataType.Token_DataType_Variable)
                                    {
                                        Variable temp_var = new Variable(t_item_i.TokenName);
                                        temp_var = t.Variables.Add(temp_var);

                                        if (temp_var.DataExchanger == null)
                                        {
                                            ExpressionInputConnector temp_input;
                                            if (_currentInputs.ContainsKey(temp_var.VariableName))
                                            {
                                                temp_input = _currentInputs[temp_var.VariableName];
                                            }
                                            else
                                            {
                                                temp_input = (ExpressionInputConnector)(this.createAdditionalInput());
                                                temp_input.label = temp_var.VariableName;
                                            }

                                            temp_input.dataExchanger = new DataExchanger();
                                            temp_input.parentNode = this;

                                            temp_var.DataExchanger = temp_input.dataExchanger;
                                        }

                                        t_item_i.variable_obj = temp_var;
                                        t_item_i.parent = t.TokenItems;
                                    }
                                    else if (t_item_i.TokenDataType == TokenDataType.Token_DataType_Double)
                                    {
                                        t_item_i.TokenName = t_item_i.TokenName.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                                    }

                                    shortCircuit.RPNFalse.Add(t_item_i);
                                    t.TokenItems.Add(t_item_i);
                                }
                            }

                            // The ShortCircuit is attached only after all three lists are filled.
                            t_item.ShortCircuit = shortCircuit;
                        }

                        t_item.parent = t.TokenItems;
                        // Top-level items keep their XML order in RPNQueue, which
                        // createXmlFromToken writes back in the same order.
                        t.RPNQueue.Add(t_item);

                    }
                }
            }

            // Keys are collected first and removed afterwards, because removing from a Dictionary
            // while enumerating its Values throws InvalidOperationException.
            List<int> toRemove = new List<int>();
            // Connectors that no variable claimed still have a null exchanger; they are removed by
            // their index field.
            foreach(ExpressionInputConnector temp_input in _inputConnectors.Values)
            {
                if (temp_input.dataExchanger == null)
                {
                    toRemove.Add(temp_input.index);
                }
            }

            foreach(int index in toRemove)
            {
                _inputConnectors.Remove(index);
            }

            // The token is swapped only when parsing produced one.
            if (t != null)
            {
                token = t;
            }
        }
        /// <summary>
        /// Returns null if no function attribute has ever been loaded.
        /// </summary>
        public string getFunctionFromToken()
        {
            return function;
        }
        /// <summary>
        /// Builds the Expression element in a throwaway document that only supplies an owner
        /// document; the returned element is not attached to it. Returns null when no token is
        /// loaded.
        /// </summary>
        public XmlElement getXmlForToken()
        {
            if (token != null)
            {
                XmlDocument tempDoc = new XmlDocument();
                tempDoc.AppendChild(tempDoc.CreateElement("Node"));
                return createXmlFromToken(tempDoc.DocumentElement);
            }

            return null;
        }
        /// <summary>
        /// XmlCfg is used only for its OwnerDocument, and the element is returned unattached. Enum
        /// names and bool ToString output ('True'/'False') are written, so Enum.Parse and
        /// bool.TryParse in setTokenFromXml read them back.
        /// </summary>
        private XmlElement createXmlFromToken(XmlElement XmlCfg)
        {
            if (token != null)
            {
                XmlDocument parent = XmlCfg.OwnerDocument;

                XmlElement exprElem = parent.CreateElement("Expression");
                exprElem.SetAttribute("function", this.function);
                // On a freshly created element this lookup finds nothing, so the RPN child is
                // created here.
                XmlNode RPNElem = exprElem["RPN"];
                if (RPNElem == null)
                {
                    RPNElem = parent.CreateElement("RPN");
                    exprElem.AppendChild(RPNElem);
                }
                RPNElem.RemoveAll();

                foreach (TokenItem it in token.RPNQueue)
                {
                    XmlElement tItem = parent.CreateElement("FunctionItem");
                    // A null entry still yields a FunctionItem element, but one with no
                    // attributes.
                    if (it != null)
                    {
                        
                        tItem.SetAttribute("name", it.TokenName);
                        tItem.SetAttribute("type", it.TokenType.ToString());
                        tItem.SetAttribute("datatype", it.TokenDataType.ToString());
                        tItem.SetAttribute("in_op_function", it.InOperandFunction.ToString());
                        tItem.SetAttribute("will_be_assigned", it.WillBeAssigned.ToString());
                        // Only top-level items get the if attribute. Branch items are written
                        // without it, and the loader reads if only on top-level items, so branches
                        // do not nest.
                        tItem.SetAttribute("if", it.CanShortCircuit.ToString());
                        if (it.TokenDataType == TokenDataType.Token_DataType_Variable)
                        {
                            Variable temp = it.variable_obj;
                        }
                        // The three branch elements are appended in condition, true, false order
                        // after their items are built.
                        if (it.CanShortCircuit == true)
                        {
                            XmlElement condItem_root = parent.CreateElement("RPNCondition");
                            foreach (TokenItem cit in it.ShortCircuit.RPNCondition)
                            {
                                XmlElement cItem = parent.CreateElement("FunctionItem");
                                cItem.SetAttribute("name", cit.TokenName);
                                cItem.SetAttribute("type", cit.TokenType.ToString());
                                cItem.SetAttribute("datatype", cit.TokenDataType.ToString());
                                cItem.SetAttribute("in_op_function", cit.InOperandFunction.ToString());
                                cItem.SetAttribute("will_be_assigned", cit.WillBeAssigned.ToString());
                                if (cit.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable temp = cit.variable_obj;
                                }
                                condItem_root.AppendChild(cItem);
                            }
                            XmlElement trueItem_root = parent.CreateElement("RPNTrue");
                            foreach (TokenItem trit in it.ShortCircuit.RPNTrue)
                            {
                                XmlElement tItem_t = parent.CreateElement("FunctionItem");
                                tItem_t.SetAttribute("name", trit.TokenName);
                                tItem_t.SetAttribute("type", trit.TokenType.ToString());
                                tItem_t.SetAttribute("datatype", trit.TokenDataType.ToString());
                                tItem_t.SetAttribute("in_op_function", trit.InOperandFunction.ToString());
                                tItem_t.SetAttribute("will_be_assigned", trit.WillBeAssigned.ToString());
                                if (trit.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable temp = trit.variable_obj;
                                }
                                trueItem_root.AppendChild(tItem_t);
                            }
                            XmlElement falseItem_root = parent.CreateElement("RPNFalse");
                            foreach (TokenItem fit in it.ShortCircuit.RPNFalse)
                            {
                                XmlElement tItem_f = parent.CreateElement("FunctionItem");
                                tItem_f.SetAttribute("name", fit.TokenName);
                                tItem_f.SetAttribute("type", fit.TokenType.ToString());
                                tItem_f.SetAttribute("datatype", fit.TokenDataType.ToString());
                                tItem_f.SetAttribute("will_be_assigned", fit.WillBeAssigned.ToString());
                                tItem_f.SetAttribute("in_op_function", fit.InOperandFunction.ToString());
                                if (fit.TokenDataType == TokenDataType.Token_DataType_Variable)
                                {
                                    Variable temp = fit.variable_obj;
                                }
                                falseItem_root.AppendChild(tItem_f);
                            }
                            tItem.AppendChild(condItem_root);
                            tItem.AppendChild(trueItem_root);
                            tItem.AppendChild(falseItem_root);
                        }
                    }
                    RPNElem.AppendChild(tItem);
                }

                return exprElem;
            }
            return null;
        }

        /// <summary>
        /// With _awaitAllInputs set, any input whose data is still null blocks evaluation. With no
        /// inputs, or with the flag clear, it returns true. conn_dataChanged in this class does not
        /// call it.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            if (_awaitAllInputs)
            {
                foreach (InputConnector ic in _inputConnectors.Values)
                {
                    if (ic.data == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }




        /// <summary>
        /// Gate decision: a disabled gate always evaluates, and an enabled gate whose value is
        /// false blocks everything. When the gate value is true, data inputs evaluate, while a
        /// change on the gate itself evaluates only with recalculate_node set; only that path can
        /// set force_out.
        /// </summary>
        public override void conn_dataChanged(InputConnector trigger)
        {
            // The gate connector is skipped before the cast to ExpressionInputConnector.
            if (trigger != this.gateConnector)
            {
                ExpressionInputConnector temp = (ExpressionInputConnector)trigger;
                // Connectors not bound to any variable have no exchanger, so their data is not
                // copied.
                if (temp.dataExchanger != null)
                {
                    if (temp.data != null)
                    {
                        // The cast requires string data; any other type throws
                        // InvalidCastException.
                        temp.dataExchanger.data_container = (string)temp.data;
                    }
                }
            }
            // Inputs with trigger_input false stop here, but only after their value has been
            // copied, so the next evaluation still reads it.
            if (trigger.trigger_input == false)
            {
                return;
            }
            bool evaluate = false;
            bool force_out = false;
            if (gateEnabled == true)
            {

                if (gateConnector.convertedValue == true)
                {

                    if (trigger == gateConnector)
                    {
                        if (gateConnector.recalculate_node == true)
                        {
                            evaluate = true;
                            if (gateConnector.force_out == true)
                            {
                                force_out = true;
                            }
                        }
                    }
                    else
                    {
                        evaluate = true;
                    }
                }
            }
            else
            {
                evaluate = true;
            }
            if (evaluate == false)
            {
                return;
            }
            
            string error = "";
            string result = "";

            // A new Evaluator is built from the current token on every evaluation.
            Evaluator eval = new Evaluator(token);
            if (!eval.Evaluate(ref result, ref error))
            {
                // On failure the error is only written to the console, and the output keeps its
                // last value.
                Console.WriteLine("Expressions|Error evaluating the tokens: " + error);
                return;
            }

            Console.WriteLine("Expressions|Result = " + result);
            // Output 0 must exist; the result string is written as it is.
            AnalogOutputConnector o = (AnalogOutputConnector)_outputConnectors[0];
            if (force_out == true)
            {
                // With force_out, the stored _data is nulled before the data assignment, so the
                // previous output value is discarded first.
                _outputConnectors[0]._data = null;
            }
            o.data = result;
        }
    }
}

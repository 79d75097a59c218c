using System;
using System.Collections.Generic;
using MibeRa.Calculator.Support;

namespace MibeRa.Calculator.Parser
{
    /// <summary>
    /// One item of a parsed formula: an operand, an operator, or the start or end of a function
    /// call. A conditional (iif) item carries its three branches in ShortCircuit instead.
    /// </summary>
    public class TokenItem
    {
        public string TokenName;
        public TokenType TokenType;
        public TokenDataType TokenDataType;
        /// <summary>
        /// True for items that stand inside the arguments of a function.
        /// </summary>
        public bool InOperandFunction;
        public bool WillBeAssigned;
        public IIFShortCircuit ShortCircuit;
        public Variable variable_obj;
        public TokenItems parent;

        public TokenItem(string name, TokenType type, TokenDataType dataType, bool inOperandFunction)
        {
            TokenName = name;
            TokenType = type;
            TokenDataType = dataType;
            InOperandFunction = inOperandFunction;
        }

        public bool CanShortCircuit { get { return ShortCircuit != null; } }
    }

    /// <summary>
    /// Every item of a token, branch items included.
    /// </summary>
    public class TokenItems : List<TokenItem>
    {
    }

    /// <summary>
    /// The condition and the two branches of a conditional, each in RPN order. Only the branch
    /// the condition selects is evaluated.
    /// </summary>
    public class IIFShortCircuit
    {
        public TokenItem Item;
        public ExQueue<TokenItem> RPNCondition = new ExQueue<TokenItem>();
        public ExQueue<TokenItem> RPNTrue = new ExQueue<TokenItem>();
        public ExQueue<TokenItem> RPNFalse = new ExQueue<TokenItem>();

        public IIFShortCircuit(TokenItem item)
        {
            Item = item;
        }
    }

    /// <summary>
    /// The text a variable's value arrives in.
    /// </summary>
    public class DataExchanger
    {
        public string data_container;
    }

    /// <summary>
    /// A name in a formula. DataExchanger carries its value to the evaluator; VariableObject is
    /// whatever the owner binds to it.
    /// </summary>
    public class Variable
    {
        public string VariableName;
        public DataExchanger DataExchanger;
        public object VariableObject;

        public Variable(string name)
        {
            VariableName = name;
        }
    }

    /// <summary>
    /// The variables of a token, one per name.
    /// </summary>
    public class Variables : List<Variable>
    {
        /// <summary>
        /// Returns the variable already registered under the same name, or adds and returns the
        /// given one.
        /// </summary>
        public new Variable Add(Variable variable)
        {
            Variable existing = Find(v => v.VariableName == variable.VariableName);
            if (existing != null)
                return existing;
            base.Add(variable);
            return variable;
        }
    }
}

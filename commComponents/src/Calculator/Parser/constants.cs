using System;

namespace commComponents.Calculator.Parser
{
    #region enums
    /// <summary>
    /// Identifies the Data-Type of the token
    /// </summary>
    public enum TokenDataType
    {
        /// <summary>
        /// Token_DataType_None is the default, marking a token whose type is not yet known.
        /// </summary>
        Token_DataType_None,
        Token_DataType_Variable,
        Token_DataType_Int,
        Token_DataType_Date,
        Token_DataType_Double,
        Token_DataType_String,
        Token_DataType_Boolean,
        Token_DataType_NULL
    };

    /// <summary>
    /// Identifies the Type of the Token
    /// </summary>
    public enum TokenType
    {
        Token_Operand,
        Token_Operand_Function_Start,
        Token_Open_Parenthesis,
        Token_Close_Parenthesis,
        Token_Operand_Function_Stop,
        Token_Operand_Function_Delimiter,
        Token_Operator,
        /// <summary>
        /// The assignment start and stop tokens come in pairs around an assignment.
        /// </summary>
        Token_Assignemt_Start,
        Token_Assignment_Stop
    };

    /// <summary>
    /// State that the parser can be in at the time of parsing a formula
    /// </summary>
    public enum ParseState
    {
        Parse_State_Operand,  //Looking for Operand
        Parse_State_Operator, //Looking for Operator
        /// <summary>
        /// While in the quote state, operators and delimiters are read as literal text until the
        /// closing quote.
        /// </summary>
        Parse_State_Quote, //A quote has been started, all text is valid and expected until a closing quote
        Parse_State_OperandFunction,  //Looking for function start argument sstart with comma
        /// <summary>
        /// This state has no trailing comment of its own; the code shows only that it is the last
        /// parse state.
        /// </summary>
        Parse_State_Comment
    }

    /// <summary>
    /// These states mark which part of a conditional is being read, so that only the selected
    /// branch needs evaluating.
    /// </summary>
    public enum IIFShortCircuitState
    {
        ShortCircuit_Condition,
        ShortCircuit_True,
        ShortCircuit_False
    };


    #endregion
}

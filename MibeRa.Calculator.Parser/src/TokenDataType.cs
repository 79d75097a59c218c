/*
 * Lists the kinds of value a token can hold; None is zero, so a default value means no type.
 */
namespace MibeRa.Calculator.Parser
{
    public enum TokenDataType
    {
        Token_DataType_None = 0,
        Token_DataType_Variable,
        Token_DataType_Int,
        Token_DataType_Date,
        Token_DataType_Double,
        Token_DataType_String,
        Token_DataType_Boolean,
        Token_DataType_NULL,
    }
}

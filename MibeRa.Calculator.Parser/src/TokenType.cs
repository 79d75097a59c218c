/*
 * Lists the roles a token can take: operand, operator, parentheses, function call parts and
 * assignment bounds.
 */
namespace MibeRa.Calculator.Parser
{
  public enum TokenType
  {
    Token_Operand = 0,
    Token_Operand_Function_Start,
    Token_Open_Parenthesis,
    Token_Close_Parenthesis,
    Token_Operand_Function_Stop,
    Token_Operand_Function_Delimiter,
    Token_Operator,
    Token_Assignemt_Start,
    Token_Assignment_Stop
  }
}

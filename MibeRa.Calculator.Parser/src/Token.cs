using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MibeRa.Calculator.Support;

namespace MibeRa.Calculator.Parser
{
    /// <summary>
    /// A formula and its items in RPN order. Operands are numbers (with a "."), "text", true,
    /// false and variable names; operators are + - * / % ^, comparisons (= == &lt;&gt; != &lt; &gt;
    /// &lt;= &gt;=), and, or, not (&amp;&amp; || !) and unary minus; functions are called as
    /// name(arg, ...). A function call is written as a Function_Start item, its arguments, then a
    /// Function_Stop item. iif(condition, if_true, if_false) in the main queue becomes one item whose
    /// branches are kept apart, so only the selected one is evaluated; inside a branch it is an
    /// ordinary function.
    /// </summary>
    public class Token
    {
        public string RuleSyntax;
        public TokenItems TokenItems = new TokenItems();
        public ExQueue<TokenItem> RPNQueue = new ExQueue<TokenItem>();
        public Variables Variables = new Variables();

        /// <summary>
        /// An empty formula leaves the queue empty, and evaluating it fails with "Malformed
        /// formula".
        /// </summary>
        public Token() : this("", false)
        {
        }

        public Token(string ruleSyntax) : this(ruleSyntax, true)
        {
        }

        /// <summary>
        /// With parse false only the text is kept, for callers that fill the queue themselves.
        /// A formula that does not parse throws FormatException.
        /// </summary>
        public Token(string ruleSyntax, bool parse)
        {
            RuleSyntax = ruleSyntax ?? "";
            // Blank or whitespace-only text is not parsed and leaves the queue empty.
            if (parse && RuleSyntax.Trim().Length > 0)
                new FormulaParser(this).Parse();
        }

        /// <summary>
        /// A copy with its own items and variables; variable objects that can be cloned are cloned.
        /// </summary>
        public Token Clone()
        {
            // The copy is not re-parsed. It is rebuilt from the queue, so its TokenItems holds
            // only items reachable from the queue, including branch items.
            Token copy = new Token(RuleSyntax, false);
            foreach (TokenItem item in RPNQueue)
                copy.RPNQueue.Add(copy.copyItem(item));
            return copy;
        }

        /// <summary>
        /// Runs on the copy, so TokenItems and Variables here are the copy's own, not the source's.
        /// </summary>
        private TokenItem copyItem(TokenItem item)
        {
            if (item == null)
                return null;
            TokenItem c = new TokenItem(item.TokenName, item.TokenType, item.TokenDataType, item.InOperandFunction);
            c.WillBeAssigned = item.WillBeAssigned;
            // The parent is set to the copy's item list so that copied items do not point back
            // into the source token.
            c.parent = TokenItems;
            if (item.variable_obj != null || item.TokenDataType == TokenDataType.Token_DataType_Variable)
            {
                Variable original = item.variable_obj ?? Variables.Find(v => v.VariableName == item.TokenName);
                Variable v = Variables.Add(new Variable(item.TokenName));
                // Only a variable without an object takes the original's. A cloneable object is
                // cloned so the two tokens don't share it, and any other object is shared.
                if (original != null && v.VariableObject == null)
                {
                    ICloneable cloneable = original.VariableObject as ICloneable;
                    v.VariableObject = cloneable != null ? cloneable.Clone() : original.VariableObject;
                }
                c.variable_obj = v;
            }
            if (item.ShortCircuit != null)
            {
                // Branches are copied with the same method, so their items also join the copy's
                // TokenItems, ahead of the iif item itself.
                c.ShortCircuit = new IIFShortCircuit(c);
                c.ShortCircuit.RPNCondition.AddRange(item.ShortCircuit.RPNCondition.Select(copyItem));
                c.ShortCircuit.RPNTrue.AddRange(item.ShortCircuit.RPNTrue.Select(copyItem));
                c.ShortCircuit.RPNFalse.AddRange(item.ShortCircuit.RPNFalse.Select(copyItem));
            }
            TokenItems.Add(c);
            return c;
        }

        /// <summary>
        /// Recursive descent over the formula text, writing each rule's items after its operands.
        /// </summary>
        private class FormulaParser
        {
            /// <summary>
            /// Two-character symbols come before their one-character prefixes because the first
            /// match wins. Otherwise "&lt;=" would be read as "&lt;" and then "=".
            /// </summary>
            private static readonly string[] symbols = { "<=", ">=", "<>", "!=", "==", "&&", "||", "+", "-", "*", "/", "%", "^", "<", ">", "=", "!", "(", ")", "," };

            private readonly Token token;
            private readonly string text;
            private int pos;

            public FormulaParser(Token token)
            {
                this.token = token;
                text = token.RuleSyntax;
            }

            public void Parse()
            {
                // Precedence runs from lowest to highest: or, and, comparison, + -, * / %, unary,
                // ^. The whole text must be consumed, so "1 2" throws at the "2".
                parseOr(token.RPNQueue, false, false);
                if (peek() != null)
                    throw error("Unexpected '" + peek() + "'");
            }

            private FormatException error(string message)
            {
                // The position is the character offset reached when the error arose.
                return new FormatException(message + " at position " + pos + " of '" + text + "'");
            }

            private void parseOr(List<TokenItem> rpn, bool inFunction, bool inBranch)
            {
                parseAnd(rpn, inFunction, inBranch);
                while (accept("or", "||"))
                {
                    parseAnd(rpn, inFunction, inBranch);
                    emit(rpn, "or", TokenType.Token_Operator, TokenDataType.Token_DataType_None, inFunction);
                }
            }

            private void parseAnd(List<TokenItem> rpn, bool inFunction, bool inBranch)
            {
                parseComparison(rpn, inFunction, inBranch);
                while (accept("and", "&&"))
                {
                    parseComparison(rpn, inFunction, inBranch);
                    emit(rpn, "and", TokenType.Token_Operator, TokenDataType.Token_DataType_None, inFunction);
                }
            }

            private void parseComparison(List<TokenItem> rpn, bool inFunction, bool inBranch)
            {
                parseAdditive(rpn, inFunction, inBranch);
                string op = peek();
                // Only one comparison is allowed per level. "1 < 2 < 3" throws at the second "<"
                // unless it is parenthesised.
                if (op == "=" || op == "==" || op == "<>" || op == "!=" || op == "<" || op == ">" || op == "<=" || op == ">=")
                {
                    next();
                    parseAdditive(rpn, inFunction, inBranch);
                    // "==" and "!=" are stored as "=" and "<>", the only forms the evaluator
                    // knows.
                    emit(rpn, op == "==" ? "=" : op == "!=" ? "<>" : op, TokenType.Token_Operator, TokenDataType.Token_DataType_None, inFunction);
                }
            }

            private void parseAdditive(List<TokenItem> rpn, bool inFunction, bool inBranch)
            {
                parseMultiplicative(rpn, inFunction, inBranch);
                // These operators are left-associative. For example, 5 - 2 - 1 becomes "5 2 - 1
                // -", which gives 2.
                while (peek() == "+" || peek() == "-")
                {
                    string op = next();
                    parseMultiplicative(rpn, inFunction, inBranch);
                    emit(rpn, op, TokenType.Token_Operator, TokenDataType.Token_DataType_None, inFunction);
                }
            }

            private void parseMultiplicative(List<TokenItem> rpn, bool inFunction, bool inBranch)
            {
                parseUnary(rpn, inFunction, inBranch);
                while (peek() == "*" || peek() == "/" || peek() == "%")
                {
                    string op = next();
                    parseUnary(rpn, inFunction, inBranch);
                    emit(rpn, op, TokenType.Token_Operator, TokenDataType.Token_DataType_None, inFunction);
                }
            }

            private void parseUnary(List<TokenItem> rpn, bool inFunction, bool inBranch)
            {
                // Unary minus binds looser than ^, so -2^2 gives -4. The right side of ^ is parsed
                // as unary, which makes 2^3^2 equal 2^9 = 512 and allows 2^-1.
                string op = accept("-") ? "neg" : accept("not", "!") ? "not" : null;
                if (op != null)
                {
                    parseUnary(rpn, inFunction, inBranch);
                    emit(rpn, op, TokenType.Token_Operator, TokenDataType.Token_DataType_None, inFunction);
                    return;
                }
                parsePrimary(rpn, inFunction, inBranch);
                if (accept("^"))
                {
                    parseUnary(rpn, inFunction, inBranch);
                    emit(rpn, "^", TokenType.Token_Operator, TokenDataType.Token_DataType_None, inFunction);
                }
            }

            private void parsePrimary(List<TokenItem> rpn, bool inFunction, bool inBranch)
            {
                string t = next();
                if (t == null)
                    throw error("Operand expected");
                if (t == "(")
                {
                    parseOr(rpn, inFunction, inBranch);
                    expect(")");
                }
                else if (t.StartsWith("\""))
                    emit(rpn, t.Substring(1, t.Length - 2).Replace("\"\"", "\""), TokenType.Token_Operand, TokenDataType.Token_DataType_String, inFunction);
                else if (char.IsDigit(t[0]) || t[0] == '.')
                    emit(rpn, t, TokenType.Token_Operand, t.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 ? TokenDataType.Token_DataType_Int : TokenDataType.Token_DataType_Double, inFunction);
                else if (t.Equals("true", StringComparison.OrdinalIgnoreCase) || t.Equals("false", StringComparison.OrdinalIgnoreCase))
                    emit(rpn, t.ToLowerInvariant(), TokenType.Token_Operand, TokenDataType.Token_DataType_Boolean, inFunction);
                else if (isIdentifier(t) && peek() == "(")
                {
                    // Function names are lowercased, so the evaluator matches them in any case.
                    next();
                    string name = t.ToLowerInvariant();
                    // Only an iif outside a branch short-circuits, including one inside another
                    // function's arguments. An iif within a branch is an ordinary call that
                    // evaluates all its arguments.
                    if (name == "iif" && !inBranch)
                        parseShortCircuit(rpn, inFunction);
                    else
                        parseFunction(rpn, name, inFunction, inBranch);
                }
                else if (isIdentifier(t))
                {
                    TokenItem item = emit(rpn, t, TokenType.Token_Operand, TokenDataType.Token_DataType_Variable, inFunction);
                    item.variable_obj = token.Variables.Add(new Variable(t));
                }
                else
                    throw error("Unexpected '" + t + "'");
            }

            private void parseFunction(List<TokenItem> rpn, string name, bool inFunction, bool inBranch)
            {
                emit(rpn, name, TokenType.Token_Operand_Function_Start, TokenDataType.Token_DataType_None, inFunction);
                // An empty call such as f() writes only the start and stop items.
                if (!accept(")"))
                {
                    do
                        parseOr(rpn, true, inBranch);
                    while (accept(","));
                    expect(")");
                }
                emit(rpn, name, TokenType.Token_Operand_Function_Stop, TokenDataType.Token_DataType_None, inFunction);
            }

            private void parseShortCircuit(List<TokenItem> rpn, bool inFunction)
            {
                // The iif item is an operand, so the evaluator pushes its single result. Its inner
                // items sit in the ShortCircuit lists, not in rpn.
                TokenItem item = new TokenItem("iif", TokenType.Token_Operand, TokenDataType.Token_DataType_None, inFunction);
                item.ShortCircuit = new IIFShortCircuit(item);
                parseOr(item.ShortCircuit.RPNCondition, true, true);
                expect(",");
                parseOr(item.ShortCircuit.RPNTrue, true, true);
                expect(",");
                parseOr(item.ShortCircuit.RPNFalse, true, true);
                expect(")");
                // The iif item joins TokenItems after its inner items, which emit has already
                // added.
                item.parent = token.TokenItems;
                token.TokenItems.Add(item);
                rpn.Add(item);
            }

            private TokenItem emit(List<TokenItem> rpn, string name, TokenType type, TokenDataType dataType, bool inFunction)
            {
                TokenItem item = new TokenItem(name, type, dataType, inFunction);
                item.parent = token.TokenItems;
                token.TokenItems.Add(item);
                rpn.Add(item);
                return item;
            }

            private static bool isIdentifier(string t)
            {
                // Only called with non-empty text from next(), so t[0] exists.
                return char.IsLetter(t[0]) || t[0] == '_';
            }

            private bool accept(params string[] options)
            {
                string t = peek();
                // Matching ignores case, so "OR", "And" and "NOT" are keywords and cannot be
                // variable names.
                if (t == null || !options.Any(o => o.Equals(t, StringComparison.OrdinalIgnoreCase)))
                    return false;
                next();
                return true;
            }

            private void expect(string t)
            {
                if (!accept(t))
                    throw error("'" + t + "' expected");
            }

            private string peek()
            {
                // Re-reads the next unit and restores the position, so lexing errors such as
                // unterminated text also throw from peek.
                int saved = pos;
                string t = next();
                pos = saved;
                return t;
            }

            /// <summary>
            /// Reads the next lexical unit: a number, a "quoted text", a name or a symbol.
            /// </summary>
            private string next()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                    pos++;
                if (pos >= text.Length)
                    return null;
                int start = pos;
                char c = text[pos];
                // A number starts with a digit, or with "." followed by a digit. A lone "."
                // matches no symbol and throws.
                if (char.IsDigit(c) || (c == '.' && pos + 1 < text.Length && char.IsDigit(text[pos + 1])))
                {
                    while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                        pos++;
                    // An optional exponent with a sign belongs to the number, so "1e-3" is one
                    // unit and not 1e minus 3.
                    if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
                    {
                        pos++;
                        if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
                            pos++;
                        while (pos < text.Length && char.IsDigit(text[pos]))
                            pos++;
                    }
                    return text.Substring(start, pos - start);
                }
                if (c == '"')
                {
                    pos++;
                    // A doubled quote is skipped as an escaped quote, and a single quote ends the
                    // text. For example, "say ""hi""" is one unit.
                    while (pos < text.Length && !(text[pos] == '"' && (pos + 1 >= text.Length || text[pos + 1] != '"')))
                        pos += text[pos] == '"' ? 2 : 1;
                    if (pos >= text.Length)
                        throw error("Unterminated text");
                    pos++;
                    return text.Substring(start, pos - start);
                }
                if (char.IsLetter(c) || c == '_')
                {
                    while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
                        pos++;
                    return text.Substring(start, pos - start);
                }
                // The symbol table is matched ordinally at the current position.
                string symbol = symbols.FirstOrDefault(s => string.CompareOrdinal(text, pos, s, 0, s.Length) == 0);
                if (symbol == null)
                    throw error("Unknown symbol '" + c + "'");
                pos += symbol.Length;
                return symbol;
            }
        }
    }
}

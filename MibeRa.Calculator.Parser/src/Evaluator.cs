using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeRa.Calculator.Parser
{
    /// <summary>
    /// Computes a token's RPN queue. Values are numbers, booleans or text; variables take the
    /// text in their DataExchanger. Numbers are read with a "." first, then in the current
    /// culture, and the result is written with a ".".
    /// </summary>
    public class Evaluator
    {
        /// <summary>
        /// Marks on the stack where a function's arguments begin. It is compared by reference, so
        /// no computed value can match it.
        /// </summary>
        private static readonly object callStart = new object();
        private readonly Token token;

        public Evaluator(Token token)
        {
            this.token = token;
        }

        /// <summary>
        /// Returns false with the reason in error when the formula can't be computed.
        /// </summary>
        public bool Evaluate(ref string result, ref string error)
        {
            try
            {
                if (token == null)
                    throw new InvalidOperationException("No formula");
                result = Convert.ToString(run(token.RPNQueue), CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        private object run(IEnumerable<TokenItem> rpn)
        {
            Stack<object> stack = new Stack<object>();
            foreach (TokenItem item in rpn)
            {
                if (item == null)
                    continue;
                // For an iif item the condition runs first and only the chosen branch is run. Each
                // sub-queue must reduce to exactly one value, and that value fills one stack slot.
                if (item.CanShortCircuit)
                {
                    stack.Push(run(toBool(run(item.ShortCircuit.RPNCondition)) ? item.ShortCircuit.RPNTrue : item.ShortCircuit.RPNFalse));
                    continue;
                }
                switch (item.TokenType)
                {
                    case TokenType.Token_Operand:
                        stack.Push(operand(item));
                        break;
                    case TokenType.Token_Operand_Function_Start:
                        stack.Push(callStart);
                        break;
                    case TokenType.Token_Operand_Function_Stop:
                        List<object> args = new List<object>();
                        // Arguments are inserted at the front to restore their written order.
                        // Nested calls have already replaced their own markers with results, so
                        // the first marker found belongs to this call.
                        while (stack.Count > 0 && stack.Peek() != callStart)
                            args.Insert(0, stack.Pop());
                        if (stack.Count == 0)
                            throw new InvalidOperationException("Function " + item.TokenName + " has no start");
                        stack.Pop();
                        stack.Push(function(item.TokenName.ToLowerInvariant(), args));
                        break;
                    case TokenType.Token_Operator:
                        bool unary = item.TokenName == "neg" || item.TokenName == "not";
                        if (stack.Count < (unary ? 1 : 2))
                            throw new InvalidOperationException("Operator " + item.TokenName + " lacks an operand");
                        object right = stack.Pop();
                        // The right operand is popped before the left one. For example, "5 2 -"
                        // gives 3, not -3.
                        stack.Push(unary ? (item.TokenName == "neg" ? (object)(-toDouble(right)) : !toBool(right)) : binary(item.TokenName, stack.Pop(), right));
                        break;
                }
            }
            // Exactly one value must remain. A marker left on top means a Function_Start had no
            // matching stop.
            if (stack.Count != 1 || stack.Peek() == callStart)
                throw new InvalidOperationException("Malformed formula");
            return stack.Pop();
        }

        private static object operand(TokenItem item)
        {
            switch (item.TokenDataType)
            {
                case TokenDataType.Token_DataType_Variable:
                    string text = item.variable_obj?.DataExchanger?.data_container;
                    if (text == null)
                        throw new InvalidOperationException("Variable " + item.TokenName + " has no value");
                    bool b;
                    double d;
                    if (bool.TryParse(text, out b))
                        return b;
                    if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
                        || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        return d;
                    return text;
                case TokenDataType.Token_DataType_Int:
                case TokenDataType.Token_DataType_Double:
                    return toDouble(item.TokenName);
                case TokenDataType.Token_DataType_Boolean:
                    return bool.Parse(item.TokenName);
                case TokenDataType.Token_DataType_NULL:
                    // A null operand later concatenates and compares as "", and throws in
                    // arithmetic.
                    return null;
                default:
                    return item.TokenName;
            }
        }

        private static object binary(string op, object left, object right)
        {
            switch (op)
            {
                case "+":
                    // "+" concatenates unless both sides are numeric. For example, "a" + 1 gives
                    // "a1". Bools count as numeric, so true + 1 gives 2.
                    if (!isNumber(left) || !isNumber(right))
                        return Convert.ToString(left, CultureInfo.InvariantCulture) + Convert.ToString(right, CultureInfo.InvariantCulture);
                    return toDouble(left) + toDouble(right);
                case "-": return toDouble(left) - toDouble(right);
                case "*": return toDouble(left) * toDouble(right);
                // Double arithmetic does not throw on division by zero. 1/0 gives infinity and 0/0
                // gives NaN.
                case "/": return toDouble(left) / toDouble(right);
                case "%": return toDouble(left) % toDouble(right);
                case "^": return Math.Pow(toDouble(left), toDouble(right));
                case "and": return toBool(left) && toBool(right);
                case "or": return toBool(left) || toBool(right);
            }
            // The comparison is numeric only when both sides are numeric, so "10" > "9" holds.
            // Otherwise it is ordinal and case-sensitive, so "B" < "a".
            int cmp = isNumber(left) && isNumber(right)
                ? toDouble(left).CompareTo(toDouble(right))
                : string.CompareOrdinal(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture));
            switch (op)
            {
                case "=": return cmp == 0;
                case "<>": return cmp != 0;
                case "<": return cmp < 0;
                case ">": return cmp > 0;
                case "<=": return cmp <= 0;
                case ">=": return cmp >= 0;
            }
            throw new InvalidOperationException("Unknown operator " + op);
        }

        private static object function(string name, List<object> args)
        {
            // Every argument except iif's is converted up front, so a non-numeric argument throws
            // before the argument count is checked.
            double[] n = name == "iif" ? null : args.Select(toDouble).ToArray();
            switch (name)
            {
                case "iif":
                    // An iif reaching here has already had all three arguments evaluated. Only the
                    // chosen one is returned.
                    if (args.Count == 3)
                        return toBool(args[0]) ? args[1] : args[2];
                    break;
                case "abs": if (n.Length == 1) return Math.Abs(n[0]); break;
                case "sqrt": if (n.Length == 1) return Math.Sqrt(n[0]); break;
                case "exp": if (n.Length == 1) return Math.Exp(n[0]); break;
                case "floor": if (n.Length == 1) return Math.Floor(n[0]); break;
                case "ceiling": if (n.Length == 1) return Math.Ceiling(n[0]); break;
                case "pow": if (n.Length == 2) return Math.Pow(n[0], n[1]); break;
                case "log":
                    if (n.Length == 1) return Math.Log(n[0]);
                    // The second argument is the base. For example, log(8, 2) gives 3.
                    if (n.Length == 2) return Math.Log(n[0], n[1]);
                    break;
                case "round":
                    if (n.Length == 1) return Math.Round(n[0]);
                    // The digit count is truncated to an int. Math.Round rounds midpoints to even,
                    // so round(2.5) gives 2.
                    if (n.Length == 2) return Math.Round(n[0], (int)n[1]);
                    break;
                case "min": if (n.Length > 0) return n.Min(); break;
                case "max": if (n.Length > 0) return n.Max(); break;
                default: throw new InvalidOperationException("Unknown function " + name);
            }
            throw new InvalidOperationException("Wrong number of arguments for " + name);
        }

        private static bool isNumber(object value)
        {
            double d;
            // Bools count as numbers. Strings count only in the invariant format, with a ".".
            return value is double || value is bool
                || (value is string && double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out d));
        }

        private static double toDouble(object value)
        {
            if (value is double)
                return (double)value;
            if (value is bool)
                return (bool)value ? 1 : 0;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            double d;
            // The invariant culture is tried first, then the current one. Convert.ToString of null
            // gives "", which throws here.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                return d;
            throw new InvalidOperationException("'" + text + "' is not a number");
        }

        private static bool toBool(object value)
        {
            bool b;
            if (value is bool)
                return (bool)value;
            if (value is string && bool.TryParse((string)value, out b))
                return b;
            // Any value other than a bool or "true"/"false" text is true when its number is
            // non-zero. Non-numeric text throws.
            return toDouble(value) != 0;
        }
    }
}

using System;
using System.Linq;
using MibeRa.Calculator.Parser;
using Xunit;

namespace LogicCalculatorNodes.Tests
{
    /// <summary>
    /// The formula parser and evaluator that the expression blocks use.
    /// </summary>
    public class ParserTests
    {
        /// <summary>
        /// values come in name/value pairs. Each value is bound to the variable of that name, and
        /// the evaluation must succeed.
        /// </summary>
        private static string Run(Token token, params string[] values)
        {
            for (int i = 0; i < values.Length; i += 2)
                token.Variables.First(v => v.VariableName == values[i]).DataExchanger = new DataExchanger { data_container = values[i + 1] };
            string result = "", error = "";
            Assert.True(new Evaluator(token).Evaluate(ref result, ref error), error);
            return result;
        }

        /// <summary>
        /// Worked values: 1 + 2*9 = 19, because ^ binds tighter than *. -3*2 + 1 = -5. 2 + 2.57 =
        /// 4.57. max(1, 5, 3) + 2 = 7. A doubled quote inside a string stands for one quote.
        /// </summary>
        [Theory]
        [InlineData("1 + 2 * 3 ^ 2", "19")]
        [InlineData("-(1 + 2) * 2 - -1", "-5")]
        [InlineData("10 % 4 + round(2.567, 2)", "4.57")]
        [InlineData("max(1, min(7, 5), 3) + abs(-2)", "7")]
        [InlineData("1 < 2 and not (2 >= 3) or false", "True")]
        [InlineData("\"on\" + \"\"\"x\"\"\"", "on\"x\"")]
        public void FormulasFollowPrecedenceAndFunctions(string formula, string expected)
        {
            Assert.Equal(expected, Run(new Token(formula)));
        }

        [Fact]
        public void VariablesShareOneEntryAndConditionalsEvaluateOneBranch()
        {
            // With a = 2.5: 2.5 > 1, so the first iif gives 5, and a = a adds 1, giving 6. Each
            // variable is listed once, in order of first use.
            Token token = new Token("iif(a > 1, a * 2, b) + iif(a = a, 1, 0)");
            Assert.Equal(new[] { "a", "b" }, token.Variables.Select(v => v.VariableName).ToArray());
            Assert.True(token.RPNQueue[0].CanShortCircuit);
            // b has no value, but its branch is not taken.
            Assert.Equal("6", Run(token, "a", "2.5"));

            string result = "", error = "";
            // With a = 0 the false branch runs. b has no value there, so the evaluation fails and
            // the error names b.
            token.Variables[0].DataExchanger.data_container = "0";
            Assert.False(new Evaluator(token).Evaluate(ref result, ref error));
            Assert.Contains("b", error);
        }

        [Fact]
        public void CloneKeepsTheFormulaWithItsOwnVariables()
        {
            Token token = new Token("x * 3");
            // Clone must carry over the binding while giving the copy its own variable objects. 4
            // * 3 = 12.
            token.Variables[0].VariableObject = "bound";
            Token copy = token.Clone();
            Assert.NotSame(token.Variables[0], copy.Variables[0]);
            Assert.Equal("bound", copy.Variables[0].VariableObject);
            Assert.Equal("x * 3", copy.RuleSyntax);
            Assert.Equal("12", Run(copy, "x", "4"));
        }

        [Theory]
        [InlineData("1 +")]
        [InlineData("(1 + 2")]
        [InlineData("2 $ 3")]
        [InlineData("\"open")]
        public void BadFormulasAreRefused(string formula)
        {
            // Syntax errors throw when the Token is built, not during evaluation.
            Assert.Throws<FormatException>(() => new Token(formula));
        }

        [Fact]
        public void UnknownFunctionsAndWrongArgumentsFailTheEvaluation()
        {
            // These parse but fail during evaluation, returning false with a non-empty error.
            foreach (string formula in new[] { "foo(1)", "round(1, 2, 3)", "\"a\" * 2" })
            {
                string result = "", error = "";
                Assert.False(new Evaluator(new Token(formula)).Evaluate(ref result, ref error));
                Assert.NotEqual("", error);
            }
        }
    }
}

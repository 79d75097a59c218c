/*
 * Checks that CSharpScriptCompiler.Compile returns true for a script that uses only System.Math,
 * and a CompilerErrorCollection for one that calls System.IO.File, even when that name is written
 * with spaces around each dot.
 */
using System.CodeDom.Compiler;
using NetworkModel.Nodes.Scripting.CSharp;
using Xunit;

namespace NetworkModel.Tests
{
    /// <summary>
    /// Scripts built in the logic editor's script window.
    /// </summary>
    public class ScriptCompilerTests
    {
        [Fact]
        public void ScriptCallingFilesIsRefusedHoweverTheNameIsWritten()
        {
            var compiler = new CSharpScriptCompiler();
            Assert.Equal(true, compiler.Compile(new ScriptFile { ScriptContent = "public class Class1 { public static double MainMethod(double a) { return System.Math.Abs(a); } }" }));
            // The spaced form is still valid C# for the same member, so a compiler that only
            // matched the name as text would miss it.
            Assert.IsType<CompilerErrorCollection>(compiler.Compile(new ScriptFile { ScriptContent = "public class Class1 { public static double MainMethod(double a) { return System . IO . File . Exists(\"none\") ? 0 : a; } }" }));
        }
    }
}

/*
 * Compiles C# source to a temporary DLL, loads a scheme whose script block has its gate fed by g
 * and its input fed by x, and points the block at Demo/Calc/MainMethod in that DLL before Prepare.
 * One test shows the method runs only once the gate is open. Two others show that a script naming
 * file types, whether in a field or in its body, produces no output even with the gate open.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using LogicCalculator;
using LogicCalculator.Nodes.Scripting;
using Microsoft.CSharp;
using Xunit;

namespace LogicCalculatorNodes.Tests
{
    /// <summary>
    /// Script blocks run a compiled MainMethod behind their gate, unless the validator refuses it.
    /// </summary>
    public class ScriptingTests
    {
        private static LogicNetwork LoadWithScript(string source)
        {
            // A fresh name for each compile keeps the tests from overwriting one another's DLL.
            string dll = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
            // The assembly is written to disk because the script block is given the file path.
            CompilerParameters options = new CompilerParameters { OutputAssembly = dll, GenerateInMemory = false };
            options.ReferencedAssemblies.Add("System.dll");
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            // A compile error fails the test here, before any scheme is loaded.
            Assert.False(results.Errors.HasErrors);

            LogicNetwork network = new LogicNetwork();
            network.LoadSchemeXml("<Document><Nodes><Input.KNXinput GUID='g' val_type='0'/><Input.KNXinput GUID='x' val_type='7'/>"
                + "<Scripting.ScriptingNode GUID='s' main_method_path='Demo/Calc/MainMethod'><Inputs><Input index='0'/></Inputs><Outputs><Output index='0'/></Outputs></Scripting.ScriptingNode>"
                + "</Nodes><Connections><Connection SourceNode='g' SourceIndex='0' DestNode='s' DestIndex='0' DestIsGate='1'/>"
                + "<Connection SourceNode='x' SourceIndex='0' DestNode='s' DestIndex='0'/></Connections></Document>", false);
            ((ScriptingNode)network.NodeCollection["s"]).UpdateCurrentScriptEntryAssemblyPath(dll, "Demo/Calc/MainMethod");
            network.engine.Prepare(DateTime.Now);
            return network;
        }

        [Fact]
        public void ScriptRunsWhileTheGateIsOpen()
        {
            LogicNetwork network = LoadWithScript("namespace Demo { public class Calc { public double MainMethod(double a) { return a * 3; } } }");
            var output = network.NodeCollection["s"].outputConnectors[0];
            network.NodeCollection["x"].outputConnectors[0].forceDataFromSym(2.0);
            // With the gate still closed, the script does not run and the output stays null.
            Assert.Null(output.data);

            network.NodeCollection["g"].outputConnectors[0].forceDataFromSym(true);
            // x is forced again after the gate opens, so the script runs with it: 2.0 * 3 = 6.0.
            network.NodeCollection["x"].outputConnectors[0].forceDataFromSym(2.0);
            Assert.Equal(6.0, output.data);
        }

        [Fact]
        public void ScriptTouchingFilesIsBlocked()
        {
            // MainMethod itself never touches files; only the FileInfo field refers to one, and
            // the output still stays null.
            LogicNetwork network = LoadWithScript("namespace Demo { public class Calc { public System.IO.FileInfo Info; public double MainMethod(double a) { return a; } } }");
            network.NodeCollection["g"].outputConnectors[0].forceDataFromSym(true);
            network.NodeCollection["x"].outputConnectors[0].forceDataFromSym(2.0);
            Assert.Null(network.NodeCollection["s"].outputConnectors[0].data);
        }

        [Fact]
        public void ScriptCallingFilesInItsBodyIsBlocked()
        {
            LogicNetwork network = LoadWithScript("namespace Demo { public class Calc { public double MainMethod(double a) { return System.IO.File.Exists(\"none\") ? 0 : a; } } }");
            network.NodeCollection["g"].outputConnectors[0].forceDataFromSym(true);
            network.NodeCollection["x"].outputConnectors[0].forceDataFromSym(2.0);
            Assert.Null(network.NodeCollection["s"].outputConnectors[0].data);
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AlvoNo;
using commComponents;
using NetworkModel.Nodes.Input;
using Xunit;

namespace AlvoNo.Tests
{
    /// <summary>
    /// A logic scheme driven the way the system's logic module generates a project for the server.
    /// </summary>
    public class LogicSchemeTests
    {
        /// <summary>
        /// MainMethod returns twice the absolute value, so the later call with -3.0 must give 6.0.
        /// </summary>
        private const string Script = "using System;\npublic class Class1\n{\n    public static double MainMethod(double a)\n    {\n        return Math.Abs(a) * 2;\n    }\n}\n";

        private static LogicScheme Load(out string path)
        {
            path = Path.GetTempFileName();
            // Two KNX inputs on distinct group addresses (val_type 7 and 0) plus one scripting
            // node, with no connections.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Document><Nodes>"
                + "<Input.KNXinput GUID='" + Guid.NewGuid() + "' X='10' Y='10' val_type='7' KNX_input='1/2/3' />"
                + "<Input.KNXinput GUID='" + Guid.NewGuid() + "' X='10' Y='90' val_type='0' KNX_input='1/2/4' />"
                + "<Scripting.ScriptingNode GUID='" + Guid.NewGuid() + "' X='200' Y='10'><![CDATA[" + Script + "]]></Scripting.ScriptingNode>"
                + "</Nodes><Connections /></Document>");
            var scheme = new LogicScheme();
            Form owner = null;
            scheme.initializeNetworkWithXml(path, ref owner);
            return scheme;
        }

        [Fact]
        public void SchemeGivesCommunicationObjectsScriptsAndServerFile()
        {
            LogicScheme scheme = Load(out string path);
            Assert.Equal(3, scheme.network.Nodes.Count);

            var uses = new List<string>();
            // The using directives of the scripts are collected into uses and kept out of the
            // returned body; index 0 makes the namespace LogScheme0 that the type lookup below
            // relies on.
            string script = scheme.MergeScriptsContent(0, ref uses);
            Assert.Contains("class Class1", script);
            string dll = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
            // Trimmed and de-duplicated, each using directive is placed once ahead of the merged
            // scripts.
            Assert.True(LogicScheme.TryBuildScriptForServer(string.Join(Environment.NewLine, uses.Select(u => u.Trim()).Distinct()) + Environment.NewLine + script, dll));
            MethodInfo main = Assembly.Load(File.ReadAllBytes(dll)).GetType("LogScheme0.Class1").GetMethod("MainMethod");
            Assert.Equal(6.0, main.Invoke(null, new object[] { -3.0 }));

            var document = new XmlDocument();
            XmlElement objects = document.CreateElement("Objects");
            document.AppendChild(objects);
            var commObjects = new ArrayList();
            var etsGroups = new Hashtable();
            // Fills the XML, the list of objects and the group table in one pass.
            Assert.True(scheme.generateCommunicationObj(objects, commObjects, etsGroups));
            // Each input gets the object of its value type's size: a 2-byte float and a bit.
            Assert.Equal(new[] { CommunicationObject.ObjFunctionType.logic_2byte, CommunicationObject.ObjFunctionType.logic_bit },
                scheme.network_inputs.Cast<KnxInputViewModel>().Select(i => i.knx_group_comm_obj._funct_type).ToArray());
            // The list holds the same instance the input keeps, not a copy.
            Assert.Same(commObjects[0], ((KnxInputViewModel)scheme.network_inputs[0]).knx_group_comm_obj);
            // One group per distinct address, 1/2/3 and 1/2/4.
            Assert.Equal(2, etsGroups.Count);

            scheme.saveXmlForServer(path + "_s");
            var saved = new XmlDocument();
            saved.Load(path + "_s");
            // The first input's object is number 0 in the exported file.
            Assert.Equal("0", saved.SelectSingleNode("//Input.KNXinput/@comm_obj_id").Value);
            // The path is namespace/class/method, as the type was found above.
            Assert.Equal("LogScheme0/Class1/MainMethod", saved.SelectSingleNode("//Scripting.ScriptingNode/@main_method_path").Value);
        }

        /// <summary>
        /// The logic editor's handlers of the network view's connection events, raised as a drag from an
        /// output to an input raises them; the sheet saved and exported for the server runs in the engine.
        /// </summary>
        [Fact]
        public void WireDraggedFromAnOutputToAnInputIsSavedAndRunsOnTheServer()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Document><Nodes /><Connections /></Document>");
            var scheme = new LogicScheme();
            scheme.reset();
            var editor = new LogicModule.MainWindowViewModel();
            Form owner = null;
            // The editor loads into the scheme's own network, so nodes made here are the ones the
            // scheme later exports for the server.
            editor.loadSchemeXml(path, scheme.network, ref owner);
            editor.Network.createNewNode("Logic.NotNode", 10, 20, ref owner);
            editor.Network.createNewNode("Logic.NotNode", 200, 20, ref owner);
            var output = editor.Network.Nodes[0].OutputConnectors[0];
            var input = editor.Network.Nodes[1].InputConnectors[0];

            var drag = new NetworkUI.ConnectionDragEventArgs { ConnectorDraggedOut = output, DragPoint = new System.Windows.Point(60, 30) };
            editor.ConnectionDragStarted(null, drag);
            // The connection created when the drag started is handed back to each later handler.
            var over = new NetworkUI.QueryConnectionFeedbackEventArgs { ConnectorDraggedOut = output, Connection = drag.Connection, DraggedOverConnector = input };
            editor.QueryConnectionFeedback(null, over);
            Assert.True(over.ConnectionOk);
            // The drag point ends near the second node, placed at x 200.
            editor.ConnectionDragging(null, new NetworkUI.ConnectionDragEventArgs { ConnectorDraggedOut = output, Connection = drag.Connection, DragPoint = new System.Windows.Point(190, 30) });
            // Completing over the input makes the temporary connection permanent.
            editor.ConnectionDragCompleted(null, new NetworkUI.ConnectionDragCompletedEventArgs { ConnectorDraggedOut = output, Connection = drag.Connection, ConnectorDraggedOver = input });

            // A second wire onto the linked input is refused, and its temporary connection goes.
            var second = new NetworkUI.ConnectionDragEventArgs { ConnectorDraggedOut = output };
            editor.ConnectionDragStarted(null, second);
            over = new NetworkUI.QueryConnectionFeedbackEventArgs { ConnectorDraggedOut = output, Connection = second.Connection, DraggedOverConnector = input };
            editor.QueryConnectionFeedback(null, over);
            Assert.False(over.ConnectionOk);
            editor.ConnectionDragCompleted(null, new NetworkUI.ConnectionDragCompletedEventArgs { ConnectorDraggedOut = output, Connection = second.Connection, ConnectorDraggedOver = input });
            Assert.Same(drag.Connection, Assert.Single(editor.Network.Connections));

            editor.saveSchemeXml();
            var saved = new LogicScheme();
            // Reloading from disk shows the wire was written to the file, not only kept in memory.
            saved.initializeNetworkWithXml(path, ref owner);
            Assert.Same(saved.network.Nodes[1], Assert.Single(saved.network.Connections).DestConnector.ParentNode);

            scheme.saveXmlForServer(path + "_s");
            var engine = new LogicCalculator.LogicNetwork();
            engine.LoadSchemeXml(path + "_s", true);
            // Two NOT gates in series: forcing true gives false after the first and true after the
            // second.
            engine.NodeCollection[editor.Network.Nodes[0].Guid.ToString()].inputConnectors.Values.First().forceDataFromSym(true);
            Assert.Equal(true, engine.NodeCollection[editor.Network.Nodes[1].Guid.ToString()].outputConnectors[0].data);
        }

        [Fact]
        public void ScriptThatDoesNotCompileIsRefused()
        {
            // The parameter list is cut off, so compilation must fail.
            Assert.False(LogicScheme.TryBuildScriptForServer("namespace LogScheme0 { public class Class1 { int MainMethod( } }", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll")));
        }
    }
}

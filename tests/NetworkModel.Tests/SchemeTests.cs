/*
 * Builds logic schemes in temporary XML files through NetworkViewModel, adding blocks and wires
 * the way the logic editor does, then saves, reloads, runs or simulates them and checks what comes
 * out. NewScheme loads a document with empty Nodes and Connections lists and adds two NotNode
 * blocks, which become Nodes[0] and Nodes[1]. Link wires the first output of one block to the
 * first input of another, both in the view model and in the core library. Both helpers load a file
 * before adding blocks. AddCommand puts a one-parameter command description into the static
 * commonDefs.commandDescs, which every test in the run shares.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using LogicCalculator;
using Xunit;

namespace NetworkModel.Tests
{
    /// <summary>
    /// Schemes edited through the view models as the logic editor drives them.
    /// </summary>
    public class SchemeTests
    {
        /// <summary>
        /// The new scheme holds two NotNode blocks, Nodes[0] at (10, 20) and Nodes[1] at (200, 20);
        /// path returns the file so a test can save back over it.
        /// </summary>
        private static NetworkViewModel NewScheme(out string path)
        {
            path = Path.GetTempFileName();
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Document><Nodes /><Connections /></Document>");
            var network = new NetworkViewModel();
            // owner starts null and is passed by reference to each load and create call; no test
            // reads it back.
            Form owner = null;
            network.initFromXml(path, ref owner);
            network.createNewNode("Logic.NotNode", 10, 20, ref owner);
            network.createNewNode("Logic.NotNode", 200, 20, ref owner);
            return network;
        }

        /// <summary>Links an output to an input the way the editor completes a dragged wire.</summary>
        private static void Link(NetworkViewModel network, NodeViewModel from, NodeViewModel to)
        {
            // The connection joins Connections with only its source set and gets its destination
            // afterwards, in the order a dragged wire gets its two ends.
            var connection = new ConnectionViewModel { SourceConnector = from.OutputConnectors[0] };
            network.Connections.Add(connection);
            connection.DestConnector = to.InputConnectors[0];
            // Links the same two connectors in the core library, whose side the matrix and
            // simulation tests read back through refCoreNode and refCoreConnector.
            network.createLinkInCoreLibrary(connection.SourceConnector, connection.DestConnector);
            // Subscribed last, so that a later NullConnection on this wire, as the matrix test
            // calls, reaches the network's handler.
            connection.ConnectionNulled += network.OnConnectionNulled;
        }

        [Fact]
        public void LinkedBlocksAreSavedForTheServerAndRunInTheEngine()
        {
            NetworkViewModel network = NewScheme(out string path);
            Assert.Equal(2, network.Nodes.Count);
            Link(network, network.Nodes[0], network.Nodes[1]);
            Assert.True(network.XmlEdited);

            // The server copy goes to a second file beside the scheme, named after it with "_s"
            // added.
            string serverPath = path + "_s";
            network.commitChangesForServer(serverPath);

            var reloaded = new NetworkViewModel();
            Form owner = null;
            reloaded.initFromXml(serverPath, ref owner);
            Assert.Equal(2, reloaded.Nodes.Count);
            Assert.Single(reloaded.Connections);
            Assert.False(reloaded.XmlEdited);

            var engine = new LogicNetwork();
            engine.LoadSchemeXml(serverPath, true);
            // The engine keys its nodes by the view model's Guid in string form, so the same two
            // blocks are found on both sides.
            var first = engine.NodeCollection[network.Nodes[0].Guid.ToString()];
            var second = engine.NodeCollection[network.Nodes[1].Guid.ToString()];
            // Forcing true into the first NOT gives false on its output; the wire carries that
            // into the second NOT, whose output therefore reads true.
            first.inputConnectors.Values.First().forceDataFromSym(true);
            Assert.Equal(true, second.outputConnectors[0].data);
        }

        [Fact]
        public void SchemeWithoutConnectionsLoadsAndSavesItsNewLinks()
        {
            string path = Path.GetTempFileName();
            // The document has no Connections element at all, unlike the one NewScheme writes.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Document><Nodes /></Document>");
            var network = new NetworkViewModel();
            Form owner = null;
            network.initFromXml(path, ref owner);
            network.createNewNode("Logic.NotNode", 10, 20, ref owner);
            network.createNewNode("Logic.NotNode", 200, 20, ref owner);
            Link(network, network.Nodes[0], network.Nodes[1]);
            // Saves over the same file that was loaded, so the reload reads the new links back
            // from it.
            network.commitChanges(path, true);

            var reloaded = new NetworkViewModel();
            reloaded.initFromXml(path, ref owner);
            Assert.Equal(2, reloaded.Nodes.Count);
            Assert.Single(reloaded.Connections);
        }

        [Fact]
        public void CommandBlockCreatedInTheEditorIsListed()
        {
            NetworkViewModel network = NewScheme(out _);
            Form owner = null;
            // The command block is the third node added, so it sits at index 2.
            network.createNewNode("Output.Command", 10, 200, ref owner);
            Assert.Equal(3, network.Nodes.Count);
            Assert.IsType<Nodes.Output.CommandViewModel>(network.Nodes[2]);
        }

        /// <summary>Adds a command block set to a one-parameter command of the system.</summary>
        private static Nodes.Output.CommandViewModel AddCommand(NetworkViewModel network)
        {
            Form owner = null;
            network.createNewNode("Output.Command", 10, 200, ref owner);
            var command = (Nodes.Output.CommandViewModel)network.Nodes[network.Nodes.Count - 1];
            // The descriptions are static and shared by every test in the run, so the dictionary
            // is made only if no earlier code made it.
            if (commonDefs.commandDescs == null)
                commonDefs.commandDescs = new Utils.OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>();
            // Only one parameter name and one format are given, so the command has a single
            // parameter, which the test below reaches as _commandParameters[0].
            var dim = new GenericCommandDesc("dim", "Dim", 1, new[] { "level" }, new[] { "{0}" }, "Lamp", 1, null, 7);
            // Stored under dim.id with an inner key of 7, the same number as the description's
            // last constructor argument.
            commonDefs.commandDescs[dim.id] = new Dictionary<int, GenericCommandDesc> { { 7, dim } };
            command.command = dim;
            return command;
        }

        [Fact]
        public void ClearedCommandDropsItsParameterInputs()
        {
            NetworkViewModel network = NewScheme(out _);
            var command = AddCommand(network);
            // The parameter is marked as an input before Link, which wires into the command's
            // InputConnectors[0].
            command._commandParameters[0].is_input = true;
            Link(network, network.Nodes[0], command);

            // The command is cleared while a wire still reaches its parameter input.
            command.command = null;
            Assert.Empty(command.InputConnectors);
        }

        [Fact]
        public void ClearedCommandStaysClearedWhenTheSchemeIsReopened()
        {
            NetworkViewModel network = NewScheme(out string path);
            // The cleared command is saved at index 2, after NewScheme's two NOT blocks.
            AddCommand(network).command = null;
            network.commitChanges(path, true);

            var reloaded = new NetworkViewModel();
            Form owner = null;
            reloaded.initFromXml(path, ref owner);
            Assert.Null(((Nodes.Output.CommandViewModel)reloaded.Nodes[2]).command);
        }

        [Fact]
        public void MatrixWireRemovedAfterATypeSwitchIsUnlinked()
        {
            NetworkViewModel network = NewScheme(out _);
            Form owner = null;
            // The matrix block becomes Nodes[2] and is the wire's source, feeding the first NOT
            // block.
            network.createNewNode("Logic.LogicMatrixNode", 10, 200, ref owner);
            NodeViewModel matrix = network.Nodes[2];
            Link(network, matrix, network.Nodes[0]);
            // data_type is set through reflection after the wire exists, so the wire being removed
            // was made under the block's previous type.
            matrix.GetType().GetProperty("data_type").SetValue(matrix, SysLogValueType.Int_1byte);

            // Connections[0] is the only wire in this scheme.
            network.Connections[0].NullConnection();
            Assert.Empty(matrix.refCoreNode.outputConnectors[0].connectedPorts);
        }

        [Fact]
        public void ValueTypedWhileSimulatingReachesTheLinkedBlock()
        {
            NetworkViewModel network = NewScheme(out _);
            Link(network, network.Nodes[0], network.Nodes[1]);
            // The flag is reset in finally, so a failed assertion does not leave the network
            // simulating.
            network.isSimulating = true;
            try
            {
                // Typing "1" into the first NOT gives false on its output, and the second NOT, fed
                // through the wire, outputs true.
                Assert.True(network.Nodes[0].InputConnectors[0].TrySetValueString("1"));
                Assert.Equal(false, network.Nodes[0].OutputConnectors[0].refCoreConnector.data);
                Assert.Equal(true, network.Nodes[1].OutputConnectors[0].refCoreConnector.data);
            }
            finally
            {
                network.isSimulating = false;
            }
        }
    }
}

/*
 * Loads schemes written as XML strings into LogicNetwork and checks block outputs while values are
 * forced into inputs and the engine is prepared and ticked. Most tests follow the same order:
 * Load, engine.Prepare, forceDataFromSym on input connectors, Tick at chosen times where needed,
 * then assert through Out. Two tests replace static LogicNetwork hooks, for storage and for KNX
 * sending, and set them back to null afterwards, because every network shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LogicCalculator;
using LogicCalculator.Nodes.Timer;
using Xunit;

namespace LogicCalculatorNodes.Tests
{
    /// <summary>
    /// Schemes written as the editor saves them, loaded by the engine and run tick by tick.
    /// </summary>
    public class SchemeTests
    {
        /// <summary>
        /// Two inputs and one output are enough for the adder, the AND and the on-off delay of the
        /// shared scheme.
        /// </summary>
        private const string Ports = "<Inputs><Input index='0'/><Input index='1'/></Inputs><Outputs><Output index='0'/></Outputs>";

        private static string Link(string src, int srcIndex, string dst, int dstIndex, bool gate = false)
        {
            // DestIsGate is written as 1 or 0; with 1 the link drives the destination block's
            // gate, as the gate test uses.
            return string.Format("<Connection SourceNode='{0}' SourceIndex='{1}' DestNode='{2}' DestIndex='{3}' DestIsGate='{4}'/>", src, srcIndex, dst, dstIndex, gate ? 1 : 0);
        }

        /// <summary>
        /// Holds two separate chains: n1 and n2 feed the adder, and k1 and k2 feed an AND whose
        /// output passes through the on-off delay; the Comment element is not linked.
        /// </summary>
        private static readonly string Scheme =
            "<Document><Nodes>"
            + "<Input.Number GUID='n1' value='2'/>"
            + "<Input.Number GUID='n2' value='3.5'/>"
            + "<Math.AddNode GUID='add'>" + Ports + "</Math.AddNode>"
            + "<Input.KNXinput GUID='k1' val_type='0' startup_val='3'/>"
            + "<Input.KNXinput GUID='k2' val_type='0' startup_val='0'/>"
            + "<Logic.AndNode GUID='and'>" + Ports + "</Logic.AndNode>"
            + "<Timer.OnOffDelay GUID='delay' on_delay='1' on_delay_uom='1' off_delay='0'>" + Ports + "</Timer.OnOffDelay>"
            + "<Comment.Comment GUID='note'/>"
            + "</Nodes><Connections>"
            + Link("n1", 0, "add", 0) + Link("n2", 0, "add", 1)
            + Link("k1", 0, "and", 0) + Link("k2", 0, "and", 1) + Link("and", 0, "delay", 0)
            + "</Connections></Document>";

        private static LogicNetwork Load(string xml)
        {
            LogicNetwork network = new LogicNetwork();
            network.LoadSchemeXml(xml, false);
            return network;
        }

        private static object Out(LogicNetwork network, string guid)
        {
            // Returns the raw object on output 0, which stays null until the block has produced a
            // value.
            return network.NodeCollection[guid].outputConnectors[0].data;
        }

        [Fact]
        public void SchemeRunsTickByTick()
        {
            LogicNetwork network = Load(Scheme);
            // There are eight node elements but seven blocks, because the Comment element does not
            // end up in NodeCollection.
            Assert.Equal(7, network.NodeCollection.Count);
            DateTime start = DateTime.Now;
            // Prepare computes the start values: 2 + 3.5 gives 5.5, and the AND is false while k2
            // holds startup_val 0.
            network.engine.Prepare(start);

            Assert.Equal(5.5, (double)Out(network, "add"), 6);
            Assert.Equal(false, Out(network, "and"));

            // Forcing a value recalculates the blocks after it at once, with no tick.
            network.NodeCollection["k2"].outputConnectors[0].forceDataFromSym(true);
            Assert.Equal(true, Out(network, "and"));
            // A tick at the moment the AND rose leaves the delay false; a tick two seconds later
            // is past the on delay and sets it.
            network.engine.Tick(start);
            Assert.Equal(false, Out(network, "delay"));
            network.engine.Tick(start.AddSeconds(2));
            Assert.Equal(true, Out(network, "delay"));

            // Off delay 0 switches at once.
            network.NodeCollection["k1"].outputConnectors[0].forceDataFromSym(false);
            Assert.Equal(false, Out(network, "delay"));
        }

        [Fact]
        public void SimulationTicksOnItsOwnUntilStopped()
        {
            // Gives the delay an on_delay of 50 in uom 0, and gives k2 the same startup_val as k1,
            // so the AND is true from the start and only the simulation's own ticks can switch the
            // delay on.
            LogicNetwork network = Load(Scheme.Replace("on_delay='1' on_delay_uom='1'", "on_delay='50' on_delay_uom='0'").Replace("startup_val='0'", "startup_val='3'"));
            network.setSimulationStatus(LogicCalculator.Simulation.SimEngine.SimEngineStatus.GUI);
            try
            {
                DateTime end = DateTime.Now.AddSeconds(5);
                // Polls every 20 ms for up to five seconds; true.Equals also copes with an output
                // that is still null.
                while (!true.Equals(Out(network, "delay")) && DateTime.Now < end)
                    System.Threading.Thread.Sleep(20);
                Assert.Equal(true, Out(network, "delay"));
            }
            finally
            {
                // The simulation is stopped in finally, so it cannot keep ticking after a failed
                // assertion.
                network.setSimulationStatus(LogicCalculator.Simulation.SimEngine.SimEngineStatus.STOPPED);
            }
            Assert.Equal(LogicCalculator.Simulation.SimEngine.SimEngineStatus.STOPPED, network.engine.status);
        }

        [Fact]
        public void ClosedGateHoldsTheBlockAndOpeningRecalculates()
        {
            // Adds a gate with recalculate_node set to the adder, a new input g after n1, and a
            // gate link from g; g has no startup_val.
            string xml = Scheme.Replace("<Math.AddNode GUID='add'>" + Ports,
                    "<Math.AddNode GUID='add'>" + Ports + "<Gate recalculate_node='1'/>")
                .Replace("<Input.Number GUID='n1' value='2'/>", "<Input.Number GUID='n1' value='2'/><Input.KNXinput GUID='g' val_type='0'/>")
                .Replace("</Connections>", Link("g", 0, "add", 0, true) + "</Connections>");
            LogicNetwork network = Load(xml);
            network.engine.Prepare(DateTime.Now);
            // With the gate closed, Prepare leaves the sum uncomputed and the output null.
            Assert.Null(Out(network, "add"));

            network.NodeCollection["g"].outputConnectors[0].forceDataFromSym(true);
            // Opening the gate makes the block recalculate from inputs it already had, with no new
            // value on n1 or n2.
            Assert.Equal(5.5, (double)Out(network, "add"), 6);
        }

        [Fact]
        public void SavedSchemeReloadsWithItsSettings()
        {
            XmlDocument doc = new XmlDocument();
            // doc is a separate parse of the scheme; the settings changed on the network are
            // written into it, and Scheme itself stays unchanged.
            doc.LoadXml(Scheme);
            LogicNetwork network = Load(Scheme);
            OnOffDelay delay = (OnOffDelay)network.NodeCollection["delay"];
            delay.on_delay = 0;
            delay.gateEnabled = true;
            ((LogicInputConnector)delay.inputConnectors[0]).inverted = true;
            network.NodeCollection["and"].label = "both";
            // Each element is matched to its block by GUID; the Comment element has no block and
            // keeps its loaded form.
            foreach (XmlElement elem in doc.DocumentElement["Nodes"].ChildNodes)
            {
                GenericNode node;
                XmlElement el = elem;
                if (network.NodeCollection.TryGetValue(elem.GetAttribute("GUID"), out node))
                    node.saveXmlNode(ref el);
            }

            // Reloading from the updated copy shows that saveXmlNode wrote each changed setting
            // and the loader read it back.
            LogicNetwork reloaded = Load(doc.OuterXml);
            OnOffDelay delay2 = (OnOffDelay)reloaded.NodeCollection["delay"];
            Assert.Equal(0, delay2.on_delay);
            Assert.True(delay2.gateEnabled);
            Assert.True(((LogicInputConnector)delay2.inputConnectors[0]).inverted);
            Assert.Equal("both", reloaded.NodeCollection["and"].label);
            Assert.Equal(2, reloaded.NodeCollection["add"].num_of_inputs);

            // The links still stand: the sum is computed again.
            reloaded.engine.Prepare(DateTime.Now);
            Assert.Equal(5.5, (double)Out(reloaded, "add"), 6);
        }

        [Fact]
        public void CounterCountsEdgesAndSurvivesARestart()
        {
            Dictionary<string, string> store = new Dictionary<string, string>();
            // The static storage hooks point at a local dictionary, so the counter's stored value
            // outlives the first network.
            LogicNetwork.getValueFromStorage = key => store.TryGetValue(key, out string v) ? v : null;
            LogicNetwork.setValueToStorage = (key, v) => store[key] = v;
            try
            {
                string xml = "<Document><Nodes>"
                    + "<Input.KNXinput GUID='up' val_type='0'/><Input.KNXinput GUID='down' val_type='0'/>"
                    + "<Counter.UpDownCounter GUID='cnt' reboot_survive='1'/>"
                    + "</Nodes><Connections>" + Link("up", 0, "cnt", 0) + Link("down", 0, "cnt", 1) + "</Connections></Document>";
                LogicNetwork network = Load(xml);
                network.engine.Prepare(DateTime.Now);
                var up = network.NodeCollection["up"].outputConnectors[0];
                // The alternating values give up repeated false-to-true changes; with the single
                // true on down, the count ends at 2.
                foreach (bool v in new[] { true, false, true, false, true })
                    up.forceDataFromSym(v);
                network.NodeCollection["down"].outputConnectors[0].forceDataFromSym(true);
                Assert.Equal(2.0, Out(network, "cnt"));

                // A second network built from the same XML, with reboot_survive set, starts from
                // the stored count after Prepare.
                LogicNetwork restarted = Load(xml);
                restarted.engine.Prepare(DateTime.Now);
                Assert.Equal(2.0, Out(restarted, "cnt"));
            }
            finally
            {
                // The hooks are static and shared by every network, so they are cleared even when
                // an assertion fails.
                LogicNetwork.getValueFromStorage = null;
                LogicNetwork.setValueToStorage = null;
            }
        }

        [Fact]
        public void InvertedOnChangeInputFollowsEachChange()
        {
            // The inverted input and the NOT both negate, so after each change the output equals
            // the input value.
            LogicNetwork network = Load("<Document><Nodes><Input.KNXinput GUID='k' val_type='0'/>"
                + "<Logic.NotNode GUID='not'><Inputs><Input index='0' inverted='1' trigger_type='3'/></Inputs><Outputs><Output index='0'/></Outputs></Logic.NotNode>"
                + "</Nodes><Connections>" + Link("k", 0, "not", 0) + "</Connections></Document>");
            var input = network.NodeCollection["k"].outputConnectors[0];
            input.forceDataFromSym(false);
            Assert.Equal(false, Out(network, "not"));
            input.forceDataFromSym(true);
            Assert.Equal(true, Out(network, "not"));
        }

        [Fact]
        public void DelayedFilterSendsItsValueWhenTheNextInputIsStopped()
        {
            // 1 passes, 0 stops; every value waits one second.
            LogicNetwork network = Load("<Document><Nodes><Input.KNXinput GUID='k' val_type='0'/>"
                + "<Logic.FilterNode GUID='f' filter_type='0' delay_type='3' delay_uom='1' delay='1'><Inputs><Input index='0'/></Inputs><Outputs><Output index='0'/></Outputs></Logic.FilterNode>"
                + "</Nodes><Connections>" + Link("k", 0, "f", 0) + "</Connections></Document>");
            DateTime start = DateTime.Now;
            network.engine.Prepare(start);
            var input = network.NodeCollection["k"].outputConnectors[0];
            // The true is still waiting its second when the false arrives; the false is stopped,
            // and the tick two seconds on lets the waiting true through.
            input.forceDataFromSym(true);
            input.forceDataFromSym(false);
            network.engine.Tick(start.AddSeconds(2));
            Assert.Equal(true, Out(network, "f"));
        }

        [Fact]
        public void DateInputWithAStartValueLetsTheSchemeStart()
        {
            // A date-typed input with a startup value must not stop Prepare from giving k its own
            // start output.
            LogicNetwork network = Load("<Document><Nodes><Input.KNXinput GUID='d' val_type='12' startup_val='2'/>"
                + "<Input.KNXinput GUID='k' val_type='0' startup_val='3'/></Nodes><Connections/></Document>");
            network.engine.Prepare(DateTime.Now);
            Assert.Equal(true, Out(network, "k"));
        }

        [Fact]
        public void MeterStatisticsCountFromTheFirstReading()
        {
            LogicNetwork network = Load("<Document><Nodes><Input.KNXinput GUID='m' val_type='7'/><Input.KNXinput GUID='u' val_type='0'/>"
                + "<Counter.StatCounter GUID='stat'/></Nodes><Connections>" + Link("m", 0, "stat", 0) + Link("u", 0, "stat", 2) + "</Connections></Document>");
            network.engine.Prepare(DateTime.Now);
            network.NodeCollection["m"].outputConnectors[0].forceDataFromSym(1000.0);
            network.NodeCollection["m"].outputConnectors[0].forceDataFromSym(1012.5);
            network.NodeCollection["u"].outputConnectors[0].forceDataFromSym(true);
            // The output is the rise since the first reading, 1012.5 - 1000 = 12.5, read once u is
            // true.
            Assert.Equal(12.5, Out(network, "stat"));
        }

        [Fact]
        public void SheetBlockRunsItsEmbeddedScheme()
        {
            // The SheetXml with key 7 holds the scheme that the Sheet block with key 7 runs; its
            // SheetInput and SheetOutput blocks become that block's input and outputs, in the
            // order they are listed.
            string xml = "<Document><SheetContent><SheetXml key='7'><Nodes>"
                + "<Input.SheetInput GUID='si' label='in'/><Logic.NotNode GUID='not'><Inputs><Input index='0'/></Inputs><Outputs><Output index='0'/></Outputs></Logic.NotNode>"
                + "<Output.SheetOutput GUID='so' label='out'/>"
                + "<Timer.OnOffDelay GUID='delay' on_delay='1' on_delay_uom='1' off_delay='0'>" + Ports + "</Timer.OnOffDelay><Output.SheetOutput GUID='late' label='late'/>"
                + "<Output.KNXoutput GUID='ko' val_type='0' KNX_group='1/2/3'/>"
                + "</Nodes><Connections>" + Link("si", 0, "not", 0) + Link("not", 0, "so", 0) + Link("not", 0, "ko", 0) + Link("si", 0, "delay", 0) + Link("delay", 0, "late", 0) + "</Connections></SheetXml></SheetContent>"
                + "<Nodes><Input.KNXinput GUID='k' val_type='0'/><Sheet.Sheet GUID='sheet' key='7' file_path='inverter.xml'/></Nodes>"
                + "<Connections>" + Link("k", 0, "sheet", 0) + "</Connections></Document>";
            LogicNetwork network = Load(xml);
            LogicCalculator.Nodes.SheetNode sheet = (LogicCalculator.Nodes.SheetNode)network.NodeCollection["sheet"];
            // One SheetInput gives one input, and the first SheetOutput, labelled out, names
            // output 0.
            Assert.Equal(1, sheet.num_of_inputs);
            Assert.Equal("out", sheet.getNameOfOutput(0));

            DateTime start = DateTime.Now;
            network.engine.Prepare(start);
            network.NodeCollection["k"].outputConnectors[0].forceDataFromSym(true);
            // k's true passes through the inner NOT, so the sheet's first output is false at once.
            Assert.Equal(false, Out(network, "sheet"));

            // The engine's ticks reach the on-off delay inside the sheet, and its KNX output sends.
            var late = network.NodeCollection["sheet"].outputConnectors[1];
            var sent = new List<string>();
            // The hook records only the telegrams sent while it is set, and it is cleared after
            // the tick so no other test sends through it.
            LogicNetwork.sendKNXTelegram = (group, value, type, read) => sent.Add(group + "=" + value);
            network.engine.Tick(start);
            LogicNetwork.sendKNXTelegram = null;
            // The tick makes the inner KNX output send the NOT's result to group 1/2/3 once, and
            // the value is written as 0.
            Assert.Equal(new[] { "1/2/3=0" }, sent);
            // The inner delay started with k's true, so at that same instant it has not switched;
            // two seconds later it has.
            Assert.Null(late.data);
            network.engine.Tick(start.AddSeconds(2));
            Assert.Equal(true, late.data);
            network.NodeCollection["k"].outputConnectors[0].forceDataFromSym(false);
            Assert.Equal(true, Out(network, "sheet"));
        }

        private static string Item(string name, string type, string dataType)
        {
            // Builds one RPN token; type and datatype get the Token_ and Token_DataType_ prefixes
            // of the stored form.
            return string.Format("<FunctionItem name='{0}' type='Token_{1}' datatype='Token_DataType_{2}' in_op_function='False'/>", name, type, dataType);
        }

        [Fact]
        public void ExpressionBlockComputesItsFormula()
        {
            // iif(a > 1, a * 2, 0), as the editor stores it.
            string expression = "<Expression function='iif(a &gt; 1, a * 2, 0)'><RPN>"
                + "<FunctionItem name='iif' type='Token_Operand' datatype='Token_DataType_None' in_op_function='False' if='True'>"
                + "<RPNCondition>" + Item("a", "Operand", "Variable") + Item("1", "Operand", "Int") + Item("&gt;", "Operator", "None") + "</RPNCondition>"
                + "<RPNTrue>" + Item("a", "Operand", "Variable") + Item("2", "Operand", "Int") + Item("*", "Operator", "None") + "</RPNTrue>"
                + "<RPNFalse>" + Item("0", "Operand", "Int") + "</RPNFalse>"
                + "</FunctionItem></RPN></Expression>";
            string xml = "<Document><Nodes><Input.KNXinput GUID='a' val_type='7'/>"
                + "<Math.ExpressionNode GUID='expr'><Inputs><Input index='0' label='a'/></Inputs><Outputs><Output index='0'/></Outputs>" + expression + "</Math.ExpressionNode>"
                + "</Nodes><Connections>" + Link("a", 0, "expr", 0) + "</Connections></Document>";
            LogicNetwork network = Load(xml);
            var input = network.NodeCollection["a"].outputConnectors[0];

            input.forceDataFromSym(2.5);
            // 2.5 > 1, so the result is 2.5 * 2 = 5.0.
            Assert.Equal(5.0, Out(network, "expr"));
            input.forceDataFromSym(0.5);
            // 0.5 is not above 1, so the false branch gives 0.
            Assert.Equal(0.0, Out(network, "expr"));
        }
    }
}

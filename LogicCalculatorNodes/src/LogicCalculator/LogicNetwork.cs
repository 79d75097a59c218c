using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using LogicCalculator.Nodes;
using LogicCalculator.Nodes.Timer;
using LogicCalculator.Simulation;

namespace LogicCalculator
{
    /// <summary>
    /// A scheme: its blocks keyed by GUID, the links between their ports, and the hooks through
    /// which blocks reach the host (value store, commands, bus telegrams).
    /// </summary>
    public class LogicNetwork
    {
        /// <summary>
        /// Static, so one set of host hooks serves every LogicNetwork in the process.
        /// </summary>
        public static Func<string, string> getValueFromStorage;
        public static Action<string, string> setValueToStorage;
        public static Action<string[]> commandPerformer;
        public static Action<string, string, LogicKNXValueType, bool> sendKNXTelegram;
        public static Action<string, object, LogicKNXValueType, bool> sendKNXTelegramEx;

        public Dictionary<string, GenericNode> NodeCollection = new Dictionary<string, GenericNode>();

        public SimEngine engine;

        public LogicNetwork()
        {
            // The engine holds this network and exists from construction on.
            engine = new SimEngine(this);
        }

        public void UpdateNodeCollection(GenericNode node)
        {
            // A block whose GUID is already present replaces the earlier one; duplicate GUIDs in a
            // loaded scheme end the same way.
            NodeCollection[node.GUID] = node;
        }

        public void RemoveNodeFromCollection(GenericNode node)
        {
            // Removing an unknown GUID does nothing.
            NodeCollection.Remove(node.GUID);
        }

        public void setSimulationStatus(SimEngine.SimEngineStatus status)
        {
            // Any status other than STOPPED is handed to Start.
            if (status == SimEngine.SimEngineStatus.STOPPED)
                engine.Stop();
            else
                engine.Start(status);
        }

        /// <summary>
        /// Loads a scheme from a file or from XML text: the blocks under Nodes, whose element name
        /// gives the class (Logic.AndNode is LogicCalculator.Nodes.Logic.AndNode; elements with no
        /// engine class are skipped), then the links under Connections. A sheet block takes its
        /// content from the SheetXml element with its key, else from its file.
        /// </summary>
        public void LoadSchemeXml(string filePathOrXml, bool isFile)
        {
            XmlDocument doc = new XmlDocument();
            if (isFile)
                doc.Load(filePathOrXml);
            else
                doc.LoadXml(filePathOrXml);
            XmlElement root = doc.DocumentElement;
            XmlNode nodes = root["Nodes"];
            if (nodes != null)
            {
                foreach (XmlNode elem in nodes.ChildNodes.OfType<XmlElement>())
                {
                    Type type = typeForElement(elem.Name);
                    if (type == null)
                        continue;
                    // The block class needs a public parameterless constructor.
                    GenericNode node = (GenericNode)Activator.CreateInstance(type);
                    node.InitWithXml(elem);
                    SheetNode sheet = node as SheetNode;
                    // The folder comes from the full path so relative sheet paths resolve against
                    // the scheme file; for XML text the sheet path is used as given.
                    if (sheet != null)
                        loadSheet(sheet, root, isFile ? Path.GetDirectoryName(Path.GetFullPath(filePathOrXml)) : null);
                    // All blocks are collected before any link, since links find their ends by
                    // GUID.
                    UpdateNodeCollection(node);
                }
            }
            XmlNode connections = root["Connections"];
            if (connections == null)
                return;
            foreach (XmlElement conn in connections.ChildNodes.OfType<XmlElement>())
            {
                GenericNode src, dst;
                int srcIndex, dstIndex;
                // A link is skipped when either GUID is unknown or SourceIndex is not a number.
                if (!NodeCollection.TryGetValue(conn.GetAttribute("SourceNode"), out src)
                    || !NodeCollection.TryGetValue(conn.GetAttribute("DestNode"), out dst)
                    || !int.TryParse(conn.GetAttribute("SourceIndex"), out srcIndex))
                    continue;
                // An unparsable DestIndex leaves 0.
                int.TryParse(conn.GetAttribute("DestIndex"), out dstIndex);
                OutputConnector srcConn = src.getOutputAtIndex(srcIndex);
                // With DestIsGate "1" the link goes to the gate connector and DestIndex is
                // ignored.
                InputConnector dstConn = conn.GetAttribute("DestIsGate") == "1" ? dst.gateConnector : dst.getInputAtIndex(dstIndex);
                // When either port comes back null the link is dropped without error.
                if (srcConn != null && dstConn != null)
                    srcConn.connectedPorts.Add(dstConn);
            }
        }

        private static Type typeForElement(string name)
        {
            // These two element names do not follow the namespace pattern.
            if (name == "Sheet.Sheet")
                return typeof(SheetNode);
            if (name == "Timer.Random")
                return typeof(RandomPulseGenerator);
            Type type = typeof(GenericNode).Assembly.GetType("LogicCalculator.Nodes." + name);
            // Only GenericNode subclasses are accepted; anything else counts as no engine class.
            return type != null && typeof(GenericNode).IsAssignableFrom(type) ? type : null;
        }

        private static void loadSheet(SheetNode sheet, XmlElement root, string folder)
        {
            // Embedded content, matched on the key's string form, takes precedence over the file.
            XmlElement content = root["SheetContent"]?.ChildNodes.OfType<XmlElement>()
                .FirstOrDefault(x => x.GetAttribute("key") == sheet.Key.ToString());
            if (content != null)
                sheet.CoreSetFilePathAndContent(sheet.FilePath, content.OuterXml);
            else if (!string.IsNullOrEmpty(sheet.FilePath))
            {
                string path = folder != null ? Path.Combine(folder, sheet.FilePath) : sheet.FilePath;
                // A missing file leaves the sheet without content and raises no error.
                if (File.Exists(path))
                    sheet.SetFilePath(path);
            }
        }
    }
}

/*
 * Holds the diagram model. It loads a scheme XML document, builds a node view model for each child
 * of its Nodes element, then rebuilds the connections between them. Every node and link is
 * mirrored into a LogicNetwork used for simulation. The XmlDocument stays the backing store: grid
 * and simulation settings are written as root attributes, document change events and node
 * callbacks set XmlEdited, and commitChanges rewrites the Connections element before saving.
 * initFromXml must run before createNewNode, CloneNode, DeleteNode or the save methods, because
 * they use nodesXml and schemeXml. Imported sheet files are cached as SheetXml entries, keyed by a
 * hash of their content. When simulation starts, the scripting nodes' code is merged into one
 * namespace and compiled to a temporary assembly.
 */
#region

using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Xml;
using LogicCalculator;
using LogicCalculator.Core;
using LogicCalculator.Network;
using LogicCalculator.Simulation;
using LogicModuleUtils;
using Microsoft.CSharp;
using NetworkModel.Nodes;
using NetworkModel.Nodes.Analog;
using NetworkModel.Nodes.Comment;
using NetworkModel.Nodes.Counter;
using NetworkModel.Nodes.Input;
using NetworkModel.Nodes.Logic;
using NetworkModel.Nodes.Math;
using NetworkModel.Nodes.Output;
using NetworkModel.Nodes.Scripting;
using NetworkModel.Nodes.Sheet;
using NetworkModel.Nodes.Timer;

#endregion

namespace NetworkModel {
    /// <summary>
    ///     Class implementing the data model layer of the diagram editor.
    /// </summary>

    public sealed class NetworkViewModel : AbstractModelBase {
        #region Private const constants

        /// <summary>
        /// Grid unit that the constructor passes to SnapGridUnit; that setter clamps any value into
        /// the range 5 to 100.
        /// </summary>
        private const double defaultSnapGridUnit = 10;
        /// <summary>
        /// Offset step for pasted copies when the grid is off. CloneNode multiplies it by the paste
        /// count, so the third paste of a node in a document lands 40 units right and 40 down.
        /// </summary>
        private const double defaultMarginFromSource = 20;

        #endregion

        #region Private fields

        /// <summary>
        ///     Backing-field for the <see cref="Nodes" /> property.
        /// </summary>
        private ImpObservableCollection<NodeViewModel> nodes;

        /// <summary>
        ///     Backing-field for the <see cref="Connections" /> property.
        /// </summary>
        private ImpObservableCollection<ConnectionViewModel> connections;

        private bool isGridEnabled;
        /// <summary>
        /// Display text for the grid state, either "Grid On" or "Grid Off", as set through
        /// GridState.
        /// </summary>
        private string gridState;
        private double snapGridUnit;
        private Rect viewPortStyle;
        /// <summary>
        /// Side of one grid square, kept one below the snap unit and never under 1.
        /// </summary>
        private double gridRectSide;
        /// <summary>
        /// Declared as object and cast to Brush in GridBackground, so only the property itself
        /// touches the WPF type.
        /// </summary>
        private object gridBackground; // a Brush: typed object so the model loads where WPF is missing

        #endregion

        #region Public fields

        /// <summary>
        /// The loaded scheme document. The save methods write it out, and its NodeChanged,
        /// NodeInserted and NodeRemoved events set XmlEdited.
        /// </summary>
        public XmlDocument schemeXml;
        /// <summary>
        /// Read from the root's sim_fade_timeout attribute on load, with 5 when the attribute is
        /// absent; updateSimulationSettings writes it back.
        /// </summary>
        public int SimFadeTimeout = 5;
        /// <summary>
        /// Element with one child per node; createNewNode and CloneNode append here, and DeleteNode
        /// removes from here.
        /// </summary>
        private XmlNode nodesXml;
        /// <summary>
        /// Connections element, cleared and refilled from Connections on every commit. It stays
        /// null when the file has none, until a commit creates it.
        /// </summary>
        private XmlNode connectionsXml;
        /// <summary>
        /// SheetContent element that caches imported sheet files. It is null until initFromXml
        /// finds one or ContainsImport creates one.
        /// </summary>
        private XmlNode externalSheetXml;
        /// <summary>
        /// Backing field for XmlEdited.
        /// </summary>
        private bool edited;
        /// <summary>
        /// Core network mirroring nodes and links. recreateConnectionFromXml looks nodes up in its
        /// NodeCollection by GUID.
        /// </summary>
        private LogicNetwork coreLogicNetwork;
        /// <summary>
        /// Invoked with each node that generateModelFromXml successfully adds.
        /// </summary>
        public node_model_added node_model_added;
        /// <summary>
        /// Handed to every created node as its m_property_grid_refresh.
        /// </summary>
        public property_grid_refresh_Delegate property_grid_refresh;
        public bool SimForceLabels;

        public bool SuppressTreeSelection;

        /// <summary>
        /// Path of the loaded file. MergeScriptsContent saves the scheme back to it through
        /// commitChangesForServer.
        /// </summary>
        public string filePath;

        #endregion

        #region Constructor

        /// <summary>
        /// The core network is created before the grid setters run. schemeXml is still null at that
        /// point, so their UpdateGridSettings calls store nothing.
        /// </summary>
        public NetworkViewModel() {
            coreLogicNetwork = new LogicNetwork();
            // Shares the current culture through DataContainer.cultureToUse.
            DataContainer.cultureToUse = CultureInfo.CurrentCulture;
            IsGridEnabled = false;
            SnapGridUnit = defaultSnapGridUnit;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets the list of nodes in the diagram.
        /// </summary>

        public ImpObservableCollection<NodeViewModel> Nodes {
            // Created lazily, so the constructor's grid setters can loop over an empty collection.
            get {
                if (nodes == null) {
                    nodes = new ImpObservableCollection<NodeViewModel>();
                }
                return nodes;
            }
        }

        /// <summary>
        ///     Gets the list of connections in the diagram.
        /// </summary>

        public ImpObservableCollection<ConnectionViewModel> Connections {
            get {
                // The removal handler is attached once, when the collection is first created.
                if (connections == null) {
                    connections = new ImpObservableCollection<ConnectionViewModel>();
                    connections.ItemsRemoved += connections_ItemsRemoved;
                }
                return connections;
            }
        }

        /// <summary>
        /// Switching the grid updates the label text, the background and every node's snapping,
        /// raises the change notification, then writes is_grid_enabled to the document.
        /// </summary>
        public bool IsGridEnabled {
            get { return isGridEnabled; }
            set {
                isGridEnabled = value;
                GridState = value.ToString();

                // Only the background step is guarded, so the node updates and the XML write still
                // run when the brush types cannot load.
                try {
                    SetGridBackground(value);
                } catch (FileNotFoundException) {
                    // WPF's brushes are missing where the editor does not run (mono).
                }

                foreach (var node in Nodes) {
                    node.FollowGrid = value;
                    node.SnapGridUnit = SnapGridUnit;
                }

                OnPropertyChanged("IsGridEnabled");

                // With a document loaded, this attribute write raises the document's change
                // events, which set XmlEdited.
                UpdateGridSettings("is_grid_enabled");
            }
        }

        public string GridState {
            get { return gridState; }

            set {
                // Only the exact string "True" means on; IsGridEnabled passes bool.ToString(),
                // which yields "True" or "False".
                if (value == "True") {
                    gridState = "Grid On";
                } else {
                    gridState = "Grid Off";
                }
                OnPropertyChanged("GridState");
            }
        }

        public double SnapGridUnit {
            get { return snapGridUnit; }
            set {
                // Clamping examples: 3 becomes 5, 250 becomes 100 and 12.5 stays 12.5.
                if (value < 5) {
                    snapGridUnit = 5;
                } else if (value > 100) {
                    snapGridUnit = 100;
                } else {
                    snapGridUnit = value;
                }

                // Nodes receive the clamped unit, not the raw value.
                foreach (var node in Nodes) {
                    node.SnapGridUnit = snapGridUnit;
                }

                // The viewport rectangle and grid square follow the clamped unit; a unit of 10
                // gives a 10 by 10 viewport and a 9-unit square.
                ViewPortStyle = new Rect(0, 0, snapGridUnit, snapGridUnit);
                GridRectSize = snapGridUnit;

                OnPropertyChanged("SnapGridUnit");

                UpdateGridSettings("snap_grid_unit");
            }
        }

        public Rect ViewPortStyle {
            get { return viewPortStyle; }
            set {
                viewPortStyle = value;
                OnPropertyChanged("ViewPortStyle");
            }
        }

        public double GridRectSize {
            get { return gridRectSide; }
            set {
                // Values at or below 1 give 1, and larger ones are reduced by one, so 10 gives 9
                // and 2 gives 1.
                if (value <= 1) {
                    gridRectSide = 1;
                } else {
                    gridRectSide = value - 1;
                }
                OnPropertyChanged("GridRectSize");
            }
        }

        private void SetGridBackground(bool isGridEnabled) {
            // Transparent while the grid is on, white while it is off.
            if (isGridEnabled) {
                GridBackground = new SolidColorBrush(Colors.Transparent);
            } else {
                GridBackground = new SolidColorBrush(Colors.White);
            }
        }

        public Brush GridBackground {
            // The cast returns null if nothing was set yet.
            get { return (Brush)gridBackground; }
            set {
                gridBackground = value;
                OnPropertyChanged("GridBackground");
            }
        }

        // when the connection is removed from the diagram, we also null its source and targe connectors
        // this is not really necessary for the solution to work, but it prevents some unexpected behaviors of the app in some scenarios

        #endregion

        #region Private Methods

        private void connections_ItemsRemoved(object sender, CollectionItemsChangedEventArgs e) {
            // Every connection leaving the collection has NullConnection called on it.
            foreach (ConnectionViewModel connection in e.Items) {
                connection.NullConnection();
            }
        }

        /// <summary>
        /// Loads the file and hooks the document events to XmlEdited, reads the root attributes,
        /// builds the nodes, then rebuilds the connections. Nodes come first because connection
        /// lookup needs them in the core network. The load ends by clearing XmlEdited, since the
        /// grid setters rewrite root attributes during loading and that marks the document edited.
        /// </summary>
        public void initFromXml(string filePath, ref Form owner) {
            this.filePath = filePath;
            // Cleared so nothing from a previous load is reused. externalSheetXml is not reset
            // here.
            nodesXml = null;
            connectionsXml = null;

            schemeXml = new XmlDocument();
            schemeXml.Load(filePath);
            schemeXml.NodeChanged += xml_NodeChanged;
            schemeXml.NodeInserted += xml_NodeChanged;
            schemeXml.NodeRemoved += xml_NodeChanged;

            // A document without a root element leaves the model with no nodes.
            if (schemeXml.DocumentElement == null) {
                return;
            }

            if (schemeXml.DocumentElement.Attributes["sim_fade_timeout"] != null) {
                // int.Parse throws on non-numeric text, which stops the load here.
                SimFadeTimeout = int.Parse(schemeXml.DocumentElement.Attributes["sim_fade_timeout"].Value);
            } else {
                SimFadeTimeout = 5;
            }

            if (schemeXml.DocumentElement.Attributes["sim_force_labels"] != null) {
                // "1", or "true" in any letter case, enables forced labels; any other value
                // disables them.
                SimForceLabels = schemeXml.DocumentElement.Attributes["sim_force_labels"].Value == "1" || schemeXml.DocumentElement.Attributes["sim_force_labels"].Value.ToLower() == "true";
            } else {
                SimForceLabels = false;
            }

            if (schemeXml.DocumentElement.Attributes["is_grid_enabled"] != null) {
                // Only "1" turns the grid on; the setter then writes the same attribute back.
                IsGridEnabled = schemeXml.DocumentElement.Attributes["is_grid_enabled"].Value == "1";
            }

            if (schemeXml.DocumentElement.Attributes["snap_grid_unit"] != null) {
                // Parsed with the current culture, the same culture UpdateGridSettings writes
                // with. The setter clamps, so a stored 200 loads as 100.
                SnapGridUnit = double.Parse(schemeXml.DocumentElement.Attributes["snap_grid_unit"].Value);
            }

            foreach (XmlNode subXMLNode in schemeXml.DocumentElement.ChildNodes) {
                // Checked independently of the chain below. If a name appears more than once, the
                // last element wins.
                if (subXMLNode.Name == "SheetContent") {
                    externalSheetXml = subXMLNode;
                }

                if (subXMLNode.Name == "Nodes") {
                    nodesXml = subXMLNode;
                } else if (subXMLNode.Name == "Connections") {
                    connectionsXml = subXMLNode;
                }
            }
            // If the Nodes element is missing, the field is still null here and this throws.
            foreach (XmlNode xmlNode in nodesXml.ChildNodes) {
                // Each child becomes a view model and, if its initialisation succeeds, is added to
                // Nodes and the core network.
                generateModelFromXml(xmlNode, ref owner);
            }

            if (connectionsXml != null) {
                foreach (XmlNode xmlNode in connectionsXml.ChildNodes) {
                    // With findConnection true, a Connection element for a pair that is already
                    // linked yields null, so repeated entries add one view connection.
                    var newCon = recreateConnectionFromXml(xmlNode, true);
                    if (newCon != null) {
                        // Subscribing lets a connection that nulls itself be dropped from
                        // Connections and mark the document edited.
                        newCon.ConnectionNulled += OnConnectionNulled;
                        Connections.Add(newCon);
                    }
                }
            }
            // Clears the edits made by the setters during loading.
            XmlEdited = false;
        }

        /// <summary>
        /// Loads the external file and copies a deep clone of its Nodes element into a new SheetXml
        /// entry keyed by hashCode. The root is taken as the second top-level node, as in a file
        /// that starts with an XML declaration.
        /// </summary>
        private void AppendImport(int hashCode, string externalFilePath) {
            var xd = new XmlDocument();
            xd.Load(externalFilePath);

            XmlNode importedClone = xd.ChildNodes[1].ChildNodes.OfType<XmlNode>().Where(xn => xn.Name == "Nodes").FirstOrDefault().CloneNode(true);

            XmlElement newSheetReference = ImportNewSheet(hashCode);

            // The clone still belongs to the external document. ImportNode re-owns it, because
            // AppendChild accepts only nodes of the same document.
            XmlNode importedNode = newSheetReference.OwnerDocument.ImportNode(importedClone, true);
            newSheetReference.AppendChild(importedNode);
        }

        /// <summary>
        /// Compares each entry's key attribute with the decimal text of hashCode, so -1234 matches
        /// "-1234". On a hit, fileContent is the whole SheetXml element's markup.
        /// </summary>
        private bool ContainsHash(int hashCode, out string fileContent) {
            var containedElement = externalSheetXml.ChildNodes.OfType<XmlElement>().Where(x => x.Attributes["key"].Value == hashCode.ToString()).FirstOrDefault();
            if (containedElement == null) {
                fileContent = string.Empty;
                return false;
            }
            fileContent = containedElement.OuterXml;
            return true;
        }

        private XmlNode CreateSheetContent() {
            // The new element becomes the first child of the second top-level node, ahead of Nodes
            // and Connections.
            XmlNode networkNode = schemeXml.ChildNodes[1];

            externalSheetXml = schemeXml.CreateNode(XmlNodeType.Element, "SheetContent", string.Empty);

            networkNode.InsertBefore(externalSheetXml, networkNode.FirstChild);

            return externalSheetXml;
        }

        /// <summary>
        /// Removes the cached SheetXml entry only when exactly one sheet in Nodes still has the
        /// key. DeleteNode calls this before removing the node, so a count of one means the deleted
        /// sheet was the last user. Example: two sheets share key 42; deleting the first counts 2
        /// and keeps the entry, and deleting the second counts 1 and removes it.
        /// </summary>
        public void EvaluateImportRemove(SheetViewModel sheetViewModel, int explicitKey = -1) {
            IEnumerable<SheetViewModel> otherSheetsStillRefsCurrentFile = Nodes.Where(n => n is SheetViewModel).OfType<SheetViewModel>();
            // -1 means use the sheet's own key.
            if (explicitKey == -1) {
                explicitKey = sheetViewModel.Key;
            }

            Func<SheetViewModel, bool> otherSheetStillRefersCurrentFile = sh => sh.Key == explicitKey;

            if (otherSheetsStillRefsCurrentFile.Count(otherSheetStillRefersCurrentFile) == 1) {
                // Without a SheetContent element there is no cache to trim.
                if (externalSheetXml == null) {
                    return;
                }

                var importMapTarget = externalSheetXml.ChildNodes.OfType<XmlElement>().FirstOrDefault(xe => xe.Attributes["key"].Value == explicitKey.ToString());

                if (importMapTarget != null) {
                    externalSheetXml.RemoveChild(importMapTarget);
                }
            }
        }

        /// <summary>
        /// Creates an empty SheetXml child whose key attribute is the hash; AppendImport then fills
        /// it with the imported Nodes.
        /// </summary>
        private XmlElement ImportNewSheet(int hashCode) {
            XmlElement newSheetReference = externalSheetXml.OwnerDocument.CreateElement("SheetXml");
            externalSheetXml.AppendChild(newSheetReference);

            XmlAttribute newSheetRefKey = newSheetReference.OwnerDocument.CreateAttribute("key");
            newSheetRefKey.Value = hashCode.ToString();
            newSheetReference.Attributes.Append(newSheetRefKey);

            return newSheetReference;
        }

        /// <summary>
        /// Returns whether the hash already has a cache entry, storing the file's Nodes as a new
        /// entry when it does not. A first call for a hash returns false with empty content; a
        /// later call with the same hash returns true with the cached markup.
        /// </summary>
        public bool ContainsImport(int hashCode, string filePath, out string fileContent) {
            if (externalSheetXml == null) {
                // The first import also creates the SheetContent element itself.
                externalSheetXml = CreateSheetContent();
                AppendImport(hashCode, filePath);
                fileContent = string.Empty;
                return false;
            }

            var contained = ContainsHash(hashCode, out fileContent);

            if (!contained) {
                AppendImport(hashCode, filePath);
            }

            return contained;
        }

        /// <summary>
        /// Hashes the file's text with string.GetHashCode and hands the text back. A missing or
        /// unreadable file gives -1 with empty content.
        /// </summary>
        public int GetHashCode(string filePath, out string fileContent) {
            try {
                if (File.Exists(filePath)) {
                    fileContent = File.ReadAllText(filePath);
                    return fileContent.GetHashCode();
                } else {
                    fileContent = string.Empty;
                    return -1;
                }
            } catch(Exception e) {
                fileContent = string.Empty;
                return -1;
            }
        }

        /// <summary>
        /// values[0] is read as a bool and values[1] as an int. Each one that parses is written to
        /// the root element; an array with fewer than two entries changes nothing.
        /// </summary>
        public void updateSimulationSettings(object[] values) {
            if (values.Length >= 2) {
                // A change to the label setting makes every node redraw.
                if (bool.TryParse(values[0].ToString(), out SimForceLabels)) {
                    schemeXml.DocumentElement.SetAttribute("sim_force_labels", SimForceLabels ? "1" : "0");
                    foreach (NodeViewModel node in Nodes) {
                        node.updateNodeVisualization();
                    }
                }

                if (int.TryParse(values[1].ToString(), out SimFadeTimeout)) {
                    schemeXml.DocumentElement.SetAttribute("sim_fade_timeout", SimFadeTimeout.ToString());
                }
            }
        }

        /// <summary>
        /// Any name other than "is_grid_enabled" stores the snap unit under that name. Before a
        /// document is loaded, nothing is stored.
        /// </summary>
        public void UpdateGridSettings(string gridSetting) {
            if (schemeXml != null) {
                if (gridSetting == "is_grid_enabled") {
                    var setting = IsGridEnabled ? "1" : "0";
                    schemeXml.DocumentElement.SetAttribute(gridSetting, setting);
                } else {
                    var setting = SnapGridUnit.ToString();
                    schemeXml.DocumentElement.SetAttribute(gridSetting, setting);
                }
            }
        }

        public ConnectionViewModel importConnectionFromXml(XmlNode xmlNode) {
            return null;
        }

        // reimpostation of connection links from the configuration xml document
        public ConnectionViewModel recreateConnectionFromXml(XmlNode xmlNode, bool findConnection) {
            // Needs SourceNode and DestNode GUIDs present in the core network, plus SourceIndex
            // and DestIndex that parse as integers; a missing or unusable part yields null.
            // DestIsGate "1" targets the destination's gate connector and ignores DestIndex. On
            // success the core output gains the input in connectedPorts, and the returned
            // connection is not yet in Connections; the caller adds it.
            string srcGuid = null;
            string dstGuid = null;
            XmlAttribute xmlAtt = xmlNode.Attributes["SourceNode"];
            if (xmlAtt != null) {
                srcGuid = xmlAtt.Value;
                xmlAtt = xmlNode.Attributes["DestNode"];
                if (xmlAtt != null) {
                    dstGuid = xmlAtt.Value;
                    ConnectionViewModel newConn = new ConnectionViewModel();
                    // The lookup is by GUID, so both nodes must already be registered in the core
                    // network.
                    if (coreLogicNetwork.NodeCollection.TryGetValue(srcGuid, out var srcNode) && coreLogicNetwork.NodeCollection.TryGetValue(dstGuid, out var dstNode)) {
                        xmlAtt = xmlNode.Attributes["SourceIndex"];
                        if (xmlAtt != null && int.TryParse(xmlAtt.Value, out var srcIndex)) {
                            xmlAtt = xmlNode.Attributes["DestIndex"];
                            if (xmlAtt != null && int.TryParse(xmlAtt.Value, out var dstIndex)) {
                                var srcConn = srcNode.getOutputAtIndex(srcIndex);

                                xmlAtt = xmlNode.Attributes["DestIsGate"];
                                InputConnector dstConn = null;

                                if (xmlAtt != null) {
                                    if (xmlAtt.Value == "1")
                                        dstConn = dstNode.gateConnector;
                                    else
                                        dstConn = dstNode.getInputAtIndex(dstIndex);
                                } else {
                                    dstConn = dstNode.getInputAtIndex(dstIndex);
                                }

                                if (srcConn != null && dstConn != null) {
                                    srcConn.connectedPorts.Add(dstConn);
                                    // The view connection is built only when both core connectors
                                    // point back to connector view models.
                                    var srcVm = ((ConnectorViewModel)srcConn.viewModelRef);
                                    var dstVm = ((ConnectorViewModel)dstConn.viewModelRef);
                                    if ((srcVm != null) && (dstVm != null)) {
                                        // With findConnection false, an existing link does not
                                        // stop a second view connection for the same pair from
                                        // being returned.
                                        if (FindConnection(srcVm, dstVm) != null && findConnection) {
                                            return null;
                                        }
                                        newConn.SourceConnector = (ConnectorViewModel)srcConn.viewModelRef;
                                        newConn.DestConnector = (ConnectorViewModel)dstConn.viewModelRef;
                                        return newConn;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        // creazione di un nuovo blocco tramite evento di doppio click sull'editor e selezione del tipo da inserire
        public void createNewNode(string type, double x, double y, ref Form owner) {
            // The element name is the node type, such as "Logic.NotNode", which GetInstance maps
            // to a view model. Coordinates use the invariant culture, so 12.5 is stored as "12.5"
            // in any locale, and awaitAllInputs starts at 1.
            XmlNode newXmlNode = nodesXml.OwnerDocument.CreateNode(XmlNodeType.Element, type, "");
            ((XmlElement)newXmlNode).SetAttribute("GUID", Guid.NewGuid().ToString());
            ((XmlElement)newXmlNode).SetAttribute("X", x.ToString(CultureInfo.InvariantCulture));
            ((XmlElement)newXmlNode).SetAttribute("Y", y.ToString(CultureInfo.InvariantCulture));
            ((XmlElement)newXmlNode).SetAttribute("awaitAllInputs", "1");

            // inserisco l'oggetto nuovo nell'xml 
            nodesXml.AppendChild(newXmlNode);
            // creo il relativo viewmodel e lo configuro in base all' xml
            generateModelFromXml(newXmlNode, ref owner);
        }

        /// <summary>
        /// Chooses the view model from the element name. A known exact name gets its own class;
        /// another name with a known prefix gets that group's base class, so "Math.Foo" gets
        /// MathViewModel. "Analog." names that are not listed and names with no known prefix get
        /// NodeViewModel.
        /// </summary>
        private NodeViewModel GetInstance(XmlNode xmlNodeToCopy, ResourceManager rm, ref Form owner) {
            NodeViewModel item;
            if (xmlNodeToCopy.Name.StartsWith("Logic.")) {
                if (xmlNodeToCopy.Name == "Logic.FilterNode") {
                    item = new FilterViewModel();
                } else if (xmlNodeToCopy.Name == "Logic.IfNode") {
                    item = new IfViewModel();
                } else if (xmlNodeToCopy.Name == "Logic.LatchingRelayNode") {
                    item = new LRelayViewModel();
                } else if (xmlNodeToCopy.Name == "Logic.LogicMatrixNode") {
                    item = new LogicMatrixViewModel();
                } else if (xmlNodeToCopy.Name == "Logic.MemoryNode") {
                    item = new MemoryViewModel();
                } else if (xmlNodeToCopy.Name == "Logic.NotNode") {
                    item = new NotViewModel();
                } else if (xmlNodeToCopy.Name == "Logic.PulseRelayNode") {
                    item = new PRelayViewModel();
                } else {
                    item = new LogicViewModel();
                }
            } else if (xmlNodeToCopy.Name.StartsWith("Math.")) {
                if (xmlNodeToCopy.Name == "Math.AbsNode") {
                    item = new AbsViewModel();
                } else if (xmlNodeToCopy.Name == "Math.DivideNode") {
                    item = new DivideViewModel();
                } else if (xmlNodeToCopy.Name == "Math.LinearCombNode") {
                    item = new LinearCombViewModel();
                } else if (xmlNodeToCopy.Name == "Math.PowNode") {
                    item = new PowViewModel();
                } else if (xmlNodeToCopy.Name == "Math.LogarithmNode") {
                    item = new LogarithmViewModel();
                } else if (xmlNodeToCopy.Name == "Math.RemainderNode") {
                    item = new RemainderViewModel();
                } else if (xmlNodeToCopy.Name == "Math.RoundNode") {
                    item = new RoundViewModel();
                } else if (xmlNodeToCopy.Name == "Math.ExpressionNode") {
                    item = new ExpressionViewModel();
                } else {
                    item = new MathViewModel();
                }
            } else if (xmlNodeToCopy.Name.StartsWith("Analog.")) {
                if (xmlNodeToCopy.Name == "Analog.TimeFilterNode") {
                    item = new TimeFilterViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.ThresholdFilterNode") {
                    item = new ThresholdFilterViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.RangeVerif") {
                    item = new RangeVerifViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.Comparator") {
                    item = new ComparatorViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.PWM") {
                    item = new PWMViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.Ramp") {
                    item = new RampViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.PIDController") {
                    item = new PIDViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.ThermostatAuto") {
                    item = new ThermostatAutoViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.ThermostatSetpoint") {
                    item = new ThermostatSetpointViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.ThermostatSetpointReverse") {
                    item = new ThermostatSetpointReverseViewModel();
                } else if (xmlNodeToCopy.Name == "Analog.MultiThreshold") {
                    item = new MultiThresholdViewModel();
                } else {
                    item = new NodeViewModel();
                }
            } else if (xmlNodeToCopy.Name.StartsWith("Input.")) {
                if (xmlNodeToCopy.Name == "Input.KNXinput") {
                    // Only the KNX input, KNX output and scripting view models receive the owner
                    // form.
                    item = new KnxInputViewModel(ref owner);
                } else if (xmlNodeToCopy.Name == "Input.InternalStatus") {
                    item = new IntStatusViewModel();
                } else if (xmlNodeToCopy.Name == "Input.Number") {
                    item = new NumberViewModel();
                } else if (xmlNodeToCopy.Name == "Input.SheetInput") {
                    item = new SheetInputViewModel();
                } else {
                    item = new InputViewModel();
                }
            } else if (xmlNodeToCopy.Name.StartsWith("Output.")) {
                if (xmlNodeToCopy.Name == "Output.KNXoutput") {
                    item = new KnxOutputViewModel(ref owner);
                } else if (xmlNodeToCopy.Name == "Output.Command") {
                    item = new CommandViewModel();
                } else if (xmlNodeToCopy.Name == "Output.SheetOutput") {
                    item = new SheetOutputViewModel();
                } else {
                    item = new OutputViewModel();
                }
            } else if (xmlNodeToCopy.Name == "Sheet.Sheet") {
                item = new SheetViewModel();
            } else if (xmlNodeToCopy.Name == "Comment.Comment") {
                item = new CommentViewModel();
            } else if (xmlNodeToCopy.Name.StartsWith("Timer.")) {
                if (xmlNodeToCopy.Name == "Timer.OnOffDelay") {
                    item = new OnOffDelayViewModel();
                } else if (xmlNodeToCopy.Name == "Timer.WipingRelay") {
                    item = new WipingRelayViewModel();
                } else if (xmlNodeToCopy.Name == "Timer.PulseGenerator") {
                    item = new PulseGeneratorViewModel();
                } else if (xmlNodeToCopy.Name == "Timer.Random") {
                    item = new RandomPulseViewModel();
                } else if (xmlNodeToCopy.Name == "Timer.Stairwell") {
                    item = new StairwellViewModel();
                } else if (xmlNodeToCopy.Name == "Timer.Stopwatch") {
                    item = new StopwatchViewModel();
                } else if (xmlNodeToCopy.Name == "Timer.PulseAt") {
                    item = new PulseAtViewModel();
                } else if (xmlNodeToCopy.Name == "Timer.TimeConverter") {
                    item = new KnxTimeConverterViewModel();
                } else if (xmlNodeToCopy.Name == "Timer.DateConverter") {
                    item = new KnxDateConverterViewModel();
                } else {
                    item = new TimerViewModel();
                }
            } else if (xmlNodeToCopy.Name.StartsWith("Counter.")) {
                if (xmlNodeToCopy.Name == "Counter.UpDownCounter") {
                    item = new UpDownCounterViewModel();
                } else if (xmlNodeToCopy.Name == "Counter.TimeCounter") {
                    item = new TimeCounterViewModel();
                } else if (xmlNodeToCopy.Name == "Counter.StatCounter") {
                    item = new StatCounterViewModel();
                } else {
                    item = new CounterViewModel();
                }
            } else if (xmlNodeToCopy.Name.StartsWith("Scripting.ScriptingNode")) {
                // Matches any name starting with "Scripting.ScriptingNode".
                item = new ScriptingViewModel(ref owner);
            } else {
                item = new NodeViewModel();
            }

            return item;
        }

        /// <summary>
        /// Creates the view model, wires it to this network, fills picture and type text from the
        /// NodesInfo resources, applies grid settings, then initialises it from the XML. The
        /// resource key replaces dots with underscores, so "Logic.NotNode" reads "Logic_NotNode"
        /// for the type text and "Logic_NotNode_Img" for the picture.
        /// </summary>
        private NodeViewModel generateModelFromXml(XmlNode xmlNodeToCopy, ref Form owner) {
            ResourceManager rm = new ResourceManager("NetworkModel.Resources.NodesInfo", Assembly.GetExecutingAssembly());
            NodeViewModel item = GetInstance(xmlNodeToCopy, rm, ref owner);

            // The network reference and callbacks are set before initWithXml runs.
            item.m_network = this;
            item.m_property_grid_refresh = property_grid_refresh;
            item.node_edited = node_editedReceiver;

            // this information is used to find the correct database reference 
            item.nodeRefKey = xmlNodeToCopy.Name.Replace(".", "_");
            item.Picture = rm.GetString(item.nodeRefKey + "_Img");
            item.NodeType = rm.GetString(item.nodeRefKey);
            item.SnapGridUnit = SnapGridUnit;
            item.FollowGrid = IsGridEnabled;

            try {
                // Only a node whose initWithXml returns true is registered in the core network and
                // Nodes and reported to node_model_added. On false or an exception the item is
                // still returned, but it is in neither collection.
                if (item.initWithXml(xmlNodeToCopy)) {
                    coreLogicNetwork.UpdateNodeCollection(item.refCoreNode);
                    Nodes.Add(item);
                    if (node_model_added != null) {
                        node_model_added(item);
                    }
                }
            } catch (Exception e) {
            }

            return item;
        }
        /// <summary>
        /// Deep-copies the node's XML with a fresh GUID and the next label, appends it to Nodes and
        /// builds a view model from it, then offsets the copy by the paste count. pastedTimes is
        /// keyed by the document's BaseURI, so each document counts its pastes separately; the
        /// caller keeps the dictionary between calls.
        /// </summary>
        public NodeViewModel CloneNode(NodeViewModel nodeToCopy, ref Dictionary<string, int> pastedTimes) {


            // Captured before any XML change below. When the document was already edited, the
            // source's current property values are copied onto the new node after it is built.
            bool hasContent = XmlEdited;
            XmlNode newNode = nodeToCopy.refXmlNode.CloneNode(true);
            //GUID
            ((XmlElement)newNode).SetAttribute("GUID", Guid.NewGuid().ToString());

            //LABEL
            string newName = GetNewNameForNode(nodeToCopy);
            ((XmlElement)newNode).SetAttribute("label", newName);

            //finish the creation
            XmlNode importedNode = newNode;
            //node is external and has different owner document
            if (newNode.OwnerDocument != nodesXml.OwnerDocument) {
                importedNode = nodesXml.OwnerDocument.ImportNode(newNode, true);
            }

            nodesXml.AppendChild(importedNode);

            Form nullForm = null;
            NodeViewModel newNodeModel = generateModelFromXml(importedNode, ref nullForm);

            // MainWindowInstance is a public field declared only by some view models. When the
            // source has a non-null one, the copy gets the same reference.
            FieldInfo instanceOfMainProp = nodeToCopy.GetType().GetField("MainWindowInstance");
            object mainWindow = instanceOfMainProp?.GetValue(nodeToCopy);
            if (mainWindow != null) {
                newNodeModel.GetType().GetField("MainWindowInstance").SetValue(newNodeModel, mainWindow);
            }
            // Runs before the paste offset, so the offset is added to the copied position.
            if (hasContent) {
                CloneUnsaveValues(nodeToCopy, newNodeModel);
            }

            // The source is deselected, and the copy takes its IsFirst value.
            nodeToCopy.IsSelected = false;
            newNodeModel.IsFirst = nodeToCopy.IsFirst;

            // The first paste in a document uses count 0, so that copy sits exactly on the source.
            // With the grid on at unit 10, the second paste moves 10 right and 10 down.
            if (!pastedTimes.ContainsKey(newNodeModel.refXmlNode.OwnerDocument.BaseURI)) {
                pastedTimes.Add((newNodeModel.refXmlNode.OwnerDocument.BaseURI), 0);
            }

            if (IsGridEnabled) {
                newNodeModel.X += (SnapGridUnit * pastedTimes[newNodeModel.refXmlNode.OwnerDocument.BaseURI]);
                newNodeModel.Y += (SnapGridUnit * pastedTimes[newNodeModel.refXmlNode.OwnerDocument.BaseURI]);
            } else {
                newNodeModel.X += (defaultMarginFromSource * pastedTimes[newNodeModel.refXmlNode.OwnerDocument.BaseURI]);
                newNodeModel.Y += (defaultMarginFromSource * pastedTimes[newNodeModel.refXmlNode.OwnerDocument.BaseURI]);
            }

            pastedTimes[newNodeModel.refXmlNode.OwnerDocument.BaseURI] += 1;


            return newNodeModel;

        }

        /// <summary>
        /// Increments the first "(n)" in the name: "Pump (2)" becomes "Pump (3)", and "A(1) B(5)"
        /// becomes "A(2) B(5)". A name without one, or with digits too large for int, gets " (1)"
        /// appended, so "Pump" becomes "Pump (1)".
        /// </summary>
        private string GetNewNameForNode(NodeViewModel nodeToCopy) {
            const string pattern = @"\((\d+)\)";
            Regex regex = new Regex(pattern);
            Match match = regex.Match(nodeToCopy.Name);
            if (match.Success) {
                Debug.Assert(match.Captures.Count == 1);
                string oldIdx = match.Captures[match.Captures.Count - 1].Value.Replace("(", "").Replace(")", "");
                //increment name
                if (int.TryParse(oldIdx, out var intIdx)) {
                    // Rebuilds the name around the match, so any text after the number is kept.
                    return nodeToCopy.Name.Substring(0, match.Index) + string.Format("({0})", intIdx + 1) + nodeToCopy.Name.Substring(match.Index + match.Length);
                }
            }

            //add with suffix "(1)"
            return nodeToCopy.Name + " (1)";
        }

        /// <summary>
        /// Copies every public property that has a setter from the source to the target by
        /// reflection. Properties whose signature text is exactly "System.Guid Guid" or
        /// "System.String Name" are skipped, so the copy keeps its own GUID and name.
        /// </summary>
        private NodeViewModel CloneUnsaveValues(NodeViewModel nodeToCopy, NodeViewModel targetNode) {
            foreach (PropertyInfo prop in nodeToCopy.GetType().GetProperties()) {
                //Skip properties that are bound to XML file
                if (prop.ToString() == "System.Guid Guid" || prop.ToString() == "System.String Name") {
                    continue;
                }
                if (prop.SetMethod != null) {
                    prop.SetValue(targetNode, prop.GetValue(nodeToCopy), BindingFlags.FlattenHierarchy, null, null, CultureInfo.CurrentCulture);
                }
            }

            return targetNode;
        }

        /// <summary>
        /// The order matters. Connections go first, and their removal handler nulls them. The sheet
        /// cache is checked while the node is still in Nodes, so the count includes it. Then the
        /// node leaves Nodes, the tree, the XML and the core network.
        /// </summary>
        public void DeleteNode(NodeViewModel nodeToDelete) {
            Connections.RemoveRange(nodeToDelete.AttachedConnections);

            if (nodeToDelete is SheetViewModel model) {
                EvaluateImportRemove(model);
            }

            Nodes.Remove(nodeToDelete);
            // Selection moves to the parent before the tree node is removed.
            nodeToDelete.refTreeNode.TreeView.SelectedNode = nodeToDelete.refTreeNode.Parent;
            nodeToDelete.refTreeNode.Remove();
            nodesXml.RemoveChild(nodeToDelete.refXmlNode);

            if (nodeToDelete.refCoreNode != null) {
                coreLogicNetwork.RemoveNodeFromCollection(nodeToDelete.refCoreNode);
            }
        }

        /// <summary>
        /// Handles NodeChanged, NodeInserted and NodeRemoved alike, so any document change marks
        /// the model edited.
        /// </summary>
        private void xml_NodeChanged(object sender, XmlNodeChangedEventArgs e) {
            XmlEdited = true;
        }

        private void node_editedReceiver() {
            XmlEdited = true;
        }

        /// <summary>
        /// Only when edited are the nodes' XML refreshed and the Connections element rebuilt from
        /// Connections; the file is saved either way. With saveInternally false, XmlEdited keeps
        /// the value that the rebuild's document events gave it.
        /// </summary>
        public void commitChanges(string filePath, bool saveInternally) {
            if (XmlEdited) {
                foreach (NodeViewModel node in Nodes) {
                    node.saveXmlNode();
                }

                if (connectionsXml != null) {
                    // RemoveAll drops the old Connection children, so each save writes the current
                    // set exactly once.
                    connectionsXml.RemoveAll();
                } else {
                    // A newly created Connections element is appended to the root element.
                    connectionsXml = schemeXml.CreateElement("Connections");
                    schemeXml.DocumentElement.AppendChild(connectionsXml);
                }

                foreach (ConnectionViewModel connection in Connections) {
                    XmlElement newXmlConnectionNode = schemeXml.CreateElement("Connection");
                    connection.saveXmlNode(ref newXmlConnectionNode);

                    connectionsXml.AppendChild(newXmlConnectionNode);
                }
            }
            schemeXml.Save(filePath);
            if (saveInternally) {
                // Cleared after the save, because the rewrite above sets XmlEdited again through
                // the document events.
                XmlEdited = false;
            }
        }

        /// <summary>
        /// Same rewrite as commitChanges, but it always runs and uses saveXmlNodeForServer. It
        /// never clears XmlEdited, and its XML changes set it through the document events.
        /// </summary>
        public void commitChangesForServer(string filePath) {
            foreach (NodeViewModel node in Nodes) {
                node.saveXmlNodeForServer();
            }

            if (connectionsXml != null) {
                connectionsXml.RemoveAll();
            } else {
                connectionsXml = schemeXml.CreateElement("Connections");
                schemeXml.DocumentElement.AppendChild(connectionsXml);
            }

            foreach (ConnectionViewModel connection in Connections) {
                XmlElement newXmlConnectionNode = schemeXml.CreateElement("Connection");
                connection.saveXmlNode(ref newXmlConnectionNode);

                connectionsXml.AppendChild(newXmlConnectionNode);
            }

            schemeXml.Save(filePath);
        }

        /// <summary>
        /// The core link is added only if absent, so repeated calls leave a single entry; the model
        /// is marked edited either way.
        /// </summary>
        public void createLinkInCoreLibrary(ConnectorViewModel sourceConnector, ConnectorViewModel destConnector) {
            var sourcePort = (OutputConnector)sourceConnector.refCoreConnector;
            var destPort = (InputConnector)destConnector.refCoreConnector;
            if (!sourcePort.connectedPorts.Contains(destPort)) {
                sourcePort.connectedPorts.Add(destPort);
            }

            XmlEdited = true;
        }

        /// <summary>
        /// Drops the core link when present. Unlike createLinkInCoreLibrary, this does not touch
        /// XmlEdited.
        /// </summary>
        public void removeLinkInCoreLibrary(ConnectorViewModel sourceConnector, ConnectorViewModel destConnector) {
            var sourcePort = (OutputConnector)sourceConnector.refCoreConnector;
            var destPort = destConnector.refCoreConnector as InputConnector;
            if (sourcePort.connectedPorts.Contains(destPort)) {
                sourcePort.connectedPorts.Remove(destPort);
            }
        }

        /// <summary>
        /// Trace.Assert requires one output and one input, in either order; the output is taken as
        /// the source. Only the source connector's attached connections are searched.
        /// </summary>
        public ConnectionViewModel FindConnection(ConnectorViewModel connector1, ConnectorViewModel connector2) {
            Trace.Assert(connector1.Type != connector2.Type);

            var sourceConnector = connector1.Type == ConnectorType.Output ? connector1 : connector2;
            var destConnector = connector1.Type == ConnectorType.Output ? connector2 : connector1;

            foreach (ConnectionViewModel connection in sourceConnector.AttachedConnections) {
                if (connection.DestConnector == destConnector) {
                    return connection;
                }
            }

            return null;
        }

        public void OnConnectionNulled(object sender, EventArgs e) {
            // The membership check means a connection nulled after it has already left Connections
            // changes nothing.
            if (Connections.Contains(sender)) {
                Connections.Remove((ConnectionViewModel)sender);
                XmlEdited = true;
            }
        }

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public bool XmlEdited {
            get {
                return edited;
            }
            set {
                edited = value;
                OnPropertyChanged("XmlEdited");
            }
        }


        #endregion

        #region simulation

        ///////////////////////////////////////////////////////////////////////
        //
        //  Simulation related functions
        //
        ///////////////////////////////////////////////////////////////////////

        /// <summary>
        ///     Simulation status
        /// </summary>
        private bool _IsSimulating = false;

        /// <summary>
        ///     Get/Set Simulation status
        /// </summary>
        public bool isSimulating {
            // Turning simulation on with scripting nodes present merges their scripts and compiles
            // them to a temporary DLL. In both directions, nodes then redraw and the core engine
            // is switched to GUI mode or stopped.
            get { return _IsSimulating; }
            set {
                _IsSimulating = value;
                if (value) {
                    var shouldScript = Nodes.Any(genericNode => genericNode is ScriptingViewModel);

                    if (shouldScript) {

                        // GetTempFileName creates an empty temp file; the DLL is written to that
                        // name with ".dll" appended.
                        var finalAssemblyPath = Path.GetTempFileName() + ".dll";

                        var usedReferences = new List<string>();
                        // Index 0 gives the namespace LogScheme0. The merge also saves the scheme
                        // to filePath through commitChangesForServer.
                        var mergedScripts = MergeScriptsContent(finalAssemblyPath, 0, ref usedReferences, true);
                        TryBuildScriptForServer(mergedScripts, finalAssemblyPath, false);
                    }
                }

                foreach (NodeViewModel node in Nodes) {
                    node.updateNodeVisualization();
                }

                coreLogicNetwork.setSimulationStatus(_IsSimulating ? SimEngine.SimEngineStatus.GUI : SimEngine.SimEngineStatus.STOPPED);

            }
        }

        /// <summary>
        /// Starts the engine through a client for the given host and port; the client object is not
        /// kept.
        /// </summary>
        public void StartClient(string ip, Int16 port) {
            SimulationCommClient client = new SimulationCommClient(ip, port);
            client.StartEngine();
        }

        #endregion

        public void save(string filePath) {
            schemeXml.Save(filePath);
        }

        /// <summary>
        /// Each scripting node contributes one class from ArtifactsManager.DeployScriptingLibrary,
        /// numbered from 1, and gets its entry set to "namespace/ClassN/MainMethod" in
        /// assemblyPath. With index 3 and two nodes, the entries are LogScheme3/Class1/MainMethod
        /// and LogScheme3/Class2/MainMethod. All classes are wrapped in one namespace. Without
        /// scripting nodes, this returns an empty string and leaves usedReferences and the file
        /// untouched.
        /// </summary>
        public string MergeScriptsContent(string assemblyPath, int indexFromConfigurator, ref List<string> usedReferences, bool embedUsings = true) {
            var scriptingNodes = Nodes.Where(n => n is ScriptingViewModel);

            if (scriptingNodes.Count() > 0) {
                int i = 1;

                string allClassesOfAllScripts = string.Empty;
                string nameSpaceName = string.Format("LogScheme{0}", indexFromConfigurator);

                string openNameSpaceBody = "namespace " + nameSpaceName;

                foreach (ScriptingViewModel scriptingViewModel in scriptingNodes) {
                    allClassesOfAllScripts += ArtifactsManager.DeployScriptingLibrary(i, scriptingViewModel, out var usingsOfScript);
                    usedReferences.AddRange(usingsOfScript);
                    // Writes the class path that will hold this node's MainMethod into the node,
                    // for the server.
                    scriptingViewModel.SetRelativeEntryMethodAttributeForServer(assemblyPath, string.Format("{0}/Class{1}/MainMethod", nameSpaceName, i));
                    i++;
                }
                // Writes the scheme, including the entry attributes just set, to the loaded file
                // path.
                commitChangesForServer(filePath);

                // The namespace braces are added after all classes are joined, so every class
                // lands inside the same namespace.
                allClassesOfAllScripts = allClassesOfAllScripts.Insert(0, openNameSpaceBody + "{" + Environment.NewLine);
                allClassesOfAllScripts += Environment.NewLine + "}";

                if (embedUsings) {
                    // Usings are trimmed before Distinct, so " using System;" and "using System;"
                    // give one line. usedReferences itself keeps the duplicates.
                    string allUsings = string.Join(Environment.NewLine, usedReferences.Select(u => u.Trim()).Distinct());
                    if (!string.IsNullOrEmpty(allUsings)) {
                        allClassesOfAllScripts = allUsings + Environment.NewLine + allClassesOfAllScripts;
                    }
                }

                return allClassesOfAllScripts;
            } else {
                return string.Empty;
            }
        }


        /// <summary>
        /// Compiles the source to a DLL file at assemblyPath, referencing only System.dll and
        /// System.Data.dll, and returns true only when the compiler reports no entries in Errors.
        /// </summary>
        public static bool TryBuildScriptForServer(string scriptSourceCode, string assemblyPath, bool is_v2) {
            CSharpCodeProvider provider;
            // is_v2 requests the provider's CompilerVersion option; otherwise the default provider
            // is used.
            if (is_v2) {
                Dictionary<string, string> providerOptions = new Dictionary<string, string>();
                providerOptions.Add("CompilerVersion", "v2.0");// Added for VS 2005 compliance	
                provider = new CSharpCodeProvider(providerOptions);
            } else {
                provider = new CSharpCodeProvider();
            }
            // The third argument turns debug information off.
            CompilerParameters cp = new CompilerParameters(new[] { "System.dll", "System.Data.dll" }, assemblyPath, false);
            // The generated assembly contains managed code
            cp.GenerateExecutable = false;
            // Save the assembly as a linkable resource
            cp.GenerateInMemory = false;

            // Exceptions from the compiler call reach the caller unchanged.
            try {
                var results = provider.CompileAssemblyFromSource(cp, scriptSourceCode);

                if (results.Errors.Count == 0) {
                    return true;
                } else {
                    return false;
                }
            } catch(Exception e) {
                throw;
            }


        }
    }
}

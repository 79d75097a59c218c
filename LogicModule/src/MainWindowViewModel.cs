/*
 * Backs a node-graph editor window. It keeps the zoom, scroll and viewport values that the view
 * binds to, and raises OnPropertyChanged when each one is set. It also wraps a NetworkViewModel
 * that holds the nodes and connections. A connection drag runs Started, then repeated
 * QueryConnectionFeedback and Dragging calls, then Completed: the temporary connection added at
 * the start is either finished and linked in the core library or removed again. Alignment commands
 * act on the selection that CanExecuteAlign returns. Scheme files are loaded into Network and
 * written back through commitChanges, and clipboard copy and paste go through optional delegates
 * or a private list, so Network must be set before nearly any command runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace LogicModule
{
    public class MainWindowViewModel : LogicModuleUtils.AbstractModelBase
    {
        /// <summary>
        /// Zoom factor; 1.0 draws the content at its natural size.
        /// </summary>
        private double contentScale = 1.0;

        // Chart size
        private double contentWidth = 5000;
        private double contentHeight = 5000;

        /// <summary>
        /// Scroll position of the viewport within the content, in content coordinates.
        /// </summary>
        private double contentOffsetX;
        private double contentOffsetY;

        /// <summary>
        /// Size of the visible area, in the same units as the offsets.
        /// </summary>
        private double contentViewportWidth;
        private double contentViewportHeight;

        public System.Windows.Forms.Form parentForm;

        /// <summary>
        /// Public backing field of Network; assigning it directly skips the OnPropertyChanged
        /// raised by the property setter.
        /// </summary>
        public NetworkModel.NetworkViewModel network;

        public MainWindowViewModel()
        {
        }
        #region General View Commands

        public NetworkModel.NetworkViewModel Network
        {
            get => network;
            set
            {
                network = value;
                OnPropertyChanged("Network");
            }
        }

        public double ContentScale
        {
            get => contentScale;
            set
            {
                contentScale = value;
                OnPropertyChanged("ContentScale");
            }
        }

        public double ContentOffsetX
        {
            get => contentOffsetX;
            set
            {
                contentOffsetX = value;
                OnPropertyChanged("ContentOffsetX");
            }
        }

        public double ContentOffsetY
        {
            get => contentOffsetY;
            set
            {
                contentOffsetY = value;
                OnPropertyChanged("ContentOffsetY");
            }
        }

        public double ContentWidth
        {
            get => contentWidth;
            set
            {
                contentWidth = value;
                OnPropertyChanged("ContentWidth");
            }
        }

        public double ContentHeight
        {
            get => contentHeight;
            set
            {
                contentHeight = value;
                OnPropertyChanged("ContentHeight");
            }
        }

        public double ContentViewportWidth
        {
            get => contentViewportWidth;
            set
            {
                contentViewportWidth = value;
                OnPropertyChanged("ContentViewportWidth");
            }
        }

        public double ContentViewportHeight
        {
            get => contentViewportHeight;
            set
            {
                contentViewportHeight = value;
                OnPropertyChanged("ContentViewportHeight");
            }
        }
        #endregion

        #region Connection Commands

        /// <summary>
        /// Drag from an output: the source end is fixed and the destination end follows the
        /// pointer. Drag from an input: the reverse. The connection joins Network.Connections at
        /// once so it is drawn during the drag; ConnectionDragCompleted removes it again if the
        /// drop is refused.
        /// </summary>
        public NetworkModel.ConnectionViewModel ConnectionDragStarted(NetworkModel.ConnectorViewModel draggedOutConnector, System.Windows.Point curDragPoint)
        {
            NetworkModel.ConnectionViewModel newConnection = new NetworkModel.ConnectionViewModel();

            if (draggedOutConnector.Type == NetworkModel.ConnectorType.Output)
            {
                newConnection.SourceConnector = draggedOutConnector;
                newConnection.DestConnectorHotspot = curDragPoint;
            }
            else
            {
                newConnection.DestConnector = draggedOutConnector;
                newConnection.SourceConnectorHotspot = curDragPoint;
            }

            Network.Connections.Add(newConnection);

            return newConnection;
        }

        /// <summary>
        /// A link is allowed only between connectors of different nodes and different types, and
        /// its input end must not already be connected. For example, dragging Out1 of node A onto
        /// an unconnected In2 of node B gives ConnectionOkIndicator; dropping onto A's own In1
        /// gives ConnectionBadIndicator.
        /// </summary>
        public void QueryConnectionFeedback(NetworkModel.ConnectorViewModel draggedOutConnector, NetworkModel.ConnectorViewModel draggedOverConnector, out object feedbackIndicator, out bool connectionOk)
        {
            // Dropping a connector onto itself is refused before the node and type checks run.
            if (draggedOutConnector == draggedOverConnector)
            {
                feedbackIndicator = new ConnectionBadIndicator();
                connectionOk = false;
                return;
            }

            NetworkModel.ConnectorViewModel srcConnector = draggedOutConnector;
            NetworkModel.ConnectorViewModel destConnector = draggedOverConnector;

            connectionOk = true;
            if (srcConnector.ParentNode != destConnector.ParentNode && srcConnector.Type != destConnector.Type)
            {
                // The dragged-out connector is the output, so the target is the input; an input
                // that is already connected is refused.
                if (draggedOutConnector.Type == NetworkModel.ConnectorType.Output && draggedOverConnector.IsConnected == true)
                {
                    connectionOk = false;
                }
                else if (draggedOverConnector.Type == NetworkModel.ConnectorType.Output && draggedOutConnector.IsConnected == true)
                {
                    connectionOk = false;
                }
            }
            else
            {
                connectionOk = false;
            }

            if (connectionOk == true)
            {
                feedbackIndicator = new ConnectionOkIndicator();
            }
            else
            {
                feedbackIndicator = new ConnectionBadIndicator();
            }
        }

        /// <summary>
        /// A null DestConnector means the drag began at an output, so the free destination end
        /// follows the pointer; otherwise the free source end does.
        /// </summary>
        public void ConnectionDragging(System.Windows.Point curDragPoint, NetworkModel.ConnectionViewModel connection)
        {
            if (connection.DestConnector == null)
            {
                connection.DestConnectorHotspot = curDragPoint;
            }
            else
            {
                connection.SourceConnectorHotspot = curDragPoint;
            }

        }

        /// <summary>
        /// Validates the drop with the same rules as QueryConnectionFeedback and removes the
        /// temporary connection when there is no target or the link is refused. A DestConnector of
        /// null means the drag began at an output.
        /// </summary>
        public void ConnectionDragCompleted(NetworkModel.ConnectionViewModel newConnection, 
                                                NetworkModel.ConnectorViewModel connectorDraggedOut, 
                                                NetworkModel.ConnectorViewModel connectorDraggedOver)
        {
            // The drop landed on no connector, so the temporary connection is discarded.
            if (connectorDraggedOver == null)
            {
                Network.Connections.Remove(newConnection);
                return;
            }

            bool connectionOk = true;
            if (connectorDraggedOut.ParentNode != connectorDraggedOver.ParentNode && connectorDraggedOut.Type != connectorDraggedOver.Type)
            {
                if (newConnection.DestConnector == null)
                {
                    if (connectorDraggedOver.IsConnected == true)
                    {
                        connectionOk = false;
                    }
                }
                else
                {
                    // The drag began at an input, so DestConnector is that input, and it must not
                    // already carry a connection.
                    if (newConnection.DestConnector.IsConnected == true)
                    {
                        connectionOk = false;
                    }
                }
            }
            else
            {
                connectionOk = false;
            }

            if (connectionOk == false)
            {
                Network.Connections.Remove(newConnection);
                return;
            }

            // Any connection already joining the two connectors is removed before the new one is
            // completed, so the pair is not linked twice.
            NetworkModel.ConnectionViewModel existingConnection = Network.FindConnection(connectorDraggedOut, connectorDraggedOver);
            if (existingConnection != null)
            {
                Network.Connections.Remove(existingConnection);
            }

            // The dropped-on connector fills whichever end was left open when the drag started.
            if (newConnection.DestConnector == null)
            {
                newConnection.DestConnector = connectorDraggedOver;
            }
            else
            {
                newConnection.SourceConnector = connectorDraggedOver;
            }

            // Only a completed connection is linked in the core library; subscribing to
            // ConnectionNulled means a later NullConnection call reaches
            // Network.OnConnectionNulled.
            network.createLinkInCoreLibrary(newConnection.SourceConnector, newConnection.DestConnector);
            newConnection.ConnectionNulled += Network.OnConnectionNulled;
        }

        // The network view's connection events, each handed to the method of the same name above.
        public void ConnectionDragStarted(object sender, NetworkUI.ConnectionDragEventArgs e)
        {
            // Stores the temporary connection on the event args so the later Dragging and
            // Completed events carry it back.
            e.Connection = ConnectionDragStarted((NetworkModel.ConnectorViewModel)e.ConnectorDraggedOut, e.DragPoint);
        }

        public void QueryConnectionFeedback(object sender, NetworkUI.QueryConnectionFeedbackEventArgs e)
        {
            QueryConnectionFeedback((NetworkModel.ConnectorViewModel)e.ConnectorDraggedOut, (NetworkModel.ConnectorViewModel)e.DraggedOverConnector, out object feedbackIndicator, out bool connectionOk);
            e.FeedbackIndicator = feedbackIndicator;
            e.ConnectionOk = connectionOk;
        }

        public void ConnectionDragging(object sender, NetworkUI.ConnectionDragEventArgs e)
        {
            ConnectionDragging(e.DragPoint, (NetworkModel.ConnectionViewModel)e.Connection);
        }

        public void ConnectionDragCompleted(object sender, NetworkUI.ConnectionDragCompletedEventArgs e)
        {
            ConnectionDragCompleted((NetworkModel.ConnectionViewModel)e.Connection, (NetworkModel.ConnectorViewModel)e.ConnectorDraggedOut, (NetworkModel.ConnectorViewModel)e.ConnectorDraggedOver);
        }
        #endregion

        #region Grid Commands

        public void ToggleGrid()
        {
            Network.IsGridEnabled = !Network.IsGridEnabled;
        }
        #endregion

        #region Node And Connection Commands

        public void DeleteSelectedNodes()
        {
            // ToArray takes a snapshot, so the loop is not affected if DeleteNode changes
            // Network.Nodes.
            foreach (NetworkModel.NodeViewModel curNode in Network.Nodes.ToArray())
            {
                if (curNode.IsSelected == true)
                {
                    DeleteNode(curNode);
                }
            }
        }

        public void DeleteNode(NetworkModel.NodeViewModel node)
        {
            network.DeleteNode(node);
        }

        /// <summary>
        /// Every node made here gets exactly two inputs and two outputs, named In1, In2, Out1 and
        /// Out2.
        /// </summary>
        public NetworkModel.NodeViewModel CreateNode(string name, System.Windows.Point nodeLocation, bool centerNode)
        {
            NetworkModel.NodeViewModel node = new NetworkModel.NodeViewModel();
            node.X = nodeLocation.X;
            node.Y = nodeLocation.Y;

            node.InputConnectors.Add(new NetworkModel.ConnectorViewModel("In1"));
            node.InputConnectors.Add(new NetworkModel.ConnectorViewModel("In2"));
            node.OutputConnectors.Add(new NetworkModel.ConnectorViewModel("Out1"));
            node.OutputConnectors.Add(new NetworkModel.ConnectorViewModel("Out2"));

            if (centerNode == true)
            {
                // The variable is declared as null first so the lambda can refer to itself when it
                // unsubscribes.
                EventHandler<EventArgs> sizeChangedEventHandler = null;

                // When centerNode is set, the first SizeChanged moves the node so that
                // nodeLocation becomes its centre, then the handler removes itself so later
                // resizes do not move it. For example, a point of (400, 300) and a size of 100×40
                // give X = 350 and Y = 280.
                sizeChangedEventHandler = (object sender, EventArgs e) =>
                {
                    node.X -= node.Size.Width / 2;
                    node.Y -= node.Size.Height / 2;

                    node.SizeChanged -= sizeChangedEventHandler;
                };

                node.SizeChanged += sizeChangedEventHandler;
            }

            network.Nodes.Add(node);
            return node;
        }
        public void DeleteConnection(NetworkModel.ConnectionViewModel connection)
        {
            // The connection is not removed from the collection here; for connections wired up in
            // this class, NullConnection reaches Network.OnConnectionNulled through the
            // ConnectionNulled event.
            connection.NullConnection();
        }

        #endregion

        #region Align Commands

        /// <summary>
        /// Returns true for two or more selected nodes, or three or more when equidistant is set.
        /// One selected node must have IsFirst set: First throws if none does. selectedNodes is a
        /// lazy query, so it is re-evaluated each time it is enumerated.
        /// </summary>
        internal bool CanExecuteAlign(bool equidistant, out IEnumerable<NetworkModel.NodeViewModel> selectedNodes, out NetworkModel.NodeViewModel mainNode)
        {
            selectedNodes = Network.Nodes.Where(n => n.IsSelected == true);

            if (selectedNodes.Count() > 0)
            {
                mainNode = selectedNodes.First(n => n.IsFirst);

                int numSelectedNodes = selectedNodes.Count();

                return (numSelectedNodes > 1 && (!equidistant || numSelectedNodes > 2));
            }

            mainNode = null;
            return false;
        }

        /// <summary>
        /// Each non-main node takes the main node's left edge; its width is left unchanged.
        /// </summary>
        internal void AlignHorizontalLeft(IEnumerable<NetworkModel.NodeViewModel> selectedNodes, NetworkModel.NodeViewModel mainNode)
        {
            foreach (NetworkModel.NodeViewModel node in selectedNodes.Where(n => n != mainNode))
            {
                node.X = mainNode.X;
            }
        }

        internal void AlignHorizontalMid(IEnumerable<NetworkModel.NodeViewModel> selectedNodes, NetworkModel.NodeViewModel mainNode)
        {
            // For a main node with X = 100 and width 200, the middle is 200, so a node 50 wide
            // gets X = 175.
            double middleMainNode = mainNode.X + mainNode.Size.Width / 2;

            foreach (NetworkModel.NodeViewModel node in selectedNodes.Where(n => n != mainNode))
            {
                node.X = middleMainNode - node.Size.Width / 2;
            }
        }

        internal void AlignHorizontalRight(IEnumerable<NetworkModel.NodeViewModel> selectedNodes, NetworkModel.NodeViewModel mainNode)
        {
            double rightMainNode = mainNode.X + mainNode.Size.Width;

            foreach (NetworkModel.NodeViewModel node in selectedNodes.Where(n => n != mainNode))
            {
                // ForceAlignmentSet is raised only for grid-following nodes and only while X is
                // assigned, then lowered at once, so it affects just this assignment.
                if (node.FollowGrid)
                {
                    node.ForceAlignmentSet = true;
                }

                // Puts the node's right edge on the main node's right edge; with a right edge of
                // 300 and a width of 80, X becomes 220.
                double left = rightMainNode - node.Size.Width;

                node.X = left;

                if (node.ForceAlignmentSet)
                {
                    node.ForceAlignmentSet = false;
                }
            }
        }

        internal void AlignVerticalBottom(IEnumerable<NetworkModel.NodeViewModel> selectedNodes, NetworkModel.NodeViewModel mainNode)
        {
            foreach (NetworkModel.NodeViewModel node in selectedNodes.Where(n => n != mainNode))
            {
                if (node.FollowGrid)
                {
                    node.ForceAlignmentSet = true;
                }

                // This is the offset that lines up the bottom edges. With a main node at Y = 100
                // and height 80, a node 30 high gets Y = 150, so both bottoms sit at 180.
                double top = mainNode.Size.Height - node.Size.Height;

                node.Y = mainNode.Y + top;

                if (node.ForceAlignmentSet)
                {
                    node.ForceAlignmentSet = false;
                }
            }
        }

        internal void AlignVerticalMid(IEnumerable<NetworkModel.NodeViewModel> selectedNodes, NetworkModel.NodeViewModel mainNode)
        {
            foreach (NetworkModel.NodeViewModel node in selectedNodes.Where(n => n != mainNode))
            {
                // Lines up the vertical centres. With a main node at Y = 100 and height 80 (centre
                // 140), a node 20 high gets Y = 130.
                double middle = mainNode.Size.Height / 2;

                node.Y = mainNode.Y + middle - node.Size.Height / 2;
            }
        }

        /// <summary>
        /// Each non-main node takes the main node's top edge.
        /// </summary>
        internal void AlignVerticalTop(IEnumerable<NetworkModel.NodeViewModel> selectedNodes, NetworkModel.NodeViewModel mainNode)
        {
            foreach (NetworkModel.NodeViewModel node in selectedNodes.Where(n => n != mainNode))
            {
                node.Y = mainNode.Y;
            }
        }

        /// <summary>
        /// Needs at least two nodes, or the divisor is zero; CanExecuteAlign(true, ...) requires
        /// three. For centers at 0, 30 and 100 the step is 50, so the middle node moves to 50 and
        /// the outer ones stay put.
        /// </summary>
        internal void AlignHorizontalEquidistance(IEnumerable<NetworkModel.NodeViewModel> selectedNodes)
        {
            // Sorting by centre makes the first and last nodes the fixed ends of the spread; the
            // loop reassigns the last node to the position it already holds.
            var nodes = selectedNodes.OrderBy(n => n.MiddleX).ToList();
            double distance = nodes.Last().MiddleX - nodes.First().MiddleX;

            int numNodes = nodes.Count();
            double desiredDistance = distance / (numNodes - 1);

            double desiredLeft = nodes.First().MiddleX;

            for (int i = 1; i < numNodes; i++)
            {
                desiredLeft += desiredDistance;
                nodes.ElementAt(i).MiddleX = desiredLeft;
            }
        }

        /// <summary>
        /// This is the vertical twin of the horizontal method, working on MiddleY. With centres 10,
        /// 20 and 70, the step is 30, so the middle node moves to 40 and the last node stays at 70.
        /// </summary>
        internal void AlignVerticalEquidistance(IEnumerable<NetworkModel.NodeViewModel> selectedNodes)
        {
            var nodes = selectedNodes.OrderBy(n => n.MiddleY).ToList();
            double distance = nodes.Last().MiddleY - nodes.First().MiddleY;

            int numNodes = nodes.Count();
            double desiredDistance = distance / (numNodes - 1);

            double desiredTop = nodes.First().MiddleY;

            for (int i = 1; i < numNodes; i++)
            {
                desiredTop += desiredDistance;
                nodes.ElementAt(i).MiddleY = desiredTop;
            }
        }
        #endregion

        #region File Commands

        /// <summary>
        /// Set by loadSchemeXml; saveSchemeXml writes back to this path, so a load must come before
        /// a save.
        /// </summary>
        string currentFileName;

        public NetworkModel.node_model_added node_model_added = null;
        public NetworkModel.property_grid_refresh_Delegate property_grid_refresh = null;
        /// <summary>
        /// Network and the two delegates are set before initFromXml runs, so the callbacks are
        /// already in place while the file is read. The owner form is passed through by reference
        /// unchanged.
        /// </summary>
        public void loadSchemeXml(string filePath, NetworkModel.NetworkViewModel network, ref System.Windows.Forms.Form owner)
        {
            Network = network;

            Network.node_model_added = this.node_model_added;

            Network.property_grid_refresh = this.property_grid_refresh;

            currentFileName = filePath;
            Network.initFromXml(filePath, ref owner);
        }
      

        /// <summary>
        /// With no Network loaded, a message box is shown and no node is created.
        /// </summary>
        public void createNewNode(string type, double x, double y, ref System.Windows.Forms.Form owner)
        {
            if (Network == null)
            {
                System.Windows.MessageBox.Show("Network NULL");
                return;
            }
            Network.createNewNode(type, x, y, ref owner);
        }

        /// <summary>
        /// After committing to the loaded file, a tilde-prefixed file with the same name in the
        /// same folder is deleted if it exists; for example, scheme.xml leads to ~scheme.xml being
        /// deleted.
        /// </summary>
        public void saveSchemeXml()
        {
            Network.commitChanges(currentFileName, true);
            string tempFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(currentFileName), "~" + System.IO.Path.GetFileName(currentFileName));
            if (System.IO.File.Exists(tempFileName))
            {
                System.IO.File.Delete(tempFileName);
            }
        }

        /// <summary>
        /// Writes to the given path with the second argument false, and leaves currentFileName and
        /// the tilde file untouched.
        /// </summary>
        public void exportSchemeXml(string filePath)
        {
            Network.commitChanges(filePath, false);
        }

        #region ClipBoard

        /// <summary>
        /// Used only when setLogicNodes or getLogicNodes is null, so a copy and paste can stay
        /// within this instance.
        /// </summary>
        private List<NodeClipboard> nodesInClipboard;

        /// <summary>
        /// Optional shared-clipboard hooks. setLogicNodes receives a List&lt;object&gt; of
        /// NodeClipboard entries, and getLogicNodes must return a List&lt;object&gt; of them.
        /// </summary>
        public System.Delegate setLogicNodes = null;
        public System.Delegate getLogicNodes = null;

        public void CopySelectedNodes()
        {
            var selectedNodesInClipboard = new List<NodeClipboard>();
            foreach (NetworkModel.NodeViewModel curNode in Network.Nodes)
            {
                if (curNode.IsSelected == true)
                {
                    // Each entry keeps the node and the BaseURI of the XML document it came from,
                    // so the node needs a non-null refXmlNode.
                    selectedNodesInClipboard.Add(new NodeClipboard(curNode, curNode.refXmlNode.OwnerDocument.BaseURI));
                }
            }

            if (setLogicNodes != null)
            {
                setLogicNodes.DynamicInvoke(selectedNodesInClipboard.Cast<object>().ToList());
            }
            else
            {
                nodesInClipboard = selectedNodesInClipboard;
            }
        }

        public void PasteSelectedNodes(bool clear)
        {
            var nodesDictionary = new Dictionary<NetworkModel.NodeViewModel, NetworkModel.NodeViewModel>();
            List<NodeClipboard> selectedNodesInClipboard = null;

            // Any exception from the delegate or from the casts is swallowed; the list then stays
            // null and nothing is pasted.
            if (getLogicNodes != null)
            {
                try
                {
                    selectedNodesInClipboard = ((List<object>)getLogicNodes.DynamicInvoke()).Cast<NodeClipboard>().ToList();
                }
                catch
                {
                }
            }
            else
            {
                selectedNodesInClipboard = nodesInClipboard;
            }

            if (selectedNodesInClipboard != null)
            {
                foreach (NodeClipboard curNode in selectedNodesInClipboard)
                {
                    // pastedTimes is passed by reference, so CloneNode can update the count stored
                    // in the clipboard entry itself, and the value carries over to the next paste
                    // of the same entry.
                    NetworkModel.NodeViewModel newNode = Network.CloneNode(curNode.node, ref curNode.pastedTimes);
                    // Maps each copied node to its clone; PasteConnections uses this map to rewire
                    // the clones.
                    nodesDictionary.Add(curNode.node, newNode);
                }

                PasteConnections(nodesDictionary);
            }
        }

        /// <summary>
        /// Recreates only connections whose two ends are both among the copied nodes. If A.Out1 →
        /// B.In2 is copied with A and B, the clones get A'.Out1 → B'.In2; a connection from A to an
        /// uncopied node C is skipped.
        /// </summary>
        private void PasteConnections(Dictionary<NetworkModel.NodeViewModel, NetworkModel.NodeViewModel> nodesDictionary)
        {
            foreach (var nodeDictionaryKVP in nodesDictionary)
            {
                foreach (var connectorViewModel in nodeDictionaryKVP.Key.OutputConnectors)
                {
                    foreach (var attachedConnection in connectorViewModel.AttachedConnections)
                    {
                        NetworkModel.NodeViewModel destNode = attachedConnection.DestConnector.ParentNode;

                        if (nodesDictionary.ContainsKey(destNode))
                        {
                            NetworkModel.NodeViewModel newDestNode = nodesDictionary[destNode];

                            // Connectors are matched by name on the clone; a destination is looked
                            // for among the input connectors first, then among the gate
                            // connectors.
                            NetworkModel.ConnectorViewModel newSourceConnector =
                                nodeDictionaryKVP.Value.OutputConnectors.FirstOrDefault(oc => oc.Name == connectorViewModel.Name);

                            NetworkModel.ConnectorViewModel newDestConnector =
                                newDestNode.InputConnectors.FirstOrDefault(ic => ic.Name == attachedConnection.DestConnector.Name);

                            if (newDestConnector == null)
                            {
                                newDestConnector =
                                newDestNode.GateConnectors.FirstOrDefault(ic => ic.Name == attachedConnection.DestConnector.Name);
                            }

                            NetworkModel.ConnectionViewModel newConnection = new NetworkModel.ConnectionViewModel(newSourceConnector, newDestConnector);

                            var xmlDoc = this.network.schemeXml;
                            // The connection is written to a new Connection element of the scheme
                            // XML and rebuilt from it, and the rebuilt instance, not
                            // newConnection, is the one added to Network.Connections.
                            XmlElement xmlElement = xmlDoc.CreateElement("Connection");

                            newConnection.saveXmlNode(ref xmlElement);
                            newConnection = this.network.recreateConnectionFromXml(xmlElement, false);
                            newConnection.ConnectionNulled += Network.OnConnectionNulled;

                            Network.Connections.Add(newConnection);
                        }
                    }
                }
            }
        }
        #endregion ClipBoard


        #region Simulation

        private bool _isSimulating = false;
        public object inputWindow = null; // a ValueInputWindow: typed object so the model loads where WPF is missing

        /// <summary>
        /// Network.isSimulating is updated only when the value changes, which needs Network to be
        /// set; PropertyChanged is raised on every assignment, even an unchanged one.
        /// </summary>
        public bool IsSimulating
        {
            get => _isSimulating;
            set
            {
                if (value != _isSimulating)
                {
                    _isSimulating = value;
                    Network.isSimulating = _isSimulating;
                }

                OnPropertyChanged("IsSimulating");
            }
        }
        #endregion
        #endregion
    }
}

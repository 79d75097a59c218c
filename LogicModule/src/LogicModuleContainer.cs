using System;
using System.Windows;
using System.Windows.Controls;
using NetworkModel;
using NetworkUI;

namespace LogicModule
{
    /// <summary>
    /// The logic editor hosted by the sheet editor form: a toolbar with the editor's commands, the
    /// value bar used while simulating, and the network view of the blocks.
    /// </summary>
    public class LogicModuleContainer : UserControl
    {
        public System.Windows.Forms.Form parentForm;
        /// <summary>
        /// One window serves every connector; setConnectorViewModel points it at the one being
        /// edited.
        /// </summary>
        public ValueInputWindow valueInputWidow = new ValueInputWindow();
        public NetworkView networkControl = new NetworkView();
        private readonly InputValueToolbar inputValueToolbar = new InputValueToolbar { Visibility = Visibility.Collapsed };
        private readonly Button pasteButton;

        public LogicModuleContainer()
        {
            // ViewModel must be set first: the align buttons and drag handlers below bind its
            // methods at once, and the bindings resolve against DataContext.
            ViewModel = new MainWindowViewModel();
            DataContext = ViewModel;

            var toolbar = new ToolBar();
            toolbar.Items.Add(CommandButton("Save", () => ViewModel.saveSchemeXml()));
            toolbar.Items.Add(CommandButton("Copy", () => ViewModel.CopySelectedNodes()));
            // Kept in a field so PasteButtonStatus can enable or disable it.
            pasteButton = CommandButton("Paste", () => ViewModel.PasteSelectedNodes(false));
            toolbar.Items.Add(pasteButton);
            toolbar.Items.Add(CommandButton("Delete", () => ViewModel.DeleteSelectedNodes()));
            toolbar.Items.Add(CommandButton("Grid", () => ViewModel.ToggleGrid()));
            toolbar.Items.Add(AlignButton("Align left", false, ViewModel.AlignHorizontalLeft));
            toolbar.Items.Add(AlignButton("Align center", false, ViewModel.AlignHorizontalMid));
            toolbar.Items.Add(AlignButton("Align right", false, ViewModel.AlignHorizontalRight));
            toolbar.Items.Add(AlignButton("Align top", false, ViewModel.AlignVerticalTop));
            toolbar.Items.Add(AlignButton("Align middle", false, ViewModel.AlignVerticalMid));
            toolbar.Items.Add(AlignButton("Align bottom", false, ViewModel.AlignVerticalBottom));
            // The spacing commands ignore the main block and act on the selection only.
            toolbar.Items.Add(AlignButton("Space across", true, (nodes, main) => ViewModel.AlignHorizontalEquidistance(nodes)));
            toolbar.Items.Add(AlignButton("Space down", true, (nodes, main) => ViewModel.AlignVerticalEquidistance(nodes)));
            // The value bar only opens while IsSimulating is true; see activateInputValueBar.
            toolbar.Items.Add(CommandButton("Simulate", () => ViewModel.IsSimulating = !ViewModel.IsSimulating));
            toolbar.Items.Add(CommandButton("Simulation settings", OpenSimulationSettings));

            inputValueToolbar.Items.Add(CommandButton("Set value", () =>
            {
                valueInputWidow.setConnectorViewModel(inputValueToolbar.ConnectorInEdit);
                valueInputWidow.Show();
            }));
            // The view model gets the same window instance the Set value button shows.
            ViewModel.inputWindow = valueInputWidow;

            // The path is relative to the inherited DataContext, so it reads
            // ViewModel.Network.Nodes.
            networkControl.SetBinding(ItemsControl.ItemsSourceProperty, "Network.Nodes");
            networkControl.ConnectionDragStarted += ViewModel.ConnectionDragStarted;
            networkControl.QueryConnectionFeedback += ViewModel.QueryConnectionFeedback;
            networkControl.ConnectionDragging += ViewModel.ConnectionDragging;
            networkControl.ConnectionDragCompleted += ViewModel.ConnectionDragCompleted;
            // The block selected first is the one the align commands line the others up with.
            networkControl.SelectionChanged += (s, e) =>
            {
                foreach (NodeViewModel node in ViewModel.Network.Nodes)
                {
                    // Exactly one block, the first selected, is marked; with nothing selected none
                    // is.
                    node.IsFirst = networkControl.SelectedNodes.Count > 0 && node == networkControl.SelectedNodes[0];
                }
            };

            // DockPanel stretches its last child over the space left, so the network view is added
            // after both toolbars, which stack at the top in the order added.
            var panel = new DockPanel();
            DockPanel.SetDock(toolbar, Dock.Top);
            DockPanel.SetDock(inputValueToolbar, Dock.Top);
            panel.Children.Add(toolbar);
            panel.Children.Add(inputValueToolbar);
            panel.Children.Add(networkControl);
            Content = panel;
        }

        public MainWindowViewModel ViewModel { get; }

        public Delegate setLogicNodes
        {
            // Pass-through to the view model; this control keeps no copy.
            get => ViewModel.setLogicNodes;
            set => ViewModel.setLogicNodes = value;
        }

        public Delegate getLogicNodes
        {
            get => ViewModel.getLogicNodes;
            set => ViewModel.getLogicNodes = value;
        }

        /// <summary>
        /// nodeAdded is told of each block the network creates; gridRefresh reloads the property grid.
        /// </summary>
        public void setDelegates(node_model_added nodeAdded, property_grid_refresh_Delegate gridRefresh)
        {
            ViewModel.node_model_added = nodeAdded;
            ViewModel.property_grid_refresh = gridRefresh;
        }

        /// <summary>Turns a point on this control into a point of the scheme, through zoom and scroll.</summary>
        public Point computeDropPosition(Point position)
        {
            // Example: offset (100, 50), scale 2 and point (40, 20) give (120, 60).
            return new Point(ViewModel.ContentOffsetX + position.X / ViewModel.ContentScale,
                             ViewModel.ContentOffsetY + position.Y / ViewModel.ContentScale);
        }

        public void PasteButtonStatus(bool enabled)
        {
            pasteButton.IsEnabled = enabled;
        }

        /// <summary>Shows the value bar for an input connector while simulating.</summary>
        public void activateInputValueBar(ConnectorViewModel connector)
        {
            // When not simulating the connector is not stored and the bar stays as it is.
            if (!ViewModel.IsSimulating)
            {
                return;
            }
            inputValueToolbar.ConnectorInEdit = connector;
            inputValueToolbar.Visibility = Visibility.Visible;
        }

        public void deactivateInputValueBar()
        {
            inputValueToolbar.ConnectorInEdit = null;
            inputValueToolbar.Visibility = Visibility.Collapsed;
            // The value window closes with the bar; Set value reopens it for the next connector.
            valueInputWidow.Hide();
        }

        private void OpenSimulationSettings()
        {
            var settings = new SimSettingsWindow(ViewModel.Network);
            // ShowDialog returns bool?; cancelling or closing leaves the network settings
            // unchanged.
            if (settings.ShowDialog() == true)
            {
                ViewModel.Network.updateSimulationSettings(settings.objToSave);
            }
        }

        private static Button CommandButton(string text, Action action)
        {
            var button = new Button { Content = text };
            // The action runs on every click with no state of its own.
            button.Click += (s, e) => action();
            return button;
        }

        private Button AlignButton(string text, bool equidistant, Action<System.Collections.Generic.IEnumerable<NodeViewModel>, NodeViewModel> align)
        {
            return CommandButton(text, () =>
            {
                // CanExecuteAlign checks the selection and supplies the nodes and the main node;
                // nothing happens when it returns false.
                if (ViewModel.CanExecuteAlign(equidistant, out var selectedNodes, out var mainNode))
                {
                    align(selectedNodes, mainNode);
                }
            });
        }
    }
}

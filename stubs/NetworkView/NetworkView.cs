// Stand-in for the WPF node-graph control NetworkView (NetworkUI): it lists the blocks of a network
// and keeps their selection, without drawing the graph, with only the members the project calls.
// Its connection events are declared only: the stand-in draws no connectors to drag.
using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NetworkUI
{
    public class NetworkView : ListBox
    {
        public NetworkView()
        {
            SelectionMode = SelectionMode.Extended;
            DisplayMemberPath = "Name";
            var itemStyle = new System.Windows.Style(typeof(ListBoxItem));
            itemStyle.Setters.Add(new System.Windows.Setter(ListBoxItem.IsSelectedProperty, new Binding("IsSelected") { Mode = BindingMode.TwoWay }));
            ItemContainerStyle = itemStyle;
            PreviewMouseDown += (s, e) => BlockNodeSingleSel = (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0;
        }

        /// <summary>The selected blocks.</summary>
        public IList SelectedNodes => SelectedItems;

        /// <summary>True while the user extends the selection (Ctrl or Shift held at the click).</summary>
        public bool BlockNodeSingleSel { get; set; }

        /// <summary>A link is dragged out of a connector; the handler puts the new connection in the arguments.</summary>
        public event EventHandler<ConnectionDragEventArgs> ConnectionDragStarted;

        /// <summary>The dragged link passes over a connector; the handler says whether it may end there.</summary>
        public event EventHandler<QueryConnectionFeedbackEventArgs> QueryConnectionFeedback;

        /// <summary>The loose end of the dragged link follows the pointer.</summary>
        public event EventHandler<ConnectionDragEventArgs> ConnectionDragging;

        /// <summary>The dragged link is dropped, on a connector or on nothing.</summary>
        public event EventHandler<ConnectionDragCompletedEventArgs> ConnectionDragCompleted;
    }

    /// <summary>A connection drag: the connector it started from, the connection and the pointer in the scheme's coordinates.</summary>
    public class ConnectionDragEventArgs : EventArgs
    {
        public object ConnectorDraggedOut { get; set; }
        public object Connection { get; set; }
        public System.Windows.Point DragPoint { get; set; }
    }

    public class QueryConnectionFeedbackEventArgs : ConnectionDragEventArgs
    {
        public object DraggedOverConnector { get; set; }
        public object FeedbackIndicator { get; set; }
        public bool ConnectionOk { get; set; }
    }

    public class ConnectionDragCompletedEventArgs : ConnectionDragEventArgs
    {
        /// <summary>The connector the link is dropped on, or null.</summary>
        public object ConnectorDraggedOver { get; set; }
    }
}

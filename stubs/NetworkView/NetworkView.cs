// Stand-in for the WPF node-graph control NetworkView (NetworkUI): it lists the blocks of a network
// and keeps their selection, without drawing the graph, with only the members the project calls.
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
    }
}

/*
 * Runs the main window's editing commands on fresh projects. It covers adding from the add window,
 * copy, paste and duplicate, a failed import from a site, undo and redo, the filter box, page
 * deletion, property grid edits, tree drag and drop, the system tree and the trend line's device
 * picker. Most tests call NewProject with a random six-character suffix and build pages and
 * objects with AddTo. Handlers are reached by name through Call or Handler. Later wraps any
 * handler that opens a modal window, which Answer, WaitFor or Pick then handles, and Until polls
 * for tree changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using commComponents.CustomAttributes;
using UIComponents;
using Xunit;

namespace LordaLix.Projects.Tests
{
    [Collection("main window")]
    public class EditingTests
    {
        private readonly MainWindow _main;

        public EditingTests(MainWindow main)
        {
            _main = main;
        }

        [Fact]
        public void An_object_chosen_in_the_add_window_joins_the_selected_page()
        {
            // Six hex characters from a new Guid give each test's project its own name.
            _main.NewProject("Add" + Guid.NewGuid().ToString("N").Substring(0, 6));
            TreeNode function = _main.On(() => _main.Control<TreeView>("proLineTreeView").Nodes[0].Nodes[0]);
            // AddTo picks the first type in the add window that the predicate accepts and returns
            // the node it adds. Here that is a page, placed under the function node two levels
            // below the root.
            TreeNode page = _main.AddTo(function, t => t == typeof(Pagina_class));
            // Any type except a page or PopupItem may be chosen; two adds of the same choice still
            // get different node texts.
            TreeNode first = _main.AddTo(page, t => t != typeof(Pagina_class) && t != typeof(PopupItem));
            TreeNode second = _main.AddTo(page, t => t != typeof(Pagina_class) && t != typeof(PopupItem));
            Assert.IsAssignableFrom<UIflashObj>(first.Tag);
            Assert.NotEqual(first.Text, second.Text);
        }
    
        /// <summary>A new project with one page holding two objects, the page selected.</summary>
        private TreeNode PageWithTwoObjects(string name)
        {
            // Builds a page holding two UIScritta objects and returns the page node, with its
            // children in the order they were added.
            _main.NewProject(name + Guid.NewGuid().ToString("N").Substring(0, 6));
            TreeNode function = _main.On(() => _main.Control<TreeView>("proLineTreeView").Nodes[0].Nodes[0]);
            TreeNode page = _main.AddTo(function, t => t == typeof(Pagina_class));
            _main.AddTo(page, t => t == typeof(UIScritta));
            _main.AddTo(page, t => t == typeof(UIScritta));
            return page;
        }

        private void Select(TreeNode node)
        {
            // Selection is set on the node's own TreeView inside On, so the form's selection
            // handlers run as they would for a click.
            _main.On(() => node.TreeView.SelectedNode = node);
        }

        [Fact]
        public void Copied_objects_are_pasted_into_another_page_and_duplicated_in_their_own()
        {
            TreeNode page = PageWithTwoObjects("Copy");
            TreeNode function = page.Parent;
            TreeNode other = _main.AddTo(function, t => t == typeof(Pagina_class));
            Select(page.Nodes[0]);
            // Copy and paste are called by handler name with a null sender. The paste target is
            // the page selected just before, so pasting into other gives it one UIScritta.
            _main.Call("copyUImenuItem_Click", null, EventArgs.Empty);
            Select(other);
            _main.Call("pasteUImenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(1, _main.On(() => other.Nodes.Count));
            Assert.IsType<UIScritta>(_main.On(() => other.Nodes[0].Tag));

            Select(page.Nodes[1]);
            // Duplicating the second object adds a third node to the same page, whose Tag is a
            // separate object from the one it was made from.
            _main.Call("duplicateToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(3, _main.On(() => page.Nodes.Count));
            Assert.NotSame(page.Nodes[1].Tag, page.Nodes[2].Tag);
        }

        [Fact]
        public void A_multisite_lamp_without_its_index_is_reported_and_the_copied_objects_are_not_pasted()
        {
            TreeNode page = PageWithTwoObjects("Site");
            Select(page.Nodes[0]);
            // The clipboard holds the first object, but the import below is handed only the lamp,
            // so nothing from the clipboard is expected on the page.
            _main.Call("copyUImenuItem_Click", null, EventArgs.Empty);
            // The lamp taken from the site has lost its index attribute: its conversion fails.
            TreeNode added = _main.AddTo(page, t => t == typeof(UILampada));
            UILampada lamp = (UILampada)_main.On(() => added.Tag);
            // Removing the lamp's index attribute makes it fail conversion when it is imported
            // from the site.
            _main.On(() => lamp.my_node.Attributes.RemoveNamedItem("index"));
            System.Xml.XmlDocument node = new System.Xml.XmlDocument();
            node.LoadXml("<Site project_name=\"Broken\" res_index=\"90\" />");
            sysComponents.ElrivexMultiSite site = new sysComponents.ElrivexMultiSite();
            // The site is built from a Site element with a project name and resource index, and
            // project_path comes from that element.
            site.init(node.DocumentElement);
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                // The site project is a zip holding a cfg_server.xml whose Site element has an
                // empty Functions element.
                zip.AddEntry("cfg_server.xml", "<Site><Functions /></Site>");
                zip.Save(site.project_path);
            }
            Select(page);
            // ImportObjects shows a message box, so it runs through Later and the test answers OK
            // next.
            _main.Later(_main.Form, () => MainWindow.Handler(_main.Form, "ImportObjects").Invoke(_main.Form, new object[] { site, new System.Collections.Generic.List<object> { lamp } }));
            _main.Answer("OK");
            // Three nodes means the page keeps its two objects plus the lamp added above, and the
            // failed import added nothing.
            Assert.Equal(3, _main.On(() => page.Nodes.Count));
        }

        [Fact]
        public void Undo_takes_back_an_added_object_and_redo_adds_it_again()
        {
            TreeNode page = PageWithTwoObjects("Undo");
            ToolStripItem undo = MainWindow.Field<ToolStripItem>(_main.Form, "undoToolStripButton");
            // Building the page already enabled undo. One undo removes the last added object,
            // leaving 1 node, and redo brings it back to 2.
            Assert.True(_main.On(() => undo.Enabled));
            _main.On(() => undo.PerformClick());
            Assert.Equal(1, _main.On(() => page.Nodes.Count));
            ToolStripItem redo = MainWindow.Field<ToolStripItem>(_main.Form, "redoToolStripButton");
            Assert.True(_main.On(() => redo.Enabled));
            _main.On(() => redo.PerformClick());
            Assert.Equal(2, _main.On(() => page.Nodes.Count));
        }

        [Fact]
        public void The_filter_box_keeps_only_the_objects_whose_name_matches()
        {
            TreeNode page = PageWithTwoObjects("Filter");
            UIScritta second = (UIScritta)_main.On(() => page.Nodes[1].Tag);
            // Only the second object is renamed, so exactly one of the two matches the filter
            // text.
            _main.On(() => second.Etichetta = "Kitchen");
            TextBox search = _main.Control<TextBox>("searchTextBox");
            // Focus is given before the text is set, as when a user types in the box.
            _main.On(() => { search.Focus(); search.Text = "Kitch"; });
            TreeView tree = _main.Control<TreeView>("proLineTreeView");
            // The tree is filtered after the text changes, so the test waits until the root has
            // one child before it counts the page's objects three levels down.
            _main.Until(() => tree.Nodes[0].Nodes.Count == 1, "the filter did not narrow the tree");
            Assert.Equal(1, _main.On(() => tree.Nodes[0].Nodes[0].Nodes[0].Nodes.Count));
            // Resetting the box with true restores the full tree, and the page shows both objects
            // again.
            _main.Call("ResetSearchTextBoxToDefaultStatus", true);
            Assert.Equal(2, _main.On(() => page.Nodes.Count));
        }
    
        [Fact]
        public void A_deleted_page_comes_back_by_undo_at_its_place_in_the_tree_and_the_project()
        {
            _main.NewProject("Order" + Guid.NewGuid().ToString("N").Substring(0, 6));
            TreeNode function = _main.On(() => _main.Control<TreeView>("proLineTreeView").Nodes[0].Nodes[0]);
            TreeNode first = _main.AddTo(function, t => t == typeof(Pagina_class));
            _main.AddTo(function, t => t == typeof(Pagina_class));
            _main.AddTo(function, t => t == typeof(Pagina_class));
            Select(first);
            // Deleting asks for confirmation through a modal box, answered Yes; Until waits for
            // the function node to drop to two pages.
            _main.Later(_main.Form, () => _main.Call("CancelObjects"));
            _main.Answer("Yes");
            _main.Until(() => function.Nodes.Count == 2, "the page was not deleted");
            _main.On(() => MainWindow.Field<ToolStripItem>(_main.Form, "undoToolStripButton").PerformClick());
            Assert.Equal(3, _main.On(() => function.Nodes.Count));
            // Tree node Names must equal the Page elements' guid attributes in the same order,
            // which shows the restored page is back at its old index in both the tree and the XML.
            Assert.Equal(_main.On(() => function.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray()),
                _main.On(() => ((FunctionBaseClass)function.Tag).my_node.SelectNodes("Page").OfType<System.Xml.XmlElement>().Select(e => e.GetAttribute("guid")).ToArray()));
        }

        [Fact]
        public void A_label_changed_in_the_property_grid_renames_the_node_and_undo_restores_it()
        {
            TreeNode page = PageWithTwoObjects("Grid");
            TreeNode node = page.Nodes[0];
            Select(node);
            PropertyGrid grid = _main.Control<PropertyGrid>("propertyGrid1");
            string before = ((UIScritta)_main.On(() => node.Tag)).Etichetta;
            _main.On(() =>
            {
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                GridItem label = Items(root).First(i => i.PropertyDescriptor?.Name == "Etichetta");
                object old = label.Value;
                // The value is set through the property descriptor, and the change handler is then
                // called by hand with the old value, as the grid would call it. This lets undo
                // record the change.
                label.PropertyDescriptor.SetValue(grid.SelectedObject, "Hall");
                MainWindow.Handler(_main.Form, "propertyGrid1_PropertyValueChanged").Invoke(_main.Form, new object[] { grid, new PropertyValueChangedEventArgs(label, old) });
            });
            Assert.EndsWith("Hall", _main.On(() => node.Text));
            _main.Call("undoToolStripButton_Click", null, EventArgs.Empty);
            // Undo restores the earlier label, and the node text ends in " - " followed by that
            // label.
            Assert.EndsWith(" - " + before, _main.On(() => node.Text));
        }

        /// <summary>
        /// Yields every grid item under parent depth-first, each item before its children; the
        /// parent itself is not yielded.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<GridItem> Items(GridItem parent)
        {
            foreach (GridItem item in parent.GridItems)
            {
                yield return item;
                foreach (GridItem inner in Items(item))
                    yield return inner;
            }
        }
    
        [Fact]
        public void An_object_dragged_below_its_sibling_moves_there_in_the_tree_and_the_project()
        {
            TreeNode page = PageWithTwoObjects("Drag");
            TreeNode first = _main.On(() => page.Nodes[0]), second = _main.On(() => page.Nodes[1]);
            TreeView tree = _main.On(() => page.TreeView);
            _main.On(() =>
            {
                // What the drag start keeps while the system runs the drag loop.
                Set("_dragTree", tree);
                Set("_dragNode", first);
                // The point lies 5 px in from the left edge and 1 px above the bottom edge of the
                // second node's bounds. It is converted to screen coordinates because
                // DragEventArgs carries screen coordinates.
                Point below = tree.PointToScreen(new Point(second.Bounds.Left + 5, second.Bounds.Bottom - 1));
                DragEventArgs drag = new DragEventArgs(new DataObject(first), 1, below.X, below.Y, DragDropEffects.Move, DragDropEffects.Move);
                // DragOver runs before DragDrop with the same arguments, as in a real drag.
                MainWindow.Handler(_main.Form, "Tree_DragOver").Invoke(_main.Form, new object[] { tree, drag });
                MainWindow.Handler(_main.Form, "Tree_DragDrop").Invoke(_main.Form, new object[] { tree, drag });
            });
            Assert.Same(second, _main.On(() => page.Nodes[0]));
            Assert.Same(first, _main.On(() => page.Nodes[1]));
            UIflashObj moved = (UIflashObj)first.Tag;
            // The moved object's XML element becomes the parent's last child, which matches its
            // new last place in the tree.
            Assert.Same(moved.my_node, moved.my_node.ParentNode.LastChild);
        }

        private void Set(string field, object value)
        {
            // Writes a private instance field of Form1 on the main window's form by reflection; an
            // unknown name makes GetField return null and SetValue throw.
            typeof(Form1).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(_main.Form, value);
        }
    
        [Fact]
        public void A_system_object_chosen_in_the_add_window_joins_the_system_tree()
        {
            _main.NewProject("Sys" + Guid.NewGuid().ToString("N").Substring(0, 6));
            TreeView system = _main.Control<TreeView>("systemTreeView");
            _main.On(() =>
            {
                // The system tab is made current and the system tree's root selected, so the add
                // button works on the system tree.
                MainWindow.Field<TabControl>(_main.Form, "mainTabControl").SelectedTab = MainWindow.Field<TabPage>(_main.Form, "systemTabPage");
                system.SelectedNode = system.Nodes[0];
            });
            int before = _main.On(() => system.GetNodeCount(true));
            ToolStripItem add = MainWindow.Field<ToolStripItem>(_main.Form, "addObjectToolStripButton");
            // The tool strip's ItemClicked handler is called with the add button as the clicked
            // item, as a click would deliver it.
            _main.Call("mainToolStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(add));
            AddObjForm window = _main.WaitFor<AddObjForm>();
            _main.On(() =>
            {
                ListView icons = window.Controls.Find("tabControl", true).OfType<TabControl>().Single().TabPages[0].Controls.OfType<ListView>().Single();
                icons.Items[0].Selected = true;
                // Activating the first icon on the first tab adds the object. The window may
                // already have closed itself, so Close runs only when it is not disposed.
                MainWindow.Handler(window, "ListView_ItemActivate").Invoke(window, new object[] { icons, EventArgs.Empty });
                if (!window.IsDisposed) window.Close();
            });
            // GetNodeCount(true) counts nodes at every depth, so the added object is found
            // wherever it is placed; Failure is appended to the message.
            _main.Until(() => system.GetNodeCount(true) > before, "no system object was added " + _main.Failure);
        }
    
        [Fact]
        public void On_the_trend_line_a_widget_joins_the_device()
        {
            _main.NewProject("Trend" + Guid.NewGuid().ToString("N").Substring(0, 6));
            TreeView trend = _main.Control<TreeView>("trendLineTreeView");
            _main.On(() => MainWindow.Field<TabControl>(_main.Form, "mainTabControl").SelectedTab = MainWindow.Field<TabPage>(_main.Form, "interfaceTrendLineTabPage"));
            // The device the picker hands on when the trend line is still empty.
            _main.Call("addDeviceDelegateVoid", (int)TrendLineProductTypes.Piccolo, trend, "MenuItemClick", 0);
            TreeNode device = _main.On(() => trend.Nodes[0].Nodes[0]);
            Assert.IsType<TrendLine>(device.Tag);
            // A device without a page gets one first, and the widget goes onto it.
            TreeNode page = _main.AddTo(device, t => t.GetCustomAttributes(typeof(IsAWidget), false).Length > 0);
            Assert.IsType<Pagina_class>(page.Tag);
            _main.Until(() => page.Nodes.Count == 1, "the widget did not join the new page");
            Assert.True(_main.On(() => page.Nodes[0].Tag.GetType().GetCustomAttributes(typeof(IsAWidget), false).Length > 0));
        }

        [Fact]
        public void On_an_empty_trend_line_the_add_button_asks_for_a_device_then_opens_the_add_window_and_the_root_menu_adds_another()
        {
            _main.NewProject("Pick" + Guid.NewGuid().ToString("N").Substring(0, 6));
            TreeView trend = _main.Control<TreeView>("trendLineTreeView");
            _main.On(() => MainWindow.Field<TabControl>(_main.Form, "mainTabControl").SelectedTab = MainWindow.Field<TabPage>(_main.Form, "interfaceTrendLineTabPage"));
            ToolStripItem add = MainWindow.Field<ToolStripItem>(_main.Form, "addObjectToolStripButton");
            // On an empty trend line, the add button first opens the device picker, so the click
            // goes through Later and Pick answers it.
            _main.Later(_main.Form, () => MainWindow.Handler(_main.Form, "mainToolStrip_ItemClicked").Invoke(_main.Form, new object[] { null, new ToolStripItemClickedEventArgs(add) }));
            Pick(TrendLineProductTypes.K);
            // Selecting the new device must come to rest for the add window to open.
            AddObjForm window = _main.WaitFor<AddObjForm>();
            Assert.Equal(TrendLineProductTypes.K, _main.On(() => ((TrendLine)trend.Nodes[0].Nodes[0].Tag).ProductType));
            _main.On(() => window.Close());

            // The root's right-click menu.
            _main.Later(_main.Form, () =>
            {
                // A right-click on the root opens the tree menu. The strip is closed again before
                // addDeviceMenuItem is clicked, so the picker is the only window that opens.
                MainWindow.Handler(_main.Form, "trendLineTreeView_NodeMouseClick").Invoke(_main.Form, new object[] { trend, new TreeNodeMouseClickEventArgs(trend.Nodes[0], MouseButtons.Right, 1, 5, 5) });
                MainWindow.Field<ContextMenuStrip>(_main.Form, "treeUIMenu").Close();
                MainWindow.Field<ToolStripItem>(_main.Form, "addDeviceMenuItem").PerformClick();
            });
            Pick(TrendLineProductTypes.Piccolo);
            // The second device is appended after the first, so it must be at index 1 with the
            // product type chosen in the picker.
            _main.Until(() => trend.Nodes[0].Nodes.Count == 2, "the menu added no device");
            Assert.Equal(TrendLineProductTypes.Piccolo, _main.On(() => ((TrendLine)trend.Nodes[0].Nodes[1].Tag).ProductType));
        }

        /// <summary>Chooses a device in the device picker that shows next.</summary>
        private void Pick(TrendLineProductTypes device)
        {
            // The picker is matched by its type name. Its SelectTile handler is given the device
            // as an int, then OK is clicked, both through Later on the picker.
            Form picker = _main.WaitFor<Form>(f => f.GetType().Name == "TrendLineDevicePickerForm");
            _main.Later(picker, () =>
            {
                MainWindow.Handler(picker, "SelectTile").Invoke(picker, new object[] { (int)device });
                MainWindow.Field<Button>(picker, "_okButton").PerformClick();
            });
        }
    }
}

using System;
using System.Linq;
using System.Windows.Forms;
using commComponents;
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

        /// <summary>
        /// Selects a node of the interface tree and adds an object of the given kind through the
        /// add-object window, as a double click on its icon does.
        /// </summary>
        private TreeNode AddTo(TreeNode page, Func<Type, bool> kind)
        {
            TreeView tree = _main.Control<TreeView>("proLineTreeView");
            _main.On(() => tree.SelectedNode = page);
            int before = _main.On(() => page.Nodes.Count);
            ToolStripItem add = MainWindow.Field<ToolStripItem>(_main.Form, "addObjectToolStripButton");
            _main.Call("mainToolStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(add));
            AddObjForm window = _main.WaitFor<AddObjForm>();
            _main.On(() =>
            {
                ListView icons = window.Controls.Find("tabControl", true).OfType<TabControl>().Single().TabPages[0].Controls.OfType<ListView>().Single();
                ListViewItem item = icons.Items.Cast<ListViewItem>().First(i => kind((Type)((object[])i.Tag)[0]));
                item.Selected = true;
                MainWindow.Handler(window, "ListView_ItemActivate").Invoke(window, new object[] { icons, EventArgs.Empty });
                if (!window.IsDisposed) window.Close();
            });
            _main.Until(() => page.Nodes.Count == before + 1, "no object was added to the page");
            return _main.On(() => page.Nodes[page.Nodes.Count - 1]);
        }

        [Fact]
        public void An_object_chosen_in_the_add_window_joins_the_selected_page()
        {
            _main.NewProject("Add" + Guid.NewGuid().ToString("N").Substring(0, 6));
            TreeNode function = _main.On(() => _main.Control<TreeView>("proLineTreeView").Nodes[0].Nodes[0]);
            TreeNode page = AddTo(function, t => t == typeof(Pagina_class));
            TreeNode first = AddTo(page, t => t != typeof(Pagina_class) && t != typeof(PopupItem));
            TreeNode second = AddTo(page, t => t != typeof(Pagina_class) && t != typeof(PopupItem));
            Assert.IsAssignableFrom<UIflashObj>(first.Tag);
            Assert.NotEqual(first.Text, second.Text);
        }
    }
}

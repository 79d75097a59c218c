/*
 * Drives three editor tools through the shared session: the KNX group search and replace window,
 * group replacement inside a generic button command, and the clipboard window with its archive
 * database. Windows opened from the toolbar are looked up on the form by name with
 * EditorSession.Part, and their controls run on the UI thread through session.Run. The
 * button-command test touches no form at all. It builds a button in memory and calls a private
 * method of ReplaceKnxLevelByInstance through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using UIComponents;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class ToolTests
    {
        private readonly EditorSession session;
        public ToolTests(EditorSession session) { this.session = session; }

        [Fact]
        public void Knx_window_finds_a_group_address_and_replaces_its_level()
        {
            session.ClickToolbar("searchKnxToolStriptButton");
            // The overlap check collects the name of each non-tree control on either tab whose
            // bounds meet a TreeView under the same parent. An empty list passes, and on failure
            // the assertion shows the offending names.
            SearchKnxWindow window = EditorSession.Part<SearchKnxWindow>(session.Form, "_searchKnxGroupForm");
            // No box, label or button of either tab lies under that tab's result tree.
            Assert.Empty(session.Run(() => new[] { "searchTabPage", "replaceTabPage" }
                .SelectMany(tab => EditorSession.Part<TabPage>(window, tab).Controls.Cast<Control>())
                .Where(c => !(c is TreeView) && c.Parent.Controls.OfType<TreeView>().Any(tree => tree.Bounds.IntersectsWith(c.Bounds)))
                .Select(c => c.Name).ToList()));
            // Setting the group text alone fills the result tree; no button is clicked before the
            // tree is read.
            session.Run(() => EditorSession.Part<TextBox>(window, "knxGroup").Text = "1/2/4");
            TreeView found = session.Run(() => EditorSession.Part<TreeView>(window, "SearchKnxTreeView"));
            // Node texts are joined with "|", so Contains passes when any single node's text holds
            // the name.
            Assert.Contains("Kitchen", session.Run(() => string.Join("|", found.Nodes.Cast<TreeNode>().Select(n => n.Text))));
            Assert.Contains("Hall", session.Run(() => string.Join("|", found.Nodes.Cast<TreeNode>().Select(n => n.Text))));

            session.Run(() =>
            {
                TabPage replaceTab = EditorSession.Part<TabPage>(window, "replaceTabPage");
                ((TabControl)replaceTab.Parent).SelectedTab = replaceTab;
                EditorSession.Part<ComboBox>(window, "selectComboBox").SelectedIndex = (int)SearchKnxWindow.SelectableItems.All;
                EditorSession.Part<TextBox>(window, "searchPatternTextBox").Text = "1/2/*";
                EditorSession.Part<TextBox>(window, "replacePatternTextBox").Text = "4/5/*";
                EditorSession.Part<Button>(window, "replaceButton").PerformClick();
            });
            UIBlinds kitchen = (UIBlinds)session.ObjectNode("Kitchen").Tag;
            UIBlinds hall = (UIBlinds)session.ObjectNode("Hall").Tag;
            // Kitchen's groups under 1/2 become 4/5/3 and 4/5/4. Hall's move group 1/3/3 is
            // outside the pattern and stays unchanged.
            Assert.Equal("4/5/3", kitchen.move_group.ToString());
            Assert.Equal("4/5/4", kitchen.stop_group.ToString());
            Assert.Equal("1/3/3", hall.move_group.ToString());
            session.Run(() => window.Close());
        }

        [Fact]
        public void Knx_replace_rewrites_the_group_of_a_button_command_and_not_its_text_holding_a_longer_address()
        {
            // The gateway's own "send a text to a group" command: a group, then the text.
            GenericCommandDesc send = session.Run(() => commonDefs.commandDescs.Values.SelectMany(c => c.Values).First(c => c.name == "sendKNXStringTelegram"));
            // The button lives outside any project. It gets a fresh element from a new XmlDocument
            // as my_node, and its command is the one found by name among all command descriptions.
            var button = new UIGenericButton { my_node = new XmlDocument().CreateElement("UIGenericButton") };
            button.command = send;
            // Parameters are separated by "|": the group first, then the text, which here is
            // another address that starts with the same characters.
            button.cmd_params = "1/1/1|1/1/10";
            var matches = new List<IKNXObj>();
            // The private overload is chosen by its exact parameter types; the second parameter is
            // a List<IKNXObj> passed by ref, which MakeByRefType expresses.
            typeof(ReplaceKnxLevelByInstance).GetMethod("PerformReplaceRecursvely", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(TreeNode), typeof(List<IKNXObj>).MakeByRefType() }, null)
                .Invoke(new ReplaceKnxLevelByInstance("1/1/1", "3/3/3"), new object[] { new TreeNode { Tag = button }, matches });
            // Only the first parameter is rewritten. "1/1/10" begins with "1/1/1" but is left
            // alone, so a group must match whole and the text is not searched.
            Assert.Equal("3/3/3|1/1/10", button.cmd_params);
        }

        [Fact]
        public void Clipboard_window_archives_a_copied_object_in_its_database()
        {
            session.ClickToolbar("clipboardToolStripButton");
            var clipboard = EditorSession.Part<LordaLix.Clipboard.ClipboardUI>(session.Form, "_clipboardUI");
            session.Select(session.ObjectNode("Title"));
            // With Title selected, copying adds exactly one live item to the clipboard window.
            session.ClickToolbar("copyToolStripButton");
            var live = session.Run(() => EditorSession.Part<ComponentOwl.BetterListView.BetterListView>(clipboard, "LiveItemsBetterListView"));
            Assert.Equal(1, session.Run(() => live.Items.Count));
            session.Run(() =>
            {
                live.Items[0].Selected = true;
                // Archiving the selected live item is expected to store it in the database. The
                // test checks this by reloading the archive rather than by looking at the list.
                EditorSession.Part<Button>(clipboard, "ArchiveButton").PerformClick();
            });
            var manager = EditorSession.Part<LordaLix.Clipboard.ClipboardManager>(session.Form, "_clipboardManager");
            string id = session.Run(() => manager.ClipboardLiveItems[0].Id);
            session.Run(() => manager.ReloadArchiveFromDB());
            Assert.Contains(manager.ClipboardArchivedItems, item => item.Id == id);
            // The stored record for that id holds XML that mentions Title, so the object's content
            // is archived, not only its id.
            Assert.Contains("Title", manager._SqlHelper.Get(id).OuterXml);
            session.Run(() => clipboard.Close());
        }
    }
}
